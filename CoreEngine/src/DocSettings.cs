/*
 * Gathers per-document statistics and derived lists. It wraps the host editor's paragraphs in an
 * ISmartParagraphsList, splits them into text segments and sentence starts, and scans them for
 * capitalized names and acronyms. Paragraphs must be filled first, either through InitDevExpress
 * then AddDevExpressParagraphs, or through BreakDownWordParagraphs. Only then may the breakdown or
 * ExtractNames run, because both read Paragraphs without a null check. The breakdown sets the
 * global Config.AssumeSmartQuotes, which ExtractNames later reads to pick its closing quote
 * character. ClearLists resets the counters and lists between runs.
 */
using Core.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;

namespace Core.Engine
{
    
    public class DocSettings
    {
        #region Properties
        /// <summary>
        /// Quote and dash tallies. ClearLists zeroes them, and the parameterless SmartQuotes
        /// compares the open smart count with the straight count.
        /// </summary>
        public int SmartQuotesOpenCount { get; set; }
        public int SmartQuotesClosedCount { get; set; }

        public int SingleSmartQuotesOpenCount { get; set; }
        public int SingleSmartQuotesClosedCount { get; set; }

        public int StraightQuotesCount { get; set; }
        public int ApostropheCount { get; set; }
        public int EmDashCount { get; set; }
        public int EnDashCount { get; set; }
        public int HyphenCount { get; set; }
        public int DoubleDashCount { get; set; }
        public bool AssumeSmartQuotes { get; set; }

        /// <summary>
        /// Gains one segment per non-null paragraph on every breakdown and is emptied only by
        /// ClearLists, so repeated breakdowns without ClearLists accumulate segments.
        /// </summary>
        public List<TextSegment> TextSegments = new List<TextSegment>();
        /// <summary>
        /// Filled by ExtractNames without duplicates and sorted when it finishes.
        /// </summary>
        public List<string> Accronyms = new List<string>();
        public List<string> ProperNouns = new List<string>();

        /// <summary>
        /// Null until InitDevExpress or BreakDownWordParagraphs assigns it.
        /// </summary>
        public ISmartParagraphsList Paragraphs;
        /// <summary>
        /// Replaced with a fresh list on every breakdown, unlike TextSegments.
        /// </summary>
        public List<SentenceStart> AllSentences;

        /// <summary>
        /// Supplies IgnoredNames, which ExtractNames uses to reject candidate names.
        /// </summary>
        private ProjectFiles ProjectFiles;
        private EngineSettings Settings; 
        #endregion

