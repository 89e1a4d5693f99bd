/*
 * Holds one shared book and the folder layout of whichever book is open. Opening or creating a
 * book derives the book, Documents, Files, .atomic, Backups and Scenes folders from a path. It
 * records the database path both here and in AtomicDb.Action.DbFile, and adds the book to the
 * recent list. Later calls map item ids to files in those folders, so OpenBook or CreateBook must
 * run before GetFilename, ImportFile, FileExists or DeleteFile, which read DocumentsFolder and
 * FilesFolder. The two update methods rewrite the AtomicFile only when one has been loaded.
 */
using System;
using Core.Common;
using AtomicDb;
using Microsoft.VisualBasic.FileIO;
using AtomicBiz.Recent_Books;
using AtomicBiz.View_Models;

namespace AtomicBiz
{
public class Book
{
    /// <summary>
    /// Created on the first GetInstance call and returned by every later call.
    /// </summary>
    private static Book _instance;

    public static AtomicBiz.Book GetInstance()
    {
        return Book._instance ?? (Book._instance = new AtomicBiz.Book());
    }

    public AtomicFile AtomicFile { get; set; }

    public string DbFile { get; set; }

    public string BookFolder { get; set; }

     public string DocumentsFolder { get; set; }

     public string FilesFolder { get; set; }

    public string DatabaseFolder { get; set; }

    public string DbBackupFolder { get; set; }

    public string SceneBackupFolder { get; set; }

    public string ExeFolder { get; set; }

    public FileType DocumentFormat { get; set; }

    /// <summary>
    /// Resolves the database path for a book file without creating folders or setting
    /// AtomicDb.Action.DbFile, unlike OpenBook. A failed load is only logged, and the path is still
    /// built from the file's directory. Example: C:\Books\Novel\atomic.scribbler gives
    /// C:\Books\Novel\.atomic\atomic.meta.
    /// </summary>
    public string GetDatabaseFileFromAtomicFile(string atomicFile)
    {
        this.AtomicFile = new AtomicFile();
        if (!this.AtomicFile.Load(atomicFile))
            Logger.Log("Could not load atomic file", Logtype.LogStandard);
        this.BookFolder = System.IO.Path.GetDirectoryName(atomicFile);
        this.DatabaseFolder = string.Format("{0}\\{1}", this.BookFolder, ".atomic");
        this.DbFile = string.Format("{0}\\{1}", this.DatabaseFolder, "atomic.meta");
        return this.DbFile;
    }

    /// <summary>
    /// Opens a book from its book file. Folders are derived from the file's directory and created
    /// if missing, the database path is set on AtomicDb.Action, and the book is added to the recent
    /// list. The result is only whether .atomic\atomic.meta exists, so false can come back even
    /// though the folders were created and all state was updated.
    /// </summary>
    public bool OpenBook(string bookFile)
    {
        this.AtomicFile = new AtomicFile();
        if (!this.AtomicFile.Load(bookFile))
            Logger.Log("Could not load atomic file", Logtype.LogStandard);
        this.BookFolder = System.IO.Path.GetDirectoryName(bookFile);
        this.DocumentsFolder = string.Format("{0}\\{1}", this.BookFolder, "Documents");
        GeneralHelper.CreateFolderIfMissing(this.DocumentsFolder, true);
        this.FilesFolder = string.Format("{0}\\{1}", this.BookFolder, "Files");
        GeneralHelper.CreateFolderIfMissing(this.FilesFolder, true);
        this.DatabaseFolder = string.Format("{0}\\{1}", this.BookFolder, ".atomic");
        GeneralHelper.CreateFolderIfMissing(this.DatabaseFolder, true);
        this.DbBackupFolder = string.Format("{0}\\{1}", this.DatabaseFolder, "Backups");
        GeneralHelper.CreateFolderIfMissing(this.DbBackupFolder, true);
        this.SceneBackupFolder = string.Format("{0}\\{1}", this.DbBackupFolder, "Scenes");
        GeneralHelper.CreateFolderIfMissing(this.SceneBackupFolder, true);
        this.ExeFolder = GeneralHelper.GetExeFolder();
        this.DbFile = string.Format("{0}\\{1}", this.DatabaseFolder, "atomic.meta");
        AtomicDb.Action.DbFile = this.DbFile;
        this.DocumentFormat = FileType.FileRtf;
        // The recent entry is always built as BookFolder\atomic.scribbler, not taken from
        // bookFile, so a book file with another name is recorded under that name.
        Recent_Books.RecentBooksList.UpdateRecentBooksList(string.Format("{0}\\{1}", this.BookFolder, "atomic.scribbler"));
        return System.IO.File.Exists(this.DbFile);
    }

