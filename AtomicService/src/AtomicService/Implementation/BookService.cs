using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Atomic.Api;
using Atomic.Api.Stats;
using AtomicBiz;
using AtomicBiz.Recent_Books;
using AtomicBiz.View_Models;
using AtomicDb;
using AtomicDb.Data_Models;
using AtomicDb.Migrations;
using AtomicService.Api;
using AtomicService.Interface;
using AutoMapper;
using Core.Common;
using Core.Common.Helpers;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using Scribbler.Code.Interfaces;

namespace AtomicService.Implementation
{
    /// <summary>
    /// The open project (Book), its database (Get, Insert, Update) and the list of recent projects;
    /// the charts service through ChartsApi.
    /// </summary>
    public class BookService : IBookService
    {
        #region The project

        /// <summary>
        /// Makes the project from the template and names its root after the book.
        /// </summary>
        public TreeItemViewModel CreateBook(string folder, string bookName)
        {
            if (!Book.GetInstance().CreateBook(folder, bookName))
                return null;

            var rootId = Get.RootItemIdForSection(ItemSection.Book);
            if (!string.IsNullOrEmpty(bookName))
                Update.Rename(rootId, bookName);

            return Mapper.Map<TreeItemViewModel>(Get.ItemDetails(rootId));
        }

        public bool CanCreateBook(string folder, out string message)
        {
            message = string.Empty;

            if (!Directory.Exists(folder))
            {
                message = "The folder does not exist.";
                return false;
            }

            if (FolderInsideBook(folder))
            {
                message = "The folder is inside a project. Choose a folder outside it.";
                return false;
            }

            try
            {
                var signalFile = string.Format("{0}\\{1}", folder, AtomicConst.FolderWritableSignalFile);
                File.WriteAllText(signalFile, string.Empty);
                File.Delete(signalFile);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
                message = "The folder cannot be written to.";
                return false;
            }
        }

        public bool BookExists(string folder)
        {
            return new AtomicFile { Folder = folder }.Exists;
        }

