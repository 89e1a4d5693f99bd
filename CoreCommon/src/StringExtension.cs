using System;
using System.Globalization;
using System.Text;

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

        // Two spellings of one text (such as a file name) that differ only in case are equal.
        public static bool StringsEqual(this string s, string other)
        {
            return string.Equals(s, other, StringComparison.OrdinalIgnoreCase);
        }

        // Text to put inside RTF: \, { and } escaped, and each character above 127 as \uN? for \uc1.
        public static string ToRtf(this string s)
        {
            var rtf = new StringBuilder();
            foreach (var c in s)
                rtf.Append(c == '\\' || c == '{' || c == '}' ? $"\\{c}" : c > 127 ? $"\\u{(short)c}?" : c.ToString());
            return rtf.ToString();
        }

        public static T ToEnum<T>(string s, T defaultValue) where T : struct
        {
            return Enum.TryParse(s, true, out T value) ? value : defaultValue;
        }
    }
}
