using Core.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Engine
{
    public class PunctuationValidator
    {
        private EngineSettings Settings;
        private List<PunctuationObj> PunctuationList;
        public List<PunctuationType> PunctuationResultsList;

        private ScanStatus Status;
        private Action NewSection;
        private Action Progress;
        private Action EndSection;

        public DocumentProperties ActiveType { get; set; }

        public List<PunctuationObj> ResultsList => PunctuationList.Where(a => a.Type == ActiveType).ToList();

        public int GetCountForType(DocumentProperties type) => PunctuationList.Where(a => a.Type == type).Count();

        public List<PunctuationObj> GetResultsList(DocumentProperties type) => PunctuationList.Where(a => a.Type == type).ToList();

        public bool AnyResults() => PunctuationList.Count > 0 ? true : false;

        public DocumentProperties GetFirstResult()
        {
            if (GetCountForType(DocumentProperties.LeftDoubleQuotes) > 0)
            {
                return DocumentProperties.LeftDoubleQuotes;
            }
            else if (GetCountForType(DocumentProperties.StraightDoubleQuotes) > 0)
            {
                return DocumentProperties.StraightDoubleQuotes;
            }
            else if (GetCountForType(DocumentProperties.LeftSingleQuotes) > 0)
            {
                return DocumentProperties.LeftSingleQuotes;
            }
            else if (GetCountForType(DocumentProperties.StraightSingleQuotes) > 0)
            {
                return DocumentProperties.StraightSingleQuotes;
            }
            else if (GetCountForType(DocumentProperties.Emdash) > 0)
            {
                return DocumentProperties.Emdash;
            }
            else if (GetCountForType(DocumentProperties.Endash) > 0)
            {
                return DocumentProperties.Endash;
            }
            else if (GetCountForType(DocumentProperties.Hyphen) > 0)
            {
                return DocumentProperties.Hyphen;
            }
            else if (GetCountForType(DocumentProperties.Exclaimation) > 0)
            {
                return DocumentProperties.Exclaimation;
            }
            else if (GetCountForType(DocumentProperties.DoublePunctuation) > 0)
            {
                return DocumentProperties.DoublePunctuation;
            }
            else if (GetCountForType(DocumentProperties.MissingOrExtraEllipsis) > 0)
            {
                return DocumentProperties.MissingOrExtraEllipsis;
            }
            else if (GetCountForType(DocumentProperties.DoubleSpaces) > 0)
            {
                return DocumentProperties.DoubleSpaces;
            }
            else if (GetCountForType(DocumentProperties.SpaceBeforePunctuation) > 0)
            {
                return DocumentProperties.SpaceBeforePunctuation;
            }
            else if (GetCountForType(DocumentProperties.SpaceBeforeDash) > 0)
            {
                return DocumentProperties.SpaceBeforeDash;
            }
            else if (GetCountForType(DocumentProperties.Semicolon) > 0)
            {
                return DocumentProperties.Semicolon;
            }
            else if (GetCountForType(DocumentProperties.Colon) > 0)
            {
                return DocumentProperties.Colon;
            }

            return DocumentProperties.NONE;
        }

        public PunctuationValidator(EngineSettings settings)
        {
            Settings = settings;
            PunctuationList = new List<PunctuationObj>();
            PunctuationResultsList = new List<PunctuationType>();
            ActiveType = DocumentProperties.NONE;
        }

        public void ClearLists()
        {
            PunctuationList.Clear();
            PunctuationResultsList.Clear();
        }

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
                Status.Update(IxteToScans.PunctuationOrder, Segments.Count, 1, ++Status.CurrentScan);
                SetUpNewSection();

                foreach (TextSegment segment in Segments)
                {
                    if (Status.Stop == true) { break; }

                    ScanParagraphForValue(segment, new string[] { "“", "”" }, DocumentProperties.LeftDoubleQuotes);
                    ScanParagraphForValue(segment, new string[] { @"""" }, DocumentProperties.StraightDoubleQuotes);
                    ScanParagraphForValue(segment, new string[] { "‘", "’" }, DocumentProperties.LeftSingleQuotes);
                    ScanParagraphForValue(segment, new string[] { "'" }, DocumentProperties.StraightSingleQuotes);
                    ScanParagraphForValue(segment, new string[] { "—" }, DocumentProperties.Emdash);
                    ScanParagraphForValue(segment, new string[] { "–" }, DocumentProperties.Endash);
                    ScanParagraphForValue(segment, new string[] { "-" }, DocumentProperties.Hyphen);
                    ScanParagraphForValue(segment, new string[] { "!" }, DocumentProperties.Exclaimation);
                    ScanParagraphForValue(segment, new string[] { "??", "!!", "?!", "!?" }, DocumentProperties.DoublePunctuation);
                    ScanParagraphForValue(segment, new string[] { "...", "..", ". ." }, DocumentProperties.MissingOrExtraEllipsis);
                    ScanParagraphForValue(segment, new string[] { @"  " }, DocumentProperties.DoubleSpaces);
                    ScanParagraphForValue(segment, new string[] { " ,", " .", " ?", " :", " !", " ;" }, DocumentProperties.SpaceBeforePunctuation);
                    ScanParagraphForValue(segment, new string[] { " -", " –", " —" }, DocumentProperties.SpaceBeforeDash);
                    ScanParagraphForValue(segment, new string[] { ";" }, DocumentProperties.Semicolon);
                    ScanParagraphForValue(segment, new string[] { ":" }, DocumentProperties.Colon);

                    UpdateProgress();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
            finally
            {
                if (GetCountForType(DocumentProperties.Colon) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.Colon));
                }

                if (GetCountForType(DocumentProperties.DoublePunctuation) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.DoublePunctuation));
                }

                if (GetCountForType(DocumentProperties.LeftSingleQuotes) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.LeftSingleQuotes));
                }

                if (GetCountForType(DocumentProperties.LeftDoubleQuotes) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.LeftDoubleQuotes));
                }

                if (GetCountForType(DocumentProperties.DoubleSpaces) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.DoubleSpaces));
                }

                if (GetCountForType(DocumentProperties.Emdash) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.Emdash));
                }

                if (GetCountForType(DocumentProperties.Endash) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.Endash));
                }

                if (GetCountForType(DocumentProperties.Exclaimation) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.Exclaimation));
                }

                if (GetCountForType(DocumentProperties.Hyphen) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.Hyphen));
                }

                if (GetCountForType(DocumentProperties.Semicolon) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.Semicolon));
                }

                if (GetCountForType(DocumentProperties.SpaceBeforeDash) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.SpaceBeforeDash));
                }

                if (GetCountForType(DocumentProperties.SpaceBeforePunctuation) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.SpaceBeforePunctuation));
                }

                if (GetCountForType(DocumentProperties.StraightSingleQuotes) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.StraightSingleQuotes));
                }

                if (GetCountForType(DocumentProperties.StraightDoubleQuotes) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.StraightDoubleQuotes));
                }

                if (GetCountForType(DocumentProperties.MissingOrExtraEllipsis) > 0)
                {
                    PunctuationResultsList.Add(new PunctuationType(this, DocumentProperties.MissingOrExtraEllipsis));
                }

                SectionFinished();
            }
        }

        #region Events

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
