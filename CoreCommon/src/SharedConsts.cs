/*
 * Gathers shared constants; ProSettings compares stored flags against True, so changing its text
 * changes how saved files are read.
 */
namespace Core.Common
{
    public class SharedConsts
    {
        public const int MaxLogFiles = 3;
        public const int MaxSceneBackups = 10;
        public const string Copyright = "2021";
        public const string True = "True";
        public const string SKIN_2013 = "Office 2013";
        public const string SKIN_2016_DARK = "Office 2016 Black";

    }
}
