// Stand-in for the DevExpress WinForms suite: the rich-text editor of DevExpress.XtraRichEdit (over
// the WinForms RichTextBox) with autocorrect as the user types, the document server without a
// window, and the document model of DevExpress.XtraRichEdit.API.Native (paragraphs, ranges,
// sections) read from the editor's or the server's text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat
    {
        PlainText,
        Rtf
    }

    public class RichEditUnhandledExceptionEventArgs : EventArgs
    {
        public RichEditUnhandledExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public class RichEditInvalidFormatExceptionEventArgs : EventArgs
    {
        public RichEditInvalidFormatExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public enum RichEditViewType
    {
        Simple,
        Draft,
        PrintLayout
    }

    public class AutoCorrectEventArgs : EventArgs
    {
        public AutoCorrectEventArgs(AutoCorrectInfo info)
        {
            AutoCorrectInfo = info;
        }

        /// <summary>
        /// What to replace when the handler returns; null replaces nothing.
        /// </summary>
        public AutoCorrectInfo AutoCorrectInfo { get; set; }
    }

    /// <summary>
    /// A range of the text that ends just after the typed character and starts at it. The
    /// handler may move the start back and forth, and sets ReplaceWith to replace the range.
    /// </summary>
    public class AutoCorrectInfo
    {
        private readonly string text;
        private readonly int end;

        internal AutoCorrectInfo(string text, int start, int end)
        {
            this.text = text;
            Start = start;
            this.end = end;
        }

        internal int Start { get; private set; }

        /// <summary>
        /// The text of the range; a paragraph break reads as '\r'.
        /// </summary>
        public string Text => text.Substring(Start, end - Start).Replace('\n', '\r');

        public object ReplaceWith { get; set; }

        public bool DecrementStartPosition()
        {
            if (Start == 0)
                return false;
            Start--;
            return true;
        }

        public bool IncrementStartPosition()
        {
            if (Start >= end)
                return false;
            Start++;
            return true;
        }
    }

    public class AutoCorrectReplaceInfo
    {
        public AutoCorrectReplaceInfo(string what, string with)
        {
            What = what;
            With = with;
        }

        public string What { get; }
        public string With { get; }
    }

    public class AutoCorrectReplaceInfoCollection : List<AutoCorrectReplaceInfo>
    {
        public bool CaseSensitive { get; set; }
    }

    public class RichEditView
    {
        private readonly RichTextBox owner;

        internal RichEditView(RichTextBox owner)
        {
            this.owner = owner;
        }

        public bool AdjustColorsToSkins { get; set; }

        /// <summary>
        /// Kept inside the range the text box accepts (above 1/64, below 64).
        /// </summary>
        public float ZoomFactor
        {
            get => owner.ZoomFactor;
            set => owner.ZoomFactor = Math.Min(Math.Max(value, 1f / 63), 63f);
        }
    }

    public class RichEditControl : RichTextBox
    {
        private string rtfBeforeHandle;

        public RichEditControl()
        {
            Document = new Document(() => Text);
            ActiveView = new RichEditView(this);
        }

        public Document Document { get; }
        public RichEditView ActiveView { get; }

        /// <summary>
        /// Words typed that the table holds are replaced once a character that ends a word follows.
        /// </summary>
        public AutoCorrectReplaceInfoCollection AutoCorrectReplaceTable { get; set; }

        /// <summary>
        /// The print layout shows lines as wide as a page's text (6.5 inches at 96 dots an inch);
        /// the others wrap at the window.
        /// </summary>
        public RichEditViewType ActiveViewType
        {
            get => RightMargin > 0 ? RichEditViewType.PrintLayout : RichEditViewType.Simple;
            set => RightMargin = value == RichEditViewType.PrintLayout ? 624 : 0;
        }

        /// <summary>
        /// Raised when a file given as RTF is not RTF; the document is then left as it was.
        /// </summary>
        public event EventHandler<RichEditInvalidFormatExceptionEventArgs> InvalidFormatException;

        /// <summary>
        /// Raised after each typed character is in the text; the replacement the handler leaves
        /// in the event's AutoCorrectInfo is then put in place of its range.
        /// </summary>
        public event EventHandler<AutoCorrectEventArgs> AutoCorrect;

        /// <summary>
        /// Raised for an exception in the editor's own work (typing, painting, mouse and keys);
        /// unless the handler marks it handled, it is thrown on.
        /// </summary>
        public event EventHandler<RichEditUnhandledExceptionEventArgs> UnhandledException;

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            var content = File.ReadAllText(fileName);
            if (format == DocumentFormat.Rtf && content.Length > 0 && !content.StartsWith("{\\rtf", StringComparison.Ordinal))
            {
                InvalidFormatException?.Invoke(this, new RichEditInvalidFormatExceptionEventArgs(new FormatException($"{fileName} is not an RTF document.")));
                return;
            }
            if (format == DocumentFormat.Rtf)
                Rtf = content;
            else
                Text = content.Replace("\r\n", "\n");
            rtfBeforeHandle = format == DocumentFormat.Rtf && !IsHandleCreated ? content : null;
            Modified = false;
        }

        /// <summary>
        /// Mono's RichTextBox formats its text again in the control's font when its window is
        /// made; a document loaded before that is given its own formatting back.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (rtfBeforeHandle != null)
                Rtf = rtfBeforeHandle;
            rtfBeforeHandle = null;
        }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            File.WriteAllText(fileName, format == DocumentFormat.Rtf ? SavedRtf() : Text.Replace("\n", "\r\n"));
            Modified = false;
        }

        /// <summary>
        /// Mono's RichTextBox, which this runs on, keeps the formatting in the RTF it writes but
        /// not all of the text: a character above 127 is written as \' and its code in hex of any
        /// length, the escapes of \, { and } reach only part of a run, and a tab is left bare.
        /// Its text part is rewritten here, read alongside the editor's own text.
        /// </summary>
        private string SavedRtf()
        {
            const string generator = "{\\*\\generator Mono RichTextBox;}";
            var rtf = Rtf;
            int p = rtf.IndexOf(generator, StringComparison.Ordinal);
            if (p < 0)
                return rtf;
            p += generator.Length;
            int end = rtf.LastIndexOf('}');
            var text = Text;
            int t = 0;
            var result = new StringBuilder(rtf, 0, p, rtf.Length);
            while (p < end)
            {
                if (rtf[p] == '\\' && char.IsLower(rtf[p + 1]))
                {
                    // A control word of the formatting, with its number and the space ending it;
                    // \par stands for a line break of the text.
                    int word = p + 1;
                    while (char.IsLower(rtf[word]))
                        word++;
                    int q = word;
                    while (char.IsDigit(rtf[q]) || rtf[q] == '-')
                        q++;
                    if (rtf[q] == ' ')
                        q++;
                    // Mono ends the text with a \par of its own, which would read back as one more line.
                    bool par = word - p == 4 && string.CompareOrdinal(rtf, p, "\\par", 0, 4) == 0;
                    if (par && t < text.Length && text[t] == '\n')
                        t++;
                    else if (par && t >= text.Length)
                        p = q;
                    result.Append(rtf, p, q - p);
                    p = q;
                }
                else if (rtf[p] == '\n' || t >= text.Length)
                {
                    result.Append(rtf[p++]);
                }
                else
                {
                    char c = text[t++];
                    if (c > 127)
                    {
                        p += (rtf[p + 1] == '\\' ? 3 : 2) + ((int)c).ToString("X").Length;
                        result.Append("\\u").Append((short)c).Append('?');
                    }
                    else if (c == '\\' || c == '{' || c == '}')
                    {
                        p += rtf[p] == '\\' && (c != '\\' || rtf[p + 1] == '\\') ? 2 : 1;
                        result.Append('\\').Append(c);
                    }
                    else
                    {
                        p++;
                        result.Append(c == '\t' ? "\\tab " : c.ToString());
                    }
                }
            }
            return result.Append(rtf, end, rtf.Length - end).ToString();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || AutoCorrect == null || ReadOnly || char.IsControl(e.KeyChar))
                return;
            e.Handled = true;
            int end = SelectionStart + 1;
            SelectedText = e.KeyChar.ToString();
            // Mono's text box can leave the caret before the character where a line wraps.
            Select(end, 0);
            var args = new AutoCorrectEventArgs(new AutoCorrectInfo(Text, end - 1, end));
            AutoCorrect(this, args);
            if (args.AutoCorrectInfo?.ReplaceWith is string replaceWith)
            {
                Select(args.AutoCorrectInfo.Start, end - args.AutoCorrectInfo.Start);
                SelectedText = replaceWith;
            }
            else if (AutoCorrectReplaceTable != null && !char.IsLetterOrDigit(e.KeyChar))
            {
                int start = end - 1;
                while (start > 0 && char.IsLetterOrDigit(Text[start - 1]))
                    start--;
                var word = Text.Substring(start, end - 1 - start);
                var comparison = AutoCorrectReplaceTable.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                var entry = AutoCorrectReplaceTable.FirstOrDefault(r => string.Equals(r.What, word, comparison));
                if (entry != null)
                {
                    Select(start, word.Length);
                    SelectedText = entry.With;
                    Select(start + entry.With.Length + 1, 0);
                }
            }
            Modified = true;
        }

        protected override void WndProc(ref Message m)
        {
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                var args = new RichEditUnhandledExceptionEventArgs(ex);
                UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                    throw;
            }
        }
    }

    /// <summary>
    /// A document without a window, made from plain text; an RTF file is read for its text
    /// through a WinForms RichTextBox.
    /// </summary>
    public class RichEditDocumentServer
    {
        public RichEditDocumentServer()
        {
            Document = new Document(() => Text);
        }

        public string Text { get; set; } = string.Empty;
        public Document Document { get; }

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            if (format == DocumentFormat.Rtf)
            {
                using (var box = new RichTextBox { Rtf = File.ReadAllText(fileName) })
                    Text = box.Text;
            }
            else
                Text = File.ReadAllText(fileName).Replace("\r\n", "\n");
        }

        /// <summary>
        /// The text is written as the editor writes it.
        /// </summary>
        public void SaveDocument(string fileName, DocumentFormat format)
        {
            using (var editor = new RichEditControl { Text = Text })
                editor.SaveDocument(fileName, format);
        }
    }
}

namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>
    /// Links the editing bars to one editor at a time.
    /// </summary>
    public class RichEditBarController : Component
    {
        public RichEditControl RichEditControl { get; set; }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>
    /// A document read from its current text: each line ("\r\n", "\r" or "\n" ends one) is a
    /// paragraph. It has one section.
    /// </summary>
    public class Document
    {
        private readonly Func<string> text;

        internal Document(Func<string> text)
        {
            this.text = text;
        }

        public ParagraphCollection Paragraphs => new ParagraphCollection(text());
        public SectionCollection Sections { get; } = new SectionCollection();

        public string GetText(DocumentRange range) => text().Substring(range.Start, range.Length);
    }

    public class DocumentRange
    {
        internal DocumentRange(int start, int length)
        {
            Start = start;
            Length = length;
        }

        public int Start { get; }
        public int Length { get; }
    }

    public class Paragraph
    {
        internal Paragraph(DocumentRange range)
        {
            Range = range;
        }

        /// <summary>
        /// The paragraph's text, without its break.
        /// </summary>
        public DocumentRange Range { get; }
    }

    public class ParagraphCollection : IEnumerable<Paragraph>
    {
        private readonly List<Paragraph> paragraphs = new List<Paragraph>();

        internal ParagraphCollection(string text)
        {
            int start = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i < text.Length && text[i] != '\r' && text[i] != '\n')
                    continue;
                paragraphs.Add(new Paragraph(new DocumentRange(start, i - start)));
                if (i + 1 < text.Length && text[i] == '\r' && text[i + 1] == '\n')
                    i++;
                start = i + 1;
            }
        }

        public IEnumerator<Paragraph> GetEnumerator() => paragraphs.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SectionCollection
    {
        private readonly Section section = new Section();

        public Section this[int index] => index == 0 ? section : throw new ArgumentOutOfRangeException(nameof(index));
    }

    public class Section
    {
        public SectionPage Page { get; } = new SectionPage();
        public SectionMargins Margins { get; } = new SectionMargins();
    }

    public class SectionPage
    {
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
    }

    /// <summary>
    /// Margins in documents (three-hundredths of an inch); one inch each at first.
    /// </summary>
    public class SectionMargins
    {
        public float Left { get; set; } = 300;
        public float Right { get; set; } = 300;
        public float Top { get; set; } = 300;
        public float Bottom { get; set; } = 300;
    }
}
