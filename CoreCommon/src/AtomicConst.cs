/*
 * Holds the shared names, limits and defaults the program works with: folder and file names for
 * the project database, backups, logs, settings, signal files and saved lists, file extensions,
 * the default font, backup and log limits, and web addresses. All are const fields, so their
 * values are compiled into each calling assembly, and a changed value reaches another assembly
 * only when that assembly is rebuilt. Several values repeat, within this class or in IxteToConst.
 */
namespace Core.Common
{
    public static class AtomicConst
    {
        public const int CopyCat = 1;
        public const string Delim = "=";
        public const string DbFragments = "Fragments";
        public const string DbResearch = "Research";
        /// <summary>
        /// DbCharacters, DbLocations and DbPlanning hold the same strings as Characters, Locations
        /// and Planning below, but they are separate constants, so changing one does not change its
        /// twin.
        /// </summary>
        public const string DbCharacters = "Characters";
        public const string DbLocations = "Locations";
        public const string DbPlanning = "Planning";
        public const string Documents = "Documents";
        public const string Notes = "Notes";
        public const string Files = "Files";
        public const string Characters = "Characters";
        public const string Planning = "Planning";
        public const string Locations = "Locations";
        public const string Trash = "Trash";

        public const string DbFolder = ".atomic";
        public const string DbName = "atomic.meta";
        public const string DbBackups = "Backups";
        public const string SceneBackups = "Scenes";
        public const int MaxSceneBackups = 20;
        /// <summary>
        /// This is a string, not a number, so versions must be parsed before they are compared:
        /// ordinally, "10.0" sorts before "8.8".
        /// </summary>
        public const string AtomicVersionNumber = "8.8";
        public const string HiddenFolderAs = "MS23";
        public const string AtomicTrialStartDate = "htyhu.setr";
        public const string AtomicProductName = "AtomicScribbler";
        public const string AtomicName = "Atomic Scribbler";
        public const string NewAtomicName = "IxteTo Writer";
        /// <summary>
        /// AtomicLogFile and LogFile differ only in letter case, so on a case-insensitive file
        /// system they name the same file.
        /// </summary>
        public const string AtomicLogFile = "atomiclog";
        public const string DefaultBookName = "IxteTo Writer Project";
        /// <summary>
        /// The extension constants include the leading dot, the same form Path.GetExtension
        /// returns, and are lowercase, so a name such as REPORT.DOCX matches only if the comparison
        /// ignores case.
        /// </summary>
        public const string FileDoc = ".doc";
        public const string FileDocx = ".docx";
        public const string FileRtf = ".rtf";
        public const string FileOdt = ".odt";
        public const string FileTxt = ".txt";
        public const string FilePdf = ".pdf";
        public const string FileHtml = ".html";
        public const string P4Ext = ".drn";
        public const string LogFile = "AtomicLog";
        /// <summary>
        /// This has the same file name as IxteToConst.SewSettingsFile, so the two settings files
        /// stay apart only if they are stored in different folders.
        /// </summary>
        public const string SettingsFile = "settings.dat";
        public const string FirstOpenedSignalFile = "first.sig";  //this signals if an active folder has been set
        public const string FolderWritableSignalFile = "writable.sig";  // this signals if folder is writable
        public const string SampleProjectFolder = "Sample IxteTo Writer Project";
        public const string AtomicFolderFile = "atomic.scribbler";
        public const string RecentBooksList = "recentbooks.txt";
        public const string FindInFilesList = "findlist.txt";
        public const string ScribblerExe = "IxteToWriter.exe";
        public const string AtomicScribblerExe = "IxteToProjectManager.exe";
        public const string AutoCorrectFile = "acr.dat";
        public const string NamesFile = "names.dat";
        public const string PageFourNotebookFile = "filesini.xml";
        public const string DefaultFontName = "Calibri";
        public const float DefaultFontSize = 11.0f;
        public const int MaxDatabaseBackups = 10;
        public const int MaxLogFiles = 3;
        public const string IxteToLicenseFile = "IxteToLicense.rtf";
        public const string URLWebsite = "https://www.product.example/Writer/";
        public const string URLGetHelp = "https://www.product.example/Home/GetHelp/";
        public const string URLBlog = "https://www.product.example/Blog/";
        public const string URLAboutIxteTo = "https://www.product.example/Blog/Post/IntroducingIxteTo/";
        public const string URLDownload = "https://www.product.example/Writer/Details/DownloadRelease/";
        public const string URLForum = "https://forum.product.example";
        public const string URLBuy = "https://www.product.example/Home/Buy/";
        public const string URLShortcuts = "https://www.product.example/Writer/Knowledge/Page/Shortcuts/";
        public const string URLMailingList = "https://www.product.example/Home/MailingList/";
        public const string URLShare = "https://www.product.example/Home/Share/";
        /// <summary>
        /// This ends with an empty chart query parameter, so a chart value is appended directly to
        /// the string.
        /// </summary>
        public const string URLChart = "https://www.product.example/Writer/Charts/?chart=";
    }
}