        /// <summary>
        /// Is the folder a project's folder or a folder inside one?
        /// </summary>
        public bool FolderInsideBook(string folder)
        {
            for (var f = folder; !string.IsNullOrEmpty(f); f = Path.GetDirectoryName(f))
            {
                if (BookExists(f))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Opens the project and takes its lock file, which stays held until DeleteLockFile.
        /// </summary>
        public bool OpenBook(string atomicFile)
        {
            var book = Book.GetInstance();
            if (!book.OpenBook(atomicFile))
                return false;

            LockFile.OpenLockFile(book.BookFolder);
            return true;
        }

        public bool DatabaseAccessible(string atomicFile)
        {
            AtomicDb.Action.DbFile = Book.GetInstance().GetDatabaseFileFromAtomicFile(atomicFile);
            return Get.IsDatabaseAccessible();
        }

        /// <summary>
        /// Brings the project's database up to this version of the program (AtomicVersionNumber,
        /// major.minor): the migrations above its major version run, and the new version is recorded.
        /// </summary>
        public VersionStatus DoBookVersionCheckAndUpdate(string atomicFile)
        {
            try
            {
                AtomicDb.Action.DbFile = Book.GetInstance().GetDatabaseFileFromAtomicFile(atomicFile);
                var version = CurrentVersion();
                var software = Version.Parse(AtomicConst.AtomicVersionNumber);

                if (version.Number1 > software.Major)
                    return VersionStatus.DbMajorVersionHigherThanSoftware;
                if (version.Number1 == software.Major && version.Number2 == software.Minor)
                    return VersionStatus.NoChange;

                var major = version.Number1 < software.Major;
                if (!Update.BookVersion(new Migrations().GetMigrations(version.Number1), software.Major, software.Minor))
                    return major ? VersionStatus.MajorVersionUpdateFailed : VersionStatus.UnknownError;

                return major ? VersionStatus.MajorVersionUpdated : VersionStatus.MinorVersionChange;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                return VersionStatus.UnknownError;
            }
        }

        public double GetDbBookVersion()
        {
            var version = CurrentVersion();
            return double.Parse($"{version.Number1}.{version.Number2}", CultureInfo.InvariantCulture);
        }

        private static BookMetaValue CurrentVersion()
        {
            return Get.BookMetaData().First(m => m.ID == MetaValues.CurrentAtomicVersion);
        }

        /// <summary>
        /// Is the project open in another program? The folder is the project's, or with file its
        /// atomic.scribbler file.
        /// </summary>
        public bool IsBookLocked(string folder, bool file = false)
        {
            return LockFile.IsProjectLocked(file ? Path.GetDirectoryName(folder) : folder);
        }

        public void DeleteLockFile()
        {
            LockFile.DeleteLockFile();
        }

        public bool UpdateAtomicFileDate()
        {
            return Book.GetInstance().UpdateAtomicFileModified();
        }

        public bool UpdateAtomicFile(long wordCount, string bookName)
        {
            return Book.GetInstance().UpdateAtomicFile(wordCount, bookName);
        }

        public void CreateDefaultsForNewBook()
        {
            Insert.BookMetaDate(MetaValues.BookCreationDate, DateHelper.CurrentDateTimeUtc());
        }

        public ScribblerViewModel GetProjectData()
        {
            return new ScribblerViewModel
            {
                BookMeta = Get.BookMetaData(),
                ContentTree = GetAllItems(ItemSection.Book),
                FragmentsTree = GetAllItems(ItemSection.Fragments),
                ResearchTree = GetAllItems(ItemSection.Research),
                RecentTree = Get.RecentDocs().Select(r => Get.ItemDetails(r.Item1)).Where(i => i != null)
                    .Select(i => Mapper.Map<TreeItemViewModel>(i)).ToList(),
                TrashResearchList = GetTrashedItems()
            };
        }

        public string GetFileName(TreeItemViewModel item)
        {
            return Book.GetInstance().GetFileName(item);
        }

        #endregion

        #region Recent projects

        public List<AtomicFile> GetRecentBooks()
        {
            return RecentBooksList.LoadRecentBooks();
        }

        public void RemoveBookFromRecent(AtomicFile book)
        {
            RecentBooksList.RemoveRecentBook(book);
        }

        /// <summary>
        /// Drops the projects that are no longer there.
        /// </summary>
        public void UpdateRecentBooks()
        {
            RecentBooksList.RewriteRecentBooksList();
        }

        public void UpdateRecentBooks(string file)
        {
            RecentBooksList.UpdateRecentBooksList(file);
        }

        #endregion

        #region The binder

        public TreeItemViewModel CreateFolder(ItemSection section, string name, int parentID, int position)
        {
            var id = Insert.Item(ItemType.Folder, section, name, parentID, position);
            return NewItem(id, ItemType.Folder, section, name, parentID, position);
        }

        public TreeItemViewModel CreateDocument(ItemSection section, string name, int parentID, int position)
        {
            return NewDocument(ItemType.Scene, section, name, parentID, position);
        }

        public TreeItemViewModel CreateNote(ItemSection section, string name, int parentID, int position)
        {
            return NewDocument(ItemType.Note, section, name, parentID, position);
        }

        /// <summary>
        /// An empty file of the project's document format, in the Documents folder.
        /// </summary>
        private static TreeItemViewModel NewDocument(ItemType type, ItemSection section, string name, int parentId, int position)
        {
            var book = Book.GetInstance();
            var id = Insert.Document(type, section, name, parentId, position, book.DocumentFormat);
            File.WriteAllText(book.GetFilename(id, section, book.DocumentFormat), string.Empty);
            return NewItem(id, type, section, name, parentId, position);
        }

        /// <summary>
        /// The file is copied into the Files folder; the item takes its name.
        /// </summary>
        public TreeItemViewModel AddFile(ItemSection section, int parentID, int position, string fileName)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);
            var extension = Path.GetExtension(fileName);
            var id = Insert.File(section, name, parentID, position, extension);

            if (!Book.GetInstance().ImportFile(id, section, extension, fileName))
            {
                Update.Trash(id, section);
                return null;
            }

            return NewItem(id, ItemType.File, section, name, parentID, position, extension);
        }

        public TreeItemViewModel AddBookMark(ItemSection section, string name, int parentID, int position, string url)
        {
            var id = Insert.Bookmark(section, name, parentID, position, url);
            return NewItem(id, ItemType.BookmarkExt, section, name, parentID, position);
        }

        public string GetBookmark(int itemId)
        {
            return Get.Bookmark(itemId);
        }

