/*
 * Holds the word lists that drive a document scan, and the objects that present punctuation
 * findings. ProjectFiles needs Setup called first, because Setup stores the settings and creates
 * all its lists. LoadFiles then fills the reference lists from .sefl files in the settings'
 * FilesFolder. It fills the ignore lists from text files in the working folder and, for Pro scans,
 * the active project folder. Before a scan, RebuildListsForScan builds the Temp working lists from
 * the reference lists minus the matching ignore lists, while SaveList and AddToExclusionList keep
 * the in-memory ignore lists and their files in step. PunctuationObj and PunctuationType wrap a
 * sentence or a punctuation category for display, and PunctuationType reads its counts and results
 * live from a PunctuationValidator.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Core.Common;

namespace Core.Engine
{
    /// <summary>
    /// Carries a document name together with its DocSettings, DocumentScanner and
    /// PunctuationValidator instances; it has no behavior of its own.
    /// </summary>
    public class LocalObjects
    {
        public string DocumentName { get; set; }
        public DocSettings DocumentSettings { get; set; }
        public DocumentScanner DocScanner { get; set; }
        public PunctuationValidator PuncValidator { get; set; }
    }

   /// <summary>
   /// Owns three families of lists: reference lists read from the .sefl files (Adverbs, Cliches and
   /// so on), Ig lists of entries to be ignored, and Temp lists that RebuildListsForScan derives
   /// from the first two for the current scan.
   /// </summary>
   public class ProjectFiles
    {
        /// <summary>
        /// Stored only by Setup and read for folder paths by LoadFiles, ProjectFilesExist, SaveList
        /// and AddToExclusionList (the last only when no project is given); before Setup these
        /// throw, except LoadFiles, which logs the exception and returns false.
        /// </summary>
        private EngineSettings Settings;

        /// <summary>
        /// Ignore lists are filled by LoadFiles from the ignored*.txt files and edited through
        /// SaveList and AddToExclusionList; LoadFiles removes duplicates after merging its sources.
        /// </summary>
        public List<string> IgPhrases { get; set; }
        public List<string> IgWords { get; set; }
        public List<string> IgAdverbs { get; set; }
        public List<string> IgMisused { get; set; }
        public List<string> IgCliches { get; set; }
        public List<string> IgRedundancies { get; set; }
        public List<string> IgProperNouns { get; set; }
        public List<string> IgAcronyms { get; set; }
        public List<string> IgProfanity { get; set; }
        public List<string> IgForeignWords { get; set; }
        public List<string> IgTags { get; set; }
        public List<string> IgSentenceStarts { get; set; }
        /// <summary>
        /// Unlike the Ig lists, AddToExclusionList removes a value from this list instead of adding
        /// one.
        /// </summary>
        public List<string> MonitoredWords { get; set; }

        /// <summary>
        /// Working copies refreshed by each RebuildListsForScan call; when a type's flag is on in
        /// the settings passed there, its Temp list has the matching Ig entries taken out.
        /// </summary>
        public List<string> TempAdverbs { get; set; }
        public List<string> TempCliches { get; set; }
        public List<string> TempRedundancies { get; set; }
        public List<string> TempProfanity { get; set; }
        public List<string> TempTags { get; set; }
        public List<string> TempForeignWords { get; set; }
        /// <summary>
        /// Built from HomonymsList, dropping every pair in which either value appears in IgMisused
        /// when the misused flag is on.
        /// </summary>
        public List<DualValueObj> TempMisused { get; set; }

        /// <summary>
        /// Reference lists, filled by LoadFiles only when it is called with scanning set to true.
        /// </summary>
        public List<string> Adverbs { get; set; }
        public List<string> Cliches { get; set; }
        public List<string> Tags { get; set; }
        public List<string> ForeignWords { get; set; }
        public List<string> Profanity { get; set; }
        public List<string> Redundencies { get; set; }
        /// <summary>
        /// Read from misspellings.sefl, with " - " passed to the reader as the separator between
        /// the two values of each pair.
        /// </summary>
        public List<DualValueObj> HomonymsList { get; set; }
        /// <summary>
        /// Loaded from ignorenames.sefl alongside the other reference lists; nothing in this class
        /// filters or edits it.
        /// </summary>
        public List<string> IgnoredNames { get; set; }

        /// <summary>
        /// Removes from NewList each entry of FilterList. List.Remove deletes only the first equal
        /// string and compares case-sensitively, so if NewList holds "very" twice and FilterList
        /// holds it once, one "very" stays. Entries absent from NewList are skipped without error.
        /// </summary>
        private void FilterList(List<string> FilterList, List<string> NewList)
        {
            foreach (var item in FilterList)
            {
                NewList.Remove(item);
            }
        }

        /// <summary>
        /// Rebuilds the Temp lists before a scan. The settings argument, not the stored Settings
        /// field, decides which list types get their ignore entries applied. The copy step runs for
        /// every type regardless of the flags; filtering is the only step a flag controls.
        /// </summary>
        public void RebuildListsForScan(EngineSettings settings)
        {
            GeneralHelper.CopyLists(this.Adverbs, this.TempAdverbs);
            GeneralHelper.CopyLists(this.Cliches, this.TempCliches);
            GeneralHelper.CopyLists(this.Tags, this.TempTags);
            GeneralHelper.CopyLists(this.Profanity, this.TempProfanity);
            GeneralHelper.CopyLists(this.Redundencies, this.TempRedundancies);
            GeneralHelper.CopyLists(this.ForeignWords, this.TempForeignWords);

            if (settings.AdverbsList)
            {
                this.FilterList(this.IgAdverbs, this.TempAdverbs);
            }
            if (settings.ClichesList)
            {
                this.FilterList(this.IgCliches, this.TempCliches);
            }
            if (settings.TagsList)
            {
                this.FilterList(this.IgTags, this.TempTags);
            }
            if (settings.ProfanityList)
            {
                this.FilterList(this.IgProfanity, this.TempProfanity);
            }
            if (settings.RedundanciesList)
            {
                this.FilterList(this.IgRedundancies, this.TempRedundancies);
            }
            if (settings.ForeignWordsList)
            {
                this.FilterList(this.IgForeignWords, this.TempForeignWords);
            }
            // Clear followed by AddRange gives TempMisused its own list of the homonym pairs, so
            // the removals below leave HomonymsList itself untouched.
            this.TempMisused.Clear();
            this.TempMisused.AddRange(this.HomonymsList);
            if (settings.MisusedList)
            {
                // A pair is dropped when either of its values equals an ignored word. With
                // IgMisused = ["their"] and pairs (there, their) and (its, it's), the first pair
                // is removed and only (its, it's) remains.
                foreach (var item in this.IgMisused)
                {
                    // Walking backwards keeps RemoveAt from shifting entries not yet visited; a
                    // forward loop would skip the element that slides into a removed slot.
                    for (int index = this.TempMisused.Count - 1; index >= 0; index--)
                    {
                        var singleitem = this.TempMisused[index];
                        if (singleitem.Value1 == item || singleitem.Value2 == item)
                        {
                            this.TempMisused.RemoveAt(index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Must run before any other member. It stores the settings and replaces every list with a
        /// new empty one, so calling it again discards all loaded and edited entries.
        /// </summary>
        public void Setup(EngineSettings settings)
        {
            this.Settings = settings;
            this.IgPhrases = new List<string>();
            this.IgWords = new List<string>();
            this.IgAdverbs = new List<string>();
            this.IgMisused = new List<string>();
            this.IgCliches = new List<string>();
            this.IgRedundancies = new List<string>();
            this.IgProperNouns = new List<string>();
            this.IgAcronyms = new List<string>();
            this.IgProfanity = new List<string>();
            this.IgForeignWords = new List<string>();
            this.IgTags = new List<string>();
            this.IgSentenceStarts = new List<string>();
            this.MonitoredWords = new List<string>();
            this.TempAdverbs = new List<string>();
            this.TempCliches = new List<string>();
            this.TempRedundancies = new List<string>();
            this.TempProfanity = new List<string>();
            this.TempTags = new List<string>();
            this.TempForeignWords = new List<string>();
            this.TempMisused = new List<DualValueObj>();
            this.Adverbs = new List<string>();
            this.Cliches = new List<string>();
            this.Tags = new List<string>();
            this.ForeignWords = new List<string>();
            this.Profanity = new List<string>();
            this.Redundencies = new List<string>();
            this.HomonymsList = new List<DualValueObj>();
            this.IgnoredNames = new List<string>();
        }

        /// <summary>
        /// Returns false if any of the eight .sefl files is missing from FilesFolder. Paths are
        /// built by plain concatenation, so FilesFolder must end with a directory separator.
        /// </summary>
        private bool ProjectFilesExist()
        {
            if (!File.Exists(Settings.FilesFolder + "adverbs.sefl") ||
                !File.Exists(Settings.FilesFolder + "cliches.sefl")
                || !File.Exists(Settings.FilesFolder + "dialogtags.sefl") || !File.Exists(Settings.FilesFolder + "ignorenames.sefl")
                || !File.Exists(Settings.FilesFolder + "foreign.sefl") || !File.Exists(Settings.FilesFolder + "prof.sefl") ||
                !File.Exists(Settings.FilesFolder + "red.sefl") || !File.Exists(Settings.FilesFolder + "misspellings.sefl"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the lists and returns whether loading succeeded. With scanning set, it reads the
        /// eight reference files. Ignore lists come from the working folder, the active project
        /// folder or both, chosen by ListUse as traced below. Any exception is logged and turns the
        /// result into false, leaving the lists possibly half filled.
        /// </summary>
        public bool LoadFiles(bool scanning)
        {
            bool fileFound = true;
            try
            {
                Logger.Log("Loading IxteTo project files", Logtype.LogStandard);

                // The existence result becomes the return value but does not gate the reads below,
                // so the reader calls still run when a file is absent.
                fileFound = this.ProjectFilesExist();

                if (scanning)
                {
                    Encryptor.ReadEncryptedFile(this.Adverbs, Settings.FilesFolder + "adverbs.sefl");
                    Encryptor.ReadEncryptedFile(this.Cliches, Settings.FilesFolder + "cliches.sefl");
                    Encryptor.ReadEncryptedFile(this.Tags, Settings.FilesFolder + "dialogtags.sefl");
                    Encryptor.ReadEncryptedFile(this.IgnoredNames, Settings.FilesFolder + "ignorenames.sefl");
                    Encryptor.ReadEncryptedFile(this.ForeignWords, Settings.FilesFolder + "foreign.sefl");
                    Encryptor.ReadEncryptedFile(this.Profanity, Settings.FilesFolder + "prof.sefl");
                    Encryptor.ReadEncryptedFile(this.Redundencies, Settings.FilesFolder + "red.sefl");
                    Encryptor.ReadEncryptedDualParamsFile(this.HomonymsList, " - ", Settings.FilesFolder + "misspellings.sefl");
                }

                // Working-folder lists load unless this is a Pro scan with ListUse 1. Traced: not
                // scanning gives working lists only, and a non-Pro scan gives working lists only.
                // A Pro scan with ListUse 0 gives working plus project lists, ListUse 1 gives
                // project lists only, and any other ListUse gives working lists only.
                bool authorIsPro = Settings.IsIxteToPro && Settings.IxteToProSettings.ListUse == 1;
                if (scanning == false || authorIsPro == false)
                {
                    GeneralHelper.LoadFile(this.IgPhrases, Settings.WorkingFilesFolder + "ignoredphrases.txt");
                    GeneralHelper.LoadFile(this.IgWords, Settings.WorkingFilesFolder + "ignoredwords.txt");
                    GeneralHelper.LoadFile(this.IgAdverbs, Settings.WorkingFilesFolder + "ignoredadverbs.txt");
                    GeneralHelper.LoadFile(this.IgMisused, Settings.WorkingFilesFolder + "ignoredmisusedwords.txt");
                    GeneralHelper.LoadFile(this.IgCliches, Settings.WorkingFilesFolder + "ignoredcliches.txt");
                    GeneralHelper.LoadFile(this.IgRedundancies, Settings.WorkingFilesFolder + "ignoredredundancies.txt");
                    GeneralHelper.LoadFile(this.IgProperNouns, Settings.WorkingFilesFolder + "ignoredpropernouns.txt");
                    GeneralHelper.LoadFile(this.IgAcronyms, Settings.WorkingFilesFolder + "ignoredacronyms.txt");
                    GeneralHelper.LoadFile(this.IgProfanity, Settings.WorkingFilesFolder + "ignoredprofanity.txt");
                    GeneralHelper.LoadFile(this.IgForeignWords, Settings.WorkingFilesFolder + "ignoredforeignwords.txt");
                    GeneralHelper.LoadFile(this.IgTags, Settings.WorkingFilesFolder + "ignoreddialogtags.txt");
                    GeneralHelper.LoadFile(this.IgSentenceStarts, Settings.WorkingFilesFolder + "ignoredsentencestarters.txt");
                    GeneralHelper.LoadFile(this.MonitoredWords, Settings.WorkingFilesFolder + "monitoredwords.txt");
                }

                if (scanning && Settings.IsIxteToPro)
                {
                    if (Settings.IxteToProSettings.ListUse == 0 || Settings.IxteToProSettings.ListUse == 1)
                    {
                        // When GetProject returns null for ActiveProject, no project entries are
                        // added and only what was loaded above remains.
                        var smartProject = new Core.Common.Settings.IxteToProProjectsList().GetProject(Settings.IxteToProSettings.ActiveProject);
                        if (smartProject != null)
                        {
                            // Project entries are appended, so with ListUse 0 they join the
                            // working-folder entries. FolderPath is concatenated directly with the
                            // file name and must end with a separator.
                            this.IgPhrases.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoredphrases.txt"}"));
                            this.IgWords.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoredwords.txt"}"));
                            this.IgAdverbs.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoredadverbs.txt"}"));
                            this.IgMisused.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoredmisusedwords.txt"}"));
                            this.IgCliches.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoredcliches.txt"}"));
                            this.IgRedundancies.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoredredundancies.txt"}"));
                            this.IgProperNouns.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoredpropernouns.txt"}"));
                            this.IgAcronyms.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoredacronyms.txt"}"));
                            this.IgProfanity.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoredprofanity.txt"}"));
                            this.IgForeignWords.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoredforeignwords.txt"}"));
                            this.IgTags.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoreddialogtags.txt"}"));
                            this.IgSentenceStarts.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"ignoredsentencestarters.txt"}"));
                            this.MonitoredWords.AddRange(GeneralHelper.LoadFile($@"{smartProject.FolderPath}{"monitoredwords.txt"}"));
                        }
                    }
                }
                // De-duplication runs after both sources are merged, so a word listed in both the
                // working folder and the project folder appears once.
                StringsHelper.DeDupStringList(this.IgPhrases);
                StringsHelper.DeDupStringList(this.IgWords);
                StringsHelper.DeDupStringList(this.IgAdverbs);
                StringsHelper.DeDupStringList(this.IgMisused);
                StringsHelper.DeDupStringList(this.IgCliches);
                StringsHelper.DeDupStringList(this.IgRedundancies);
                StringsHelper.DeDupStringList(this.IgProperNouns);
                StringsHelper.DeDupStringList(this.IgAcronyms);
                StringsHelper.DeDupStringList(this.IgProfanity);
                StringsHelper.DeDupStringList(this.IgForeignWords);
                StringsHelper.DeDupStringList(this.IgTags);
                StringsHelper.DeDupStringList(this.IgSentenceStarts);
                StringsHelper.DeDupStringList(this.MonitoredWords);
                // Case is adjusted last, so entries from every source pass through it.
                this.SetCaseForNecessaryLists();
            }
            catch (System.Exception exception)
            {
                Logger.LogException(exception, true);
                fileFound = false;
            }
            return fileFound;
        }

        /// <summary>
        /// Returns the monitored words followed by an apostrophe variant for each one that contains
        /// an apostrophe. Curly apostrophes are swapped to straight, or straight to curly, so
        /// "don’t" also yields "don't" and "it's" yields "it’s". A phrase holding both kinds gets
        /// only the curly-to-straight variant. The first MonitoredWords.Count entries mirror
        /// MonitoredWords in order.
        /// </summary>
        public List<string> GetExpandedMonitoredWordsList()
        {
            try
            {
                var Apostrophe = "’";
                var UnApostrophe = "'";

                List<string> Return = new List<string>();

                Return.AddRange(this.MonitoredWords);

                for (int index = 0; index < this.MonitoredWords.Count; index++)
                {
                    string phrase = this.MonitoredWords[index];
                    if (phrase.IndexOf(Apostrophe) != -1)
                    {
                        string newphrase = phrase.Replace(Apostrophe, UnApostrophe);
                        Return.Add(newphrase);
                    }
                    else if (phrase.IndexOf(UnApostrophe) != -1)
                    {
                        string newphrase = phrase.Replace(UnApostrophe, Apostrophe);
                        Return.Add(newphrase);
                    }
                }
                return Return;
            }
            catch (System.Exception exception)
            {
                Logger.LogException(exception, true);
                // On failure the live MonitoredWords list itself is returned, not a copy, so any
                // change the caller makes to it changes this object's state.
                return this.MonitoredWords;
            }
        }

        /// <summary>
        /// Only these two lists are case-adjusted. LoadFiles calls this last, while SaveList and
        /// AddToExclusionList do not, so entries they add keep the case given until the next load.
        /// </summary>
        public void SetCaseForNecessaryLists()
        {
            StringsHelper.UpperCaseList(this.IgAcronyms);
            StringsHelper.UppercaseWords(this.IgProperNouns);
        }

        /// <summary>
        /// Maps a scan type to the file name of its ignore list, or to monitoredwords.txt for
        /// Monitered. Any other value yields an empty string, which SaveList and AddToExclusionList
        /// treat as a signal to do nothing.
        /// </summary>
        public string GetFileForList(IxteToScans Active)
        {
            var ReturnVal = "";

            if (Active == IxteToScans.Words)
            {
                ReturnVal = "ignoredwords.txt";
            }
            else if (Active == IxteToScans.Phrases)
            {
                ReturnVal = "ignoredphrases.txt";
            }
            else if (Active == IxteToScans.Adverbs)
            {
                ReturnVal = "ignoredadverbs.txt";
            }
            else if (Active == IxteToScans.Homonym)
            {
                ReturnVal = "ignoredmisusedwords.txt";
            }
            else if (Active == IxteToScans.Cliches)
            {
                ReturnVal = "ignoredcliches.txt";
            }
            else if (Active == IxteToScans.Redundancies)
            {
                ReturnVal = "ignoredredundancies.txt";
            }
            else if (Active == IxteToScans.ProperNouns)
            {
                ReturnVal = "ignoredpropernouns.txt";
            }
            else if (Active == IxteToScans.Acronyms)
            {
                ReturnVal = "ignoredacronyms.txt";
            }
            else if (Active == IxteToScans.Profanity)
            {
                ReturnVal = "ignoredprofanity.txt";
            }
            else if (Active == IxteToScans.Foreign)
            {
                ReturnVal = "ignoredforeignwords.txt";
            }
            else if (Active == IxteToScans.Tags)
            {
                ReturnVal = "ignoreddialogtags.txt";
            }
            else if (Active == IxteToScans.SentenceStarter)
            {
                ReturnVal = "ignoredsentencestarters.txt";
            }
            else if (Active == IxteToScans.Monitered)
            {
                ReturnVal = "monitoredwords.txt";
            }

            return ReturnVal;
        }

        /// <summary>
        /// Updates the matching in-memory list from the given entries through CopyLists, then
        /// writes those entries to a file. It always writes to WorkingFilesFolder, never a project
        /// folder, and a null list or an unmapped type does nothing.
        /// </summary>
        public void SaveList(IxteToScans Active, List<string> List)
        {
            if (List != null)
            {
                var Filename = this.GetFileForList(Active);
                if (Filename.Length > 0)
                {
                    if (Active == IxteToScans.Words)
                    {
                        GeneralHelper.CopyLists(List, this.IgWords);
                    }
                    else if (Active == IxteToScans.Phrases)
                    {
                        GeneralHelper.CopyLists(List, this.IgPhrases);
                    }
                    else if (Active == IxteToScans.Adverbs)
                    {
                        GeneralHelper.CopyLists(List, this.IgAdverbs);
                    }
                    else if (Active == IxteToScans.Homonym)
                    {
                        GeneralHelper.CopyLists(List, this.IgMisused);
                    }
                    else if (Active == IxteToScans.Cliches)
                    {
                        GeneralHelper.CopyLists(List, this.IgCliches);
                    }
                    else if (Active == IxteToScans.Redundancies)
                    {
                        GeneralHelper.CopyLists(List, this.IgRedundancies);
                    }
                    else if (Active == IxteToScans.ProperNouns)
                    {
                        GeneralHelper.CopyLists(List, this.IgProperNouns);
                    }
                    else if (Active == IxteToScans.Acronyms)
                    {
                        GeneralHelper.CopyLists(List, this.IgAcronyms);
                    }
                    else if (Active == IxteToScans.Profanity)
                    {
                        GeneralHelper.CopyLists(List, this.IgProfanity);
                    }
                    else if (Active == IxteToScans.Foreign)
                    {
                        GeneralHelper.CopyLists(List, this.IgForeignWords);
                    }
                    else if (Active == IxteToScans.Tags)
                    {
                        GeneralHelper.CopyLists(List, this.IgTags);
                    }
                    else if (Active == IxteToScans.SentenceStarter)
                    {
                        GeneralHelper.CopyLists(List, this.IgSentenceStarts);
                    }
                    else if (Active == IxteToScans.Monitered)
                    {
                        GeneralHelper.CopyLists(List, this.MonitoredWords);
                    }
                    // No de-duplication or case adjustment is applied here before writing, so the
                    // file gets the caller's entries as passed.
                    GeneralHelper.WriteFile(List, Settings.WorkingFilesFolder + Filename);
                }
            }
        }

        /// <summary>
        /// Records one value for a scan type in both a file and memory. For most types the value is
        /// appended to the ignore file; for Monitered it is removed from monitoredwords.txt
        /// instead. The file lives in the project's FolderPath when a project is given, otherwise
        /// in the working folder, but the in-memory list is updated either way.
        /// </summary>
        public void AddToExclusionList(string value, IxteToScans listType, Core.Common.Settings.Project project)
        {
            var fileName = this.GetFileForList(listType);
            if (fileName.Length > 0)
            {
                List<string> list = new List<string>();
                var folder = (project == null) ? Settings.WorkingFilesFolder : project.FolderPath;
                GeneralHelper.LoadFile(list, folder + fileName);

                // List.Remove deletes only the first matching entry, so a value stored twice in
                // the file keeps one copy.
                if (listType == IxteToScans.Monitered)
                {
                    if (list.IndexOf(value) != -1)
                    {
                        list.Remove(value);
                    }                    
                }
                else
                {
                    // The file side appends without checking for duplicates, so adding the same
                    // value twice writes it twice; LoadFiles removes such repeats on the next
                    // load.
                    list.Add(value);
                }               

                GeneralHelper.WriteFile(list, folder + fileName);

                // The variable list is repointed at the live in-memory list. Every type
                // GetFileForList maps has a branch here, so the final block never runs against the
                // file copy.
                if (listType == IxteToScans.Words)
                {
                    list = this.IgWords;
                }
                else if (listType == IxteToScans.Phrases)
                {
                    list = this.IgPhrases;
                }
                else if (listType == IxteToScans.Adverbs)
                {
                    list = this.IgAdverbs;
                }
                else if (listType == IxteToScans.Homonym)
                {
                    list = this.IgMisused;
                }
                else if (listType == IxteToScans.Cliches)
                {
                    list = this.IgCliches;
                }
                else if (listType == IxteToScans.Redundancies)
                {
                    list = this.IgRedundancies;
                }
                else if (listType == IxteToScans.ProperNouns)
                {
                    list = this.IgProperNouns;
                }
                else if (listType == IxteToScans.Acronyms)
                {
                    list = this.IgAcronyms;
                }
                else if (listType == IxteToScans.Profanity)
                {
                    list = this.IgProfanity;
                }
                else if (listType == IxteToScans.Foreign)
                {
                    list = this.IgForeignWords;
                }
                else if (listType == IxteToScans.Tags)
                {
                    list = this.IgTags;
                }
                else if (listType == IxteToScans.SentenceStarter)
                {
                    list = this.IgSentenceStarts;
                }
                else if (listType == IxteToScans.Monitered)
                {
                    // Monitored words are removed from memory and the method returns early,
                    // skipping the add below.
                    list = this.MonitoredWords;
                    if (list != null)
                    {
                        if (list.IndexOf(value) != -1)
                        {
                            list.Remove(value);
                        }
                    }
                    return;
                }               

                // In memory the value is added only if absent, unlike the file side, and
                // SetCaseForNecessaryLists is not called, so acronym and proper-noun entries keep
                // the given case until LoadFiles runs again.
                if (list != null)
                {
                    if (list.IndexOf(value) == -1)
                    {
                        list.Add(value);
                    }                  
                }
            }
        }
    }

    /// <summary>
    /// Pairs one sentence with the paragraph it came from and the punctuation category it was
    /// reported under, and renders that sentence as RTF.
    /// </summary>
    public class PunctuationObj
    {
        /// <summary>
        /// Wraps the sentence in an RTF document with font size 24 half-points (12 pt) and text
        /// color 1, where the color table's first entry is black and its second grey. Each access
        /// rebuilds the string.
        /// </summary>
        public string ReportDisplayFragment
        {
            get
            {
                StringBuilder Result = new StringBuilder();
                Result.Append(@"{\rtf1\ansi \viewkind4\uc1\pard\cf1\f0\fs24");
                Result.Append(@"{\colortbl ;\red0\green0\blue0;\red160\green160\blue164;}");
                Result.Append(this.Sentence.TheSentence.ToRtf());
                Result.Append(@" \f1\par }");

                return Result.ToString();
            }
        }

        /// <summary>
        /// Same wrapping without a color table, but with 200-twip left and right indents and 200
        /// twips of space before and after the paragraph.
        /// </summary>
        public string DisplayFragment
        {
            get
            {
                StringBuilder Result = new StringBuilder();
                Result.Append(@"{\rtf1\ansi \viewkind4\uc1\pard\li200\ri200\sb200\sa200\cf1\f0\fs24 ");
                Result.Append(this.Sentence.TheSentence.ToRtf());
                Result.Append(@" \f1\par }");

                return Result.ToString();
            }
        }

        /// <summary>
        /// Reads through Sentence on each access, so Sentence must be set or this throws.
        /// </summary>
        public string Text { get { return this.Sentence.TheSentence; } }

        public ISmartParagraph Paragraph { get; set; }
        public DocumentProperties Type { get; set; }

        public Sentence Sentence { get; set; }

        public PunctuationObj(ISmartParagraph paragraph, DocumentProperties type, Sentence sentence)
        {
            this.Paragraph = paragraph;
            this.Type = type;
            this.Sentence = sentence;
        }
    }

    /// <summary>
    /// Describes one punctuation category for display. Its count and results are fetched from the
    /// validator on every access rather than stored, so they reflect the validator's current state.
    /// </summary>
    public class PunctuationType
    {
        private PunctuationValidator Validator { get; set; }

        public int Count { get { return this.Validator.GetCountForType(this.Type); } }

        /// <summary>
        /// Display labels cover fifteen categories; any other DocumentProperties value returns an
        /// empty string.
        /// </summary>
        public string DisplayType
        {
            get
            {
                switch (this.Type)
                {
                    case DocumentProperties.Colon:
                        return "Colons";
                    case DocumentProperties.CurlyQuotes:
                        return "Curly quotes";
                    case DocumentProperties.StraightQuotes:
                        return "Straight quotes";
                    case DocumentProperties.CurlyApostrophes:
                        return "Curly apostrophes";
                    case DocumentProperties.StraightApostrophy:
                        return "Straight apostrophes";
                    case DocumentProperties.EmDash:
                        return "Em dashes";
                    case DocumentProperties.EnDash:
                        return "En dashes";
                    case DocumentProperties.Hyphen:
                        return "Hyphens";
                    case DocumentProperties.ExclamationMark:
                        return "Exclamation marks";
                    case DocumentProperties.ConsecutiveMarks:
                        return "Consecutive marks (??!!)";
                    case DocumentProperties.ThreePeriods:
                        return "Multiple consecutive periods";
                    case DocumentProperties.DoubleSpace:
                        return "Two or more spaces";
                    case DocumentProperties.SpaceBeforePunctuation:
                        return "Space before punctuation";
                    case DocumentProperties.SpaceBeforeDash:
                        return "Space before a dash";
                    case DocumentProperties.SemiColon:
                        return "Semicolons";
                }

                return string.Empty;
            }
        }

        public List<PunctuationObj> GetResultsList()
        {
            return this.Validator.GetResultsList(this.Type);
        }

        /// <summary>
        /// Set only by the constructor, so a PunctuationType stays bound to one category for its
        /// lifetime.
        /// </summary>
        private DocumentProperties Type { get; set; }

        public PunctuationType(PunctuationValidator validator, DocumentProperties type)
        {
            this.Validator = validator;
            this.Type = type;
        }

    }
}
