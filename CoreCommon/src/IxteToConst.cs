/*
 * Holds a second set of constants: license and trial file names, version numbers, settings, log
 * and hidden-folder names, word-list and ignore-list file names, and web addresses. Like
 * AtomicConst, these are const fields, so their values are compiled into each caller, and some
 * repeat values from that class.
 */
namespace Core.Common
{
    public static class IxteToConst
    {
        public const string SewExtensionKey1 = "<SEW_EXTENSION_KEY_1>";
        public const string SewExtensionKey2 = "<SEW_EXTENSION_KEY_2>";
        public const string SewTrialStartDate = "sefq2.setr";
        public const string SewLicenseFile = "lcf.selc";
        public const int SewTrialDays = 10;
        public const string SewProLogoFile = "logo.png";
        /// <summary>
        /// This is the same file name as AtomicConst.SettingsFile, so the two files must live in
        /// different folders to stay apart.
        /// </summary>
        public const string SewSettingsFile = "settings.dat";
        public const string SeAtomicSettingsFile = "sesettings.dat";
        /// <summary>
        /// A float cannot hold 7.3 exactly: (double)7.3f is 7.300000190734863, so comparing it with
        /// the double 7.3 finds them unequal.
        /// </summary>
        public const float SewVersionNumber = 7.3f;
        public const int SewMajorVersion = 7;
        /// <summary>
        /// This equals SewMajorVersion, 7; both are ints, separate from the float version number
        /// above.
        /// </summary>
        public const int SewVersionUpgradeTo = 7;
        public const string SEWProductName = "IxteToForWord";
        public const string SampleLogoFile = "sample-logo.png";
        /// <summary>
        /// This holds display text, not a file or folder name.
        /// </summary>
        public const string IxteToActiveProject = "No Active Project";
        public const string IxteToProjectsFile = "projects.txt";
        public const string IxteToProjects = "Projects";
        public const string IxteToProjectFolder = "IxteTo Project";
        public const string IxteToName = "IxteTo for Word";
        public const string IxteToPro = "IxteTo Pro";
        public const string HiddenFolderSew = "Bwse";
        public const string IxteToLogFile = "ixtetolog";
        /// <summary>
        /// The word lists share the .sefl extension, while the ignore lists below are plain .txt
        /// names, one for each category.
        /// </summary>
        public const string AdverbsFile = "adverbs.sefl";
        public const string ClichesFile = "cliches.sefl";
        public const string TagsFile = "dialogtags.sefl";
        public const string IgnoredNames = "ignorenames.sefl";
        public const string ProfanityFile = "prof.sefl";
        public const string ForeignWordsFile = "foreign.sefl";
        public const string MisspellingsFile = "misspellings.sefl";
        public const string RedundenciesFile = "red.sefl";
        public const string IgPhrasessFile = "ignoredphrases.txt";
        public const string IgWordsFile = "ignoredwords.txt";
        public const string IgAdverbssFile = "ignoredadverbs.txt";
        public const string IgMisusedWordsFile = "ignoredmisusedwords.txt";
        public const string IgClichesFile = "ignoredcliches.txt";
        public const string IgRedundanciesFile = "ignoredredundancies.txt";
        public const string IgProperNounsFile = "ignoredpropernouns.txt";
        public const string IgAcronymsFile = "ignoredacronyms.txt";
        public const string IgProfanityFile = "ignoredprofanity.txt";
        public const string IgForeignWordsFile = "ignoredforeignwords.txt";
        public const string IgTagsFile = "ignoreddialogtags.txt";
        public const string IgSentenceStartersFile = "ignoredsentencestarters.txt";
        public const string MonitoredWordsFile = "monitoredwords.txt";
        public const string HomeURL = "https://www.product.example/";
        public const string DownloadPage = "https://www.product.example/Home/DownloadRelease/";
        /// <summary>
        /// BuyURL, HelpURL and MailingListURL hold the same addresses as AtomicConst.URLBuy,
        /// URLGetHelp and URLMailingList; they are separate constants, so each pair must be changed
        /// together.
        /// </summary>
        public const string BuyURL = "https://www.product.example/Home/Buy/";
        public const string HelpURL = "https://www.product.example/Home/GetHelp/";
        public const string ContactURL = "https://www.product.example/Contact/";
        public const string BWURL = "http://www.vendor.example";
        public const string ForumsURL = "https://forum.product.example/c/ixteto";
        public const string KnowledgeBaseURL = "https://www.product.example/Manual/";
        public const string KnowledgeBaseURL1 = "https://www.product.example/Writer/Manual/Page/GettingStarted/";
        public const string KnowledgeBaseURL2 = "https://www.product.example/Writer/Manual/Page/IxteToChecks/";
        public const string KnowledgeBaseURL3 = "https://www.product.example/Writer/Manual/Page/SentencePunctuation/";
        public const string KnowledgeBaseURL4 = "https://product.example/Writer/Manual/Page/IxteToPro/";
        public const string MailingListURL = "https://www.product.example/Home/MailingList/";
    }
}
