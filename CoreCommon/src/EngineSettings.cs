/*
 * Holds the engine's user options, folder paths and license state, and stores the options in a
 * key=value text file. The constructor sets defaults, works out and creates the working folders
 * from Config.AppplicationType, and copies the installed custom files. For Word it also runs the
 * license or trial check through IxteToLicenseHelper. ReadSettings then overwrites the defaults
 * with any keys found in the file, and SaveSettings writes them back under the same keys, plus the
 * pro settings file when IsIxteToPro is set. Config.AppplicationType must be set before
 * construction, since folders, file names and the license branch all depend on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Core.Common.Settings;
using Core.Common.Helpers;


namespace Core.Common
{
    public class EngineSettings
    {
        /// <summary>
        /// Stays null unless the Word license branch of the constructor finds a Pro status and
        /// SetupHelper.SetupIxteToPro creates and reads it; SaveSettings touches it only while
        /// IsIxteToPro is true.
        /// </summary>
        public ProSettings IxteToProSettings { get; set; }

        /// <summary>
        /// The constructor sets this true, and ReadSettings sets it false only when the settings
        /// file does not exist, so false marks a first run on defaults.
        /// </summary>
        public bool Settings { get; set; }
        public bool HighResolution { get; set; }
        public bool ShowWordParagraphPosition { get; set; }
        public bool ShowPhraseParagraphPosition { get; set; }
        public bool CheckForUpdates { get; set; }
        public string LastUpdatedDate { get; set; }
        public bool TrackScene { get; set; }
        /// <summary>
        /// Not stored in the file; ReadSettings sets it for Word when LastUpdatedDate is more than
        /// five days old.
        /// </summary>
        public bool CheckForUpdatesNow { get; set; }

        /// <summary>
        /// PhraseStart and PhraseEnd default to 3 and 10, PhraseOcc to 2 and WordOcc to 5;
        /// ReadSettings passes -1 as the StrToIntDef fallback for each of them.
        /// </summary>
        public int PhraseStart { get; set; }
        public int PhraseEnd { get; set; }
        public int PhraseOcc { get; set; }
        public int WordOcc { get; set; }
        public bool PhraseList { get; set; }
        public bool WordList { get; set; }
        public bool AdverbsList { get; set; }
        public bool MisusedList { get; set; }
        public bool ClichesList { get; set; }
        public bool RedundanciesList { get; set; }
        public bool ProfanityList { get; set; }
        public bool TagsList { get; set; }
        public bool ProperNounsList { get; set; }
        public bool AcronymsList { get; set; }
        public bool StartersList { get; set; }
        public bool ForeignWordsList { get; set; }


        public long FirstRunDate { get; set; }
        public long DaysRemaining { get; set; }
        public string LicenseKey { get; set; }
        public string LicensedUser { get; set; }
        /// <summary>
        /// Starts as Invalid and changes only in the Word branch of the constructor, when the
        /// license file exists.
        /// </summary>
        public LicenseStatus LicenseStatus { get; set; }
        public bool IsIxteToPro { get; set; }

        public string WorkingFolder { get; set; }
        public string MyDocsFolder { get; set; }
        public string WorkingFilesFolder { get; set; }
        public string IxteToProFolder { get; set; }
        public string CustomFilesFolder { get; set; }
        public string FilesFolder { get; set; }
        public string CustomFilesInstallFolder { get; set; }

        public string ExeFolder { get; set; }

        public bool ChecksPanelOnRight { get; set; }
        public string Scope { get; set; }

        public bool Extension1Used { get; set; }
        public bool Extension2Used { get; set; }

        /// <summary>
        /// The order matters: folder paths are built first, the folders are created, and only then
        /// are installed custom files copied into WorkingFilesFolder and the license state worked
        /// out.
        /// </summary>
        public EngineSettings()
        {
            PhraseStart = 3;
            PhraseEnd = 10;
            PhraseOcc = 2;
            WordOcc = 5;


            // Today's date as a short date string in the current culture; ReadSettings parses it
            // with Convert.ToDateTime, so a culture change between save and read can make that
            // parse fail, which is caught and logged.
            LastUpdatedDate = DateTime.Now.ToShortDateString();
            ShowWordParagraphPosition = false;
            ShowPhraseParagraphPosition = false;
            TrackScene = true;
            CheckForUpdates = true;

            PhraseList = true;
            WordList = true;
            AdverbsList = true;
            MisusedList = true;
            ClichesList = true;
            RedundanciesList = true;
            ProfanityList = true;
            TagsList = true;
            ProperNounsList = true;
            AcronymsList = true;
            StartersList = true;
            ForeignWordsList = true;


            LicenseKey = "";
            LicensedUser = "";
            Extension1Used = false;
            Extension2Used = false;
            Scope = "Document";

            Settings = true;
            ChecksPanelOnRight = true;

            // Word uses its own hidden and My Documents folders; every other app type uses
            // HiddenFolderAs for both the working folder and the custom files folder.
            WorkingFolder = GeneralHelper.GetOsFolder(Config.AppplicationType == AppType.Word ? OsFolders.HiddenFolderSew : OsFolders.HiddenFolderAs);
            ExeFolder = GeneralHelper.GetExeFolder();
            // Plain concatenation, so ExeFolder and the GetOsFolder results must end with a
            // backslash or the names run together.
            FilesFolder = ExeFolder + @"Files\";
            WorkingFilesFolder = GeneralHelper.GetOsFolder(Config.AppplicationType == AppType.Word ? OsFolders.MyDocsSew : OsFolders.HiddenFolderAs) + @"Custom Files\";
            CustomFilesInstallFolder = ExeFolder + @"Custom Files\";
            // Directory.CreateDirectory does nothing when the folder already exists, so repeating
            // this on every start has no effect beyond the first.
            Directory.CreateDirectory(WorkingFolder);
            Directory.CreateDirectory(WorkingFilesFolder);

            MyDocsFolder = GeneralHelper.GetOsFolder(Config.AppplicationType == AppType.Word ? OsFolders.MyDocsSew : OsFolders.MyDocs);
            Directory.CreateDirectory(MyDocsFolder);

            // Runs after WorkingFilesFolder has been created so the copy has a target; the source
            // is the Custom Files folder next to the executable.
            GeneralHelper.CopyFolderContents(CustomFilesInstallFolder, WorkingFilesFolder, false);

            // A DPI of 144 gives false and 192 gives true; exactly 150 also gives false.
            HighResolution = GeneralHelper.GetDpi() > 150;

            LicenseStatus = LicenseStatus.Invalid;

            // License and trial handling runs only for Word; other app types keep LicenseStatus at
            // Invalid and IsIxteToPro at false.
            if (Config.AppplicationType == AppType.Word)
            {
                if (File.Exists(WorkingFolder + "lcf.selc"))
                {
                    Logger.Log("License checked.", Logtype.LogStandard);
                    // ValidateLicense receives this partly built object, so the folders and
                    // defaults set above are already in place when it runs.
                    LicenseStatus = IxteToLicenseHelper.ValidateLicense(this);
                    IsIxteToPro = LicenseStatus == LicenseStatus.Pro;
                    if (IsIxteToPro)
                    {
                        SetupHelper.SetupIxteToPro(this);
                    }
                }
                else
                {
                    // For Word this is the same hidden folder as WorkingFolder; it is created
                    // before the trial file is looked for.
                    var appData = GeneralHelper.GetOsFolder(OsFolders.HiddenFolderSew);
                    Logger.Log($"AppData: {Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}", Logtype.LogStandard);
                    Directory.CreateDirectory(appData);
                    // An existing trial file leads to the remaining days being worked out; a
                    // missing one starts a new trial.
                    if (File.Exists(appData + "sefq2.setr"))
                    {
                        IxteToLicenseHelper.GetDaysRemaining(this);
                    }
                    else
                    {
                        IxteToLicenseHelper.SetupNewTrial(this);
                    }
                }
            }

        }

        /// <summary>
        /// Writes every option as one key=value line to settings.dat for Word or sesettings.dat
        /// otherwise, in WorkingFolder. Flags are written as lowercase true or false, matching what
        /// ReadSettings compares against. Any exception is logged and swallowed, so callers get no
        /// sign of a failed save.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                var strings = new List<string>();
                strings.Add($@"phrasestart={PhraseStart}");
                strings.Add($@"phraseend={PhraseEnd}");
                strings.Add($@"phraseocc={PhraseOcc}");
                strings.Add($@"wordocc={WordOcc}");
                strings.Add($@"Scope={Scope}");

                if (CheckForUpdates)
                {
                    strings.Add(@"CheckForUpdates=true");
                }
                else
                    strings.Add(@"CheckForUpdates=false");

                if (ShowWordParagraphPosition)
                {
                    strings.Add(@"ShowWordParagraphPosition=true");
                }
                else
                    strings.Add(@"ShowWordParagraphPosition=false");

                if (ShowPhraseParagraphPosition)
                {
                    strings.Add(@"ShowPhraseParagraphPosition=true");
                }
                else
                    strings.Add(@"ShowPhraseParagraphPosition=false");

                if (TrackScene)
                {
                    strings.Add(@"TrackScene=true");
                }
                else
                    strings.Add(@"TrackScene=false");

                // Always written, but ReadSettings reads it back only for Word.
                strings.Add($@"LastUpdatedDate={LastUpdatedDate}");

                if (PhraseList)
                {
                    strings.Add(@"usephraselist=true");
                }
                else
                    strings.Add(@"usephraselist=false");
                if (WordList)
                {
                    strings.Add(@"usewordlist=true");
                }
                else
                    strings.Add(@"usewordlist=false");
                if (AdverbsList)
                {
                    strings.Add(@"useadverbslist=true");
                }
                else
                    strings.Add(@"useadverbslist=false");
                if (MisusedList)
                {
                    strings.Add(@"usemisusedlist=true");
                }
                else
                    strings.Add(@"usemisusedlist=false");
                if (ClichesList)
                {
                    strings.Add(@"useclicheslist=true");
                }
                else
                    strings.Add(@"useclicheslist=false");
                if (RedundanciesList)
                {
                    strings.Add(@"useredundancieslist=true");
                }
                else
                    strings.Add(@"useredundancieslist=false");
                if (ProfanityList)
                {
                    strings.Add(@"useprofanitylist=true");
                }
                else
                    strings.Add(@"useprofanitylist=false");
                if (TagsList)
                {
                    strings.Add(@"usetagslist=true");
                }
                else
                    strings.Add(@"usetagslist=false");
                if (ProperNounsList)
                {
                    strings.Add(@"usepropernounslist=true");
                }
                else
                    strings.Add(@"usepropernounslist=false");
                if (AcronymsList)
                {
                    strings.Add(@"useacronymslist=true");
                }
                else
                    strings.Add(@"useacronymslist=false");

                if (StartersList)
                {
                    strings.Add(@"usestarterslist=true");
                }
                else
                    strings.Add(@"usestarterslist=false");
                if (ForeignWordsList)
                {
                    strings.Add(@"useforeignwordslist=true");
                }
                else
                    strings.Add(@"useforeignwordslist=false");

                if (ChecksPanelOnRight)
                {
                    strings.Add(@"checkspanelright=true");
                }
                else
                    strings.Add(@"checkspanelright=false");

                // e1 and e2 are written only when true; when they are absent, ReadSettings leaves
                // the constructor's false in place, which gives the same result.
                if (Extension1Used)
                {
                    strings.Add(@"e1=true");
                }

                if (Extension2Used)
                {
                    strings.Add(@"e2=true");
                }

                // Must match the name ReadSettings builds, or saved options are never found.
                var fileName = Config.AppplicationType == AppType.Word ? @"settings.dat" : @"sesettings.dat";

                var path = WorkingFolder + fileName;
                GeneralHelper.WriteFile(strings, path);

                // Relies on IxteToProSettings having been created by SetupHelper.SetupIxteToPro;
                // the pro file goes into the MyDocsSewPro folder, and IxteToProFolder is refreshed
                // as a side effect.
                if (IsIxteToPro)
                {

                    IxteToProFolder = GeneralHelper.GetOsFolder(OsFolders.MyDocsSewPro);
                    IxteToProSettings.SaveSettings($"{IxteToProFolder}{@"settings.dat"}");

                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Overlays values from the settings file onto the current ones; keys missing from the file
        /// keep their constructor defaults and unknown keys are ignored. Keys are matched
        /// case-sensitively, in the same spelling SaveSettings writes.
        /// </summary>
        public void ReadSettings()
        {
            try
            {
                string fileName = Config.AppplicationType == AppType.Word ? @"settings.dat" : @"sesettings.dat";

                var path = WorkingFolder + fileName;

                // A missing file is the first-run case and only clears the Settings flag.
                if (File.Exists(path))
                {
                    List<string> settings = new List<string>();
                    GeneralHelper.LoadFile(settings, path);

                    string key;
                    string value;

                    for (int i = 0; i < settings.Count; i += 1)
                    {
                        var s = settings[i];
                        // Each line is split around the '=', so usewordlist=false gives the key
                        // usewordlist and the value false.
                        key = StringsHelper.GetBefore(s, "=");
                        value = StringsHelper.GetAfter(s, "=");


                        switch (key)
                        {
                            case "phrasestart":
                                // -1 is the fallback passed for a value that does not parse as a
                                // number.
                                PhraseStart = StringsHelper.StrToIntDef(value, -1);
                                break;
                            case "phraseend":
                                PhraseEnd = StringsHelper.StrToIntDef(value, -1);
                                break;
                            case "phraseocc":
                                PhraseOcc = StringsHelper.StrToIntDef(value, -1);
                                break;
                            case "wordocc":
                                WordOcc = StringsHelper.StrToIntDef(value, -1);
                                break;
                            case "usephraselist":
                                // Only the exact lowercase text true gives true; True, TRUE or an
                                // empty value give false.
                                PhraseList = value == @"true";
                                break;
                            case "CheckForUpdates":
                                CheckForUpdates = value == @"true";
                                break;
                            case "TrackScene":
                                TrackScene = value == @"true";
                                break;

                            case "ShowWordParagraphPosition":
                                ShowWordParagraphPosition = value == @"true";
                                break;
                            case "ShowPhraseParagraphPosition":
                                ShowPhraseParagraphPosition = value == @"true";
                                break;
                            case "Scope":
                                // Stored as read, with no check against any list of scopes.
                                Scope = value;
                                break;
                            case "LastUpdatedDate":
                                // Only Word keeps the stored date; other app types keep today's
                                // date from the constructor.
                                if (Config.AppplicationType == AppType.Word)
                                {
                                    LastUpdatedDate = value;
                                    try
                                    {
                                        // True once more than five days have passed since the
                                        // stored date: a date six days old plus five days is still
                                        // before now, so true, while one three days old gives
                                        // false.
                                        CheckForUpdatesNow = Convert.ToDateTime(LastUpdatedDate).AddDays(5) < DateTime.Now;
                                    }
                                    catch (Exception ex)
                                    {
                                        // An unparseable date is logged and leaves
                                        // CheckForUpdatesNow unchanged, while LastUpdatedDate
                                        // keeps the text as read.
                                        Logger.LogException(ex, false);
                                    }
                                }

                                break;
                            case "usewordlist":
                                WordList = value == @"true";
                                break;
                            case "useadverbslist":
                                AdverbsList = value == @"true";
                                break;
                            case "usemisusedlist":
                                MisusedList = value == @"true";
                                break;
                            case "useclicheslist":
                                ClichesList = value == @"true";
                                break;
                            case "useredundancieslist":
                                RedundanciesList = value == @"true";
                                break;
                            case "useprofanitylist":
                                ProfanityList = value == @"true";
                                break;
                            case "usetagslist":
                                TagsList = value == @"true";
                                break;
                            case "usepropernounslist":
                                ProperNounsList = value == @"true";
                                break;
                            case "useacronymslist":
                                AcronymsList = value == @"true";
                                break;
                            case "usestarterslist":
                                StartersList = value == @"true";
                                break;
                            case "useforeignwordslist":
                                ForeignWordsList = value == @"true";
                                break;

                            case "checkspanelright":
                                ChecksPanelOnRight = value == @"true";
                                break;

                            case "e1":
                                Extension1Used = value == @"true";
                                break;
                            case "e2":
                                Extension2Used = value == @"true";
                                break;


                        }
                    }
                }
                else
                {
                    Settings = false;
                }

            }
            catch (Exception ex)
            {
                // Any failure is only logged; values applied from lines before the failing one
                // stay set.
                Logger.LogException(ex);
            }

        }
    }

}
