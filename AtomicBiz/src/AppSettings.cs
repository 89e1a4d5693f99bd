/*
 * Guards a project folder with a lock file and saves the application's preferences as key/value
 * lines. LockFile keeps one exclusively shared stream on Atomic.lock in static state. OpenLockFile
 * creates and holds that stream, DeleteLockFile closes it and removes the file, and
 * IsProjectLocked probes a folder's lock by trying to open it exclusively. AppSettings starts from
 * constructor defaults. ReadSettingsFile overwrites each property whose key appears in the file,
 * and WriteSettingsFile writes the current values back under the same key names. Each of the file
 * methods logs failures instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Core.Common;

namespace AtomicBiz
{
    /// <summary>
    /// The state is static and shared by all callers. FullFileName and LockStream record the most
    /// recent OpenLockFile call, and DeleteLockFile acts on that pair.
    /// </summary>
    public static class LockFile
    {
        /// <summary>
        /// OpenLockFile and IsProjectLocked both use this name, so the file one creates is the file
        /// the other probes.
        /// </summary>
        public const string FileName = "Atomic.lock";
           
        private static string FullFileName { get; set; }
        private static System.IO.FileStream LockStream { get; set; }

        /// <summary>
        /// Returns true once the lock file exists and this process holds it open; any exception is
        /// logged and yields false. The stream stays open in LockStream until DeleteLockFile.
        /// File.Create opens with FileShare.None, so other opens of the file fail while it is held,
        /// and that failure is what IsProjectLocked detects.
        /// </summary>
        public static bool OpenLockFile(string folder)
        {
            try
            {
                // The folder is joined with a backslash, so a folder named Books gives
                // Books\Atomic.lock.
                FullFileName = string.Format("{0}\\{1}", folder, FileName);

                // File.Create overwrites a leftover lock file that nobody holds. It throws if
                // another handle still has the file open, which sends control to the catch and
                // returns false.
                LockStream = System.IO.File.Create(FullFileName);
                LockStream.Lock(0, 0);
                return true;
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                return false;
            }

        }

        /// <summary>
        /// Releases the lock taken by OpenLockFile. It does nothing if LockStream was never set,
        /// for example when the first File.Create threw.
        /// </summary>
        public static void DeleteLockFile()
        {
            try
            {
                if (LockStream != null)
                {
                    // The handle is closed before the delete because it was opened with
                    // FileShare.None, and deleting the file while that handle is open would fail.
                    LockStream.Close();

                    System.IO.File.Delete(FullFileName);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception, true);
            }
        }

        /// <summary>
        /// Reports whether the project in folder is held open by some handle. A missing lock file
        /// means unlocked. An existing file that opens exclusively is a lock nobody holds, so it is
        /// deleted and reported as unlocked. An IOException on open means the file is held, so the
        /// result is true. A lock this process took through OpenLockFile also counts as held.
        /// </summary>
        public static bool IsProjectLocked(string folder )
        {
            try
            {
                // Built the same way as in OpenLockFile, so both methods point at the same path.
                var file = string.Format("{0}\\{1}",folder, FileName);
                if (System.IO.File.Exists(file))
                {
                    System.IO.FileStream lfStream = null;
                    try
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(file);
                        // With FileShare.None this open fails while any other handle on the file
                        // is open, including LockFile.LockStream in this same process.
                        lfStream = fi.Open(System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
                        lfStream.Lock(0, 0);
                    }
                    catch (System.IO.IOException)
                    {
                        // The stream is usually null here, but it is set if Open succeeded and
                        // Lock threw. Closing it and clearing it means the finally block neither
                        // closes it again nor deletes a file that is in use.
                        lfStream?.Close();
                        lfStream = null;
                        return true;
                    }
                    finally
                    {
                        // lfStream is non-null here only when the open succeeded and the
                        // IOException handler did not run. The file is then closed and deleted,
                        // which clears a lock nobody holds.
                        if (lfStream != null)
                        {
                            lfStream.Close();

                            System.IO.File.Delete(file);
                        }
                    }

                    // Also reached after the finally block has removed such a lock.
                    return false;
                }
                return false;
            }
            catch (Exception exception)
            {
                Logger.LogException(exception, true);
                // Any error other than an IOException on open, including a failed delete in the
                // finally block, reports the project as locked.
                return true;
                
            }
        }
    }

    /// <summary>
    /// Application preferences, with defaults set in the constructor. The _Param fields name the
    /// keys in the settings file. Renaming one changes the file format, and a file using the old
    /// key would leave that property at its default.
    /// </summary>
    public class AppSettings : SettingsBase
    {
        public bool MultiLineTabs { get; set; }

        public string Alignment { get; set; }
        public float IndentationLeft { get; set; }

        public float IndentationRight { get; set; }

        public float IndentationFirstLine { get; set; }

        public int SpacingBefore { get; set; }

        public int SpacingAfter { get; set; }

        public string LineSpacing { get; set; }

        public float LineSpacingAt { get; set; }

        /// <summary>
        /// The Notes-suffixed properties from AlignmentNotes to LineSpacingAtNotes mirror Alignment
        /// to LineSpacingAt, each with its own key, and the constructor gives both sets the same
        /// values.
        /// </summary>
        public string AlignmentNotes { get; set; }

        public float IndentationLeftNotes { get; set; }

        public float IndentationRightNotes { get; set; }

        public float IndentationFirstLineNotes { get; set; }

        public int SpacingBeforeNotes { get; set; }

        public int SpacingAfterNotes { get; set; }

        public string LineSpacingNotes { get; set; }

        public float LineSpacingAtNotes { get; set; }

        /// <summary>
        /// True when ReadSettingsFile got at least one line from the file. It is never written
        /// back.
        /// </summary>
        public bool SettingsFileRead { get; set; }

        public string AddFileFolder { get; set; }

        public string AddImageFolder { get; set; }
        public string NewBookFolder { get; set; }

        public string BackupFolder { get; set; }

        public string ImportFolder { get; set; }

        public string ExportFolder { get; set; }

        public int ExportExtension { get; set; }

        public string BrowseBookFolder { get; set; }

        public float DocumentZoomFactor { get; set; }

        /// <summary>
        /// Saved under the key Layout as Print or NoPrint rather than as a boolean string.
        /// </summary>
        public bool PrintLayout { get; set; }

        public bool Maximised { get; set; }

        public bool SmartQuotes { get; set; }

        public bool EmDashes { get; set; }

        public bool Ellipses { get; set; }

        public bool SingleClickOpen { get; set; }

        /// <summary>
        /// Saved under the key ScribblerSize as X,Y,Width,Height.
        /// </summary>
        public Rectangle Size { get; set; }

        /// <summary>
        /// Has no constructor default, so it stays Rectangle.Empty (all zero) until a ManagerSize
        /// line is read.
        /// </summary>
        public Rectangle ManagerSize { get; set; }

        public string DefaultFont { get; set; }

        public float DefaultFontSize { get; set; }

        public string DefaultFontNotes { get; set; }

        public float DefaultFontSizeNotes { get; set; }

        /// <summary>
        /// Set directly by a Skin line, or to Office 2016 Black by a DarkTheme line whose value is
        /// True.
        /// </summary>
        public string Skin { get; set; }

        public bool DailyWordCount { get; set; }

        public bool SceneWordCount { get; set; }

        public bool AutoBackup { get; set; }

        public bool AutoBackupOncePerDay { get; set; }

        /// <summary>
        /// Has no constructor default, so it is null unless the file supplies it.
        /// </summary>
        public string AutoBackupLocation { get; set; }

        /// <summary>
        /// Not saved. ReadSettingsFile sets it to true only when LastUpdatedDate parses and is more
        /// than five days in the past.
        /// </summary>
        public bool CheckForUpdatesNow { get; set; }
        public bool CheckForUpdates { get; set; }

        /// <summary>
        /// Kept as text in the current culture's short date format, which Convert.ToDateTime in
        /// ReadSettingsFile parses back.
        /// </summary>
        public string LastUpdatedDate { get; set; }

        public bool ShowStartPage { get; set; }

        public int PreviousRightPage { get; set; }
        public int ExportSingleDocPageBreaks { get; set; }

        /// <summary>
        /// Key names that are written to and matched in the settings file. Matching uses string ==,
        /// which is ordinal, so case and spacing must agree exactly.
        /// </summary>
        readonly string _ParamAddFileFolder = "AddFileFolder";

        readonly string _ParamAddImageFolder = "AddImageFolder";

        readonly string _ParamNewBookFolder = "NewBookFolder";

        readonly string _ParamBrowseBookFolder = "BrowseBookFolder";

        readonly string _ParamBackupFolder = "BackupFolder";

        readonly string _ParamExportFolder = "ExportFolder";


        readonly string _ParamImportFolder = "ImportFolder";

        readonly string _ParamExportExtension = "ExportExtension";

        readonly string _ParamDocumentZoomFactor = "DocumentZoomFactor";

        /// <summary>
        /// The key is Layout even though the property is PrintLayout.
        /// </summary>
        readonly string _ParamLayout = "Layout";


        /// <summary>
        /// Maximised is stored under the key Maximised, and Size under ScribblerSize.
        /// </summary>
        readonly string _ParamScribblerMaximised = "Maximised";

        readonly string _ParamScribblerSize = "ScribblerSize";

        readonly string _ParamManagerSize = "ManagerSize";

        readonly string _ParamDefaultFont = "DefaultFont";

        readonly string _ParamDefaultFontSize = "DefaultFontSize";


        readonly string _ParamDefaultFontNotes = "DefaultFontNotes";

        readonly string _ParamDefaultFontSizeNotes = "DefaultFontSizeNotes";


        readonly string _ParamSmartQuotes = "SmartQuotes";

        readonly string _ParamEmDashes = "EmDashes";

        readonly string _ParamEllipses = "Ellipses";

        readonly string _ParamAutoBackup = "AutoBackup";

        readonly string _ParamAutoBackupOncePerDay = "AutoBackupOncePerDay";

        readonly string _ParamAutoBackupLocation = "AutoBackupLocation";

        readonly string _ParamSingleClickOpen = "SingleClickOpen";

        /// <summary>
        /// DarkTheme is only read; WriteSettingsFile never writes it, so after the next save only
        /// the Skin key remains.
        /// </summary>
        readonly string _ParamDarkTheme = "DarkTheme";

        readonly string _ParamSkin = "Skin";

        readonly string _ParamDailyWordCount = "DailyWordCount";

        readonly string _ParamSceneWordCount = "SceneWordCount";

        readonly string _ParamAlignment = "Alignment";

        readonly string _ParamIndentationLeft = "IndentationLeft";

        readonly string _ParamIndentationRight = "IndentationRight";

        readonly string _ParamIndentationFirstLine = "IndentationFirstLine";

        readonly string _ParamSpacingBefore = "SpacingBefore";

        readonly string _ParamSpacingAfter = "SpacingAfter";

        readonly string _ParamLineSpacing = "LineSpacing";

        readonly string _ParamLineSpacingAt = "LineSpacingAt";

        readonly string _ParamAlignmentNotes = "AlignmentNotes";

        readonly string _ParamIndentationLeftNotes = "IndentationLeftNotes";

        readonly string _ParamIndentationRightNotes = "IndentationRightNotes";

        readonly string _ParamIndentationFirstLineNotes = "IndentationFirstLineNotes";

        readonly string _ParamSpacingBeforeNotes = "SpacingBeforeNotes";

        readonly string _ParamSpacingAfterNotes = "SpacingAfterNotes";

        readonly string _ParamLineSpacingNotes = "LineSpacingNotes";

        readonly string _ParamLineSpacingAtNotes = "LineSpacingAtNotes";

        readonly string _ParamLastUpdatedDate = "LastUpdatedDate";

        readonly string _ParamCheckForUpdates = "CheckForUpdates";

        readonly string _ParamShowStartPage = "ShowStartPage";

        readonly string _ParamPreviousRightPage = "PreviousRightPage";

        readonly string _ParamMultiLineTabs = "MultiLineTabs";

        readonly string _ParamExportSingleDocPageBreaks = "ExportSingleDocPageBreaks";


        /// <summary>
        /// Sets the values a property keeps when the file has no line for its key. The folder
        /// defaults come from GeneralHelper.GetOsFolder, so they depend on the machine.
        /// </summary>
        public AppSettings()
        {
            NewBookFolder = GeneralHelper.GetOsFolder(OsFolders.MyDocs);
            BrowseBookFolder = GeneralHelper.GetOsFolder(OsFolders.MyDocs);
            BackupFolder = GeneralHelper.GetOsFolder(OsFolders.Desktop);
            ExportFolder = GeneralHelper.GetOsFolder(OsFolders.Desktop);
            ImportFolder = GeneralHelper.GetOsFolder(OsFolders.Desktop);
            AddFileFolder = GeneralHelper.GetOsFolder(OsFolders.Desktop);
            AddImageFolder = GeneralHelper.GetOsFolder(OsFolders.Desktop);
            DocumentZoomFactor = 1.0f;
            PrintLayout = true;
            ExportExtension = 1;
            Maximised = true;
            AutoBackup = false;
            AutoBackupOncePerDay = false;
            SingleClickOpen = false;
            ShowStartPage = true;
            PreviousRightPage = 1;
            ExportSingleDocPageBreaks = 1;
            // Width and height match the parts ReadSettingsFile passes for ScribblerSize. X and Y
            // are 5 here, but 0 is passed there.
            Size = new Rectangle(5, 5, 1000, 600);
            // Today's date keeps CheckForUpdatesNow false when the file has no LastUpdatedDate
            // line.
            LastUpdatedDate = DateTime.Now.ToShortDateString();
            CheckForUpdates = true;

            DefaultFont = "Calibri";
            DefaultFontSize = AtomicConst.DefaultFontSize;
            SmartQuotes = true;
            EmDashes = true;
            Ellipses = true;
            DailyWordCount = true;
            SceneWordCount = true;

            Alignment = "Left";
            IndentationLeft = 0.0f;
            IndentationRight = 0.0f;
            IndentationFirstLine = 0.0f;
            SpacingBefore = 0;
            SpacingAfter = 0;
            LineSpacing = "Multiple";
            LineSpacingAt = 1.08f;

            DefaultFontNotes = "Calibri";
            // The notes font size is a literal 10, not AtomicConst.DefaultFontSize.
            DefaultFontSizeNotes = 10;
            AlignmentNotes = "Left";
            IndentationLeftNotes = 0.0f;
            IndentationRightNotes = 0.0f;
            IndentationFirstLineNotes = 0.0f;
            SpacingBeforeNotes = 0;
            SpacingAfterNotes = 0;
            LineSpacingNotes = "Multiple";
            LineSpacingAtNotes = 1.08f;

            MultiLineTabs = false;
            // Kept unless the file has a Skin line or a DarkTheme line set to True.
            Skin = "Office 2016 Colorful";
        }

        /// <summary>
        /// Applies each line of the file to its matching property, so it runs after the constructor
        /// has set the defaults. Lines whose key matches nothing are ignored. When a key repeats,
        /// the last line wins, and properties with no line keep their current values. Any exception
        /// in loading or in the loop stops the loop, leaves the earlier lines applied, and is
        /// logged rather than rethrown.
        /// </summary>
        public void ReadSettingsFile(string file)
        {
            try
            {
                var fileLines = new List<string>();

                GeneralHelper.LoadFile(fileLines, file);

                // False when LoadFile produced no lines; every property then keeps its constructor
                // default.
                SettingsFileRead = (fileLines.Count > 0);

                foreach (string settingLine in fileLines)
                {
                    // The key part at index 0 is compared with each _Param name in turn, and only
                    // the first matching branch runs. The value part at index 1 is then converted
                    // for that property.
                    if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamNewBookFolder)
                    {
                        NewBookFolder = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamBrowseBookFolder)
                    {
                        BrowseBookFolder = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamBackupFolder)
                    {
                        BackupFolder = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamExportFolder)
                    {
                        ExportFolder = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamImportFolder)
                    {
                        ImportFolder = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamAddFileFolder)
                    {
                        AddFileFolder = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamAddImageFolder)
                    {
                        AddImageFolder = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamExportExtension)
                    {
                        // The default passed to ToIntDefault for ExportExtension and
                        // PreviousRightPage is 1, the same as the constructor.
                        ExportExtension = StringsHelper.GetSettingsValue(settingLine, 1).ToIntDefault(1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamPreviousRightPage)
                    {
                        PreviousRightPage = StringsHelper.GetSettingsValue(settingLine, 1).ToIntDefault(1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamExportSingleDocPageBreaks)
                    {
                        // The default passed here is 0, while the constructor sets 1.
                        ExportSingleDocPageBreaks = StringsHelper.GetSettingsValue(settingLine, 1).ToIntDefault(0);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamDocumentZoomFactor)
                    {
                        // The default passed is 1.0, the same as the constructor's zoom factor.
                        DocumentZoomFactor = StringsHelper.GetSettingsValue(settingLine, 1).ToFloatDefault(1.0f);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamLayout)
                    {
                        // Only the exact text Print selects print layout; NoPrint or any other
                        // text gives false.
                        PrintLayout = StringsHelper.GetSettingsValue(settingLine, 1) == "Print";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamScribblerMaximised)
                    {
                        // Boolean keys are true only for the exact, case-sensitive text True;
                        // true, 1 or an empty value all read as false.
                        Maximised = StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamSmartQuotes)
                    {
                        SmartQuotes = StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamCheckForUpdates)
                    {
                        CheckForUpdates = StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamEmDashes)
                    {
                        EmDashes = StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamEllipses)
                    {
                        Ellipses = StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamAutoBackup)
                    {
                        AutoBackup = StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamAutoBackupOncePerDay)
                    {
                        AutoBackupOncePerDay= StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamMultiLineTabs)
                    {
                        MultiLineTabs = StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamDarkTheme)
                    {
                        //# move to new Skin value
                        if (StringsHelper.GetSettingsValue(settingLine, 1) == "True")
                        {
                            // Only True changes Skin; any other DarkTheme value leaves the current
                            // Skin. If the file also has a Skin line, whichever of the two comes
                            // later decides.
                            Skin = "Office 2016 Black";
                        }
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamSkin)
                    {
                        Skin = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamDailyWordCount)
                    {
                        DailyWordCount = StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamSceneWordCount)
                    {
                        SceneWordCount = StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamAutoBackupLocation)
                    {
                        AutoBackupLocation = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamSingleClickOpen)
                    {
                        SingleClickOpen = StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamShowStartPage)
                    {
                        ShowStartPage = StringsHelper.GetSettingsValue(settingLine, 1) == "True";
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamDefaultFont)
                    {
                        DefaultFont = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamDefaultFontSize)
                    {
                        // DefaultFontSize gets AtomicConst.DefaultFontSize as its default, as in
                        // the constructor, while DefaultFontSizeNotes below gets 10.0.
                        DefaultFontSize = StringsHelper.GetSettingsValue(settingLine, 1).ToFloatDefault(AtomicConst.DefaultFontSize);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamDefaultFontNotes)
                    {
                        DefaultFontNotes = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamDefaultFontSizeNotes)
                    {
                        DefaultFontSizeNotes = StringsHelper.GetSettingsValue(settingLine, 1).ToFloatDefault(10.0f);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamScribblerSize)
                    {
                        // Expects X,Y,Width,Height separated by commas. With exactly four parts,
                        // 10,20,800,500 gives Rectangle(10, 20, 800, 500), and each part gets the
                        // default for its position: 0, 0, 1000 or 600. With any other count, such
                        // as 10,20,800, the line is ignored and Size keeps its value.
                        var rSize = StringsHelper.GetSettingsValue(settingLine, 1);
                        var parms = rSize.Split(',');
                        if (parms.Length == 4)
                        {
                            Size = new Rectangle(parms[0].ToIntDefault(0), parms[1].ToIntDefault(0), parms[2].ToIntDefault(1000), parms[3].ToIntDefault(600));
                        }
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamManagerSize)
                    {
                        // Same format and defaults as ScribblerSize; an ignored line leaves
                        // ManagerSize as it was, Rectangle.Empty unless set earlier.
                        var rSize = StringsHelper.GetSettingsValue(settingLine, 1);
                        var parms = rSize.Split(',');
                        if (parms.Length == 4)
                        {
                            ManagerSize = new Rectangle(parms[0].ToIntDefault(0), parms[1].ToIntDefault(0), parms[2].ToIntDefault(1000), parms[3].ToIntDefault(600));
                        }
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamAlignment)
                    {
                        Alignment = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamIndentationLeft)
                    {
                        IndentationLeft = StringsHelper.GetSettingsValue(settingLine, 1).ToFloatDefault(0.0f);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamIndentationRight)
                    {
                        IndentationRight = StringsHelper.GetSettingsValue(settingLine, 1).ToFloatDefault(0.0f);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamIndentationFirstLine)
                    {
                        IndentationFirstLine = StringsHelper.GetSettingsValue(settingLine, 1).ToFloatDefault(0.0f);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamSpacingBefore)
                    {
                        // The spacing values go through StringsHelper.StrToIntDef with 0 rather
                        // than the ToIntDefault extension.
                        SpacingBefore = StringsHelper.StrToIntDef(StringsHelper.GetSettingsValue(settingLine, 1), 0);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamSpacingAfter)
                    {
                        SpacingAfter = StringsHelper.StrToIntDef(StringsHelper.GetSettingsValue(settingLine, 1), 0);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamLineSpacing)
                    {
                        LineSpacing = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamLineSpacingAt)
                    {
                        // The default passed here is 0.0, unlike the constructor's 1.08;
                        // LineSpacingAtNotes below does the same.
                        LineSpacingAt = StringsHelper.GetSettingsValue(settingLine, 1).ToFloatDefault(0.0f);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamAlignmentNotes)
                    {
                        AlignmentNotes = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamIndentationLeftNotes)
                    {
                        IndentationLeftNotes = StringsHelper.GetSettingsValue(settingLine, 1).ToFloatDefault(0.0f);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamIndentationRightNotes)
                    {
                        IndentationRightNotes = StringsHelper.GetSettingsValue(settingLine, 1).ToFloatDefault(0.0f);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamIndentationFirstLineNotes)
                    {
                        IndentationFirstLineNotes = StringsHelper.GetSettingsValue(settingLine, 1).ToFloatDefault(0.0f);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamSpacingBeforeNotes)
                    {
                        SpacingBeforeNotes = StringsHelper.StrToIntDef(StringsHelper.GetSettingsValue(settingLine, 1), 0);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamSpacingAfterNotes)
                    {
                        SpacingAfterNotes = StringsHelper.StrToIntDef(StringsHelper.GetSettingsValue(settingLine, 1), 0);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamLineSpacingNotes)
                    {
                        LineSpacingNotes = StringsHelper.GetSettingsValue(settingLine, 1);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamLineSpacingAtNotes)
                    {
                        LineSpacingAtNotes = StringsHelper.GetSettingsValue(settingLine, 1).ToFloatDefault(0.0f);
                    }
                    else if (StringsHelper.GetSettingsValue(settingLine, 0) == _ParamLastUpdatedDate)
                    {
                        // The raw text is kept even when it cannot be parsed, so WriteSettingsFile
                        // writes it back unchanged.
                        LastUpdatedDate = StringsHelper.GetSettingsValue(settingLine, 1);

                        try
                        {
                            // Adds five days to the stored date and compares the result with now.
                            // A date saved six days ago gives true, and one saved two days ago
                            // gives false. Parsing uses the current culture, the same culture as
                            // the ToShortDateString text the constructor produces.
                            CheckForUpdatesNow = Convert.ToDateTime(LastUpdatedDate).AddDays(5) < DateTime.Now;
                        }
                        catch (Exception exception)
                        {
                            // A parse failure is logged and leaves CheckForUpdatesNow unchanged,
                            // and the remaining lines are still processed.
                            Logger.LogException(exception);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception,true);
            }
        }

        /// <summary>
        /// Writes each saved property as one NewParam line in the fixed order below, then passes
        /// the list to GeneralHelper.WriteFile. ReadSettingsFile matches lines by key, so this
        /// order does not affect reading.
        /// </summary>
        public void WriteSettingsFile(string file)
        {
            try
            {
                var fileLines = new List<string>();
                fileLines.Add(NewParam(_ParamNewBookFolder, NewBookFolder));
                fileLines.Add(NewParam(_ParamBrowseBookFolder, BrowseBookFolder));
                fileLines.Add(NewParam(_ParamBackupFolder, BackupFolder));
                fileLines.Add(NewParam(_ParamExportFolder, ExportFolder));
                fileLines.Add(NewParam(_ParamImportFolder, ImportFolder));
                fileLines.Add(NewParam(_ParamAddFileFolder, AddFileFolder));
                fileLines.Add(NewParam(_ParamAddImageFolder, AddImageFolder));
                fileLines.Add(NewParam(_ParamExportExtension, ExportExtension.ToString()));
                fileLines.Add(NewParam(_ParamPreviousRightPage, PreviousRightPage.ToString()));
                fileLines.Add(NewParam(_ParamExportSingleDocPageBreaks, ExportSingleDocPageBreaks.ToString()));
                // Numbers are formatted with ToString() in the current culture, so the text of a
                // float, its decimal separator included, depends on the machine's culture
                // settings.
                fileLines.Add(NewParam(_ParamDocumentZoomFactor, DocumentZoomFactor.ToString()));
                // Writes Print or NoPrint; ReadSettingsFile treats only Print as true.
                fileLines.Add(NewParam(_ParamLayout, PrintLayout ? "Print" : "NoPrint"));
                fileLines.Add(NewParam(_ParamScribblerMaximised, BoolValue(Maximised)));
                fileLines.Add(NewParam(_ParamSmartQuotes, BoolValue(SmartQuotes)));
                fileLines.Add(NewParam(_ParamEmDashes, BoolValue(EmDashes)));
                fileLines.Add(NewParam(_ParamEllipses, BoolValue(Ellipses)));
                fileLines.Add(NewParam(_ParamAutoBackup, BoolValue(AutoBackup)));
                fileLines.Add(NewParam(_ParamAutoBackupOncePerDay, BoolValue(AutoBackupOncePerDay)));
                fileLines.Add(NewParam(_ParamSkin, Skin));
                fileLines.Add(NewParam(_ParamDailyWordCount, BoolValue(DailyWordCount)));
                fileLines.Add(NewParam(_ParamSceneWordCount, BoolValue(SceneWordCount)));
                fileLines.Add(NewParam(_ParamSingleClickOpen, BoolValue(SingleClickOpen)));
                fileLines.Add(NewParam(_ParamShowStartPage, BoolValue(ShowStartPage)));
                fileLines.Add(NewParam(_ParamAutoBackupLocation, AutoBackupLocation));
                fileLines.Add(NewParam(_ParamDefaultFont, DefaultFont));
                fileLines.Add(NewParam(_ParamDefaultFontSize, DefaultFontSize.ToString()));
                fileLines.Add(NewParam(_ParamDefaultFontNotes, DefaultFontNotes));
                fileLines.Add(NewParam(_ParamDefaultFontSizeNotes, DefaultFontSizeNotes.ToString()));
                fileLines.Add(NewParam(_ParamMultiLineTabs, BoolValue(MultiLineTabs)));
                fileLines.Add(NewParam(_ParamAlignment, Alignment));
                fileLines.Add(NewParam(_ParamIndentationLeft, IndentationLeft.ToString()));
                fileLines.Add(NewParam(_ParamIndentationRight, IndentationRight.ToString()));
                fileLines.Add(NewParam(_ParamIndentationFirstLine, IndentationFirstLine.ToString()));
                fileLines.Add(NewParam(_ParamSpacingBefore, SpacingBefore.ToString()));
                fileLines.Add(NewParam(_ParamSpacingAfter, SpacingAfter.ToString()));
                fileLines.Add(NewParam(_ParamLineSpacing, LineSpacing));
                fileLines.Add(NewParam(_ParamLineSpacingAt, LineSpacingAt.ToString()));
                fileLines.Add(NewParam(_ParamAlignmentNotes, AlignmentNotes));
                fileLines.Add(NewParam(_ParamIndentationLeftNotes, IndentationLeftNotes.ToString()));
                fileLines.Add(NewParam(_ParamIndentationRightNotes, IndentationRightNotes.ToString()));
                fileLines.Add(NewParam(_ParamIndentationFirstLineNotes, IndentationFirstLineNotes.ToString()));
                fileLines.Add(NewParam(_ParamSpacingBeforeNotes, SpacingBeforeNotes.ToString()));
                fileLines.Add(NewParam(_ParamSpacingAfterNotes, SpacingAfterNotes.ToString()));
                fileLines.Add(NewParam(_ParamLineSpacingNotes, LineSpacingNotes));
                fileLines.Add(NewParam(_ParamLineSpacingAtNotes, LineSpacingAtNotes.ToString()));
                // Written as the text last read or set; it is not updated to today here.
                fileLines.Add(NewParam(_ParamLastUpdatedDate, LastUpdatedDate));
                // CheckForUpdates is saved, but the derived CheckForUpdatesNow is not.
                fileLines.Add(NewParam(_ParamCheckForUpdates, BoolValue(CheckForUpdates)));

                // Uses the X,Y,Width,Height order that ReadSettingsFile splits on commas, so the
                // default Size gives 5,5,1000,600.
                var sizeValue = string.Format("{0},{1},{2},{3}", Size.X, Size.Y, Size.Width, Size.Height);

                fileLines.Add(NewParam(_ParamScribblerSize, sizeValue));

                // Written even when ManagerSize was never set, which gives 0,0,0,0.
                var manSizeValue = string.Format("{0},{1},{2},{3}", ManagerSize.X, ManagerSize.Y, ManagerSize.Width, ManagerSize.Height);

                fileLines.Add(NewParam(_ParamManagerSize, manSizeValue));

                GeneralHelper.WriteFile(fileLines, file);
            }
            catch (Exception exception)
            {
                // The exception is logged and the method returns normally after a failed save.
                Logger.LogException(exception, true);
            }
        }

    }

}
