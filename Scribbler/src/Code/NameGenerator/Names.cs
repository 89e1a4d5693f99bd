/*
 * Loads the character-name list when constructed. It reads an encrypted names.dat file from the
 * program folder and turns each comma-separated line into a Name.
 */
using Core.Common;
using System;
using System.Collections.Generic;
using System.IO;

namespace Scribbler.Code.NameGenerator
{
    public class Names
    {
        public List<Name> AllNames { get; set; }

        public Names()
        {
            AllNames = new List<Name>();
            Init();
        }

        private void Init()
        {
            try
            {
                var full = $"{GeneralHelper.GetExeFolder()}{"names.dat"}";
                if (File.Exists(full))
                {
                    var lines = new List<string>();
                    // Nothing is added when decryption reports failure.
                    if (Encryptor.ReadEncryptedFile(lines, full))
                    {
                        foreach (var line in lines)
                        {
                            var parts = line.Split(',');
                            // Lines that do not have exactly three fields are skipped. The second
                            // and third fields are integer codes, cast to NameType and Country.
                            if (parts.Length == 3)
                            {
                                AllNames.Add(new Name()
                                {
                                    NameValue = parts[0],
                                    Type = (NameType)Convert.ToInt32(parts[1]),
                                    Country = (Country)Convert.ToInt32(parts[2]),
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a non-numeric code, is logged and stops loading, and the
                // names already added are kept.
                Logger.LogException(ex, false);
            }
        }
    }
}