        #region Constructor
        public DocSettings(ProjectFiles projectFiles, EngineSettings settings)
        {
            this.ProjectFiles = projectFiles;
            this.Settings = settings;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Resets the tallies and the three lists but leaves Paragraphs and AllSentences alone;
        /// AllSentences is rebuilt by the next breakdown anyway.
        /// </summary>
        public void ClearLists()
        {
            SmartQuotesOpenCount = 0;
            SmartQuotesClosedCount = 0;
            SingleSmartQuotesOpenCount = 0;
            SingleSmartQuotesClosedCount = 0;
            StraightQuotesCount = 0;
            ApostropheCount = 0;
            EnDashCount = 0;
            DoubleDashCount = 0;
            HyphenCount = 0;
            EmDashCount = 0;
            TextSegments.Clear();
            Accronyms.Clear();
            ProperNouns.Clear();
        }

        /// <summary>
        /// Counts straight double quotes against left curly quotes (U+201C) only. It answers true
        /// when the curly count doubled exceeds the straight count, or when neither appears.
        /// Example: one curly and one straight gives 2 &gt; 1, so true; one curly and two straight
        /// gives 2 &gt; 2, so false.
        /// </summary>
        public bool SmartQuotes(string sText)
        {
            var straightQuotesCount = sText.Count(f => f == '\"');
            var smartQuotesCount = sText.Count(f => f == '\u201c');

            if (smartQuotesCount*2 > straightQuotesCount)
            {
                return true;
            }

            if (smartQuotesCount == 0 && straightQuotesCount == 0)
            {
                // No Quotes are considered smart unless we find a straight quote,
                // in which case, if we don't find smart quotes, then assume we need to use straight quotes
                // in the processing
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decides from the stored tallies rather than from text. Because the test is a strict
        /// comparison, all-zero counts return false, unlike the string overload.
        /// </summary>
        public bool SmartQuotes()
        {
            return (SmartQuotesOpenCount > StraightQuotesCount);
        }

        /// <summary>
        /// Splits every paragraph into sentences ending at '.', '?' or '!'. A sentence is kept only
        /// if it starts with an uppercase letter, except the trailing remainder, which is kept
        /// whatever its case.
        /// </summary>
        private void BreakDownParagraphs()
        {
            this.AllSentences = new List<SentenceStart>();
            // Must run before the loop below, which reads this global flag to decide whether
            // straight quotes are stripped.
            Core.Common.Config.AssumeSmartQuotes = this.SmartQuotes(this.Paragraphs.ParagraphsAsString); 

            try
            {
                string s;
                TextSegment paragraphSegment = null;

                int lens = this.Paragraphs.Count;
                for (int i = 0; i < lens; i++)
            {
                    ISmartParagraph para = this.Paragraphs.GetParagraph(i);

                    if (para != null)
                    {
                        s = para.AsText;
                        paragraphSegment = new TextSegment(para);
                        paragraphSegment.BreakDownProse(s);
                        this.TextSegments.Add(paragraphSegment);

                        // Quotes become spaces so a quoted sentence still starts with its capital
                        // letter; TrimStart and the double-space collapse tidy the gaps. Example:
                        // “Go!” becomes " Go! " and then "Go!".
                        s = s.Replace((char) 0x201d, ' ');
                        s = s.Replace((char) 0x201c, ' ');
                        if (Config.AssumeSmartQuotes == false)
                            s = s.Replace('"', ' ');

                        s = s.Trim();
                        int len = s.Length;
                        int _start = 0;
                        string sSentence;
                        // Runs to len inclusive so text after the last terminator still becomes a
                        // sentence; the len > 0 test skips empty paragraphs.
                        for (int j = 0; j < len + 1 && len > 0; j++)
                        {
                            if (j == len)
                            {
                                sSentence = s.Substring(_start).TrimStart().Replace("  ", " ");
                                _start = j + 1;
                                if (sSentence.Length > 0)
                                {
                                    var sentence = new SentenceStart(sSentence);
                                    sentence.Paragraph = para;
                                    this.AllSentences.Add(sentence);
                                }
                            }
                            else
                            {
                                if (s[j] == '.' || s[j] == '?' || s[j] == '!')
                                {
                                    sSentence = s.Substring(_start, j - _start + 1).TrimStart().Replace("  ", " ");
                                    // A period that StringsHelper.EndsWithTitlePeriod flags is not
                                    // a boundary. _start stays put, so the next terminator's
                                    // sentence includes that text.
                                    if (s[j] == '.' && !StringsHelper.EndsWithTitlePeriod(sSentence) || s[j] == '?' || s[j] == '!')
                                    {
                                        _start = j + 1;
                                        // _start advances even when the piece is dropped. Example:
                                        // "It rained. then it stopped! Yes" keeps "It rained." and
                                        // "Yes" but discards "then it stopped!".
                                        if (sSentence.Length > 0 && char.IsUpper(sSentence[0]))
                                        {
                                            var sentence = new SentenceStart(sSentence);
                                            sentence.Paragraph = para;
                                            this.AllSentences.Add(sentence);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure leaves AllSentences and TextSegments holding whatever was added before
                // it.
                Logger.LogException(e, false);
            }
        }

        public void InitDevExpress()
        {
            this.Paragraphs = new DevExpressParagraphsList();
        }

        public void AddDevExpressParagraphs(ParagraphCollection paragraphs, string text, object document, object dataItem)
        {
            this.Paragraphs.AddParagraphs(paragraphs, text, document, dataItem);
        }

        public void BreakDownDevExpressParagraphs()
        {
            BreakDownParagraphs();
        }

        public void BreakDownWordParagraphs(Microsoft.Office.Interop.Word.Paragraphs paragraphs, string text)
        {
            this.Paragraphs = new WordParagraphsList();
            this.Paragraphs.AddParagraphs(paragraphs, text, null, null); 
            BreakDownParagraphs();
        }

        /// <summary>
        /// Scans words that follow a space and start with a capital letter, treating those not at a
        /// sentence start as name candidates. Runs of capitalized words are joined, and each result
        /// goes to Accronyms if all caps, otherwise to ProperNouns. Each list is filled only when
        /// its type is in types.
        /// </summary>
        public void ExtractNames(List<IxteToScans> types)
        {
            // The closing quote character depends on the quote style chosen by the last breakdown,
            // so ExtractNames should run after it.
            var c = '”';
            if (Config.AssumeSmartQuotes == false)
                c = '"';

            var list = new List<string>();
            string s, _s, linestr;
            int lens;
            bool bFlag;
            
            int count = this.Paragraphs.Count;
            for (int i = 0; i < count; i++)
            {
                ISmartParagraph para = this.Paragraphs.GetParagraph(i);

                if (para != null) 
                {
                    try
                    {
                        linestr = para.AsText;
                        int tempstart = 0;
                        lens = linestr.Length;
                        for (int j = 0; j < lens; j++)
                        {
                            // Only words after a space are examined, so a paragraph's first word
                            // is never a candidate.
                            if (linestr[j] == ' ')
                            {
                                bFlag = false;
                                j++;
                                tempstart = j;
                                s = StringsHelper.GetNextWordInLine(linestr, ref j, lens);
                                    
                                // Unless j came back as -1, j is stepped back two; after the
                                // loop's own increment, scanning resumes one position before where
                                // GetNextWordInLine stopped.
                                if (j != -1)
                                    j = j - 2;
                                // bFlag records that trailing punctuation was trimmed, which later
                                // blocks joining further words onto this one.
                                if (StringsHelper.IsTitle(s) == false && StringsHelper.EndsWithTitle(s) == false)
                                {
                                    _s = StringsHelper.TrimPunctuation(s);
                                    if (_s != s)
                                    {
                                        s = _s;
                                        bFlag = true;
                                    }
                                }

                                if (s.Length > 0 && Char.IsUpper(s[0]))
                                {
                                    var tmpOpen = false;
                                    // A capital word counts as mid-sentence only if the character
                                    // before its space, or before a closing quote there, is not a
                                    // sentence end. Example: "met Anna" qualifies; "left. Anna"
                                    // and "left.” Anna" do not.
                                    if ((tempstart > 2) && !StringsHelper.IsQuoteChar(linestr[tempstart]))
                                    {
                                        if (linestr[tempstart - 1] == ' ')
                                        {
                                            if (linestr[tempstart - 2] == c)
                                            {
                                                if (!StringsHelper.IsSentenceEnd(linestr[tempstart - 3]))
                                                    tmpOpen = true;
                                            }
                                            else if (!StringsHelper.IsSentenceEnd(linestr[tempstart - 2]))
                                                tmpOpen = true;
                                        }

                                        if (this.ProjectFiles.IgnoredNames.Contains(s)) tmpOpen = false;
                                        if (tmpOpen == true)
                                        {
                                            //BRJ-77: a dialog change if the quotation mark do not close,
                                            //The next sentence is not marked as a Name
                                            if (!bFlag && j != -1 )
                                            {
                                                // Undoes the earlier step-back, giving the position
                                                // GetNextWordInLine reported after the first word.
                                                tempstart = j + 2;
                                                // The run stops at once if the next character is a
                                                // word break or the previous one ends a sentence.
                                                // Otherwise following words are appended while they
                                                // start uppercase, ending on a lowercase word, a
                                                // punctuated word, or -1. Example: "met John Smith
                                                // today" yields "John Smith".
                                                if (tempstart < lens)
                                                {
                                                    //Change condition to reflect the new method of thinking...
                                                    if(StringsHelper.CharIsWordBreak(linestr[tempstart]) || StringsHelper.IsSentenceEnd(linestr[tempstart-1]))
                                                    {
                                                        tempstart = -1;
                                                    }
                                                    else
                                                    {
                                                        string tempS = StringsHelper.GetNextWordInLine(linestr, ref tempstart, lens);
                                                        do
                                                        {
                                                            _s = StringsHelper.TrimPunctuation(tempS);
                                                            if (_s != tempS)
                                                                bFlag = true;
                                                            if (_s.Length > 0 && Char.IsUpper(_s[0]))
                                                                s = s + " " + _s;
                                                            else
                                                                break;

                                                            if (tempstart != -1 && bFlag == false && tempstart < lens)
                                                            {
                                                                if(StringsHelper.CharIsWordBreak(linestr[tempstart]) || StringsHelper.IsSentenceEnd(linestr[tempstart-1]))
                                                                {
                                                                    tempstart = -1;
                                                                }
                                                                else
                                                                {
                                                                    tempS = StringsHelper.GetNextWordInLine(linestr, ref tempstart, lens);
                                                                    _s = StringsHelper.TrimPunctuation(tempS);
                                                                    // When the line ends here, a final capitalized word
                                                                    // is still appended before the loop exits.
                                                                    if (tempstart == -1 && _s.Length > 0 && Char.IsUpper(_s[0]))
                                                                        s = s + " " + _s;
                                                                }
                                                            }

                                                        } while (tempstart != -1 && bFlag == false);
                                                    }
                                                }
                                                // A -1 run end makes j -1, and the check at the
                                                // bottom then ends this paragraph's scan.
                                                if (tempstart != -1)
                                                    tempstart = tempstart - 2;
                                                j = tempstart;
                                            }

                                            if (!this.ProjectFiles.IgnoredNames.Contains(s) && s.Length > 1)
                                            {
                                                s = StringsHelper.RemovePlural(s);
                                            
                                                var tmpCap = false;
                                                // All-caps words, or all-caps words with one
                                                // trailing lowercase s, are acronyms, and the s is
                                                // dropped. Example: "CDs" is stored as "CD".
                                                if (s.ToUpper() == s)
                                                {
                                                    tmpCap = true;
                                                }
                                                else if (s[s.Length-1] == 's')
                                                {
                                                    string tmpStr = s.Substring(0, s.Length-1);
                                                    if (tmpStr.ToUpper() == tmpStr)
                                                    {
                                                        tmpCap = true;
                                                        s = tmpStr;
                                                    }
                                                }
                                                
                                                // Proper nouns are recorded once each, and only when
                                                // IxteToScans.ProperNouns was requested.
                                                if (tmpCap == false)
                                                {
                                                    if (!this.ProperNouns.Contains(s) && types.Contains(IxteToScans.ProperNouns))
                                                    {
                                                        this.ProperNouns.Add(s);
                                                        list.Add(s + " - ");
                                                    }
                                                    
                                                }
                                                else if (types.Contains(IxteToScans.Acronyms) && s.Length > 1 && !Accronyms.Contains(s))
                                                {
                                                    Accronyms.Add(s);
                                                }
                                            }
                                        }
                                    }
                                }
                                if (j == -1)
                                    break;
                            }    
                        }
                    }
                    catch (Exception e)
                    {
                        // The try is per paragraph, so one failing paragraph is logged and the
                        // scan continues with the next.
                        Logger.LogException(e, false);
                    }
                }
            }
            this.ProperNouns.Sort();
            this.Accronyms.Sort();
            list.Sort();
        }
        #endregion
    }
}
