using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Core.Common;

namespace Core.Engine
{
    public class Sentence
    {
        private List<string> _AllFragments = null;

        /// <summary>
        /// rtf code for the sentence
        /// </summary>
        public string SentenceAsRTF
        {
            get
            {
                StringBuilder rtfList = new StringBuilder();

                rtfList.Append(@"{\rtf1\ansi \viewkind4\uc1\pard\cf1\f0\fs24{\colortbl ;\red0\green0\blue0;\red160\green160\blue164;}");
                rtfList.Append(TheSentence.ToRtf());
                rtfList.Append(@" \f1\par }");

                return rtfList.ToString();
            }
        }

        /// <summary>
        /// the actual sentence without rtf codes
        /// </summary>
        public string TheSentence { get; set; }

        /// <summary>
        /// Pointer to paragraph where sentence originated
        /// </summary>
        public ISmartParagraph Paragraph { get; set; }

        /// <summary>
        /// text that is not in quotes
        /// </summary>
        public List<string> ProseFragments { get; set; }

        /// <summary>
        /// Text that is in quotes
        /// </summary>
        public List<string> DialogFragments { get; set; }

        /// <summary>
        /// returns either the PROSE, DIALOG or PROSE and DIALOG text depending on the settings
        /// </summary>
        public List<string> AllFragments
        {
            get
            {
                if (Config.IncludeDialog == false)
                {
                    return ProseFragments;
                }

                if (Config.IncludeProse == false)
                {
                    return DialogFragments;
                }

                if (_AllFragments == null)
                {
                    _AllFragments = new List<string>();

                    _AllFragments.AddRange(ProseFragments);
                    _AllFragments.AddRange(DialogFragments);
                }

                return _AllFragments;
            }
        }

        public Sentence(string sentence)
        {
            TheSentence = sentence;

            ProseFragments = new List<string>();
            DialogFragments = new List<string>();
        }

    }

    public class SentenceStart : Sentence
    {
        public string DisplayFragment
        {
            get
            {
                StringBuilder displayStr = new StringBuilder();
                displayStr.Append(@"{\rtf1\ansi \viewkind4\uc1\pard\li200\ri200\sb200\sa200\cf1\f0\fs24{\colortbl ;\red0\green0\blue0;\red160\green160\blue164;}");

                if (Paragraph.AsText.IndexOf(TheSentence) == -1)
                {
                    displayStr.Append("\\cf2 ");
                }

                displayStr.Append(TheSentence.ToRtf());
                displayStr.Append(@" \f1\par }");

                return displayStr.ToString();
            }
        }

        public string DisplayFragmentLen
        {
            get
            {
                StringBuilder displayStr = new StringBuilder();
                displayStr.Append(@"{\rtf1\ansi \viewkind4\uc1\pard\li200\ri200\sb200\sa200\cf1\f0\fs24{\colortbl ;\red0\green0\blue0;\red160\green160\blue164;}");

                displayStr.Append(TheSentence.ToRtf());
                displayStr.Append(@" \f1\par }");

                return displayStr.ToString();
            }
        }

        public int WordCount { get; set; }

        public string OriginalParagraphText { get; set; }

        /// <summary>
        /// stores the first 5 words in the sentence if the sentence contains 5 or more words
        /// </summary>
        public string SentenceStart5 { get; set; }

        /// <summary>
        /// stores the first 4 words in the sentence if the sentence contains 4 or more words
        /// </summary>
        public string SentenceStart4 { get; set; }

        /// <summary>
        /// stores the first 3 words in the sentence if the sentence contains 3 or more words
        /// </summary>
        public string SentenceStart3 { get; set; }

        /// <summary>
        /// stores the first 2 words in the sentence if the sentence contains 2 or more words
        /// </summary>
        public string SentenceStart2 { get; set; }

        /// <summary>
        /// stores the first word in the sentence
        /// </summary>
        public string SentenceStart1 { get; set; }

        public SentenceStart(string sentence) : base(sentence)
        {
            WordCount = StringsHelper.WordCount(sentence);

            if (WordCount >= 5)
            {
                SentenceStart5 = StringsHelper.GetFirstWords(TheSentence, 5);
            }

            if (WordCount >= 4)
            {
                SentenceStart4 = StringsHelper.GetFirstWords(TheSentence, 4);
            }

            if (WordCount >= 3)
            {
                SentenceStart3 = StringsHelper.GetFirstWords(TheSentence, 3);
            }

            if (WordCount >= 2)
            {
                SentenceStart2 = StringsHelper.GetFirstWords(TheSentence, 2);
            }

            if (WordCount >= 1)
            {
                SentenceStart1 = StringsHelper.GetFirstWords(TheSentence, 1);
            }
        }
    }

    public class SentenceLengths
    {
        public List<SentenceStart> Sentences;

        public int WordCount { get; set; }
        public int Count => Sentences.Count;

        public SentenceLengths(SentenceStart sentence)
        {
            Sentences = new List<SentenceStart>();
            Sentences.Add(sentence);
            WordCount = sentence.WordCount;
        }

        public void Increment(SentenceStart sentence)
        {
            Sentences.Add(sentence);
        }
    }
}
