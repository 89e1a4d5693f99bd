/*
 * Holds the result records that text scans build and the RTF rendering used to show them. A
 * DataDictionary collects CountStruct entries keyed by their raw phrase text and prunes them by
 * count, word range and overlap. It then copies the survivors into a DataList for sorting and
 * display. Each CountStruct records where its phrase occurs as ParagraphInfo entries.
 * ParagraphInfo turns a fragment into RTF with whole-word matches in bold, or in the second color
 * when the paragraph was edited after the scan.
 */
using Core.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Core.Engine
{
    public class ParagraphInfo
    {
        public string SearchText { get; set; }
        public string OriginalParagraphText { get; set; }
        public bool CompareOriginalParagraph { get; set; }

        public ISmartParagraph Paragraph { get; set; }
        public string Fragment { get; set; }
        /// <summary>
        /// With compareOriginalParagraph set, the constructor snapshots the paragraph's current
        /// text so the display can later tell whether it was edited. Otherwise
        /// OriginalParagraphText stays null.
        /// </summary>
        public ParagraphInfo(ISmartParagraph paragraph, string fragment, bool compareOriginalParagraph, string searchText)
        {
            Paragraph = paragraph;
            Fragment = fragment;
            SearchText = searchText;

            if (compareOriginalParagraph)
            {
                CompareOriginalParagraph = true;
                OriginalParagraphText = paragraph.AsText;
            }
        }
        /// <summary>
        /// highlights the phrase with BOLD formatting
        /// </summary>
        /// <returns></returns>
        public string ReportDisplayFragment => ConstructRtfStringForSearch(Fragment, true);

        /// <summary>
        /// highlights the phrase with BOLD formatting
        /// </summary>
        /// <returns></returns>
        public string DisplayFragment => ConstructRtfStringForSearch(Fragment, false);

        public string Position => Paragraph.Position.ToString();

        /// <summary>
        /// Returns a complete RTF document for the fragment; report output leaves out the indent
        /// and spacing controls of the on-screen header. Each case-insensitive match of SearchText
        /// is bolded only when it stands as a whole word. For SearchText 'cat' and fragment 'a cat
        /// scattered', the 'cat' after 'a ' is bold, while the 'cat' in 'scattered' follows 's' and
        /// stays plain.
        /// </summary>
        private string ConstructRtfStringForSearch(string paragraph, bool reportFile)
        {
            StringBuilder displayStr = new StringBuilder();

            if (reportFile)
            {
                displayStr.Append(@"{\rtf1\ansi \viewkind4\uc1\pard\cf1\f0\fs24{\colortbl ;\red0\green0\blue0;\red160\green160\blue164;}");
            }
            else
            {
                displayStr.Append(@"{\rtf1\ansi \viewkind4\uc1\pard\li200\ri200\sb200\sa200\cf1\f0\fs24{\colortbl ;\red0\green0\blue0;\red160\green160\blue164;}");
            }

            try
            {
                bool paragraphChanged = false;

                // Applies only in the Word application type. If the fragment no longer appears in
                // the paragraph, or the snapshot differs from the current text, the whole fragment
                // is written in the second color table entry and nothing is bolded.
                if (Config.AppplicationType == AppType.Word)
                {
                    if ((!CompareOriginalParagraph && Paragraph.AsText.IndexOf(paragraph) == -1) || (CompareOriginalParagraph && !OriginalParagraphText.Equals(Paragraph.AsText)))
                    {
                        displayStr.Append("\\cf2 ");
                        paragraphChanged = true;
                    }
                }

                if (!paragraphChanged)
                {
                    // Each pass consumes text up to the end of the match, so paragraph always
                    // holds the unprocessed tail and the next search starts from its beginning.
                    for (int nPosition = paragraph.IndexOf(SearchText, System.StringComparison.OrdinalIgnoreCase); nPosition != -1; nPosition = paragraph.IndexOf(SearchText, System.StringComparison.OrdinalIgnoreCase))
                    {
                        string sBeginning = paragraph.Substring(0, nPosition);
                        paragraph = paragraph.Substring(nPosition);

                        string sMiddle = paragraph.Substring(0, SearchText.Length);
                        paragraph = paragraph.Substring(SearchText.Length);

                        // A match joined to a preceding non-break character is written plain. An
                        // empty sBeginning means the match is at the start, which counts as a word
                        // boundary.
                        if (!string.IsNullOrEmpty(sBeginning) && !StringsHelper.CharIsWordBreak(sBeginning[sBeginning.Length - 1]))
                        {
                            displayStr.Append(sBeginning.ToRtf());
                            displayStr.Append(sMiddle.ToRtf());
                            continue;
                        }

                        // Bold is applied only when the match also ends at the end of the text or
                        // before a word break character.
                        if (string.IsNullOrEmpty(paragraph) || StringsHelper.CharIsWordBreak(paragraph[0]))
                        {
                            displayStr.Append(sBeginning.ToRtf());
                            displayStr.Append("\\b ");
                            displayStr.Append(sMiddle.ToRtf());
                            displayStr.Append(@"\b0 ");
                        }
                        else
                        {
                            displayStr.Append(sBeginning.ToRtf());
                            displayStr.Append(sMiddle.ToRtf());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.LogException(ex, true);
            }
            finally
            {
                // Writes the unprocessed tail, or the whole fragment when the loop never ran. It
                // sits in finally so that a logged error still yields a closed RTF document.
                displayStr.Append(paragraph.ToRtf());
                displayStr.Append(@" \f1\par }");
            }

            return displayStr.ToString();
        }
    }

    public class CountStruct
    {
        private string _Word1;
        public object MiscValue;

        /// <summary>
        /// Formats Count with the current culture's group separators, e.g. 12345 becomes '12,345'
        /// in English.
        /// </summary>
        public string DisplayCount => string.Format("{0:n0}", Count);

        public int Count { get; set; }

        /// <summary>
        /// Raw stored text. It is both the DataDictionary key and the highlight search text, so
        /// removals and lookups use it rather than Word1.
        /// </summary>
        public string UnalteredWord => _Word1;

        public string Word1
        {
            get
            {
                //fix capitalization
                string sTemp = _Word1;

                if (_Word1.StartsWith("i ") || _Word1.StartsWith("i’") || _Word1.StartsWith("i'"))
                {
                    sTemp = $"I{_Word1.Substring(1)}";
                }
                else if (_Word1.Contains(" i "))
                {
                    if (_Word1.IndexOf(" i ") != -1)
                    {
                        sTemp = _Word1.Replace(" i ", " I ");
                    }
                }
                else if (_Word1.IndexOf(" i’") != -1)
                {
                    sTemp = _Word1.Replace(" i’", " I’");
                }
                else if (_Word1.IndexOf(" i'") != -1)
                {
                    sTemp = _Word1.Replace(" i'", " I'");
                }

                return sTemp;
            }

            set
            {
                _Word1 = value;
            }
        }

        public string Word2 { get; set; }

        public string Fragment { get; set; }

        /// <summary>
        /// number of words in phrase
        /// </summary>
        public int Words { get; set; }

        public ISmartParagraph Paragraph { get; set; }

        public string JoinedWords => string.Format("{0} ({1})", Word1, Word2);

        public string PunctuationFlag => "";

        public List<ParagraphInfo> ParagraphList = new List<ParagraphInfo>();

        /// <summary>
        /// Constructor
        /// </summary>
        public CountStruct(ISmartParagraph paragraph, string s, int nCount, int nWords = 1, string sFragment = "", string sSecondvalue = "")
        {
            Count = nCount;
            Words = nWords;
            Word1 = s;
            Word2 = sSecondvalue;
            Fragment = sFragment;
            Paragraph = paragraph;
        }

        /// <summary>
        /// Skips the add when this same paragraph object already has an entry with the same
        /// fragment. New entries use UnalteredWord as their highlight search text.
        /// </summary>
        public void AddParagraphInfo(string sFragment, ISmartParagraph paragraph, bool compareOriginalParagraph = false)
        {
            var found = ParagraphList.Where(p => p.Paragraph == paragraph).Where(p => p.Fragment == sFragment).Any();
            if (!found)
            {
                ParagraphList.Add(new ParagraphInfo(paragraph, sFragment, compareOriginalParagraph, UnalteredWord));
            }
        }
    }

    public class DataList
    {
        public List<CountStruct> CSList = new List<CountStruct>();

        public enum DATALISTSORT
        {
            STRING_1,
            STRING_2,
            FRAGMENT,
            WORDCOUNT,
            COUNT
        }

        /// <summary>
        /// Sorts all values in the dictionary
        /// </summary>
        public void SortDataList(DATALISTSORT sortOrder)
        {
            // All orders are ascending. String keys use culture-sensitive string.Compare, and
            // STRING_1 compares the capitalized Word1. Any value after the first four sorts by
            // Count. List.Sort is not stable, so equal keys may change their relative order.
            if (sortOrder == DATALISTSORT.STRING_1)
            {
                CSList.Sort((x, y) => string.Compare(x.Word1, y.Word1));
            }
            else if (sortOrder == DATALISTSORT.STRING_2)
            {
                CSList.Sort((x, y) => string.Compare(x.Word2, y.Word2));
            }
            else if (sortOrder == DATALISTSORT.FRAGMENT)
            {
                CSList.Sort((x, y) => string.Compare(x.Fragment, y.Fragment));
            }
            else if (sortOrder == DATALISTSORT.WORDCOUNT)
            {
                CSList.Sort((x, y) => x.Words.CompareTo(y.Words));
            }
            else
            {
                CSList.Sort((x, y) => x.Count.CompareTo(y.Count));
            }
        }

        /// <summary>
        /// Builds a CountStruct and appends it without checking for duplicates.
        /// </summary>
        public CountStruct Add(ISmartParagraph paragraph, string s, int nCount, int nWords = 1, string sFragment = "", string sSecondValue = "")
        {
            CountStruct pCS = new CountStruct(paragraph, s, nCount, nWords, sFragment, sSecondValue);

            CSList.Add(pCS);

            return pCS;
        }

        public void Add(CountStruct Data)
        {
            CSList.Add(Data);
        }

        public void Clear()
        {
            CSList.Clear();
        }

        public int Count()
        {
            return CSList.Count;
        }

        public void Remove(CountStruct item)
        {
            CSList.Remove(item);
        }

        /// <summary>
        /// Returns null rather than throwing when the index is outside the list.
        /// </summary>
        public CountStruct GetItem(int nIndex)
        {
            if (nIndex >= 0 && nIndex < CSList.Count)
            {
                return CSList[nIndex];
            }
            return null;
        }
    }

    /// <summary>
    /// holds CountStruct's as a Dictionary
    /// used to store results when we scan text for phrases, duplicate phrases, overused words etc
    /// </summary>
    public class DataDictionary
    {
        /// <summary>
        /// Private dictionary to store results
        /// </summary>
        private Dictionary<string, CountStruct> DictList = new Dictionary<string, CountStruct>();

        /// <summary>
        /// The key is the raw text s. Dictionary.Add throws on a key already present, so callers
        /// must check GetItem first and update that entry instead.
        /// </summary>
        public CountStruct Add(
            ISmartParagraph paragraph,
            string s, int nCount,
            int nWords = 1,
            string sFragment = "",
            string word2 = "")
        {
            CountStruct pCS = new CountStruct(paragraph, s, nCount, nWords, sFragment, word2);

            DictList.Add(s, pCS);

            return pCS;
        }

        /// <summary>
        /// Removes all items from Dictionary
        /// </summary>
        public void Clear()
        {
            DictList.Clear();
        }

        /// <summary>
        /// Returns the number of items in dictionary
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            return DictList.Count;
        }

        /// <summary>
        /// A key that is not present is ignored.
        /// </summary>
        public void RemoveItem(string s)
        {
            if (DictList.ContainsKey(s))
            {
                DictList.Remove(s);
            }
        }

        public CountStruct GetItem(string s)
        {
            if (DictList.ContainsKey(s))
            {
                return DictList[s];
            }

            return null;
        }

        /// <summary>
        /// Removes every entry whose Count is below nCount, e.g. nCount 2 drops phrases seen once.
        /// Keys are gathered first, because removing from a Dictionary while enumerating it throws.
        /// The descending sort does not change which entries are removed.
        /// </summary>
        public void FlushWhereCountBelow(int nCount)
        {
            var sortedList = DictList.OrderByDescending(c => c.Value.Count);

            List<string> removeList = new List<string>();

            foreach (var item in sortedList)
            {
                if (item.Value.Count < nCount)
                {
                    removeList.Add(item.Key);
                }
            }

            for (int i = 0; i < removeList.Count; i++)
            {
                DictList.Remove(removeList[i]);
            }
        }

        /// <summary>
        /// Remove phrases that are overlapped by longer phrases with the same count
        /// trims 'particular details' when 'particular details pertaining to' exists and both counts are 6
        /// </summary>
        public void TrimOverlappedPhrases()
        {
            List<string> RemoveList = new List<string>();
            List<CountStruct> TempData = new List<CountStruct>();

            foreach (KeyValuePair<string, CountStruct> st in DictList)
            {
                TempData.Add(st.Value);
            }

            // Compares every ordered pair with equal Count. The item with fewer words is dropped
            // when its text, padded with spaces, occurs in the longer item's padded text. Padding
            // limits matches to whole words: ' old ' is found in ' the old man ', but ' he ' is
            // not.
            for (int i = 0; i < TempData.Count(); i++)
            {
                var DataItem = TempData[i];

                for (int e = 0; e < TempData.Count(); e++)
                {
                    if (e == i)
                    {
                        continue;
                    }

                    var DataItem2 = TempData[e];

                    if (DataItem2.Count != DataItem.Count)
                    {
                        continue;
                    }

                    if (DataItem2.Words >= DataItem.Words)
                    {
                        continue;
                    }

                    var sWord = " " + DataItem2.Word1 + " ";
                    var nPos = (" " + DataItem.Word1 + " ").IndexOf(sWord, System.StringComparison.Ordinal);
                    if (nPos != -1)
                    {
                        // A phrase can be queued more than once; Dictionary.Remove on a key
                        // already gone just returns false.
                        RemoveList.Add(DataItem2.UnalteredWord);
                    }
                }
            }

            foreach (var sItem in RemoveList)
            {
                DictList.Remove(sItem);
            }
        }

        /// <summary>
        /// Keeps phrases seen at least nOcc times that have between nFrom and nTo words. It then
        /// removes shorter phrases contained in a longer phrase with the same Count. NewSection and
        /// Progress are invoked directly, so both must be non-null.
        /// </summary>
        public void TrimDupPhrases(Action NewSection, Action Progress, ScanStatus Status, int nOcc, int nFrom, int nTo, int nStep)
        {
            List<string> RemoveList = new List<string>();

            List<CountStruct> TempData = new List<CountStruct>();

            foreach (KeyValuePair<string, CountStruct> st in DictList)
            {
                if (st.Value.Count < nOcc)
                {
                    RemoveList.Add(st.Key);
                    continue;
                }

                if (st.Value.Words < nFrom)
                {
                    RemoveList.Add(st.Key);
                    continue;
                }

                if (st.Value.Words > nTo)
                {
                    RemoveList.Add(st.Key);
                    continue;
                }
                TempData.Add(st.Value);
            }

            foreach (var sItem in RemoveList)
            {
                DictList.Remove(sItem);
            }
            RemoveList.Clear();

            // Resets progress for this stage: size becomes the surviving phrase count and nStep
            // becomes CurrentScan.
            Status.Update(IxteToScans.Phrases, TempData.Count, 1, nStep);

            NewSection();

            try
            {
                for (int i = 0; i < TempData.Count && Status.Stop == false; i++)
                {
                    var dataItem = TempData[i];
                    var searchString = " " + dataItem.Word1 + " ";

                    // Only later items are compared, because each earlier pair was already checked
                    // from the other side.
                    for (int c = i + 1; c < TempData.Count; c++)
                    {
                        var s = TempData[c];

                        if (dataItem.Count != s.Count)
                        {
                            continue;
                        }

                        string sTempSearch = " " + s.Word1 + " ";

                        //other item has more words
                        if (dataItem.Words > s.Words)
                        {
                            if (searchString.IndexOf(sTempSearch, StringComparison.Ordinal) != -1)
                            {
                                RemoveList.Add(s.UnalteredWord);
                                // Removing s shifts the next item into index c, so c is stepped
                                // back to examine that item.
                                TempData.Remove(s);
                                --c;
                                continue;
                            }
                        }
                        else if (s.Words > dataItem.Words)
                        {
                            if (sTempSearch.IndexOf(searchString, StringComparison.Ordinal) != -1)
                            {
                                RemoveList.Add(dataItem.UnalteredWord);
                                // When the current item is the contained one, it is removed and i
                                // is stepped back, so the item that moved into its slot is
                                // processed next. For example, 'the old' and 'the old man', both
                                // counted 4, drop 'the old'. Progress still fires for the removed
                                // item.
                                TempData.Remove(dataItem);
                                --i;
                                break;
                            }
                        }
                    }

                    Progress();
                }
            }
            catch
            {
            }

            // Dictionary entries are removed only after the loop, so TempData alone drives the
            // comparisons.
            foreach (var sItem in RemoveList)
            {
                DictList.Remove(sItem);
            }
        }

        /// <summary>
        /// Replaces DList's contents with the same CountStruct objects, not copies, ordered with
        /// the highest Count first. For the Words scan, ties are further ordered by the capitalized
        /// Word1.
        /// </summary>
        public void CopyToList(DataList DList, IxteToScans scanType)
        {
            DList.Clear();
            if (scanType == IxteToScans.Words)
            {
                var q1 = DictList.OrderByDescending(c => c.Value.Count);

                var q2 = q1.ThenBy(s => s.Value.Word1);

                foreach (var item in q2)
                {
                    DList.Add(item.Value);
                }
            }
            else
            {
                var q1 = DictList.OrderByDescending(c => c.Value.Count);

                foreach (var item in q1)
                {
                    DList.Add(item.Value);
                }
            }
        }
    }
}
