using System.Collections.Generic;

namespace Core.Common
{
    // The encrypted word lists (.sefl), acr.dat and names.dat are not decoded here: the readers
    // report failure and leave the list as it was.
    public static class Encryptor
    {
        public static bool ReadEncryptedFile(List<string> list, string path)
        {
            Logger.Log($"Encrypted file not read: {path}");
            return false;
        }

        public static bool ReadEncryptedDualParamsFile(List<DualValueObj> list, string separator, string path)
        {
            Logger.Log($"Encrypted file not read: {path}");
            return false;
        }
    }
}
