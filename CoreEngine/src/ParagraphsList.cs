/*
 * Adapters that turn a host editor's paragraph collection into an indexable list of
 * ISmartParagraph wrappers, one for DevExpress and one for Word. Each AddParagraphs call appends
 * wrappers for the given collection and joins the text onto what earlier calls supplied, separated
 * by a space. Positions keep counting across calls. Errors inside AddParagraphs are logged, not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using Core.Common;
using DevExpress.XtraRichEdit.API.Native;

namespace Core.Engine
{
    public class DevExpressParagraphsList : ISmartParagraphsList
    {
        private object DataItem { get; set; }
        private object Document { get; set; }
        private ParagraphCollection DevExpressParagraphs { get; set; }
        private List<ISmartParagraph> Paragraphs { get; set; }
        private string Text { get; set; }
        /// <summary>
        /// Starts at 1 and is never reset, so paragraphs from later AddParagraphs calls continue
        /// the numbering.
        /// </summary>
        private int Position { get; set; }

        #region Constructor
        public DevExpressParagraphsList()
        {
            this.Paragraphs = new List<ISmartParagraph>();
            this.Position = 1;
        }
        #endregion
        
        #region Methods
        private void Init()
        {
            foreach (Paragraph p in this.DevExpressParagraphs)
            {
                var smartParagraph = new DevExpressParagraph(this.Document, this.DataItem) {Paragraph = p, Position = this.Position};
                this.Position++;
                this.Paragraphs.Add(smartParagraph);
            }
        }
        #endregion

        #region ISmartParagraphsList Methods
        /// <summary>
        /// Overwrites the stored collection, document and data item, then appends wrappers for the
        /// new collection. A non-ParagraphCollection argument becomes null, so the foreach in Init
        /// throws and the error is logged, after the text has already been appended.
        /// </summary>
        public void AddParagraphs(object paragraphs, string text, object document, object dataItem)
        {
            try
            {
                this.DevExpressParagraphs = paragraphs as ParagraphCollection;
                this.Document = document;
                this.DataItem = dataItem;
                if (this.Text == null)
                {
                    this.Text = text;
                }
                else
                {
                    this.Text = $"{Text} {text}";
                }

                Init();
            }
            catch (Exception e)
            {
                Logger.LogException(e, true);
            }
        }
        #endregion

        #region ISmartParagraphsList Properties
        public string ParagraphsAsString => this.Text;
        public int Count => this.Paragraphs?.Count ?? 0;
        /// <summary>
        /// Returns null for any index at or past Count; callers iterate from 0 to Count - 1.
        /// </summary>
        public ISmartParagraph GetParagraph(int i)
        {
            if (this.Paragraphs != null && i < this.Paragraphs.Count)
            {
                return this.Paragraphs[i];
            }

            return null;
        }
        #endregion
    }

    /// <summary>
    /// This class is used to break down the word paragraphs into ISmartParagraphs.
    /// </summary>
    public class WordParagraphsList : ISmartParagraphsList
    {
        #region Properties
        private Microsoft.Office.Interop.Word.Paragraphs WordParagraphs { get; set; }
        private List<ISmartParagraph> Paragraphs { get; set; }
        private string Text { get; set; }
        #endregion

        #region Constructor
        public WordParagraphsList()
        {
            this.Paragraphs = new List<ISmartParagraph>();
        }
        #endregion

        #region Methods
        private void Init()
        {
            if (this.WordParagraphs != null)
            {
                // Numbering continues from the wrappers already held, so a second call starting
                // after three paragraphs begins at 4.
                int pos = this.Paragraphs.Count + 1;
                foreach (var p in WordParagraphs)
                {
                    var smartParagraph = new WordParagraph { Paragraph = p, Position = pos };
                    pos++;
                    this.Paragraphs.Add(smartParagraph);
                }
            }
        }
        #endregion

        #region ISmartParagraphsList Methods
        public void AddParagraphs(object paragraphs, string text, object document, object dataItem)
        {
            try
            {
                // Arguments that are not Word paragraphs are ignored silently, and their text is
                // not appended.
                if (paragraphs is Microsoft.Office.Interop.Word.Paragraphs pList)
                {
                    this.WordParagraphs = pList;
                    this.Text = this.Text == null ? text : $"{Text} {text}";
                    Init();
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e, true);
            }
        }
        #endregion

        #region ISmartParagraphsList Properties
        public string ParagraphsAsString => this.Text;
        public int Count => this.Paragraphs?.Count ?? 0;
        public ISmartParagraph GetParagraph(int i)
        {
            if (this.Paragraphs != null && i < this.Paragraphs.Count)
            {
                return this.Paragraphs[i];
            }

            return null;
        }

        #endregion
    }
}