        /// <summary>
        /// A .rtf or .txt file becomes a new document of that type, after the parent's other items.
        /// </summary>
        public TreeItemViewModel ImportDocument(ItemSection section, string file, int parentId)
        {
            var extension = Path.GetExtension(file).ToLowerInvariant();
            FileType type;
            if (extension == AtomicConst.FileRtf)
                type = FileType.FileRtf;
            else if (extension == AtomicConst.FileTxt)
                type = FileType.FileText;
            else
                return null;

            var name = Path.GetFileNameWithoutExtension(file);
            var position = GetAllItems(section).Count(i => i.ParentId == parentId);
            var id = Insert.Document(ItemType.Scene, section, name, parentId, position, type);
            File.Copy(file, Book.GetInstance().GetFilename(id, section, type));
            return NewItem(id, ItemType.Scene, section, name, parentId, position);
        }

        private static TreeItemViewModel NewItem(int id, ItemType type, ItemSection section, string name, int parentId, int position, string extension = "")
        {
            return new TreeItemViewModel
            {
                ID = id,
                ItemType = type,
                ItemSection = section,
                Caption = name,
                ParentId = parentId,
                TreePosition = position,
                TreeOpen = true,
                FileExtension = extension,
                Categories = new List<int>()
            };
        }

        /// <summary>
        /// The items under the parent in the list, each followed by its own, in tree order.
        /// </summary>
        public List<TreeItemViewModel> GetChildItems(TreeItemViewModel parent, IList<TreeItemViewModel> list)
        {
            var children = new List<TreeItemViewModel>();
            foreach (var child in list.Where(i => i.ParentId == parent.ID).OrderBy(i => i.TreePosition).ToList())
            {
                children.Add(child);
                children.AddRange(GetChildItems(child, list));
            }

            return children;
        }

        public List<TreeItemViewModel> GetAllItems(ItemSection section)
        {
            return Mapper.Map<List<TreeItemViewModel>>(Get.ItemsForTree(section));
        }

        public List<TreeItemViewModel> GetTrashedItems()
        {
            return Mapper.Map<List<TreeItemViewModel>>(Get.TrashedItems());
        }

        public bool RenameItem(int Id, string newName)
        {
            return Update.Rename(Id, newName);
        }

        public bool ChangeBookmarkUrl(int Id, string newUrl)
        {
            return Update.BookmarkUrl(Id, newUrl);
        }

        /// <summary>
        /// Moves the item and the items under it to the trash, and out of the list.
        /// </summary>
        public bool DeleteItem(TreeItemViewModel item, IList<TreeItemViewModel> from)
        {
            if (!Update.Trash(item.ID, item.ItemSection))
                return false;

            foreach (var trashed in GetChildItems(item, from).Append(item))
                from.Remove(trashed);

            return true;
        }

        public bool ChangeParent(int id, int parentId, ItemSection section)
        {
            return Update.Parent(id, parentId, section);
        }

        /// <summary>
        /// Moves the item and the items under it to the new section's parent, and from one list to
        /// the other.
        /// </summary>
        public bool MoveToNewSection(int id, int newParentId, List<TreeItemViewModel> from, List<TreeItemViewModel> to, ItemSection newSection)
        {
            if (!Update.Section(id, newParentId, newSection))
                return false;

            var item = from.First(i => i.ID == id);
            item.ParentId = newParentId;
            foreach (var moved in GetChildItems(item, from).Prepend(item))
            {
                from.Remove(moved);
                moved.ItemSection = newSection;
                to.Add(moved);
            }

            return true;
        }

        /// <summary>
        /// Stores the parents, the order and the open folders of the section's tree.
        /// </summary>
        public void UpdateDisplayTreeData(IList<TreeItemViewModel> treeList, ItemSection section)
        {
            Update.DisplayTree(Mapper.Map<List<ItemDataModel>>(treeList), section);
        }

        public bool AddCategoryToItem(int id, int category)
        {
            return Insert.Category(id, category);
        }

        public bool UpdateFileModifiedDate(int itemId)
        {
            return Update.ModifiedDate(itemId);
        }

        /// <summary>
        /// An opened item goes to the top of the recent list, a deleted one leaves it; the list is
        /// then stored.
        /// </summary>
        public void UpdateRecentlyOpened(IList<TreeItemViewModel> recentList, TreeItemViewModel item, AtomicAction action)
        {
            recentList.Remove(item);
            if (action == AtomicAction.Open)
                recentList.Insert(0, item);

            UpdateRecentlyOpened(recentList);
        }

        public bool UpdateRecentlyOpened(IList<TreeItemViewModel> recentList)
        {
            return Update.RecentDocs(recentList.Select(i => i.ID).ToList());
        }

        #endregion

        #region The sample project

        private static string FirstOpenedSignalFile => GeneralHelper.GetOsFolder(OsFolders.AppDataAs) + AtomicConst.FirstOpenedSignalFile;