    /// <summary>
    /// Stores the word count as text along with the name, and writes the file. Returns true whether
    /// or not an AtomicFile was loaded and written.
    /// </summary>
    public bool UpdateAtomicFile(long wordCount, string bookName)
    {
        if (this.AtomicFile != null)
        {
            this.AtomicFile.WordCount = wordCount.ToString();
            this.AtomicFile.Name = bookName;
            this.AtomicFile.Write();
        }
        return true;
    }

    public bool UpdateAtomicFileModified()
    {
        if (this.AtomicFile != null)
        {
            this.AtomicFile.ModifiedDate = DateHelper.CurrentDateTimeUtc();
            this.AtomicFile.Write();
        }
        return true;
    }

    /// <summary>
    /// Creates and fills a new book folder under folder. The name has invalid folder characters
    /// replaced, is cut to 50 characters, falls back to a default when empty, and is made unique if
    /// that folder already exists. The template database beside the executable is then copied into
    /// .atomic. Any exception is logged and gives false.
    /// </summary>
    public bool CreateBook(string folder, string bookName)
    {
        try
        {
            // The unchanged name goes into the AtomicFile, so the stored book name can differ from
            // the cleaned folder name.
            string originalName = bookName;
            Logger.Log(string.Format("Create new book. Name: {0}", bookName), Logtype.LogStandard);
            if (GeneralHelper.IsInvalidFolder(bookName))
            {
                bookName = GeneralHelper.MakeValidFolder(bookName);
                Logger.Log(string.Format("Invalid characters in Book Name. Old name: {0}, New Name: {1}", originalName, bookName), Logtype.LogStandard);
            }
            bookName = bookName.Truncate(50);
            if (string.IsNullOrEmpty(bookName))
                bookName = "IxteTo Writer Project";
            this.BookFolder = string.Format("{0}\\{1}", folder, bookName);
            if (System.IO.Directory.Exists(this.BookFolder))
                this.BookFolder = GeneralHelper.GetNextFolderName(this.BookFolder, string.Empty);
            // CreateDirectory's FullName makes the folder absolute, and every later path is built
            // on it.
            this.BookFolder = System.IO.Directory.CreateDirectory(this.BookFolder).FullName;
            this.DocumentsFolder = string.Format("{0}\\{1}", this.BookFolder, "Documents");
            System.IO.Directory.CreateDirectory(this.DocumentsFolder);
            this.DatabaseFolder = string.Format("{0}\\{1}", this.BookFolder, ".atomic");
            System.IO.Directory.CreateDirectory(this.DatabaseFolder);
            this.DbBackupFolder = string.Format("{0}\\{1}", this.DatabaseFolder, "Backups");
            System.IO.Directory.CreateDirectory(this.DbBackupFolder);
            this.SceneBackupFolder = string.Format("{0}\\{1}", this.DbBackupFolder, "Scenes");
            System.IO.Directory.CreateDirectory(this.SceneBackupFolder);
            this.FilesFolder = string.Format("{0}\\{1}", this.BookFolder, "Files");
            System.IO.Directory.CreateDirectory(this.FilesFolder);
            this.ExeFolder = GeneralHelper.GetExeFolder();
            // Joined without a backslash, unlike the other paths here, so ExeFolder must already
            // end with a separator.
            string sourceFileName = string.Format("{0}{1}", this.ExeFolder, "atomic.meta");
            string dbFile = string.Format("{0}\\{1}", this.DatabaseFolder, "atomic.meta");
            // DbFile and AtomicDb.Action.DbFile change only when the copy succeeds; otherwise they
            // keep any earlier value, and the result below is whether the target file exists.
            if (GeneralHelper.CopyFile(sourceFileName, dbFile, true))
                AtomicDb.Action.DbFile = this.DbFile = dbFile;
            this.DocumentFormat = FileType.FileRtf;
            new AtomicFile(originalName, this.BookFolder).Write();
            Recent_Books.RecentBooksList.UpdateRecentBooksList(string.Format("{0}\\{1}", this.BookFolder, "atomic.scribbler"));
            return System.IO.File.Exists(dbFile);
        }
        catch (Exception ex)
        {
            Logger.Log(string.Format("Error creating book. Message: {0}", ex.Message), Logtype.LogStandard);
            return false;
        }
    }

