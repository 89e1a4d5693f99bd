using System;
using System.Globalization;

namespace Core.Common
{
    public static class StringExtension
    {
        public static int ToIntDefault(this string s, int defaultValue = 0)
        {
            return s.StrToIntDef(defaultValue);
        }

        public static float ToFloatDefault(this string s, float defaultValue = 0)
        {
            return float.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out var value) ? value : defaultValue;
        }

        public static T ToEnum<T>(string s, T defaultValue) where T : struct
        {
            return Enum.TryParse(s, true, out T value) ? value : defaultValue;
        }
    }
}