        /// <summary>
        /// Until the sample project is set up, the signal file is missing from the user's folder.
        /// </summary>
        public bool IsFirstTimeAppOpened()
        {
            return !File.Exists(FirstOpenedSignalFile);
        }

        /// <summary>
        /// The sample project in the documents folder, brought up to date and given the sample
        /// data; it becomes the most recent project, and the signal file tells that it is done.
        /// </summary>
        public void SetUpSampleBook()
        {
            if (CreateBook(GeneralHelper.GetOsFolder(OsFolders.MyDocsAs), AtomicConst.SampleProjectFolder) == null)
                return;

            DoBookVersionCheckAndUpdate(string.Format("{0}\\{1}", Book.GetInstance().BookFolder, AtomicConst.AtomicFolderFile));
            CreateDefaultsForNewBook();
            CreateSampleData();
            File.WriteAllText(FirstOpenedSignalFile, string.Empty);
        }

        /// <summary>
        /// A chapter of two scenes in the content tree and a note among the fragments of the open
        /// project.
        /// </summary>
        public void CreateSampleData()
        {
            var chapter = CreateFolder(ItemSection.Book, "Chapter One", Get.RootItemIdForSection(ItemSection.Book), 0);
            SaveText(CreateDocument(ItemSection.Book, "The Harbour", chapter.ID, 0),
                "The boats came in at dusk, one after another, their lamps swinging over the water.\nMara counted them from the harbour wall.");
            SaveText(CreateDocument(ItemSection.Book, "The Storm", chapter.ID, 1),
                "By midnight the wind had turned, and the last boat was still out beyond the point.");
            SaveText(CreateNote(ItemSection.Fragments, "Ideas", Get.RootItemIdForSection(ItemSection.Fragments), 0),
                "Who keeps the harbour lamp? Why was the last boat late?");
        }

        private void SaveText(TreeItemViewModel item, string text)
        {
            new RichEditDocumentServer { Text = text }.SaveDocument(GetFileName(item), DocumentFormat.Rtf);
        }

        #endregion

        #region Backup and export

