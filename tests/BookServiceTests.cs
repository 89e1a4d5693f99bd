/*
 * Exercises the book service against projects created in new temporary folders: which files
 * import, moving and deleting folders across sections, search, export and save-as, and version
 * migration. All tests share one static BookService. ScribblerFile is read from the Book singleton
 * each time it is used, and each test uses it right after CreateBook. NewProject creates, migrates
 * and opens a project. Write then saves RTF text into an item's file, so that search and export
 * have content to read.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AtomicBiz;
using AtomicBiz.View_Models;
using AtomicService.Implementation;
using AtomicService.Interface;
using Core.Common;
using DevExpress.XtraRichEdit;
using Scribbler.Code.Interfaces;
using Xunit;

namespace IxteTo.Tests
{
    // The book service's rules that the programs' tests do not reach, over projects made in
    // temporary folders.
    public class BookServiceTests
    {
        /// <summary>
        /// Ensure makes this a no-op for every test class after the first one that sets up the
        /// mapping, and it runs before any test here calls the service.
        /// </summary>
        static BookServiceTests()
        {
            TestMapping.Ensure();
        }

        /// <summary>
        /// Its state carries over from test to test, so each test begins by creating its own
        /// project.
        /// </summary>
        private static readonly BookService Service = new BookService();

        private static string ScribblerFile => Path.Combine(Book.GetInstance().BookFolder, AtomicConst.AtomicFolderFile);

        // A new project, brought up to date and opened as the writer opens it; its root item.
        private static TreeItemViewModel NewProject()
        {
            // A newly created project is at version 1 and must report MajorVersionUpdated before
            // OpenBook is called.
            var root = Service.CreateBook(ProjectTests.NewFolder(), "Voyage");
            Assert.Equal(VersionStatus.MajorVersionUpdated, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            Assert.True(Service.OpenBook(ScribblerFile));
            return root;
        }

        // The writer's editor saves the document's text.
        internal static TreeItemViewModel Write(TreeItemViewModel item, string text)
        {
            // The text is written as RTF to the file the service gives for the item, so the
            // service later reads it the way the editor saved it.
            new RichEditDocumentServer { Text = text }.SaveDocument(Service.GetFileName(item), DocumentFormat.Rtf);
            return item;
        }

        [Fact]
        public void OnlyTextAndRtfDocumentsAreImported()
        {
            var root = NewProject();
            var png = Path.Combine(ProjectTests.NewFolder(), "map.png");
            File.WriteAllText(png, "png");
            // The file holds the bytes of "png", not an image, so only its extension can decide
            // the refusal: ImportDocument returns null and no item is added under the root.
            Assert.Null(Service.ImportDocument(ItemSection.Book, png, root.ID));
            Assert.Equal(new[] { root.ID }, Service.GetAllItems(ItemSection.Book).Select(i => i.ID));
        }

        [Fact]
        public void AFolderMovedToAnotherSectionOrDeletedTakesTheItemsUnderIt()
        {
            var root = NewProject();
            // Both items go at position 0, with the scene under the chapter, so moving the chapter
            // must carry the scene with it.
            var chapter = Service.CreateFolder(ItemSection.Book, "Chapter", root.ID, 0);
            var scene = Service.CreateDocument(ItemSection.Book, "Scene", chapter.ID, 0);

            var content = Service.GetProjectData().ContentTree;
            var research = Service.GetAllItems(ItemSection.Research);
            var researchRoot = research.Single().ID;
            // The live lists are passed in, so the asserts check both that content is changed in
            // place and that the stored ContentTree changes.
            Assert.True(Service.MoveToNewSection(chapter.ID, researchRoot, content, research, ItemSection.Research));
            Assert.Equal(new[] { root.ID }, content.Select(i => i.ID));
            var data = Service.GetProjectData();
            Assert.Equal(new[] { root.ID }, data.ContentTree.Select(i => i.ID));
            // The scene keeps the chapter as its parent. The expected order assumes the chapter,
            // created first, has the lower ID.
            Assert.Equal(new[] { (chapter.ID, researchRoot), (scene.ID, chapter.ID) }, data.ResearchTree.Where(i => i.ID != researchRoot).Select(i => (i.ID, i.ParentId)).OrderBy(i => i.ID));

            Assert.True(Service.DeleteItem(research.Single(i => i.ID == chapter.ID), research));
            Assert.Equal(new[] { researchRoot }, research.Select(i => i.ID));
            Assert.Equal(new[] { researchRoot }, Service.GetProjectData().ResearchTree.Select(i => i.ID));
            // Deleting the chapter trashes the scene as well, and both are found by caption.
            Assert.Equal(new[] { "Chapter", "Scene" }, Service.GetTrashedItems().Select(i => i.Caption).OrderBy(c => c));
        }

        // The writer searches every section and does not stop; the search can also keep to the
        // documents and stop when asked.
        [Fact]
        public void SearchFindsEachHitIgnoringCaseKeepsToTheDocumentsWhenAskedAndStops()
        {
            var root = NewProject();
            // ParagraphId is zero-based, so the second line is paragraph 1; "boats" starts at 4
            // and "Boats" at 23 in "The boats came in; the Boats left.", which shows that case is
            // ignored.
            var scene = Write(Service.CreateDocument(ItemSection.Book, "Harbour", root.ID, 0), "Calm water.\nThe boats came in; the Boats left.");
            // The note also holds "boats", but the first search, with true, reports only the
            // scene's two hits.
            Write(Service.CreateNote(ItemSection.Fragments, "Idea", Service.GetAllItems(ItemSection.Fragments).Single().ID, 0), "More boats.");

            var view = new ProgressView();
            var stop = false;
            Service.PerformSearch("boats", true, view, ref stop);
            Assert.Equal(new[] { (1, 4), (1, 23) }, view.Results.Select(r => (r.ParagraphId, r.StartInParagraph)));
            Assert.All(view.Results, r => Assert.Equal(scene.ID, r.TreeItem.ID));

            view = new ProgressView { Stop = true };
            // Stopped is the ref flag, and SearchProgress copies Stop into it, so the search is
            // asked to stop at its first progress report; the count of 2 shows that the scene's
            // hits were found and the note's were not.
            Service.PerformSearch("boats", false, view, ref view.Stopped);
            Assert.Equal(2, view.Results.Count);
        }

        private class ProgressView : IProgressView
        {
            public readonly List<SearchItemViewModel> Results = new List<SearchItemViewModel>();
            public bool Stop;
            public bool Stopped;

            public void SearchProgress() => Stopped = Stop;
            public void SearchResult(SearchItemViewModel result) => Results.Add(result);
        }

        [Fact]
        public void AnImportedTextDocumentIsExportedAndASaveAsThatCannotBeWrittenFails()
        {
            var root = NewProject();
            var text = Path.Combine(ProjectTests.NewFolder(), "second.txt");
            // Braces are control characters in RTF, so the export must escape them for the text to
            // come back unchanged.
            File.WriteAllText(text, "Second {part}.");
            var imported = Service.ImportDocument(ItemSection.Book, text, root.ID);

            var export = Path.Combine(ProjectTests.NewFolder(), "Book.rtf");
            // The root has no text of its own, so the whole exported text is the imported
            // document.
            Assert.True(Service.SingleDocumentExport(export, new[] { root, imported }));
            var server = new RichEditDocumentServer();
            server.LoadDocument(export, DocumentFormat.Rtf);
            Assert.Equal("Second {part}.", server.Text);
            // The path runs through the exported file as if it were a folder, so the save cannot
            // be written and SaveAs returns false.
            Assert.False(Service.SaveAs(Path.Combine(export, "none", "Second.txt"), imported));
        }

        [Fact]
        public void VersionOneProjectIsMigratedOnceAndThenLeftAlone()
        {
            var folder = ProjectTests.NewFolder();
            // No project exists in the folder yet, so there is no database to reach.
            Assert.False(Service.DatabaseAccessible(Path.Combine(folder, AtomicConst.AtomicFolderFile)));
            Service.CreateBook(folder, "Versions");
            Assert.True(Service.DatabaseAccessible(ScribblerFile));
            Assert.Equal(1, Service.GetDbBookVersion());
            Assert.Equal(VersionStatus.MajorVersionUpdated, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            Assert.Equal(8.8, Service.GetDbBookVersion());
            Assert.Equal(VersionStatus.NoChange, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            // After migration, the research section holds just its root item.
            Assert.Single(Service.GetAllItems(ItemSection.Research));

            // Setting Number2 to 3 gives a minor change and leaves the version read back at 8.8;
            // setting Number1 to 9 reads back as 9.8 and is reported as newer than the software.
            ProjectTests.Execute("update BookMeta set Number2 = 3");
            Assert.Equal(VersionStatus.MinorVersionChange, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            Assert.Equal(8.8, Service.GetDbBookVersion());
            ProjectTests.Execute("update BookMeta set Number1 = 9");
            Assert.Equal(VersionStatus.DbMajorVersionHigherThanSoftware, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            Assert.Equal(9.8, Service.GetDbBookVersion());

            // A migration that fails (its table is there already) leaves the database as it was.
            Service.CreateBook(folder, "Broken");
            // The table is created first so the migration hits a table that already exists;
            // afterwards the version is still 1 and the research section has no root (id 0).
            ProjectTests.Execute("create table Charts (ID integer)");
            Assert.Equal(VersionStatus.MajorVersionUpdateFailed, Service.DoBookVersionCheckAndUpdate(ScribblerFile));
            Assert.Equal(1, Service.GetDbBookVersion());
            Assert.Equal(0, AtomicDb.Get.RootItemIdForSection(ItemSection.Research));
        }
    }
}
