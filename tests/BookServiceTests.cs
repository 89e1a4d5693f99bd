using System.Collections.Generic;
using System.IO;
using System.Linq;
using AtomicBiz;
using AtomicBiz.View_Models;
using AtomicService.Implementation;
using AtomicService.Interface;
using AtomicService.Packages;
using Core.Common;
using Xunit;

namespace IxteTo.Tests
{
    // Part 003: the book service over projects made in temporary folders, and the settings service.
    public class BookServiceTests
    {
        static BookServiceTests()
        {
            TestMapping.Ensure();
        }

        private static readonly BookService Service = new BookService();

        private static string ScribblerFile => Path.Combine(Book.GetInstance().BookFolder, AtomicConst.AtomicFolderFile);

        // A new project, brought up to date and opened as the writer opens it; its root item.
        internal static TreeItemViewModel NewProject()
        {
            var root = Service.CreateBook(ProjectTests.NewFolder(), "Voyage");
            Assert.Equal(VersionStatus.MajorVersionUpdated, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            Assert.True(Service.OpenBook(ScribblerFile));
            return root;
        }

        [Fact]
        public void EachKindOfItemIsCreatedAndFoundInTheProjectTrees()
        {
            var root = NewProject();
            var data = Service.GetProjectData();
            int fragments = data.FragmentsTree.Single().ID, research = data.ResearchTree.Single().ID;
            var sources = ProjectTests.NewFolder();
            File.WriteAllText(Path.Combine(sources, "map.png"), "png");
            File.WriteAllText(Path.Combine(sources, "log.txt"), "Calm sea.");

            var folder = Service.CreateFolder(ItemSection.Book, "Chapter", root.ID, 0);
            var created = new[]
            {
                folder,
                Service.CreateDocument(ItemSection.Book, "Departure", folder.ID, 0),
                Service.ImportDocument(ItemSection.Book, Path.Combine(sources, "log.txt"), folder.ID),
                Service.CreateNote(ItemSection.Fragments, "Idea", fragments, 0),
                Service.AddFile(ItemSection.Research, research, 0, Path.Combine(sources, "map.png")),
                Service.AddBookMark(ItemSection.Research, "Tides", research, 1, "https://tides.example/"),
            };
            Assert.Null(Service.ImportDocument(ItemSection.Book, Path.Combine(sources, "map.png"), folder.ID));

            data = Service.GetProjectData();
            Assert.Equal("Voyage", data.BookName);
            var found = created.Select(c => data.ContentTree.Concat(data.FragmentsTree).Concat(data.ResearchTree).Single(i => i.ID == c.ID)).ToList();
            Assert.Equal(new[] { "Chapter", "Departure", "log", "Idea", "map", "Tides" }, found.Select(i => i.Caption));
            Assert.Equal(new[] { ItemType.Folder, ItemType.Scene, ItemType.Scene, ItemType.Note, ItemType.File, ItemType.BookmarkExt }, found.Select(i => i.ItemType).ToArray());
            Assert.Equal(created.Select(c => (c.ItemSection, c.ParentId, c.TreePosition)), found.Select(i => (i.ItemSection, i.ParentId, i.TreePosition)));
            Assert.Equal(1, found[2].TreePosition);
            Assert.Equal(".png", found[4].FileExtension);

            Assert.Equal(new[] { string.Empty, "Calm sea.", "png" }, new[] { found[1], found[2], found[4] }.Select(i => File.ReadAllText(Service.GetFileName(i))));
            Assert.EndsWith(".txt", Service.GetFileName(found[2]));
            Assert.Equal("https://tides.example/", Service.GetBookmark(found[5].ID));
        }

        [Fact]
        public void ItemsAreRenamedOrderedMarkedOpenedMovedAndTrashed()
        {
            var root = NewProject();
            var chapter = Service.CreateFolder(ItemSection.Book, "Chapter", root.ID, 0);
            var scene = Service.CreateDocument(ItemSection.Book, "Scene", chapter.ID, 0);
            var other = Service.CreateDocument(ItemSection.Book, "Other", root.ID, 1);
            var link = Service.AddBookMark(ItemSection.Book, "Link", root.ID, 2, "https://a.example/");

            Assert.True(Service.RenameItem(scene.ID, "Arrival"));
            Assert.True(Service.ChangeBookmarkUrl(link.ID, "https://b.example/"));
            Assert.True(Service.ChangeParent(other.ID, chapter.ID, ItemSection.Book));
            Assert.True(Service.AddCategoryToItem(other.ID, AtomicConst.CopyCat));
            var content = Service.GetProjectData().ContentTree;
            content.Single(i => i.ID == other.ID).TreePosition = 0;
            content.Single(i => i.ID == scene.ID).TreePosition = 1;
            content.Single(i => i.ID == chapter.ID).TreeOpen = false;
            Service.UpdateDisplayTreeData(content, ItemSection.Book);

            content = Service.GetProjectData().ContentTree;
            var chapterItem = content.Single(i => i.ID == chapter.ID);
            Assert.Equal(new[] { "Other", "Arrival" }, Service.GetChildItems(chapterItem, content).Select(i => i.Caption));
            Assert.False(chapterItem.TreeOpen);
            Assert.True(content.Single(i => i.ID == other.ID).IsCopy());
            Assert.Equal("https://b.example/", Service.GetBookmark(link.ID));

            var recent = new List<TreeItemViewModel>();
            foreach (var opened in new[] { scene, other, scene })
            {
                Service.UpdateRecentlyOpened(recent, opened, AtomicAction.Open);
            }
            Assert.Equal(new[] { "Arrival", "Other" }, Service.GetProjectData().RecentTree.Select(i => i.Caption));
            Service.UpdateRecentlyOpened(recent, scene, AtomicAction.Delete);
            Assert.Equal(new[] { other.ID }, Service.GetProjectData().RecentTree.Select(i => i.ID));

            // The chapter goes to the research section with the items under it.
            var research = Service.GetAllItems(ItemSection.Research);
            var researchRoot = research.Single().ID;
            Assert.True(Service.MoveToNewSection(chapter.ID, researchRoot, content, research, ItemSection.Research));
            var data = Service.GetProjectData();
            Assert.Equal(new[] { root.ID, link.ID }, data.ContentTree.Select(i => i.ID).OrderBy(id => id));
            Assert.Equal(research.Select(i => (i.ID, i.ParentId, i.ItemSection)).OrderBy(i => i.ID), data.ResearchTree.Select(i => (i.ID, i.ParentId, i.ItemSection)).OrderBy(i => i.ID));
            Assert.Equal(researchRoot, data.ResearchTree.Single(i => i.ID == chapter.ID).ParentId);
            Assert.Equal(4, research.Count);

            Assert.True(Service.DeleteItem(research.Single(i => i.ID == chapter.ID), research));
            Assert.Equal(new[] { researchRoot }, research.Select(i => i.ID));
            Assert.Equal(new[] { researchRoot }, Service.GetProjectData().ResearchTree.Select(i => i.ID));
            Assert.Equal(new[] { "Arrival", "Chapter", "Other" }, Service.GetTrashedItems().Select(i => i.Caption).OrderBy(c => c));
        }

        [Fact]
        public void VersionOneProjectIsMigratedOnceAndThenLeftAlone()
        {
            var folder = ProjectTests.NewFolder();
            Assert.False(Service.DatabaseAccessible(Path.Combine(folder, AtomicConst.AtomicFolderFile)));
            Service.CreateBook(folder, "Versions");
            Assert.True(Service.DatabaseAccessible(ScribblerFile));
            Assert.Equal(1, Service.GetDbBookVersion());
            Assert.Equal(VersionStatus.MajorVersionUpdated, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            Assert.Equal(8.8, Service.GetDbBookVersion());
            Assert.Equal(VersionStatus.NoChange, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            Assert.Single(Service.GetAllItems(ItemSection.Research));

            ProjectTests.Execute("update BookMeta set Number2 = 3");
            Assert.Equal(VersionStatus.MinorVersionChange, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            Assert.Equal(8.8, Service.GetDbBookVersion());
            ProjectTests.Execute("update BookMeta set Number1 = 9");
            Assert.Equal(VersionStatus.DbMajorVersionHigherThanSoftware, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            Assert.Equal(9.8, Service.GetDbBookVersion());

            // A migration that fails (its table is there already) leaves the database as it was.
            Service.CreateBook(folder, "Broken");
            ProjectTests.Execute("create table Charts (ID integer)");
            Assert.Equal(VersionStatus.MajorVersionUpdateFailed, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            Assert.Equal(1, Service.GetDbBookVersion());
            Assert.Equal(0, AtomicDb.Get.RootItemIdForSection(ItemSection.Research));
        }

        [Fact]
        public void OpenProjectIsLockedForAnotherProcessAndTheOtherWay()
        {
            NewProject();
            var lockFile = Path.Combine(Book.GetInstance().BookFolder, LockFile.FileName);
            using (var other = ProjectTests.OtherProcessLocks(lockFile))
            {
                Assert.Equal("locked", other.StandardOutput.ReadLine());
            }

            Service.DeleteLockFile();
            File.WriteAllText(lockFile, string.Empty);
            using (var other = ProjectTests.OtherProcessLocks(lockFile))
            {
                Assert.Equal("free", other.StandardOutput.ReadLine());
                Assert.True(Service.IsBookLocked(ScribblerFile, true));
                other.StandardInput.Close();
                other.WaitForExit();
            }
            Assert.False(Service.IsBookLocked(Book.GetInstance().BookFolder));
        }

        [Fact]
        public void ProjectIsNotCreatedInsideAnotherOrInAMissingFolder()
        {
            var folder = ProjectTests.NewFolder();
            Assert.True(Service.CanCreateBook(folder, out _));
            Service.CreateBook(folder, "Outer");
            Assert.True(Service.BookExists(Book.GetInstance().BookFolder));
            Assert.False(Service.CanCreateBook(Path.Combine(Book.GetInstance().BookFolder, "Documents"), out var message));
            Assert.NotEmpty(message);
            Assert.False(Service.CanCreateBook(Path.Combine(folder, "none"), out message));
            Assert.NotEmpty(message);
        }

        [Fact]
        public void RecentProjectsAreListedAndOneRemoved()
        {
            var folder = ProjectTests.NewFolder();
            Service.CreateBook(folder, "First");
            Service.CreateBook(folder, "Second");
            var books = Service.GetRecentBooks();
            Assert.Equal(new[] { "Second", "First" }, books.Take(2).Select(b => b.Name));
            Service.RemoveBookFromRecent(books[0]);
            Assert.Equal("First", Service.GetRecentBooks().First().Name);
        }

        [Fact]
        public void SettingsAreRestoredFromTheirBakCopy()
        {
            NewProject();
            var settings = new SettingsService();
            settings.SaveAppSettings(new AppSettings { Skin = "Blue" });
            settings.SaveProjectSettings(new ProjectSettings { ActiveItemId = 7 });
            File.WriteAllText(GeneralHelper.GetOsFolder(OsFolders.AppDataAs) + AtomicConst.SettingsFile, string.Empty);
            File.WriteAllText(Path.Combine(Book.GetInstance().DatabaseFolder, AtomicConst.SettingsFile), string.Empty);

            Assert.Equal("Blue", settings.LoadAppSettings().Skin);
            Assert.Equal(7, settings.LoadProjectSettings().ActiveItemId);
        }
    }
}