        /// <summary>
        /// The project folder, less its lock file, zipped into the backup folder as
        /// "folder yyyy-MM-dd HH-mm-ss.zip"; returns the zip's path, or empty when none is made. An
        /// automated backup is made only with autoBackup on, and with oncePerDay only when none was
        /// made that day.
        /// </summary>
        public string BackupTo(string backupFolder, bool autoBackup, bool oncePerDay, bool automated = true)
        {
            try
            {
                if (automated && (!autoBackup || oncePerDay && Get.BookMetaData().Any(m => m.ID == MetaValues.BookAutoAction && m.Date1?.Date == DateTime.Today)))
                    return string.Empty;

                var folder = Book.GetInstance().BookFolder;
                var zip = Path.Combine(backupFolder, string.Format("{0} {1:yyyy-MM-dd HH-mm-ss}.zip", Path.GetFileName(folder), DateTime.Now));
                using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                {
                    foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Where(f => Path.GetFileName(f) != LockFile.FileName))
                        archive.CreateEntryFromFile(file, file.Substring(folder.Length + 1).Replace('\\', '/'));
                }

                if (automated)
                    Insert.BookMetaDate(MetaValues.BookAutoAction, DateHelper.CurrentDateTimeUtc());

                return zip;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// The documents' text one after the other in one file: plain text for a .txt file, else RTF.
        /// </summary>
        public bool SingleDocumentExport(string fileName, IList<TreeItemViewModel> scenesList)
        {
            try
            {
                var text = string.Join("\n", scenesList.Where(IsDocument).Select(i => LoadDocument(i).Text));
                var format = Path.GetExtension(fileName).ToLowerInvariant() == AtomicConst.FileTxt ? DocumentFormat.PlainText : DocumentFormat.Rtf;
                new RichEditDocumentServer { Text = text }.SaveDocument(fileName, format);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                return false;
            }
        }

        public bool SaveAs(string fileName, TreeItemViewModel scene)
        {
            return SingleDocumentExport(fileName, new[] { scene });
        }

        private static bool IsDocument(TreeItemViewModel item)
        {
            return item.ItemType == ItemType.Scene || item.ItemType == ItemType.Note;
        }

        private RichEditDocumentServer LoadDocument(TreeItemViewModel item)
        {
            var server = new RichEditDocumentServer();
            server.LoadDocument(GetFileName(item), Get.DocumentType(item.ID) == FileType.FileText ? DocumentFormat.PlainText : DocumentFormat.Rtf);
            return server;
        }

        #endregion

        #region Spelling

        private static string CustomDictionaryFile => GeneralHelper.GetOsFolder(OsFolders.AppDataAs) + "custom.dic";

        /// <summary>
        /// The checker checks in the language of the project's dictionary, and with the user's own
        /// words from the shared storage.
        /// </summary>
        public void LoadCustomDictionary(SharedDictionaryStorage storage, string culture, SpellChecker spellChecker)
        {
            PreLoadDictionary(storage);
            spellChecker.Culture = new CultureInfo(culture);
            spellChecker.UseSharedDictionaries = true;
        }

        /// <summary>
        /// The user's own words (custom.dic in the user's folder, one a line) go into the shared
        /// storage, once.
        /// </summary>
        public void PreLoadDictionary(SharedDictionaryStorage storage)
        {
            if (storage.Dictionaries.Any(d => d.DictionaryPath == CustomDictionaryFile))
                return;

            if (!File.Exists(CustomDictionaryFile))
                File.WriteAllText(CustomDictionaryFile, string.Empty);
            var dictionary = new SpellCheckerCustomDictionary { DictionaryPath = CustomDictionaryFile };
            dictionary.Load();
            storage.Dictionaries.Add(dictionary);
        }

        #endregion

        #region Find

        private static string FindInFilesFile => GeneralHelper.GetOsFolder(OsFolders.AppDataAs) + AtomicConst.FindInFilesList;

        /// <summary>
        /// Each place where the text is found, case aside, in the documents and notes of the content
        /// tree, and unless documentTreeOnly of the fragments and the research, is reported with its
        /// paragraph's number, its position there and the text around it; the progress after each
        /// item. It stops when stop turns true.
        /// </summary>
        public void PerformSearch(string searchText, bool documentTreeOnly, IProgressView progressView, ref bool stop)
        {
            if (string.IsNullOrEmpty(searchText))
                return;

            var sections = documentTreeOnly ? new[] { ItemSection.Book } : new[] { ItemSection.Book, ItemSection.Fragments, ItemSection.Research };
            foreach (var item in sections.SelectMany(GetAllItems).Where(IsDocument))
            {
                if (stop)
                    return;

                var document = LoadDocument(item).Document;
                var paragraphs = document.Paragraphs.Select(p => document.GetText(p.Range)).ToList();
                for (var p = 0; p < paragraphs.Count; p++)
                {
                    var text = paragraphs[p];
                    for (var i = text.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase); i >= 0; i = text.IndexOf(searchText, i + searchText.Length, StringComparison.CurrentCultureIgnoreCase))
                    {
                        var start = Math.Max(0, i - 40);
                        progressView.SearchResult(new SearchItemViewModel
                        {
                            TreeItem = item,
                            ParagraphId = p,
                            StartInParagraph = i,
                            SearchValue = searchText,
                            Extract = text.Substring(start, Math.Min(text.Length, i + searchText.Length + 40) - start)
                        });
                    }
                }

                progressView.SearchProgress();
            }
        }

        public List<string> GetFindInFilesHistory()
        {
            return GeneralHelper.LoadFile(FindInFilesFile);
        }

        public void SaveFindInFilesHistory(List<string> list)
        {
            GeneralHelper.WriteFile(list, FindInFilesFile);
        }

        #endregion

        #region Outside the program

        public bool OpenExternalFile(TreeItemViewModel item)
        {
            var file = GetFileName(item).Replace('\\', Path.DirectorySeparatorChar);
            return File.Exists(file) && OpenExternal(file);
        }

        public bool OpenExternalBookmark(TreeItemViewModel item)
        {
            return OpenExternal(GetBookmark(item.ID));
        }

