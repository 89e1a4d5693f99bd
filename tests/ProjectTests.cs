/*
 * Tests the project layer on its own: making a book from the template, opening it again, the
 * atomic.scribbler file, the recent books list, settings files, the project lock, the book
 * database's queries and migrations, and daily word statistics. Each test works in a fresh folder
 * from NewFolder. The database checks come after a book is created or opened, and then read that
 * book's data through Get and through Execute's own connection. NewFolder and OtherProcessLocks
 * are also used by the other test classes.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using AtomicBiz;
using AtomicBiz.Recent_Books;
using AtomicBiz.View_Models;
using AtomicDb;
using Core.Common;
using Xunit;

namespace IxteTo.Tests
{
    // A project's folders, files and database (Book, AtomicFile, Get).
    public class ProjectTests
    {
        internal static string NewFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call makes a new, empty
            // folder under one shared parent.
            var folder = Path.Combine(Path.GetTempPath(), "ixteto-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        internal static void Execute(string sql, params object[] values)
        {
            using (var db = new SQLiteConnection(AtomicDb.Action.ConnectionString))
            {
                db.Open();
                using (var cmd = new SQLiteCommand(sql, db))
                {
                    for (var i = 0; i < values.Length; i++)
                    {
                        cmd.Parameters.Add(new SQLiteParameter($"@p{i}", values[i]));
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void ProjectIsCreatedFromTheTemplateAndOpenedAgain()
        {
            var folder = NewFolder();
            var book = new Book();
            // The title contains a colon, which cannot be part of a folder name.
            Assert.True(book.CreateBook(folder, "Sea: Stories"));

            // The colon is dropped from the folder name: "Sea: Stories" becomes "Sea Stories".
            var bookFolder = Path.Combine(folder, "Sea Stories");
            Assert.Equal(bookFolder, book.BookFolder);
            foreach (var sub in new[] { "Documents", "Files", ".atomic/Backups/Scenes" })
            {
                Assert.True(Directory.Exists(Path.Combine(bookFolder, sub)), sub);
            }
            var scribbler = Path.Combine(bookFolder, "atomic.scribbler");
            // The .scribbler file keeps the title exactly as given, colon included.
            Assert.Contains("Name=Sea: Stories", File.ReadAllLines(scribbler));
            Assert.Equal("Sea: Stories", RecentBooksList.LoadRecentBooks().First().Name);
            Assert.True(Get.RootItemIdForSection(ItemSection.Book) > 0);

            // Creating a second book with the same title still succeeds, in a folder numbered "
            // (2)".
            Assert.True(new Book().CreateBook(folder, "Sea: Stories"));
            Assert.True(Directory.Exists(bookFolder + " (2)"));

            var opened = new Book();
            Assert.True(opened.OpenBook(scribbler));
            Assert.True(Get.IsDatabaseAccessible());
            Assert.Equal("Sea: Stories", opened.AtomicFile.Name);
            Assert.Equal(bookFolder, RecentBooksList.LoadRecentBooks().First().Folder);
            // Document 7 of the book section is the file Documents/7.rtf. Backslashes are replaced
            // so the comparison works on any separator.
            Assert.Equal(Path.Combine(bookFolder, "Documents", "7.rtf"), opened.GetFilename(7, ItemSection.Book, opened.DocumentFormat).Replace('\\', '/'));

            // Updates both the word count and the name in the .scribbler file. A fresh AtomicFile
            // load shows both changes.
            opened.UpdateAtomicFile(1234, "Salt");
            var file = new AtomicFile();
            Assert.True(file.Load(scribbler));
            Assert.Equal("Salt", file.Name);
            Assert.Equal("1234", file.WordCount);
        }

        [Fact]
        public void AtomicFileIsWrittenAndLoaded()
        {
            var folder = NewFolder();
            var written = new AtomicFile("A Title", folder) { WordCount = "42", ModifiedDate = DateHelper.CurrentDateTimeUtc() };
            // Exists reports whether the file is on disk, so it is false until Write.
            Assert.False(written.Exists);
            written.Write();
            Assert.True(written.Exists);

            var read = new AtomicFile();
            Assert.True(read.Load(written.ScribblerFileName));
            Assert.Equal("A Title", read.Name);
            // Write stamps the version itself; the test never set it.
            Assert.Equal("8.8", read.Version);
            Assert.Equal("42", read.WordCount);
            Assert.Equal(written.CreatedDate, read.CreatedDate);
            Assert.Equal(written.ModifiedDate, read.ModifiedDate);
            Assert.Equal(folder, read.Folder);
            // Loading a file that does not exist returns false instead of throwing.
            Assert.False(new AtomicFile().Load(Path.Combine(folder, "none.scribbler")));
        }

        [Fact]
        public void RecentBooksListHasOneEntryForTwoSpellingsOfAPathAndNoneForAGoneProject()
        {
            var folder = NewFolder();
            var first = new Book();
            first.CreateBook(folder, "First Book");
            var second = new Book();
            second.CreateBook(folder, "Second Book");
            // Builds the path with a backslash, Windows style, as a second way of writing it.
            var firstFile = $"{first.BookFolder}\\atomic.scribbler";

            // The upper-case spelling goes in first and the original one second. Both refer to one
            // entry, and the first line of the file keeps the last spelling written, exactly as
            // given.
            RecentBooksList.UpdateRecentBooksList(firstFile.ToUpperInvariant());
            RecentBooksList.UpdateRecentBooksList(firstFile);
            // The path keeps its case, and two spellings of it make one entry.
            Assert.Equal(firstFile, File.ReadAllLines(GeneralHelper.GetOsFolder(OsFolders.AppDataAs) + AtomicConst.RecentBooksList)[0]);
            // Second Book was made later, but updating First Book again moves it to the top.
            Assert.Equal(new[] { "First Book", "Second Book" }, RecentBooksList.LoadRecentBooks().Take(2).Select(b => b.Name));
            Assert.Single(RecentBooksList.LoadRecentBooks(), b => b.Name == "First Book");

            Directory.Delete(second.BookFolder, true);
            // Once the second project's folder is deleted, every entry the list loads must still
            // exist.
            Assert.All(RecentBooksList.LoadRecentBooks(), b => Assert.True(b.Exists, b.Folder));
        }

        [Fact]
        public void ProjectAndAppSettingsAreWrittenAndReadBack()
        {
            var folder = NewFolder();
            // Each setting is given a value and written to the file; a fresh object then reads the
            // file back.
            var project = new ProjectSettings { OpenLeftSection = ItemSection.Research, ActiveItemId = 5, ExpandedNote = 9, LeftSectionWidth = 240, SpellingDictionary = "en-GB", AutoCorrect = false };
            project.OpenItems.Add(5);
            project.OpenItems.Add(6);
            project.OpenNotes.Add(9);
            project.WriteSettingsFile(Path.Combine(folder, "project.dat"));

            var readProject = new ProjectSettings();
            readProject.ReadSettingsFile(Path.Combine(folder, "project.dat"));
            Assert.Equal(ItemSection.Research, readProject.OpenLeftSection);
            Assert.Equal(new[] { 5, 6 }, readProject.OpenItems);
            Assert.Equal(new[] { 9 }, readProject.OpenNotes);
            Assert.Equal(5, readProject.ActiveItemId);
            Assert.Equal(9, readProject.ExpandedNote);
            Assert.Equal(240, readProject.LeftSectionWidth);
            Assert.Equal("en-GB", readProject.SpellingDictionary);
            Assert.False(readProject.AutoCorrect);

            var app = new AppSettings { DocumentZoomFactor = 1.5f, PrintLayout = false, SmartQuotes = false, DefaultFontSize = 14, Size = new System.Drawing.Rectangle(10, 20, 800, 500), Skin = "Blue", AlignmentNotes = "Justify", LineSpacingAt = 1.5f, NewBookFolder = folder };
            app.WriteSettingsFile(Path.Combine(folder, "settings.dat"));
            var readApp = new AppSettings();
            readApp.ReadSettingsFile(Path.Combine(folder, "settings.dat"));
            // SettingsFileRead tells whether the read found and loaded the file.
            Assert.True(readApp.SettingsFileRead);
            Assert.Equal(1.5f, readApp.DocumentZoomFactor);
            Assert.False(readApp.PrintLayout);
            Assert.False(readApp.SmartQuotes);
            Assert.Equal(14, readApp.DefaultFontSize);
            Assert.Equal(new System.Drawing.Rectangle(10, 20, 800, 500), readApp.Size);
            Assert.Equal("Blue", readApp.Skin);
            Assert.Equal("Justify", readApp.AlignmentNotes);
            Assert.Equal(1.5f, readApp.LineSpacingAt);
            Assert.Equal(folder, readApp.NewBookFolder);
        }

        // Another process takes or tests the same kind of lock on the file: it prints "locked", or
        // "free" and then holds the lock until its input is closed.
        internal static Process OtherProcessLocks(string lockFile)
        {
            // The Python script is written next to the lock file, in the test's own folder.
            var other = Path.Combine(Path.GetDirectoryName(lockFile), "other.py");
            // The script takes an exclusive, non-blocking fcntl lock. If another process holds it,
            // the script prints "locked" and exits. Otherwise it prints "free", flushing so the
            // reader sees the line at once, and holds the lock until its input closes.
            File.WriteAllText(other, "import fcntl,sys\nf=open(sys.argv[1],'r+')\ntry: fcntl.lockf(f,fcntl.LOCK_EX|fcntl.LOCK_NB)\nexcept OSError: print('locked'); sys.exit()\nprint('free', flush=True)\nsys.stdin.read()");
            // Redirecting standard input and output requires UseShellExecute to be false. It lets
            // the caller read the one line and later close standard input to release the lock.
            return Process.Start(new ProcessStartInfo("python3", $"\"{other}\" \"{lockFile}\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
        }

        [Fact]
        public void TheProjectsLockIsSeenByAnotherProcessAndALeftOverLockFileIsCleared()
        {
            var folder = NewFolder();
            var lockFile = Path.Combine(folder, LockFile.FileName);

            // OpenLockFile takes the lock in this process; a separate process is needed to see it
            // from outside.
            Assert.True(LockFile.OpenLockFile(folder));
            using (var process = OtherProcessLocks(lockFile))
            {
                Assert.Equal("locked", process.StandardOutput.ReadLine());
            }
            // Releases the lock, so the file left behind next is not held by anyone.
            LockFile.DeleteLockFile();

            // A lock file that nobody holds is left over from a crash: it is cleared.
            File.WriteAllText(lockFile, string.Empty);
            // IsProjectLocked finds nobody holding the lock and deletes the file as it answers.
            Assert.False(LockFile.IsProjectLocked(folder));
            Assert.False(File.Exists(lockFile));
        }

        [Fact]
        public void NewProjectDatabaseServesTheQueriesAndTakesTheMigrations()
        {
            var book = new Book();
            // Creating the book gives the queries below a new database to read.
            Assert.True(book.CreateBook(NewFolder(), "Queries"));

            var bookRoot = Get.RootItemIdForSection(ItemSection.Book);
            var roots = new[] { bookRoot, Get.RootItemIdForSection(ItemSection.Fragments), Get.RootItemIdForSection(ItemSection.Notes) };
            // The roots of the book, fragments and notes sections must be three different IDs, all
            // positive.
            Assert.Equal(3, roots.Distinct().Count(id => id > 0));
            var details = Get.ItemDetails(bookRoot);
            Assert.Equal(ItemType.Book, details.ItemType);
            Assert.Equal(ItemSection.Book, details.ItemSection);

            // The current-version row holds version 1. The same number picks the migrations run
            // below.
            var version = Get.BookMetaData().Single(m => m.ID == MetaValues.CurrentAtomicVersion);
            Assert.Equal(1, version.Number1);
            var date = new DateTime(2024, 3, 1, 12, 0, 0, DateTimeKind.Utc);
            // Date2 is stored as UTC ticks and Date1 is left unset.
            Execute("insert into BookMeta (ID, Date2) values (@p0, @p1)", "Backup", date.Ticks);
            var backup = Get.BookMetaData().Single(m => m.ID == "Backup");
            Assert.Null(backup.Date1);
            // The unset Date1 reads as null, and Date2 reads back converted to local time.
            Assert.Equal(date.ToLocalTime(), backup.Date2);

            Assert.Empty(Get.RecentDocs());
            Execute("insert into Recent (ItemId, Position) values (@p0, 1)", bookRoot);
            // Each Recent row comes back as a pair of item ID and position.
            Assert.Equal(Tuple.Create(bookRoot, 1), Get.RecentDocs().Single());

            Assert.Empty(Get.TrashedItems());
            // Adds a scene row with the trash status, which TrashedItems returns with its
            // user-defined name as the caption.
            Execute("insert into MetaData (ItemType, Section, Status, UserDefinedName) values (@p0, @p1, @p2, 'Old scene')", (int)ItemType.Scene, (int)ItemSection.Book, (int)ItemStatus.Trash);
            var trashed = Get.TrashedItems().Single();
            Assert.Equal("Old scene", trashed.Caption);
            Assert.Equal(ItemType.Scene, trashed.ItemType);

            // One connection, as the research root's tree row takes last_insert_rowid().
            Execute(string.Join(";\n", new AtomicDb.Migrations.Migrations().GetMigrations(version.Number1).SelectMany(m => m.Commands)));
            // After the migrations the research section has a root, and that root is its only tree
            // item.
            var researchRoot = Get.RootItemIdForSection(ItemSection.Research);
            Assert.Equal(researchRoot, Get.ItemsForTree(ItemSection.Research).Single().ItemId);
            Assert.Equal(bookRoot, Get.ItemsForTree(ItemSection.Book).Single().ItemId);
            // An item that is its own parent and is read before its section's root goes under that root.
            Execute("update MetaData set Section = @p0, Status = 1 where ID = @p1", (int)ItemSection.Research, trashed.ItemId);
            Execute("insert into ResearchTree (ItemId, ParentId) values (@p0, @p0)", trashed.ItemId);
            Assert.Equal(researchRoot, Get.ItemsForTree(ItemSection.Research).Single(i => i.ItemId == trashed.ItemId).ParentId);

            // One chart has a null DeleteId and the other has 'd2'.
            Execute("insert into Charts (Title, Name, Month, Year, WordTarget, UniqueId, DeleteId) values ('A', 'a', 1, 2024, 100, 'u1', null)");
            Execute("insert into Charts (Title, Name, Month, Year, WordTarget, UniqueId, DeleteId) values ('B', 'b', 2, 2024, 100, 'u2', 'd2')");
            // The chart with 'd2' comes first, and the null DeleteId reads as an empty string.
            Assert.Equal(new[] { "d2", string.Empty }, Get.ChartsForProject().Select(c => c.DeleteId));
        }

        // The writer shows the documents' counts; the fragments' and both together are counted the
        // same way.
        [Fact]
        public void DailyStatsCountTheFragmentsAndBothAgainstTheDayBeforeAndNeverBelowNothing()
        {
            // The previous day has 1000 document words and 300 fragment words.
            var before = new DailyStatsViewModel { DocWordCount = 1000, FragmentsWordCount = 300 };
            var day = new DailyStatsViewModel { DocWordCount = 1250, FragmentsWordCount = 200, PreviousDay = before };
            try
            {
                DailyStatsViewModel.Type = StatsType.Fragments;
                // For fragments 200 − 300 = −100, which is raised to 0.
                Assert.Equal(0, day.WordCountInt);
                DailyStatsViewModel.Type = StatsType.All;
                // For both together (1250 + 200) − (1000 + 300) = 150.
                Assert.Equal(150, day.WordCountInt);
                // The total is 1450, formatted with the current culture's group separator.
                Assert.Equal(string.Format("{0:n0}", 1450), day.TotalWordCount);
            }
            finally
            {
                // Type is static and shared with other tests, so it is set back to Document even
                // when an assertion fails.
                DailyStatsViewModel.Type = StatsType.Document;
            }
        }
    }
}