    /// <summary>
    /// Copies an external file into Files as id followed by extension, e.g. id 12 with .pdf gives
    /// FilesFolder\12.pdf, so extension must include its dot. If the target already exists the
    /// method returns false, so an import never overwrites. A copy error is logged, and the result
    /// is whether the target exists afterwards.
    /// </summary>
    public bool ImportFile(int id, ItemSection section, string extension, string originalFile)
    {
        string filename = this.GetFilename(id, section, extension);
        if (System.IO.File.Exists(filename))
            return false;
        try
        {
            System.IO.File.Copy(originalFile, filename);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true);
        }
        return System.IO.File.Exists(filename);
    }

    /// <summary>
    /// Scenes and notes map into Documents using their stored document type, and files map into
    /// Files using their stored extension. Any other item type gives an empty string.
    /// </summary>
    public string GetFileName(TreeItemViewModel item)
    {
        string fileName = string.Empty;
        if (item.ItemType == ItemType.Scene || item.ItemType == ItemType.Note)
        {
            FileType documentType = Get.DocumentType(item.ID);
            fileName = this.GetFilename(item.ID, item.ItemSection, documentType);
        }
        else if (item.ItemType == ItemType.File)
        {
            string itemFileExtension = Get.FileExtension(item.ID);
            fileName = this.GetFilename(item.ID, item.ItemSection, itemFileExtension);
        }
        return fileName;
    }

    public bool FileExists(int id, ItemSection section, FileType type)
    {
        return System.IO.File.Exists(this.GetFilename(id, section, type));
    }

    /// <summary>
    /// Builds DocumentsFolder\ followed by the id and the extension GetFileType returns for the
    /// type; the public overload serves documents and the private string overload serves imported
    /// files.
    /// </summary>
    public string GetFilename(int id, ItemSection section, FileType type)
    {
        string filePath = this.DocumentsFolder;
        string fileType = GeneralHelper.GetFileType(type);
        return string.Format("{0}\\{1}{2}", filePath, id, fileType);
    }

    private string GetFilename(int id, ItemSection section, string extension)
    {
        string filePath = this.FilesFolder;
        return string.Format("{0}\\{1}{2}", filePath, id.ToString(), extension);
    }

    /// <summary>
    /// Resolves the item's path as GetFileName does, then sends the file to the recycle bin,
    /// showing only error dialogs. Returns true when the item is unknown, has no path or has no
    /// file on disk; otherwise the result is whether the file is gone after the delete.
    /// </summary>
    public bool DeleteFile(int item)
    {
        bool deleted = true;
        AtomicDb.Data_Models.ItemDataModel itemDetails = Get.ItemDetails(item);
        if (itemDetails != null)
        {
            string path = string.Empty;
            if (itemDetails.ItemType == ItemType.Scene || itemDetails.ItemType == ItemType.Note)
            {
                FileType documentType = Get.DocumentType(item);
                path = this.GetFilename(item, itemDetails.ItemSection, documentType);
            }
            else if (itemDetails.ItemType == ItemType.File)
            {
                string itemFileExtension = Get.FileExtension(item);
                path = this.GetFilename(item, itemDetails.ItemSection, itemFileExtension);
            }
            if (System.IO.File.Exists(path))
            {
                FileSystem.DeleteFile(path, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                deleted = !System.IO.File.Exists(path);
            }
        }
        return deleted;
    }
}
}
