/*
 * Holds per-project editor, layout and spell-check settings and stores them as name=value lines in
 * a text file. The constructor sets defaults, picking a spelling dictionary from the current
 * culture. ReadSettingsFile then overrides only the keys it finds, and WriteSettingsFile writes
 * the settings back under the same key names the reader compares against. Reading appends to
 * OpenItems and OpenNotes rather than replacing them, so each instance should be read once. Line
 * and boolean formatting come from SettingsBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Core.Common;
using Microsoft.VisualBasic.FileIO;

namespace AtomicBiz
{
    public class ProjectSettings:SettingsBase
    {
        /// <summary>
        /// These defaults remain for any key the settings file lacks, or for every setting when
        /// nothing is read.
        /// </summary>
        public ProjectSettings()
        {
            OpenLeftSection = ItemSection.Book;
            OpenItems = new List<int>();
            OpenNotes = new List<int>();
            ActiveItemId = 0;
            ExpandedNote = 0;
            // The dictionary starts as the current culture name and is narrowed to the names
            // handled below. en-GB, en-US, en-CA, en-AU and en-ZA stay as they are. en-IE becomes
            // en-GB, en-NZ becomes en-AU, and any other en- culture, such as en-IN, becomes en-US.
            // Non-English cultures such as fr-FR pass through unchanged.
            SpellingDictionary = CultureInfo.CurrentCulture.Name;
            if (!SpellingDictionary.Equals("en-GB") && !SpellingDictionary.Equals("en-US") && !SpellingDictionary.Equals("en-CA") &&
                !SpellingDictionary.Equals("en-AU") && !SpellingDictionary.Equals("en-ZA"))
            {
                if(SpellingDictionary.Equals("en-IE"))
                {
                    SpellingDictionary = "en-GB";
                }               
                else
                if (SpellingDictionary.Equals("en-NZ"))
                {
                    SpellingDictionary = "en-AU";
                }
                else
                if (SpellingDictionary.StartsWith("en-"))
                {
                    SpellingDictionary = "en-US";
                }

            }
            // Any es- culture, e.g. es-MX, becomes es-ES. An English result never starts with es-,
            // so running this after the English mapping gives the same result in either order.
            if(SpellingDictionary.StartsWith("es-"))
            {
                SpellingDictionary = "es-ES";
            }

            // Check-as-you-type is on by default only when the mapped dictionary is one of these
            // six names; fr-FR, for example, leaves it false.
            SpellingAsYouType = SpellingDictionary.Equals("en-GB") || SpellingDictionary.Equals("en-US") ||
                SpellingDictionary.Equals("en-CA") || SpellingDictionary.Equals("en-AU") ||
                SpellingDictionary.Equals("en-ZA") || SpellingDictionary.Equals("es-ES");
            IgnoreEmails = true;
            IgnoreMixedCaseWords = true;
            IgnoreRepeatedWords = true;
            IgnoreUpperCaseWords = true;
            IgnoreUris = true;
            CapitaliseFirstLetter = true;
            AutoCorrect = true;
            // IgnoreWordsWithNumbers, SpellCheckerConfiguration and both section widths are not
            // set here and keep false or 0.
            ExcludeFromBackups = false;
            LeftSectionOpen = true;
            RightSectionOpen = true;
        }

        /// <summary>
        /// Set to true only when a SpellingDictionary line is read, so it shows whether the
        /// dictionary came from the file rather than from the culture default.
        /// </summary>
        public bool SpellCheckerConfiguration { get; set; }

        public bool IgnoreEmails { get; set; }

        public bool AutoCorrect { get; set; }

        public bool CapitaliseFirstLetter { get; set; }

        public bool IgnoreMixedCaseWords { get; set; }

        public bool IgnoreRepeatedWords { get; set; }

        public bool IgnoreUpperCaseWords { get; set; }

        public bool IgnoreUris { get; set; }

        public bool IgnoreWordsWithNumbers { get; set; }

        public bool SpellingAsYouType { get; set; }

        public bool LeftSectionOpen { get; set; }

        public bool RightSectionOpen { get; set; }

        public bool ExcludeFromBackups { get; set; }

        public string SpellingDictionary { get; set; }

        public ItemSection OpenLeftSection { get; set; }

        /// <summary>
        /// Item ids in the order read or added; ReadSettingsFile appends to this list.
        /// </summary>
        public IList<int> OpenItems { get; set; }

        /// <summary>
        /// Note ids, filled the same way as OpenItems.
        /// </summary>
        public IList<int> OpenNotes { get; set; }

        public int ActiveItemId { get; set; }

        public int ExpandedNote { get; set; }

        public int LeftSectionWidth { get; set; }

        public int RightSectionWidth { get; set; }

        /// <summary>
        /// These keys are written by WriteSettingsFile and compared exactly, case-sensitively, by
        /// ReadSettingsFile. Renaming one makes existing files lose that setting on the next read.
        /// </summary>
        private readonly string _ParamOpenLeftSection = "OpenLeftSection";
        private readonly string _ParamOpenItems = "OpenItems";
        private readonly string _ParamOpenNotes = "OpenNotes";
        /// <summary>
        /// Stored under ActiveItem, not under the property name ActiveItemId.
        /// </summary>
        private readonly string _ParamActiveItem = "ActiveItem";
        private readonly string _ParamExpandedNote = "ExpandedNote";
        private readonly string _ParamIgnoreEmails = "IgnoreEmails";
        private readonly string _ParamIgnoreMixedCaseWords = "IgnoreMixedCaseWords";
        private readonly string _ParamIgnoreRepeatedWords = "IgnoreRepeatedWords";
        private readonly string _ParamIgnoreUpperCaseWords = "IgnoreUpperCaseWords";
        private readonly string _ParamIgnoreUris = "IgnoreUris";
        private readonly string _ParamIgnoreWordsWithNumbers = "IgnoreWordsWithNumbers";
        private readonly string _ParamSpellingAsYouType = "SpellingAsYouType";
        private readonly string _ParamSpellingDictionary = "SpellingDictionary";
        private readonly string _ParamAutoCorrect = "AutoCorrect";
        private readonly string _ParamCapitaliseFirstLetter = "CapitaliseFirstLetter";
        private readonly string _ParamExcludeFromBackups = "ExcludeFromBackups";
        private readonly string _ParamLeftSectionOpen = "LeftSectionOpen";
        private readonly string _ParamRightSectionOpen = "RightSectionOpen";
        private readonly string _ParamRightSectionWidth = "RightSectionWidth";
        private readonly string _ParamLeftSectionWidth = "LeftSectionWidth";

        /// <summary>
        /// Loads every line, splits each one into a name (index 0) and a value (index 1) with
        /// GetSettingsValue, and assigns the matching property. Unknown names are skipped, and a
        /// repeated name lets its last line win for single values. An exception is logged and stops
        /// the loop, leaving the settings already applied in place.
        /// </summary>
        public void ReadSettingsFile(string file)
        {
            try
            {
                List<string> data = new List<string>();
                GeneralHelper.LoadFile(data, file);
                foreach (string line in data)
                {
                    if (StringsHelper.GetSettingsValue(line, 0) == this._ParamOpenLeftSection)
                    {
                        // ItemSection.Book is passed to ToEnum as the fallback value.
                        OpenLeftSection = StringExtension.ToEnum<ItemSection>(StringsHelper.GetSettingsValue(line, 1), ItemSection.Book);
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamActiveItem)
                    {
                        ActiveItemId = StringsHelper.GetSettingsValue(line, 1).ToIntDefault();
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamExpandedNote)
                    {
                        ExpandedNote = StringsHelper.GetSettingsValue(line, 1).ToIntDefault();
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamLeftSectionWidth)
                    {
                        LeftSectionWidth = StringsHelper.GetSettingsValue(line, 1).ToIntDefault();
                    }
                    else if(StringsHelper.GetSettingsValue(line, 0) == this._ParamRightSectionWidth)
                    {
                        RightSectionWidth = StringsHelper.GetSettingsValue(line, 1).ToIntDefault();
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamOpenItems)
                    {
                        // The value is the comma-separated list WriteSettingsFile produces; for
                        // example, 4,9,12 appends 4, 9 and 12 after any ids already present.
                        // Entries that convert to 0 are skipped, so id 0 is never restored.
                        string[] ids = StringsHelper.GetSettingsValue(line, 1).Split(',');
                        foreach (string id in ids)
                        {
                            int itemId = id.ToIntDefault();
                            if (itemId != 0)
                                OpenItems.Add(itemId);
                        }
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamOpenNotes)
                    {
                        string[] ids = StringsHelper.GetSettingsValue(line, 1).Split(',');
                        foreach (string id in ids)
                        {
                            int itemId = id.ToIntDefault();
                            if (itemId != 0)
                                OpenNotes.Add(itemId);
                        }
                    }                  
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamLeftSectionOpen)
                    {
                        // Only the exact text True gives true; true or TRUE read as false. This
                        // matches the True and False text written by both bool.ToString and
                        // BoolValue.
                        LeftSectionOpen = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamRightSectionOpen)
                    {
                        RightSectionOpen = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamIgnoreEmails)
                    {
                        IgnoreEmails = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamIgnoreMixedCaseWords)
                    {
                        IgnoreMixedCaseWords = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamIgnoreRepeatedWords)
                    {
                        IgnoreRepeatedWords = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamIgnoreUpperCaseWords)
                    {
                        IgnoreUpperCaseWords = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamIgnoreUris)
                    {
                        IgnoreUris = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamIgnoreWordsWithNumbers)
                    {
                        IgnoreWordsWithNumbers = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamSpellingAsYouType)
                    {
                        SpellingAsYouType = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamAutoCorrect)
                    {
                        AutoCorrect = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamExcludeFromBackups)
                    {
                        ExcludeFromBackups = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamCapitaliseFirstLetter)
                    {
                        CapitaliseFirstLetter = StringsHelper.GetSettingsValue(line, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(line, 0) == this._ParamSpellingDictionary)
                    {
                        // The saved name is used as written, without the culture mapping the
                        // constructor applies, so a file value such as en-NZ stays en-NZ.
                        SpellingDictionary = StringsHelper.GetSettingsValue(line, 1);
                        SpellCheckerConfiguration = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        /// <summary>
        /// Writes one name=value line per setting in the fixed order below; the reader does not
        /// depend on the order. Enums and ints use ToString, the id lists are joined with commas,
        /// and an empty list writes a key with no value. SpellCheckerConfiguration is not written;
        /// it becomes true again when the SpellingDictionary line is read back. Errors are logged
        /// rather than thrown.
        /// </summary>
        public void WriteSettingsFile(string file)
        {
            try
            {
                // The two section flags use bool.ToString and the rest use BoolValue; both produce
                // True or False, so every flag reads back the same way.
                List<string> data = new List<string>
                                    {
                                        this.NewParam(this._ParamRightSectionOpen, this.RightSectionOpen.ToString()),
                                        this.NewParam(this._ParamLeftSectionOpen, this.LeftSectionOpen.ToString()),
                                        this.NewParam(this._ParamOpenLeftSection, this.OpenLeftSection.ToString()),
                                        this.NewParam(this._ParamActiveItem, this.ActiveItemId.ToString()),
                                        this.NewParam(this._ParamExpandedNote, this.ExpandedNote.ToString()),
                                        this.NewParam(this._ParamLeftSectionWidth, this.LeftSectionWidth.ToString()),
                                        this.NewParam(this._ParamRightSectionWidth, this.RightSectionWidth.ToString()),
                                        this.NewParam(this._ParamOpenItems, string.Join(",", OpenItems.Select(n => n.ToString()).ToArray())),
                                        this.NewParam(this._ParamOpenNotes, string.Join(",", OpenNotes.Select(n => n.ToString()).ToArray())),                                        
                                        this.NewParam(this._ParamIgnoreEmails, this.BoolValue(IgnoreEmails)),
                                        this.NewParam(this._ParamCapitaliseFirstLetter, this.BoolValue(CapitaliseFirstLetter)),
                                        this.NewParam(this._ParamAutoCorrect, this.BoolValue(AutoCorrect)),
                                        this.NewParam(this._ParamExcludeFromBackups, this.BoolValue(ExcludeFromBackups)), 
                                        this.NewParam(this._ParamIgnoreMixedCaseWords, this.BoolValue(IgnoreMixedCaseWords)),
                                        this.NewParam(this._ParamIgnoreRepeatedWords, this.BoolValue(IgnoreRepeatedWords)),
                                        this.NewParam(this._ParamIgnoreUpperCaseWords, this.BoolValue(IgnoreUpperCaseWords)),
                                        this.NewParam(this._ParamIgnoreUris, this.BoolValue(IgnoreUris)),
                                        this.NewParam(this._ParamIgnoreWordsWithNumbers, this.BoolValue(IgnoreWordsWithNumbers)),
                                        this.NewParam(this._ParamSpellingAsYouType, this.BoolValue(SpellingAsYouType)),
                                        this.NewParam(this._ParamSpellingDictionary, this.SpellingDictionary),

                                    };
                GeneralHelper.WriteFile(data, file);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
    }
}
