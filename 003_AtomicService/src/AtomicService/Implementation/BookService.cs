using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Atomic.Api.Stats;
using AtomicBiz;
using AtomicBiz.Recent_Books;
using AtomicBiz.View_Models;
using AtomicDb;
using AtomicDb.Data_Models;
using AtomicDb.Migrations;
using AtomicService.Interface;
using AutoMapper;
using Core.Common;
using DevExpress.XtraSpellChecker;
using Scribbler.Code.Interfaces;

namespace AtomicService.Implementation
{
    /// <summary>
    /// The open project (Book), its database (Get, Insert, Update) and the list of recent projects.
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

        #region The next issue's: sample project, backup, export, spelling, find, external files, word counts and charts

        public void CreateSampleData() => throw new NotImplementedException();

        public bool IsFirstTimeAppOpened() => throw new NotImplementedException();

        public void SetUpSampleBook() => throw new NotImplementedException();

        public string BackupTo(string backupFolder, bool autoBackup, bool oncePerDay, bool automated = true) => throw new NotImplementedException();

        public bool SingleDocumentExport(string fileName, IList<TreeItemViewModel> scenesList) => throw new NotImplementedException();

        public bool SaveAs(string fileName, TreeItemViewModel scene) => throw new NotImplementedException();

        public void LoadCustomDictionary(SharedDictionaryStorage storage, string culture, SpellChecker spellChecker) => throw new NotImplementedException();

        public void PreLoadDictionary(SharedDictionaryStorage storage) => throw new NotImplementedException();

        public void PerformSearch(string searchText, bool documentTreeOnly, IProgressView progressView, ref bool stop) => throw new NotImplementedException();

        public List<string> GetFindInFilesHistory() => throw new NotImplementedException();

        public void SaveFindInFilesHistory(List<string> list) => throw new NotImplementedException();

        public bool OpenExternalFile(TreeItemViewModel item) => throw new NotImplementedException();

        public bool OpenExternalBookmark(TreeItemViewModel item) => throw new NotImplementedException();

        public bool SetDailyWordCounts(IList<TreeItemViewModel> scenesList, IList<TreeItemViewModel> fragmentsList, string bookName, bool backupText) => throw new NotImplementedException();

        public InformationModel GetTotalWordCount(IList<TreeItemViewModel> scenesList, bool backupText = false) => throw new NotImplementedException();

        public void InsertDummyWordCountData() => throw new NotImplementedException();

        public IList<DailyStatsViewModel> GetDailyStats() => throw new NotImplementedException();

        public bool ActiveChartsExist() => throw new NotImplementedException();

        public List<ChartViewModel> GetAllCharts() => throw new NotImplementedException();

        public ChartViewModel GetCurrentChart() => throw new NotImplementedException();

        public ChartsResponse OpenChart(ChartViewModel chart) => throw new NotImplementedException();

        public ChartsResponse DeleteChart(ChartViewModel chart) => throw new NotImplementedException();

        public bool UpdateChartDetails(ChartViewModel chart) => throw new NotImplementedException();

        #endregion
    }
}
