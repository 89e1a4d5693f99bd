/*
 * Runs text-analysis scans over a document's segments and sentences. It tallies words, multi-word
 * phrases, sentence openers and sentence lengths, plus hits from lookup lists such as adverbs,
 * clichés, redundancies, profanity, foreign words, homonym pairs, proper nouns and acronyms. Each
 * list scan fills a private DataDictionary keyed by the matched text, and CopyDictionaries then
 * moves all of them into the public DataList fields that GetDataList returns; sentence lengths go
 * straight into the SentenceLengths list. The constructor supplies the document and Setup must
 * supply settings and project lists before RunScans, while SetUpActions optionally wires start,
 * step and end callbacks that the scans fire. A shared ScanStatus carries the running scan number
 * and a Stop flag that the loops poll, so a run can be cut short partway.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Common;

namespace Core.Engine
{
    /// <summary>
    /// One instance keeps its tallies between calls: counters increment existing entries, so a
    /// reused scanner adds new counts to old ones unless ClearLists runs first.
    /// </summary>
    public class DocumentScanner
    {
        /// <summary>
        /// Read for the ignore-list switches and occurrence thresholds; null until Setup runs, so
        /// RunScans called before Setup fails on its first use and only logs the error.
        /// </summary>
        private EngineSettings Settings;
        /// <summary>
        /// Source of the lookup lists (the Temp lists and the expanded monitored words) and the
        /// ignore lists; RunScans rebuilds its per-scan lists before any scan reads them.
        /// </summary>
        private ProjectFiles ProjectFiles;
        private DocSettings DocSettings;
        private PunctuationValidator PunctuationValidator;
        /// <summary>
        /// Assigned by RunScans; the Do methods read it without a null check, so calling one
        /// directly before any RunScans fails at its Status.Update call.
        /// </summary>
        private ScanStatus Status;
        /// <summary>
        /// Optional progress hooks set by SetUpActions; the wrappers at the end invoke each one
        /// only when it is non-null.
        /// </summary>
        private Action NewSection;
        private Action Progress;
        private Action EndSection;

        /// <summary>
        /// Working tallies, one per scan, keyed by the matched word or phrase; each entry's Count
        /// and paragraph info grow with every accepted hit.
        /// </summary>
        private DataDictionary PhraseCounter = new DataDictionary();
        private DataDictionary WordFrequencyCounter = new DataDictionary();
        private DataDictionary TagCounter = new DataDictionary();
        private DataDictionary SentenceStartCounter = new DataDictionary();
        private DataDictionary ProperNounsCounter = new DataDictionary();
        private DataDictionary AcronymsCounter = new DataDictionary();
        private DataDictionary AdverbsCounter = new DataDictionary();
        private DataDictionary MonitoredWordCounter = new DataDictionary();
        private DataDictionary RedundenciesCounter = new DataDictionary();
        private DataDictionary ClicheCounter = new DataDictionary();
        public DataDictionary ProfanityCounter = new DataDictionary();
        public DataDictionary ForeignWordCounter = new DataDictionary();
        public DataDictionary HomonymCounter = new DataDictionary();

        /// <summary>
        /// Result lists that callers read; CopyDictionaries is the only code here that fills them,
        /// each from the dictionary of the same scan.
        /// </summary>
        public DataList PhraseCounterList = new DataList();
        public DataList WordCounterList = new DataList();
        public DataList TagCounterList = new DataList();
        public DataList RedundenciesCounterList = new DataList();
        public DataList SentenceStarterCounterList = new DataList();
        public DataList ProperNounsList = new DataList();
        public DataList AcronymsList = new DataList();
        public DataList AdverbCounterList = new DataList();
        public DataList MonitoredWordList = new DataList();
        public DataList ClicheCounterList = new DataList();
        public DataList ProfanityCounterList = new DataList();
        public DataList ForeignWordCounterList = new DataList();
        public DataList HomonymCounterList = new DataList();

        /// <summary>
        /// One entry per distinct sentence word count, built directly by DoSentenceLengthCheck
        /// rather than through a dictionary, and left sorted longest first.
        /// </summary>
        public List<SentenceLengths> SentenceLengths = new List<SentenceLengths>();

        /// <summary>
        /// Only the document is bound here; Setup must still be called before scanning.
        /// </summary>
        public DocumentScanner(DocSettings docSettings)
        {
            DocSettings = docSettings;
        }
       

        /// <summary>
        /// Maps a scan type to its result list. SentenceLength, and any type not listed, gets null,
        /// so callers must handle null; sentence-length results are read from SentenceLengths
        /// instead.
        /// </summary>
        public DataList GetDataList(IxteToScans type)
        {
            if (type == IxteToScans.Words) return WordCounterList;
            if (type == IxteToScans.Phrases) return PhraseCounterList;
            if (type == IxteToScans.Adverbs) return AdverbCounterList;
            if (type == IxteToScans.Monitered) return MonitoredWordList;
            if (type == IxteToScans.Redundancies) return RedundenciesCounterList;
            if (type == IxteToScans.Homonym) return HomonymCounterList;
            if (type == IxteToScans.Cliches) return ClicheCounterList;
            if (type == IxteToScans.SentenceStarter) return SentenceStarterCounterList;
            if (type == IxteToScans.Tags) return TagCounterList;
            if (type == IxteToScans.ProperNouns) return ProperNounsList;
            if (type == IxteToScans.Acronyms) return AcronymsList;
            if (type == IxteToScans.Profanity) return ProfanityCounterList;
            if (type == IxteToScans.Foreign) return ForeignWordCounterList;
            return null;

        }

        /// <summary>
        /// Empties all thirteen working dictionaries, all thirteen result lists and
        /// SentenceLengths. RunScans never calls it, so this is the only way here to start a new
        /// run from zero.
        /// </summary>
        public void ClearLists()
        {
            WordFrequencyCounter.Clear();
            ClicheCounter.Clear();
            TagCounter.Clear();
            MonitoredWordCounter.Clear();
            HomonymCounter.Clear();
            AdverbCounterList.Clear();
            MonitoredWordList.Clear();
            PhraseCounter.Clear();
            ProfanityCounter.Clear();
            ForeignWordCounter.Clear();
            SentenceLengths.Clear();
            SentenceStartCounter.Clear();
            ProperNounsCounter.Clear();
            AdverbsCounter.Clear();
            AcronymsCounter.Clear();
            RedundenciesCounter.Clear();
            ProperNounsList.Clear();
            PhraseCounterList.Clear();
            WordCounterList.Clear();
            TagCounterList.Clear();
            RedundenciesCounterList.Clear();
            SentenceStarterCounterList.Clear();
            ClicheCounterList.Clear();
            AcronymsList.Clear();
            ProfanityCounterList.Clear();
            ForeignWordCounterList.Clear();
            HomonymCounterList.Clear();
        }

        /// <summary>
        /// Binds the settings and project lists that RunScans and every scan read; must run before
        /// RunScans.
        /// </summary>
        public void Setup(EngineSettings settings, ProjectFiles projectFiles, PunctuationValidator punctuationValidator)
        {
            Settings = settings;
            ProjectFiles = projectFiles;
            PunctuationValidator = punctuationValidator;
        }

        /// <summary>
        /// Runs the requested scans in the fixed order below, whatever order the types list has,
        /// then publishes the results. Each scan catches and logs its own errors, so one failing
        /// scan doesn't stop the ones after it.
        /// </summary>
        public void RunScans(ScanStatus status, List<IxteToScans> types)
        {
            // Setup before scanning
            try
            {
                Status = status;
                // Segments of the document; most scans walk their sentences and send one progress
                // step per segment.
                var Fragments = DocSettings.TextSegments;

                // Rebuild ProjectFiles that renew per scan
                ProjectFiles.RebuildListsForScan(Settings);                

                // Control for stopping scanner
                Status.Stop = false;

                // Collects all the words in the document along with how many times each word is used
                if (types.Contains(IxteToScans.Words))
                    DoWordFrequencyChecker(Fragments);

                // Counts how many times a phrase appears in the document, where the phrase length can varry by number of words
                if (types.Contains(IxteToScans.Phrases))
                {
                    // Counting must finish before DedupPhrases, which trims the complete phrase
                    // tally and does nothing if the counting was stopped.
                    DoPhraseCounterScan(Fragments);
                    DedupPhrases();  //gets rid of overlapping phrases created in the phrases scan
                }

                // Counts how many times the monitored words and phrases appear in the document
                if (types.Contains(IxteToScans.Monitered))
                    DoMonitoredWordCheck(Fragments);

                // Counts how many times adverbs appear in the document
                if (types.Contains(IxteToScans.Adverbs))
                    DoAdverbCheck(Fragments);

                // Groups sentences by their number of words
                if (types.Contains(IxteToScans.SentenceLength))
                    DoSentenceLengthCheck();

                // Counts how many times redundencies appear in the document
                if (types.Contains(IxteToScans.Redundancies))
                    DoRedundenciesCheck(Fragments);

                // Counts how many times cliche's appear in the document
                if (types.Contains(IxteToScans.Cliches))
                    DoClicheCheck(Fragments);

                // Counts how many times the Homonyms appear in the document
                if (types.Contains(IxteToScans.Homonym))
                    DoHomonymChecker(Fragments);

                // Counts how many times the same dialog "tag" is repeated in  a chapter
                if (types.Contains(IxteToScans.Tags))
                    DoDialogTagScan(Fragments);  

                // Counts how many times the same sentence starter is repeated in  a chapter
                if (types.Contains(IxteToScans.SentenceStarter))
                    DoSentenceStartCheck(DocSettings.Paragraphs);

                // Collects and counts the proper nouns used in the document
                if (types.Contains(IxteToScans.ProperNouns))
                    DoProperNounsCheck(Fragments);

                // Acronyms - collects and counts when acronyms are used in the document
                if (types.Contains(IxteToScans.Acronyms))
                    DoAcronymsCheck(Fragments);

                // Checks for used of foreign words
                if (types.Contains(IxteToScans.Foreign))
                    DoForeignWordChecker(Fragments);

                // Checks for profane language in the document
                if (types.Contains(IxteToScans.Profanity))
                    DoProfanityChecker(Fragments);

                // Moves the newly created dictionaries to their respective List results
                CopyDictionaries();
            }
            catch (Exception e)
            {
                // Reached only by errors escaping setup or a scan's own handling; CopyDictionaries
                // is then skipped and the result lists keep their earlier contents.
                Logger.LogException(e, true);
            }
                        
        }

        #region Sentence Start

        /// <summary>
        /// Counts how often sentences open with the same first one to five words, walking
        /// DocSettings.AllSentences rather than the segments.
        /// </summary>
        public void DoSentenceStartCheck(ISmartParagraphsList Paragraphs)
        {
            try
            {
                // Set the progress bar's information
                Status.Update(IxteToScans.SentenceStarter, DocSettings.AllSentences.Count, 1, ++Status.CurrentScan);
                // The step total set just above is the sentence count, matching the one
                // UpdateProgress call per sentence below.
                SetUpNewSection();

                // A sentence adds every opener it is long enough for: a four-word sentence adds
                // its 1-, 2-, 3- and 4-word openers and never a 5-word one. Each opener length is
                // a separate key, stored with that length as its word count.
                foreach (var sentence in DocSettings.AllSentences)
                {
                    if (Status.Stop) break;

                    CountStruct counter = null;

                    var origSentence = sentence.TheSentence;
                    // WordCount > 4 means at least five words, and an empty SentenceStart5 is
                    // skipped so no blank key is made; the blocks below repeat this for four down
                    // to one word.
                    if (sentence.WordCount > 4 && sentence.SentenceStart5.Length > 0)
                    {
                        counter = SentenceStartCounter.GetItem(sentence.SentenceStart5);
                        if (counter != null) counter.Count++;
                        else counter = SentenceStartCounter.Add(sentence.Paragraph, sentence.SentenceStart5, 1, 5, "", "");
                   
                        counter.AddParagraphInfo(origSentence, sentence.Paragraph, true);
                    }

                    if (sentence.WordCount > 3 && sentence.SentenceStart4.Length > 0)
                    {
                        counter = SentenceStartCounter.GetItem(sentence.SentenceStart4);
                        if (counter != null) counter.Count++;
                        else counter = SentenceStartCounter.Add(sentence.Paragraph, sentence.SentenceStart4, 1, 4, "", "");

                        counter.AddParagraphInfo(origSentence, sentence.Paragraph, true);
                    }

                    if (sentence.WordCount > 2 && sentence.SentenceStart3.Length > 0)
                    {
                        counter = SentenceStartCounter.GetItem(sentence.SentenceStart3);
                        if (counter != null) counter.Count++;
                        else counter = SentenceStartCounter.Add(sentence.Paragraph, sentence.SentenceStart3, 1, 3, "", "");

                        counter.AddParagraphInfo(origSentence, sentence.Paragraph, true);
                    }

                    if (sentence.WordCount > 1 && sentence.SentenceStart2.Length > 0)
                    {
                        counter = SentenceStartCounter.GetItem(sentence.SentenceStart2);
                        if (counter != null) counter.Count++;
                        else counter = SentenceStartCounter.Add(sentence.Paragraph, sentence.SentenceStart2, 1, 2, "", "");

                        counter.AddParagraphInfo(origSentence, sentence.Paragraph, true);
                    }

                    if (sentence.WordCount > 0 && sentence.SentenceStart1.Length > 0)
                    {
                        counter = SentenceStartCounter.GetItem(sentence.SentenceStart1);
                        if (counter != null) counter.Count++;
                        else counter = SentenceStartCounter.Add(sentence.Paragraph, sentence.SentenceStart1, 1, 1, "", "");

                        counter.AddParagraphInfo(origSentence, sentence.Paragraph, true);
                    }

                    UpdateProgress();

                }

                // After a stop the filtering is skipped, so the partial, unfiltered counts remain,
                // and RunScans still copies them to the result list.
                if (!Status.Stop)
                {
                    // Ignored openers are removed by their exact text, before the count filter
                    // runs.
                    if (Settings.StartersList)
                        for (int i = 0; i < ProjectFiles.IgSentenceStarts.Count; i++)
                            SentenceStartCounter.RemoveItem(ProjectFiles.IgSentenceStarts[i]);

                    // Keeps only openers that begin at least two sentences. Example: two sentences
                    // opening "She walked in" and "She walked out" give the one- and two-word
                    // openers a count of 2, so they stay, while each three-word opener has count 1
                    // and is dropped.
                    SentenceStartCounter.FlushWhereCountBelow(2);
                    // Runs after the flush, so only openers already used twice take part in
                    // overlap trimming.
                    SentenceStartCounter.TrimOverlappedPhrases();
                }

                // This call sits inside the try, so an exception skips the end callback here,
                // whereas the other scans call it from finally.
                SectionFinished();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }
        }

        #endregion

        /// <summary>
        /// Groups every sentence by its word count. Stop is checked once, before the loop, so a
        /// stop during this scan doesn't cut it short, and no per-sentence progress step is sent.
        /// </summary>
        public void DoSentenceLengthCheck()
        {
            Status.Update(IxteToScans.SentenceLength, DocSettings.AllSentences.Count, 1, ++Status.CurrentScan);           
            SetUpNewSection();

            try
            {
                if (!Status.Stop)
                {
                    foreach (var sentence in DocSettings.AllSentences)
                    {
                        GetSentenceLengthObject(sentence);
                    }

                    // Groups are created in the order lengths first appear; this reorders them by
                    // WordCount, largest first.
                    SentenceLengths = SentenceLengths.OrderByDescending(s => s.WordCount).ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            } 
            finally
            {
                SectionFinished();
            }
        }

        /// <summary>
        /// Linear search for the group with this sentence's word count: the first sentence of a
        /// length creates the group and later ones call Increment on it. Example: sentences of 5,
        /// 12 and 5 words give two groups, the 5-word group created once and incremented once.
        /// </summary>
        SentenceLengths GetSentenceLengthObject(SentenceStart sentence)
        {            
            var slrItem = SentenceLengths.FirstOrDefault(s => s.WordCount == sentence.WordCount);
            if (slrItem == null)
            {
                slrItem = new SentenceLengths(sentence);
                SentenceLengths.Add(slrItem);
            }
            else
            {
                slrItem.Increment(sentence);
            }
            return slrItem;
        }

        #region Foreign Words

        /// <summary>
        /// Counts whole-word hits from the project's foreign-word list in every fragment of every
        /// sentence; unlike the word and phrase scans, no ignore list or minimum count is applied.
        /// </summary>
        public void DoForeignWordChecker(List<TextSegment> Fragments)
        {
            // Set the progress bar's information
            Status.Update(IxteToScans.Foreign, Fragments.Count, 1, ++Status.CurrentScan);
            SetUpNewSection();

            try
            {
                foreach (var text in Fragments)
                {
                    // check if the user stopped the scanner
                    if (Status.Stop) break;

                    // Passing false makes DoFragmentCount lowercase both the list entry and the
                    // text, so matching ignores case and keys are stored lowercase.
                    foreach (var sentence in text.Sentences)
                        DoFragmentCount(sentence, ForeignWordCounter, ProjectFiles.TempForeignWords, false);

                    UpdateProgress();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
            }
        }
        #endregion

        #region Profanity

        /// <summary>
        /// Same case-insensitive list count as the foreign-word scan, using the profanity list;
        /// results are kept at any count.
        /// </summary>
        public void DoProfanityChecker(List<TextSegment> Fragments)
        {
            Status.Update(IxteToScans.Profanity, Fragments.Count, 1, ++Status.CurrentScan);
            SetUpNewSection();

            try
            {
                foreach (var text in Fragments)
                {
                    // check if the user top the scanner
                    if (Status.Stop) break;

                    foreach (var sentence in text.Sentences)
                        DoFragmentCount(sentence, ProfanityCounter, ProjectFiles.TempProfanity, false);

                    UpdateProgress();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
            }
        }
        #endregion

        #region Adverbs

        /// <summary>
        /// Case-insensitive count of the project's adverb list, fragment by fragment, with Stop
        /// polled before each segment.
        /// </summary>
        public void DoAdverbCheck(List<TextSegment> Fragments)
        {
            // Set the progress bar's information
            Status.Update(IxteToScans.Adverbs, Fragments.Count, 1, ++Status.CurrentScan);
            SetUpNewSection();

            try
            {
                foreach (var text in Fragments)
                {
                    // check if the user top the scanner
                    if (Status.Stop) break;

                    foreach (var sentence in text.Sentences)
                        DoFragmentCount(sentence, AdverbsCounter, ProjectFiles.TempAdverbs, false);

                    UpdateProgress();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
            }
        }
        #endregion

        #region Homonym

        /// <summary>
        /// Counts both members of each pair in the project's TempMisused list through
        /// DoDualFragmentCount; each hit is stored under the word found, with its partner attached
        /// to the entry.
        /// </summary>
        public void DoHomonymChecker(List<TextSegment> Fragments)
        {
            Status.Update(IxteToScans.Homonym, Fragments.Count, 1, ++Status.CurrentScan);           
            SetUpNewSection();

            try
            {
                foreach (var text in Fragments)
                {
                    // check if the user top the scanner
                    if (Status.Stop) break;

                    foreach (var sentence in text.Sentences)
                        DoDualFragmentCount(sentence, HomonymCounter, ProjectFiles.TempMisused);

                    UpdateProgress();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
            }
        }

        #endregion

        #region Monitored Words
        /// <summary>
        /// The expanded list is fetched once, before the loop, and then matched case-insensitively
        /// like the other list scans.
        /// </summary>
        public void DoMonitoredWordCheck(List<TextSegment> Fragments) // This is used to count how many times the monitored words are used
        {
            // Set the progress bar's information
            Status.Update(IxteToScans.Monitered, Fragments.Count, 1, ++Status.CurrentScan);           
            SetUpNewSection();

            try
            {
                var monitoredWordsAndPhrases = ProjectFiles.GetExpandedMonitoredWordsList();

                foreach (var text in Fragments)
                {
                    // check if the user stopped the scanner
                    if (Status.Stop) break;

                    foreach (var sentence in text.Sentences)
                        DoFragmentCount(sentence, MonitoredWordCounter, monitoredWordsAndPhrases, false);

                    UpdateProgress();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
            }
        }

        #endregion

        #region Word Frequency

        /// <summary>
        /// Tallies every word of two or more characters, lowercased, then drops ignored words and
        /// words under the WordOcc threshold.
        /// </summary>
        public void DoWordFrequencyChecker(List<TextSegment> Paragraphs) // This is how the word frequency is calculated
        {
            // Set the progress bar's information
            Status.Update(IxteToScans.Words, Paragraphs.Count, 1, ++Status.CurrentScan);           
            SetUpNewSection();

            // Clears any pending stop again, so a direct call starts fresh even after an earlier
            // run was stopped.
            Status.Stop = false;

            try
            {
                foreach (var textFragment in Paragraphs) // paragraph by paragraph, sentence by sentence - full text
                {
                    // check if the user stopped the scanner
                    if (Status.Stop) break;

                    foreach (var sentence in textFragment.Sentences)
                        DoFragmentWordFrequencyChecker(sentence);

                    UpdateProgress();

                }

                if (!Status.Stop)
                {
                    // Ignore entries are lowercased because every key in this counter is
                    // lowercase; an entry with capitals would match nothing.
                    if (Settings.WordList)
                        foreach (var word in ProjectFiles.IgWords)
                            WordFrequencyCounter.RemoveItem(word.ToLower());                    

                    WordFrequencyCounter.FlushWhereCountBelow(Settings.WordOcc);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
            }
        }

        /// <summary>
        /// Walks each fragment word by word. GetNextWordInLine moves nPos past the word it returns,
        /// and the loop ends when nPos becomes -1 or a stop is requested, so a stop can end a
        /// fragment partway.
        /// </summary>
        void DoFragmentWordFrequencyChecker(Sentence sentence)
        {
            foreach (var s in sentence.AllFragments) //performs the counting funtion
            {
                int nEndPos = s.Length;
                int nPos = 0;

                do
                {
                    var Word = StringsHelper.GetNextWordInLine(s, ref nPos, nEndPos);

                    Word = Word.ToLower(); //takes into account difference between capitalized and lowercase letters - treats the same

                    // Tokens of one character are skipped, which drops lone punctuation but also
                    // one-letter words such as "a" and "i".
                    if (Word.Length > 1) //strips out punctuation
                    {
                        var counter = WordFrequencyCounter.GetItem(Word);
                        if (counter != null) counter.Count++;
                        else counter = WordFrequencyCounter.Add(sentence.Paragraph, Word, 1, 1, "", "");

                        counter.AddParagraphInfo(sentence.TheSentence, sentence.Paragraph, false);
                    }

                } while (nPos != -1 && !Status.Stop);
            }
        }
        #endregion

        #region Cliche

        /// <summary>
        /// Case-insensitive count of the project's cliché list; multi-word entries get their word
        /// count from StringsHelper.WordCount when first added.
        /// </summary>
        public void DoClicheCheck(List<TextSegment> Fragments)
        {
            // Set the progress bar's information
            Status.Update(IxteToScans.Cliches, Fragments.Count, 1, ++Status.CurrentScan);          
            SetUpNewSection();

            try
            {
                foreach (var text in Fragments)
                {
                    // check if the user top the scanner
                    if (Status.Stop) break;

                    foreach (var sentence in text.Sentences)
                        DoFragmentCount(sentence, ClicheCounter, ProjectFiles.TempCliches, false);

                    UpdateProgress();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
            }
        }
        #endregion

        #region Dialog tags

        /// <summary>
        /// Only sentences that contain dialog are examined, and within them only the prose
        /// fragments, because excludeDialog true makes DoFragmentCount read ProseFragments; words
        /// inside the quoted speech aren't counted as tags.
        /// </summary>
        public void DoDialogTagScan(List<TextSegment> Fragments) // searches for repeated dialog 
        {
            // Set the progress bar's information
            Status.Update(IxteToScans.Tags, Fragments.Count, 1, ++Status.CurrentScan);           
            SetUpNewSection();

            try
            {
                foreach (var text in Fragments)
                {
                    // check if the user top the scanner
                    if (Status.Stop) break;

                    foreach (var sentence in text.Sentences)
                        if (sentence.DialogFragments.Count > 0)
                            DoFragmentCount(sentence, TagCounter, ProjectFiles.TempTags, false, true);

                    UpdateProgress();
                }
            }
            catch (Exception ex)
            {

                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
            }
        }
        #endregion

        #region Redundancies

        /// <summary>
        /// Case-insensitive count of the project's redundancy list across every fragment, kept at
        /// any count.
        /// </summary>
        public void DoRedundenciesCheck(List<TextSegment> Fragments)
        {
            // Set the progress bar's information
            Status.Update(IxteToScans.Redundancies, Fragments.Count, 1, ++Status.CurrentScan);            
            SetUpNewSection();

            try
            {
                foreach (var text in Fragments)
                {
                    // check if the user top the scanner
                    if (Status.Stop) break;

                    foreach (var sentence in text.Sentences)
                        DoFragmentCount(sentence, RedundenciesCounter, ProjectFiles.TempRedundancies, false);

                    UpdateProgress();
                }
            }
            catch (Exception ex)
            {

                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
            }
        }
        #endregion

        #region Proper Nouns

        /// <summary>
        /// Matches the document's own ProperNouns list case-sensitively, so keys keep their
        /// capitals; ignored names are then removed by exact text when ProperNounsList is on and
        /// the scan wasn't stopped.
        /// </summary>
        public void DoProperNounsCheck(List<TextSegment> Fragments)
        {
            // Set the progress bar's information
            Status.Update(IxteToScans.ProperNouns, Fragments.Count, 1, ++Status.CurrentScan);            
            SetUpNewSection();

            try
            {
                foreach (var text in Fragments)
                {
                    // check if the user top the scanner
                    if (Status.Stop) break;

                    foreach (var sentence in text.Sentences)
                        DoFragmentCount(sentence, ProperNounsCounter, DocSettings.ProperNouns, true);

                    UpdateProgress();
                }

                if (Settings.ProperNounsList && !Status.Stop)
                    foreach (var properName in ProjectFiles.IgProperNouns)
                        ProperNounsCounter.RemoveItem(properName);
            }
            catch (Exception ex)
            {

                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
            }
        }
        #endregion

        #region Acronyms

        /// <summary>
        /// Case-sensitive count of the document's acronym list; ignored acronyms are removed by
        /// exact text when AcronymsList is on and the scan wasn't stopped.
        /// </summary>
        public void DoAcronymsCheck(List<TextSegment> Fragments)
        {
            // Set the progress bar's information
            Status.Update(IxteToScans.Acronyms, Fragments.Count, 1, ++Status.CurrentScan);           
            SetUpNewSection();

            try
            {
                foreach (var text in Fragments)
                {
                    // check if the user top the scanner
                    if (Status.Stop) break;

                    foreach (var sentence in text.Sentences)
                        DoFragmentCount(sentence, AcronymsCounter, DocSettings.Accronyms, true);

                    UpdateProgress();
                }

                if (Settings.AcronymsList && !Status.Stop)
                    foreach (var acronym in ProjectFiles.IgAcronyms)
                        AcronymsCounter.RemoveItem(acronym);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
            }
        }

        #endregion

        /// <summary>
        /// Searches every fragment for every lookup entry and counts each hit that
        /// StringsHelper.CompleteWord accepts, keyed by the entry's text. When bCaseSensitive is
        /// false, both the entry and the fragment are lowercased first, so keys are lowercase. Stop
        /// is polled once per lookup entry, not inside the fragment loop.
        /// </summary>
        private void DoFragmentCount(Sentence sentence, DataDictionary dictionary, List<string> lookupList, bool bCaseSensitive, bool excludeDialog = false)
        {
            string Word;
            int nPos = 0;
            int foundAt = 0;
            // Dialog-tag scans set excludeDialog so that only prose fragments are searched.
            var text = excludeDialog ? sentence.ProseFragments : sentence.AllFragments;
           
            for (var i = 0; (i < lookupList.Count) && !Status.Stop; i++)
            {
                Word = lookupList[i];
                foreach (var f in text)
                {
                    var support = f;
                    if (!bCaseSensitive)
                    {
                        Word = Word.ToLower();
                        support = support.ToLower();
                    }

                    // foundAt stays 0, so every search starts at the front of support; the search
                    // moves forward by cutting support after each hit instead.
                    nPos = support.IndexOf(Word, foundAt, StringComparison.Ordinal);

                    while (nPos != -1)
                    {
                        if (StringsHelper.CompleteWord(Word, support, nPos, support.Length))
                        {
                            var counter = dictionary.GetItem(Word);
                            if (counter != null) counter.Count++;
                            else counter = dictionary.Add(sentence.Paragraph, Word, 1, StringsHelper.WordCount(Word), "", "");

                            counter.AddParagraphInfo(sentence.TheSentence, sentence.Paragraph, false);
                        }

                        // Drops everything up to and including the hit's first character, so the
                        // next search finds later hits, overlapping ones included, and the
                        // positions given to CompleteWord are relative to the shortened text.
                        // Example: "very" in "very very good" hits at 0, support becomes "ery very
                        // good" and hits at 4, then becomes "ery good" and the loop ends with 2
                        // counted.
                        support = support.Substring(nPos + 1);
                        nPos = support.IndexOf(Word, foundAt, StringComparison.Ordinal);
                    }
                }
            }
        }

        /// <summary>
        /// For each pair, searches every fragment once for Value1 and once for Value2, and stores
        /// each hit under the word found, with the other member as the last Add argument. Only the
        /// fragment is lowercased; pair values are compared as stored with an ordinal search, so
        /// only lowercase values can match. The cutting and re-searching work as in
        /// DoFragmentCount.
        /// </summary>
        private void DoDualFragmentCount(Sentence sentence, DataDictionary dictionary, List<DualValueObj> lookupList)
        {
            string Word;
            int nPos = 0;
            int foundAt = 0;

            for (var i = 0; (i < lookupList.Count) && !Status.Stop; i++)
            {
                var item = lookupList[i];
                foreach (var f in sentence.AllFragments)
                {
                    var support = f.ToLower();

                    Word = item.Value1;
                    nPos = support.IndexOf(Word, foundAt, StringComparison.Ordinal);

                    while (nPos != -1)
                    {
                        if (StringsHelper.CompleteWord(Word, support, nPos, support.Length))
                        {
                            var counter = dictionary.GetItem(Word);
                            if (counter != null) counter.Count++;
                            else counter = dictionary.Add(sentence.Paragraph, Word, 1, StringsHelper.WordCount(Word), string.Empty, item.Value2);

                            counter.AddParagraphInfo(sentence.TheSentence, sentence.Paragraph, false);
                        }

                        support = support.Substring(nPos + 1);
                        nPos = support.IndexOf(Word, foundAt, StringComparison.Ordinal);
                    }

                    Word = item.Value2;
                    // Lowercased afresh because the first loop has already cut support down.
                    support = f.ToLower();
                    nPos = support.IndexOf(Word, foundAt, StringComparison.Ordinal);

                    while (nPos != -1)
                    {
                        if (StringsHelper.CompleteWord(Word, support, nPos, support.Length))
                        {
                            var counter = dictionary.GetItem(Word);
                            if (counter != null) counter.Count++;
                            else counter = dictionary.Add(sentence.Paragraph, Word, 1, StringsHelper.WordCount(Word), string.Empty, item.Value1);

                            counter.AddParagraphInfo(sentence.TheSentence, sentence.Paragraph, false);
                        }

                        support = support.Substring(nPos + 1);
                        nPos = support.IndexOf(Word, foundAt, StringComparison.Ordinal);

                    }

                }
            }
        }

        #region Phrases

        /// <summary>
        /// Counts every run of two or more consecutive words in each fragment, lowercased, then
        /// removes phrases on the ignore list (lowercased to match the keys) when PhraseList is on
        /// and the scan wasn't stopped.
        /// </summary>
        public void DoPhraseCounterScan(List<TextSegment> Fragments) // This is the primary phrase counter
        {
            // Set the progress bar's information
            Status.Update(IxteToScans.Phrases, Fragments.Count, 1, ++Status.CurrentScan);            
            SetUpNewSection();

            try
            {
                PhraseCounter.Count();
                foreach (var text in Fragments)
                {
                    // check if the user stopped the scanner
                    if (Status.Stop) break;

                    // Each fragment starts with recursion on, so phrases beginning at every word
                    // of the fragment are counted.
                    foreach (var sentence in text.Sentences) //performs the counting funtion
                        foreach (var f in sentence.AllFragments)
                            BreakDownFragmentIntoPhrases(sentence, f, true);
                 
                    UpdateProgress();
                }

                // if the word appears on the ignorePhraselist this phrase is removed from the counter
                if (Settings.PhraseList && !Status.Stop)
                    foreach (var phrase in ProjectFiles.IgPhrases)
                        PhraseCounter.RemoveItem(phrase.ToLower());
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }
            finally
            {
                SectionFinished();
             
            }
        }

        /// <summary>
        /// Trims overlapping phrases using the PhraseOcc, PhraseStart and PhraseEnd settings.
        /// NewSection and Progress are handed to TrimDupPhrases instead of being fired here, and
        /// EndSection fires here afterward; after a stop nothing runs, including the scan-number
        /// increment.
        /// </summary>
        private void DedupPhrases()
        {
            if (!Status.Stop)
            {
                // Set the progress bar's information
                PhraseCounter.TrimDupPhrases(NewSection, Progress, Status, Settings.PhraseOcc, Settings.PhraseStart,
                                         Settings.PhraseEnd, ++Status.CurrentScan);
                SectionFinished();
            }
        }

        /// <summary>
        /// Builds phrases from the first word onward: the first word alone is not counted, then
        /// words one to two, one to three and so on are each recorded with their word count. With
        /// bRecursive set, it calls itself non-recursively after each word on the rest of the
        /// original text, adding the phrases that start at every later word. Example: "a b c d"
        /// yields "a b", "a b c" and "a b c d" here, then "b c", "b c d" and "c d" from the nested
        /// calls; "d" alone yields nothing.
        /// </summary>
        private void BreakDownFragmentIntoPhrases(Sentence sentence, string sSentence, bool bRecursive)
        {
            if (sSentence.Length > 0)
            {
                var original = sSentence;
                sSentence = sSentence.ToLower();

                int nPos = 0;
                string Word;
                int i = 1;
                string sPhrase = "";

                do
                {
                    Word = StringsHelper.GetNextWordInLine(sSentence, ref nPos, sSentence.Length);

                    if (i == 1) sPhrase = Word; //there is not a previous phrase
                    else
                    {
                        sPhrase = sPhrase + " " + Word; //there is a previous phrase
                        UpdatePhraseList(sPhrase, i, sentence.TheSentence, sentence.Paragraph);
                    }

                    // Only the top-level call recurses, so nesting stays one level deep and each
                    // start position is handled once; recursing from the nested calls as well
                    // would count the same phrases again.
                    if (bRecursive && nPos != -1)
                    {
                        var rest = original.Substring(nPos);
                        BreakDownFragmentIntoPhrases(sentence, rest, false); //recursion calss this function within itself to count all the way through the words in the phrase
                    }

                    i++;
                } while (nPos != -1);
            }
        }

        /// <summary>
        /// Increments an existing phrase or creates it with count 1 and the given word count, then
        /// records the text and paragraph against it; callers pass the whole sentence as sFragment,
        /// not the fragment the phrase came from.
        /// </summary>
        private void UpdatePhraseList(string sPhrase, int nWordCount, string sFragment, ISmartParagraph paragraph)
        {
            var phrase = PhraseCounter.GetItem(sPhrase);
            if (phrase != null)
            {
                ++phrase.Count;
            }
            else
            {
                phrase = PhraseCounter.Add(paragraph, sPhrase, 1, nWordCount, "", ""); //direct update occurs into the PhraseList                
            }

            phrase.AddParagraphInfo(sFragment, paragraph, false);
        }
        #endregion

        /// <summary>
        /// Copies all thirteen dictionaries, including those of scans not requested this run, so
        /// those lists receive whatever their dictionary holds, whether empty or left from an
        /// earlier run. SentenceLengths needs no copy.
        /// </summary>
        public void CopyDictionaries()
        {
            PhraseCounter.CopyToList(PhraseCounterList, IxteToScans.Phrases);
            WordFrequencyCounter.CopyToList(WordCounterList, IxteToScans.Words);
            TagCounter.CopyToList(TagCounterList, IxteToScans.Tags);
            RedundenciesCounter.CopyToList(RedundenciesCounterList, IxteToScans.Redundancies);
            SentenceStartCounter.CopyToList(SentenceStarterCounterList, IxteToScans.SentenceStarter);
            ProperNounsCounter.CopyToList(ProperNounsList, IxteToScans.ProperNouns);
            AcronymsCounter.CopyToList(AcronymsList, IxteToScans.Acronyms);
            AdverbsCounter.CopyToList(AdverbCounterList, IxteToScans.Adverbs);
            MonitoredWordCounter.CopyToList(MonitoredWordList, IxteToScans.Monitered);
            ClicheCounter.CopyToList(ClicheCounterList, IxteToScans.Cliches);
            ProfanityCounter.CopyToList(ProfanityCounterList, IxteToScans.Profanity);
            ForeignWordCounter.CopyToList(ForeignWordCounterList, IxteToScans.Foreign);
            HomonymCounter.CopyToList(HomonymCounterList, IxteToScans.Homonym);
        }

        /// <summary>
        /// True when any result list or SentenceLengths has an entry; it reads the lists, so it
        /// reflects only what CopyDictionaries has published.
        /// </summary>
        public bool AnyResults()
        {
            if (AdverbCounterList.Count() > 0 || PhraseCounterList.Count() > 0 || MonitoredWordList.Count() > 0 ||
                WordCounterList.Count() > 0 || HomonymCounterList.Count() > 0 || ClicheCounterList.Count() > 0 ||
                RedundenciesCounterList.Count() > 0 || ProperNounsList.Count() > 0 || AcronymsList.Count() > 0 ||
                ForeignWordCounterList.Count() > 0 || ProfanityCounterList.Count() > 0 || TagCounterList.Count() > 0 ||
                SentenceStarterCounterList.Count() > 0 || SentenceLengths.Count() > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Removes every entry whose Word1 equals value's Word1, not just the first. Walking
        /// backward keeps the indices valid: with matches at 1 and 3, removing 3 first leaves index
        /// 1 unchanged.
        /// </summary>
        public void FlushFromResults(CountStruct value, ref List<CountStruct> list)
        {
            for (var i = list.Count - 1; i >= 0; i--)
            {
                if (list[i].Word1 == value.Word1)
                    list.RemoveAt(i);
            }

        }

        /// <summary>
        /// Any of the three may be null, because the wrappers below skip null callbacks.
        /// </summary>
        public void SetUpActions(Action newSection, Action progress, Action endSection)
        {
            this.NewSection = newSection;
            this.Progress = progress;
            this.EndSection = endSection;
        }

        /// <summary>
        /// Fired at the start of a scan, after Status.Update has set the new section's totals.
        /// </summary>
        private void SetUpNewSection()
        {
            if (NewSection != null) NewSection();
        }

        /// <summary>
        /// Called once per segment in most scans, or once per sentence in the sentence-opener scan.
        /// </summary>
        private void UpdateProgress()
        {
            if (Progress != null) Progress();
        }

        /// <summary>
        /// Most scans call this from finally, so the end callback fires even after a stop or a
        /// logged error.
        /// </summary>
        private void SectionFinished()
        {
            if (EndSection != null) EndSection();
        }
    }
}
