/*
 * Sorts skin names by exact string match: IsDarkSkin accepts any of the ten listed names, and the
 * two DarkAnamoly checks each single out one of them.
 */
namespace Core.Common.Helpers
{
    public static class SkinHelper
    {
        public const string SKIN_1 = "Office 2016 Black";
        public const string SKIN_2 = "Office 2016 Dark";
        public const string SKIN_3 = "Office 2019 Black";
        public const string SKIN_4 = "Office 2019 Dark Gray";
        public const string SKIN_5 = "Dark Side";
        public const string SKIN_6 = "DevExpress Dark Style";
        public const string SKIN_7 = "Visual Studio 2013 Dark";
        public const string SKIN_8 = "Metropolis Dark";
        public const string SKIN_9 = "Darkroom";
        public const string SKIN_10 = "Sharp Plus";

        public static bool IsDarkSkin(string skin)
        {
            // The == operator compares ordinally and is case-sensitive, so a name that differs in
            // case or has extra spaces gives false, and so does null.
            if (skin == SkinHelper.SKIN_1 || skin == SkinHelper.SKIN_2 || skin == SkinHelper.SKIN_3 || skin == SkinHelper.SKIN_4 || skin == SkinHelper.SKIN_5 || skin == SkinHelper.SKIN_6
                || skin == SkinHelper.SKIN_7 || skin == SkinHelper.SKIN_8 || skin == SkinHelper.SKIN_9 || skin == SkinHelper.SKIN_10)
                return true;

            return false;
        }

        /// <summary>
        /// SKIN_4 and SKIN_5 are both in the IsDarkSkin list, so this check and DarkAnamoly2 return
        /// true only for skins that IsDarkSkin already accepts.
        /// </summary>
        public static bool DarkAnamoly(string skin)
        {
            if (skin == SkinHelper.SKIN_4) return true;
            return false;
        }

        public static bool DarkAnamoly2(string skin)
        {
            if (skin == SkinHelper.SKIN_5) return true;
            return false;
        }
    }
}
