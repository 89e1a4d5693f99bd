/*
 * Scans text segments for fifteen kinds of punctuation and records one hit per matching sentence
 * and kind. ScanForPunctuationIssues walks each segment and runs ScanParagraphForValue once per
 * kind with that kind's search strings. It then builds PunctuationResultsList with one
 * PunctuationType for every kind that had hits. The query members filter the shared
 * PunctuationList by kind. Callers register callbacks through SetUpActions before scanning, so
 * they hear when the section starts, after each segment, and when it ends. Call ClearLists between
 * scans, because both lists only grow.
 */
using Core.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Engine
{
    public class PunctuationValidator
    {
        private EngineSettings Settings;
        /// <summary>
        /// Every hit of every kind, in scan order; each count and filter member reads from this
        /// list.
        /// </summary>
        private List<PunctuationObj> PunctuationList;
        /// <summary>
        /// Filled only in the finally block of ScanForPunctuationIssues, with one entry per kind
        /// that has at least one hit; each PunctuationType is given this validator.
        /// </summary>
        public List<PunctuationType> PunctuationResultsList;

        /// <summary>
        /// Set from the argument of ScanForPunctuationIssues; its Stop flag ends the segment loop
        /// early.
        /// </summary>
        private ScanStatus Status;
        private Action NewSection;
        private Action Progress;
        private Action EndSection;

        /// <summary>
        /// Kind selected for display, which ResultsList filters on. It starts as None, which
        /// matches no hit because every hit is recorded with one of the fifteen scanned kinds.
        /// </summary>
        public DocumentProperties ActiveType { get; set; }

        /// <summary>
        /// Builds a new list on each read, so changes made to the returned list do not reach
        /// PunctuationList.
        /// </summary>
        public List<PunctuationObj> ResultsList => PunctuationList.Where(a => a.Type == ActiveType).ToList();

        public int GetCountForType(DocumentProperties type) => PunctuationList.Where(a => a.Type == type).Count();

        public List<PunctuationObj> GetResultsList(DocumentProperties type) => PunctuationList.Where(a => a.Type == type).ToList();

        /// <summary>
        /// True when any kind has at least one hit.
        /// </summary>
        public bool AnyResults() => PunctuationList.Count > 0 ? true : false;

        /// <summary>
        /// Returns the first kind with hits in a fixed order: quotes, apostrophes, dashes, marks,
        /// spacing, then semicolon and colon. Returns None when nothing was found. This order
        /// differs from the alphabetical order used for PunctuationResultsList.
        /// </summary>
        public DocumentProperties GetFirstResult()
        {
            if (GetCountForType(DocumentProperties.CurlyQuotes) > 0)
            {
                return DocumentProperties.CurlyQuotes;
            }
            else if (GetCountForType(DocumentProperties.StraightQuotes) > 0)
            {
                return DocumentProperties.StraightQuotes;
            }
            else if (GetCountForType(DocumentProperties.CurlyApostrophes) > 0)
            {
                return DocumentProperties.CurlyApostrophes;
            }
            else if (GetCountForType(DocumentProperties.StraightApostrophy) > 0)
            {
                return DocumentProperties.StraightApostrophy;
            }
            else if (GetCountForType(DocumentProperties.EmDash) > 0)
            {
                return DocumentProperties.EmDash;
            }
            else if (GetCountForType(DocumentProperties.EnDash) > 0)
            {
                return DocumentProperties.EnDash;
            }
            else if (GetCountForType(DocumentProperties.Hyphen) > 0)
            {
                return DocumentProperties.Hyphen;
            }
            else if (GetCountForType(DocumentProperties.ExclamationMark) > 0)
            {
                return DocumentProperties.ExclamationMark;
            }
            else if (GetCountForType(DocumentProperties.ConsecutiveMarks) > 0)
            {
                return DocumentProperties.ConsecutiveMarks;
            }
            else if (GetCountForType(DocumentProperties.ThreePeriods) > 0)
            {
                return DocumentProperties.ThreePeriods;
            }
            else if (GetCountForType(DocumentProperties.DoubleSpace) > 0)
            {
                return DocumentProperties.DoubleSpace;
            }
            else if (GetCountForType(DocumentProperties.SpaceBeforePunctuation) > 0)
            {
                return DocumentProperties.SpaceBeforePunctuation;
            }
            else if (GetCountForType(DocumentProperties.SpaceBeforeDash) > 0)
            {
                return DocumentProperties.SpaceBeforeDash;
            }
            else if (GetCountForType(DocumentProperties.SemiColon) > 0)
            {
                return DocumentProperties.SemiColon;
            }
            else if (GetCountForType(DocumentProperties.Colon) > 0)
            {
                return DocumentProperties.Colon;
            }

            return DocumentProperties.None;
        }

        public PunctuationValidator(EngineSettings settings)
        {
            Settings = settings;
            PunctuationList = new List<PunctuationObj>();
            PunctuationResultsList = new List<PunctuationType>();
            ActiveType = DocumentProperties.None;
        }

        /// <summary>
        /// Call this before scanning again. Otherwise the new scan appends to the old hits and adds
        /// second PunctuationType entries for kinds already listed.
        /// </summary>
        public void ClearLists()
        {
            PunctuationList.Clear();
            PunctuationResultsList.Clear();
        }

        /// <summary>
        /// Adds at most one hit per sentence for this kind, because the first needle found stops
        /// the inner loop. For example, a sentence with both '?!' and '!!' yields a single
        /// ConsecutiveMarks entry. Ordinal search matches exact characters, so curly and straight
        /// quotes stay apart. An error is logged, and the rest of the segment's sentences are
        /// skipped for this kind.
        /// </summary>
        private void ScanParagraphForValue(TextSegment segment, string[] needles, DocumentProperties type)
        {
            try
            {
                foreach (var sentence in segment.Sentences)
                {
                    foreach (var needle in needles)
                    {
                        if (sentence.TheSentence.IndexOf(needle, StringComparison.Ordinal) != -1)
                        {
                            PunctuationList.Add(new PunctuationObj(segment.Paragraph, type, sentence));
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        public void ScanForPunctuationIssues(List<TextSegment> Segments, ScanStatus status)
        {
            try
            {
                Status = status;
                // Pre-increments the shared CurrentScan so each scan stage advances the counter.
                // Size is the segment count and position starts at 1.
                Status.Update(IxteToScans.Punctuation, Segments.Count, 1, ++Status.CurrentScan);
                SetUpNewSection();

                foreach (TextSegment segment in Segments)
                {
                    // Stop is checked once per segment, so a stop request lets the current segment
                    // finish all kinds first.
                    if (Status.Stop == true) { break; }

                    ScanParagraphForValue(segment, new string[] { "“", "”" }, DocumentProperties.CurlyQuotes);
                    ScanParagraphForValue(segment, new string[] { @"""" }, DocumentProperties.StraightQuotes);
                    ScanParagraphForValue(segment, new string[] { "‘", "’" }, DocumentProperties.CurlyApostrophes);
                    ScanParagraphForValue(segment, new string[] { "'" }, DocumentProperties.StraightApostrophy);
                    ScanParagraphForValue(segment, new string[] { "—" }, DocumentProperties.EmDash);
                    ScanParagraphForValue(segment, new string[] { "–" }, DocumentProperties.EnDash);
                    // The hyphen inside ' -' also matches here, so one sentence can appear under
                    // both Hyphen and SpaceBeforeDash.
                    ScanParagraphForValue(segment, new string[] { "-" }, DocumentProperties.Hyphen);
                    ScanParagraphForValue(segment, new string[] { "!" }, DocumentProperties.ExclamationMark);
                    ScanParagraphForValue(segment, new string[] { "??", "!!", "?!", "!?" }, DocumentProperties.ConsecutiveMarks);
                    // '..' is a substring of '...', so any run of two or more periods is recorded
                    // under ThreePeriods.
                    ScanParagraphForValue(segment, new string[] { "...", "..", ". ." }, DocumentProperties.ThreePeriods);
                    ScanParagraphForValue(segment, new string[] { @"  " }, DocumentProperties.DoubleSpace);
                    ScanParagraphForValue(segment, new string[] { " ,", " .", " ?", " :", " !", " ;" }, DocumentProperties.SpaceBeforePunctuation);
                    ScanParagraphForValue(segment, new string[] { " -", " –", " —" }, DocumentProperties.SpaceBeforeDash);
                    ScanParagraphForValue(segment, new string[] { ";" }, DocumentProperties.SemiColon);
                    ScanParagraphForValue(segment, new string[] { ":" }, DocumentProperties.Colon);

                    // Fires once per segment, after all fifteen kinds have been checked.
                    UpdateProgress();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
            finally
            {
                // Runs even after a stop or a logged error, so partial hits still produce result
                // entries and EndSection still fires. Kinds are added in alphabetical order of
                // their names.
                if (GetCountForType(DocumentProperties.Colon) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.Colon));
                }

                if (GetCountForType(DocumentProperties.ConsecutiveMarks) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.ConsecutiveMarks));
                }

                if (GetCountForType(DocumentProperties.CurlyApostrophes) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.CurlyApostrophes));
                }

                if (GetCountForType(DocumentProperties.CurlyQuotes) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.CurlyQuotes));
                }

                if (GetCountForType(DocumentProperties.DoubleSpace) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.DoubleSpace));
                }

                if (GetCountForType(DocumentProperties.EmDash) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.EmDash));
                }

                if (GetCountForType(DocumentProperties.EnDash) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.EnDash));
                }

                if (GetCountForType(DocumentProperties.ExclamationMark) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.ExclamationMark));
                }

                if (GetCountForType(DocumentProperties.Hyphen) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.Hyphen));
                }

                if (GetCountForType(DocumentProperties.SemiColon) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.SemiColon));
                }

                if (GetCountForType(DocumentProperties.SpaceBeforeDash) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.SpaceBeforeDash));
                }

                if (GetCountForType(DocumentProperties.SpaceBeforePunctuation) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.SpaceBeforePunctuation));
                }

                if (GetCountForType(DocumentProperties.StraightApostrophy) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.StraightApostrophy));
                }

                if (GetCountForType(DocumentProperties.StraightQuotes) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.StraightQuotes));
                }

                if (GetCountForType(DocumentProperties.ThreePeriods) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.ThreePeriods));
                }

                SectionFinished();
            }
        }

        #region Events

        /// <summary>
        /// Stores the three callbacks. Any of them may be null, in which case that event is
        /// skipped.
        /// </summary>
        public void SetUpActions(Action newSection, Action progress, Action endSection)
        {
            NewSection = newSection;
            Progress = progress;
            EndSection = endSection;
        }

        private void SetUpNewSection()
        {
            NewSection?.Invoke();
        }

        private void UpdateProgress()
        {
            Progress?.Invoke();
        }

        private void SectionFinished()
        {
            EndSection?.Invoke();
        }
        #endregion
    }
}
