// Stand-in for the Word object model (Microsoft.Office.Interop.Word): a document made from plain
// text, with its paragraphs and their ranges, as the checks engine reads them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        /// <summary>
        /// Each line of the text ("\r\n", "\r" or "\n" ends one) is a paragraph; a break at the
        /// very end closes the last paragraph rather than starting an empty one.
        /// </summary>
        public Document(string text)
        {
            Paragraphs = new Paragraphs(text ?? string.Empty);
        }

        public Paragraphs Paragraphs { get; }
    }

    public class Paragraphs : IEnumerable<Paragraph>
    {
        private readonly List<Paragraph> items = new List<Paragraph>();

        internal Paragraphs(string text)
        {
            var lines = text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            int count = lines.Length > 1 && lines[lines.Length - 1].Length == 0 ? lines.Length - 1 : lines.Length;
            for (int i = 0; i < count; i++)
            {
                items.Add(new Paragraph(lines[i]));
            }
        }

        public IEnumerator<Paragraph> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Paragraph
    {
        internal Paragraph(string text)
        {
            // As in Word, a paragraph's range ends with its paragraph mark.
            Range = new Range(text + "\r");
        }

        public Range Range { get; }
    }

    public class Range
    {
        internal Range(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
