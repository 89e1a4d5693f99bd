/*
 * Declares the operations the application needs on an open book: creating and arranging tree items
 * in sections, recent books and recently opened items, version checks, backups and exports,
 * spell-check dictionaries, lock files, search history, word-count statistics and charts. Most
 * tree operations take item ids and positions and return either a TreeItemViewModel for the new
 * item or a bool for success. Several methods take the caller's lists and change them to match the
 * stored data, such as DeleteItem and MoveToNewSection.
 */
using System.Collections.Generic;
using AtomicBiz;
using AtomicBiz.View_Models;
using Core.Common;
using DevExpress.XtraSpellChecker;
using Scribbler.Code.Interfaces;
using Atomic.Api.Stats;

namespace AtomicService.Interface
{
    public interface IBookService
    {
        ScribblerViewModel GetProjectData();
        TreeItemViewModel CreateBook(string folder, string bookName);
        TreeItemViewModel CreateFolder(ItemSection section, string name, int parentID, int position);
        TreeItemViewModel CreateDocument(ItemSection section, string name, int parentID, int position);
        TreeItemViewModel CreateNote(ItemSection section, string name, int parentID, int position);
        TreeItemViewModel AddFile(ItemSection section, int parentID, int position, string fileName);
        TreeItemViewModel AddBookMark(ItemSection section, string name, int parentID, int position, string url);
        TreeItemViewModel ImportDocument(ItemSection section, string file, int parentId);

        /// <summary>
        /// This overload records an action on a single item in the list, while the overload below
        /// it works on the whole list and reports success.
        /// </summary>
        void UpdateRecentlyOpened(IList<TreeItemViewModel> recentList, TreeItemViewModel item,AtomicAction action);

        bool UpdateRecentlyOpened(IList<TreeItemViewModel> recentList);
        
        bool UpdateFileModifiedDate(int itemId);
        List<TreeItemViewModel> GetChildItems(TreeItemViewModel parent, IList<TreeItemViewModel> list);

        bool RenameItem(int Id, string newName);
        bool ChangeBookmarkUrl(int Id, string newUrl);
        bool DeleteItem(TreeItemViewModel item, IList<TreeItemViewModel> from);
        bool ChangeParent(int id, int parentId, ItemSection section);
        bool UpdateAtomicFileDate();
        bool UpdateAtomicFile(long wordCount, string bookName);
        bool MoveToNewSection(int id, int newParentId, List<TreeItemViewModel> from, List<TreeItemViewModel> to, ItemSection newSection);
        List<TreeItemViewModel> GetAllItems(ItemSection section);
        List<TreeItemViewModel> GetTrashedItems();
        void CreateSampleData();
        void CreateDefaultsForNewBook();
        void UpdateDisplayTreeData(IList<TreeItemViewModel> treeList, ItemSection section);

        /// <summary>
        /// When the book cannot be created, the reason is passed back through message.
        /// </summary>
        bool CanCreateBook(string folder,out string message);

        bool BookExists(string folder);
        List<AtomicFile> GetRecentBooks();
        void RemoveBookFromRecent(AtomicFile book);
        void UpdateRecentBooks();
        void UpdateRecentBooks(string file);
        bool OpenBook(string atomicFile);
        bool DatabaseAccessible(string atomicFile);

        /// <summary>
        /// The result is one of the VersionStatus values, from NoChange to UnknownError.
        /// </summary>
        VersionStatus DoBookVersionCheckAndUpdate(string atomicFile);

        string GetFileName(TreeItemViewModel item);

        /// <summary>
        /// automated defaults to true, and the string returned describes the backup's result.
        /// </summary>
        string BackupTo(string backupFolder, bool autoBackup, bool oncePerDay, bool automated = true);

        bool SingleDocumentExport(string fileName, IList<TreeItemViewModel> scenesList);
        bool SaveAs(string fileName, TreeItemViewModel scene);

        void LoadCustomDictionary(SharedDictionaryStorage storage, string culture,SpellChecker spellChecker);
        void PreLoadDictionary(SharedDictionaryStorage storage);

        void DeleteLockFile();
        /// <summary>
        /// file defaults to false, and a true value changes how folder is interpreted.
        /// </summary>
        bool IsBookLocked(string folder, bool file = false);
        bool IsFirstTimeAppOpened();

        void SetUpSampleBook();
        bool FolderInsideBook(string folder);

        double GetDbBookVersion();

        //find
        void PerformSearch(string searchText, bool documentTreeOnly, IProgressView progressView, ref bool stop);
        
        List<string> GetFindInFilesHistory();

        void SaveFindInFilesHistory(List<string> list);

        bool OpenExternalFile(TreeItemViewModel item);

        bool OpenExternalBookmark(TreeItemViewModel item);

        string GetBookmark(int itemId);

        /// <summary>
        /// backupText is passed along with the scene and fragment lists used for the daily counts.
        /// </summary>
        bool SetDailyWordCounts(IList<TreeItemViewModel> scenesList, IList<TreeItemViewModel> fragmentsList, string bookName, bool backupText);
        InformationModel GetTotalWordCount(IList<TreeItemViewModel> scenesList, bool backupText = false);

        bool ActiveChartsExist();

        IList<DailyStatsViewModel> GetDailyStats();
        List<ChartViewModel> GetAllCharts();

        ChartViewModel GetCurrentChart();
        /// <summary>
        /// The chart methods return the ChartsResponse types that ChartsApi produces.
        /// </summary>
        ChartsResponse OpenChart(ChartViewModel chart);
        ChartsResponse DeleteChart(ChartViewModel chart);
        bool UpdateChartDetails(ChartViewModel chart);
        void InsertDummyWordCountData();

        bool AddCategoryToItem(int id, int category);
    }
}
