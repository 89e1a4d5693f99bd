using System;
using System.Globalization;

namespace Core.Common
{
    public static class StringsHelper
    {
        // part 0 is the key and part 1 the value of a "key=value" settings line.
        public static string GetSettingsValue(string line, int part)
        {
            return part == 0 ? GetBefore(line, AtomicConst.Delim) : GetAfter(line, AtomicConst.Delim);
        }

        public static string GetBefore(string s, string separator)
        {
            var pos = s.IndexOf(separator, StringComparison.Ordinal);
            return pos < 0 ? s : s.Substring(0, pos);
        }

        public static string GetAfter(string s, string separator)
        {
            var pos = s.IndexOf(separator, StringComparison.Ordinal);
            return pos < 0 ? string.Empty : s.Substring(pos + separator.Length);
        }

        public static int StrToIntDef(this string s, int defaultValue)
        {
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        }

        public static long StrToLongDef(string s, long defaultValue)
        {
            return long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        }

        public static string Truncate(this string s, int length)
        {
            return s == null || s.Length <= length ? s : s.Substring(0, length);
        }

        public static string NewParam(string name, string value)
        {
            return $"{name}{AtomicConst.Delim}{value}";
        }

        public static string BoolValue(bool value)
        {
            return value ? SharedConsts.True : "False";
        }
    }
}