        /// <summary>
        /// The file or address is opened by the program the system has for it. Mono's shell execute
        /// gives up even where it finds xdg-open, so on Unix xdg-open is started itself.
        /// </summary>
        private static bool OpenExternal(string fileOrAddress)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", "\"" + fileOrAddress + "\"");
                else
                    Process.Start(fileOrAddress);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
                return false;
            }
        }

        #endregion

        #region Word counts

        /// <summary>
        /// The words and characters (line breaks aside) of the documents and notes in the list. With
        /// backupText a copy of each is kept in the project's scene backups, one a day, the latest
        /// MaxSceneBackups of each.
        /// </summary>
        public InformationModel GetTotalWordCount(IList<TreeItemViewModel> scenesList, bool backupText = false)
        {
            var count = new InformationModel();
            foreach (var item in scenesList.Where(IsDocument))
            {
                var text = LoadDocument(item).Text;
                count.WordCount += StringsHelper.WordCount(text);
                count.CharacterCount += text.Count(c => c != '\n');
                if (backupText)
                    BackupText(item);
            }

            return count;
        }

        private void BackupText(TreeItemViewModel item)
        {
            var file = GetFileName(item);
            var folder = Book.GetInstance().SceneBackupFolder;
            File.Copy(file, string.Format("{0}\\{1}_{2:yyyyMMdd}{3}", folder, item.ID, DateTime.Now, Path.GetExtension(file)), true);
            foreach (var old in Directory.GetFiles(folder, item.ID + "_*").OrderByDescending(f => f).Skip(AtomicConst.MaxSceneBackups))
                File.Delete(old);
        }

        /// <summary>
        /// Today's row of the work statistics takes the counts of the documents and of the
        /// fragments, and atomic.scribbler the documents' word count with the book's name.
        /// </summary>
        public bool SetDailyWordCounts(IList<TreeItemViewModel> scenesList, IList<TreeItemViewModel> fragmentsList, string bookName, bool backupText)
        {
            try
            {
                var documents = GetTotalWordCount(scenesList, backupText);
                var fragments = GetTotalWordCount(fragmentsList, backupText);
                Update.WorkStats(DateTime.Today.Ticks, documents.WordCount, documents.CharacterCount, fragments.WordCount, fragments.CharacterCount);
                return UpdateAtomicFile(documents.WordCount, bookName);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// The days' statistics, the latest first, each with the day before it.
        /// </summary>
        public IList<DailyStatsViewModel> GetDailyStats()
        {
            var stats = Mapper.Map<List<DailyStatsViewModel>>(Get.StatsForProject());
            for (var i = 0; i < stats.Count - 1; i++)
                stats[i].PreviousDay = stats[i + 1];

            return stats;
        }

        /// <summary>
        /// Made-up counts for the 30 days before today, growing day by day, to try the statistics.
        /// </summary>
        public void InsertDummyWordCountData()
        {
            var random = new Random();
            long words = 0;
            for (var day = 30; day > 0; day--)
            {
                words += random.Next(200, 2000);
                Update.WorkStats(DateTime.Today.AddDays(-day).Ticks, words, words * 5, words / 10, words / 2);
            }
        }

        #endregion

        #region Charts

        public bool ActiveChartsExist()
        {
            return Get.ActiveChartsExist();
        }

        public List<ChartViewModel> GetAllCharts()
        {
            return Mapper.Map<List<ChartViewModel>>(Get.ChartsForProject());
        }

        /// <summary>
        /// This month's chart, made when there is none, with November's word target in November.
        /// </summary>
        public ChartViewModel GetCurrentChart()
        {
            if (Get.ChartForCurrentMonth() == null)
            {
                var now = DateTime.Now;
                Update.Chart(new ChartDataModel
                {
                    Title = now.ToString("MMMM yyyy"),
                    Name = Book.GetInstance().AtomicFile?.Name,
                    Month = now.Month,
                    Year = now.Year,
                    WordTarget = now.Month == 11 ? ChartHelper.NovemberWordTarget : ChartHelper.DefaultWordTarget,
                    UniqueId = ChartHelper.GetUniqueId()
                });
            }

            return Mapper.Map<ChartViewModel>(Get.ChartForCurrentMonth());
        }

        public bool UpdateChartDetails(ChartViewModel chart)
        {
            return Update.Chart(Mapper.Map<ChartDataModel>(chart));
        }

        /// <summary>
        /// The chart is sent to the charts service and, once there, shown at its address.
        /// </summary>
        public ChartsResponse OpenChart(ChartViewModel chart)
        {
            var response = new ChartsApi().UpdateChart(chart);
            if (response.Status == 200)
                OpenExternal(WebAddress.Of(AtomicConst.URLChart) + chart.UniqueId);

            return response;
        }

        /// <summary>
        /// The chart is taken off the charts service and, once off, out of the project's charts.
        /// </summary>
        public ChartsResponse DeleteChart(ChartViewModel chart)
        {
            var response = new ChartsApi().DeleteChart(chart);
            if (response.Status == 200)
                Update.ChartDeleted(chart.Id);

            return response;
        }

        #endregion
    }
}
