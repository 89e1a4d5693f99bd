using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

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

        // The checks engine's text rules: a word runs from one space to the next; the punctuation
        // around it breaks words apart, apostrophes inside it do not.
        private static readonly string[] Titles = { "Mr", "Mrs", "Ms", "Dr", "Prof", "Rev", "St", "Sr", "Jr", "Capt", "Col", "Gen", "Lt", "Sgt", "Hon" };

        public static bool IsSpace(char c) => char.IsWhiteSpace(c);

        public static bool CharIsWordBreak(char c) => !char.IsLetterOrDigit(c) && c != '\'' && c != '’';

        public static bool IsSentenceEnd(char c) => c == '.' || c == '?' || c == '!';

        public static bool IsQuoteChar(char c) => "\"'“”‘’".IndexOf(c) >= 0;

        // The word at pos (after any spaces); pos moves to the start of the next word, or to -1
        // when no word follows before end.
        public static string GetNextWordInLine(string line, ref int pos, int end)
        {
            var start = pos;
            while (start < end && IsSpace(line[start]))
                start++;
            var stop = start;
            while (stop < end && !IsSpace(line[stop]))
                stop++;
            pos = stop;
            while (pos < end && IsSpace(line[pos]))
                pos++;
            if (pos >= end)
                pos = -1;
            return line.Substring(start, stop - start);
        }

        // The match of word at pos in text is a whole word: a word break (or the text's end) on both sides.
        public static bool CompleteWord(string word, string text, int pos, int length)
        {
            var end = pos + word.Length;
            return (pos == 0 || CharIsWordBreak(text[pos - 1])) && (end >= length || CharIsWordBreak(text[end]));
        }

        // The words between the spaces; a dash or other mark standing alone is not a word.
        private static IEnumerable<string> Words(string s) => s.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Where(w => w.Any(char.IsLetterOrDigit));

        public static int WordCount(string s) => Words(s).Count();

        public static string GetFirstWords(string s, int count)
        {
            return TrimPunctuation(string.Join(" ", Words(s).Take(count)));
        }

        public static string TrimPunctuation(string s)
        {
            int start = 0, end = s.Length;
            while (start < end && !char.IsLetterOrDigit(s[start]))
                start++;
            while (end > start && !char.IsLetterOrDigit(s[end - 1]))
                end--;
            return s.Substring(start, end - start);
        }

        // A title such as "Mr" or "Mr.", whose period does not end a sentence.
        public static bool IsTitle(string word)
        {
            return Array.IndexOf(Titles, word.EndsWith(".", StringComparison.Ordinal) ? word.Substring(0, word.Length - 1) : word) >= 0;
        }

        // The text's last word, with or without its period, is a title.
        public static bool EndsWithTitle(string text)
        {
            var end = text.EndsWith(".", StringComparison.Ordinal) ? text.Length - 1 : text.Length;
            var start = end;
            while (start > 0 && char.IsLetter(text[start - 1]))
                start--;
            return IsTitle(text.Substring(start, end - start));
        }

        public static bool EndsWithTitlePeriod(string text) => text.EndsWith(".", StringComparison.Ordinal) && EndsWithTitle(text);

        // A name's possessive: "Jane's" and "Jane’s" give "Jane".
        public static string RemovePlural(string s)
        {
            return s.EndsWith("'s", StringComparison.Ordinal) || s.EndsWith("’s", StringComparison.Ordinal) ? s.Substring(0, s.Length - 2) : s;
        }

        public static void DeDupStringList(List<string> list)
        {
            var unique = list.Distinct().ToList();
            list.Clear();
            list.AddRange(unique);
        }

        public static void UpperCaseList(List<string> list)
        {
            for (var i = 0; i < list.Count; i++)
                list[i] = list[i].ToUpper();
        }

        // Each word of each entry starts with a capital: "jane doe" gives "Jane Doe".
        public static void UppercaseWords(List<string> list)
        {
            for (var i = 0; i < list.Count; i++)
                list[i] = string.Join(" ", list[i].Split(' ').Select(w => w.Length > 0 ? char.ToUpper(w[0]) + w.Substring(1) : w));
        }
    }
}
