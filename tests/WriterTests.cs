/*
 * Drives the writer's main window in xUnit tests by building a project through a shared
 * BookService, starting the form as the program would, and then working its controls directly.
 * Helpers walk the whole control tree to find the binder tree, tab control, editors, dock panels
 * and tool strip items by type or caption. Clicks, key presses, double-clicks and focus are
 * produced by calling the controls' protected event methods through reflection. Each test makes
 * its project in a new folder from ProjectTests.NewFolder, and later steps read that project's
 * folder back through Book.GetInstance(). Modal dialogs are answered by a Windows Forms timer,
 * which keeps ticking inside the dialog's own message loop while the test's click call is blocked.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AtomicBiz;
using AtomicBiz.View_Models;
using AtomicDb;
using AtomicService.Implementation;
using Core.Common;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Scribbler.Code;
using Scribbler.Code.Common;
using Scribbler.Code.Documents;
using Scribbler.Forms;
using Xunit;

namespace IxteTo.Tests
{
    // The writer's main window as a user works it: the binder, the start page, document
    // tabs, note panels, the ribbon and the paragraph defaults dialog.
    public class WriterTests
    {
        /// <summary>
        /// Runs once, before the first instance of the class is created; static field initializers
        /// such as Service run before this body.
        /// </summary>
        static WriterTests()
        {
            TestMapping.Ensure();
        }

        /// <summary>
        /// One service shared by all tests and helpers of the class.
        /// </summary>
        internal static readonly BookService Service = new BookService();

        // A project with a document and two notes, brought up to date; its atomic.scribbler file.
        internal static string NewProject(out TreeItemViewModel document)
        {
            // After CreateBook, Book.GetInstance() holds the new book's folder, which the next
            // line reads.
            var root = Service.CreateBook(ProjectTests.NewFolder(), "Voyage");
            var file = Path.Combine(Book.GetInstance().BookFolder, AtomicConst.AtomicFolderFile);
            // The version check and update runs before any item is added, so the document and
            // notes are created in the updated database.
            Service.DoBookVersionCheckAndUpdate(file);
            document = Service.CreateDocument(ItemSection.Book, "Departure", root.ID, 0);
            // Single throws unless the project data has exactly one Fragments root; Idea at
            // position 0 and Plan at 1 keep their binder order fixed.
            var fragments = Service.GetProjectData().FragmentsTree.Single().ID;
            Service.CreateNote(ItemSection.Fragments, "Idea", fragments, 0);
            Service.CreateNote(ItemSection.Fragments, "Plan", fragments, 1);
            return file;
        }

        // The window as Program.Main starts it, with the app settings' autocorrect options and zoom.
        internal static ScribblerForm Start(string file)
        {
            // The autocorrect switches and zoom are static fields of WordProcessorHelper, so they
            // are set before the form is constructed and stay set for later windows in the same
            // process.
            var settings = new SettingsService().LoadAppSettings();
            WordProcessorHelper.SmartQuotes = settings.SmartQuotes;
            WordProcessorHelper.EmDashes = settings.EmDashes;
            WordProcessorHelper.Ellipses = settings.Ellipses;
            WordProcessorHelper.ZoomFactor = settings.DocumentZoomFactor;
            var form = new ScribblerForm(settings, file);
            form.Show();
            return form;
        }

        /// <summary>
        /// Depth-first and pre-order: each control is followed by all of its descendants, so the
        /// first match of a search is the one nearest the top of the tree.
        /// </summary>
        internal static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Same pre-order walk over binder nodes, so captions come out in the binder's order, roots
        /// before their children.
        /// </summary>
        private static IEnumerable<TreeListNode> Nodes(IEnumerable<TreeListNode> nodes) =>
            nodes.SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        /// <summary>
        /// GetMethod returns null when no non-public instance method has that name, and Invoke on
        /// it throws NullReferenceException; several overloads with the name make GetMethod throw
        /// AmbiguousMatchException.
        /// </summary>
        internal static void Raise(Control control, string method, EventArgs e) =>
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });

        // Selects the item in the binder; with open, double-clicks it.
        internal static void Select(Form form, string caption, bool open = true)
        {
            var tree = All(form).OfType<TreeList>().Single();
            // First throws InvalidOperationException when no node has the caption; with duplicate
            // captions the first in pre-order wins. The node is focused before the double-click is
            // raised.
            tree.FocusedNode = Nodes(tree.Nodes).First(n => ((TreeItemViewModel)tree.GetDataRecordByNode(n)).Caption == caption);
            if (open)
                Raise(tree, "OnDoubleClick", EventArgs.Empty);
        }

        internal static string Selected(Form form)
        {
            var tree = All(form).OfType<TreeList>().Single();
            return ((TreeItemViewModel)tree.GetDataRecordByNode(tree.FocusedNode)).Caption;
        }

        /// <summary>
        /// Searches every tool strip in control order and clicks the first item with that text, so
        /// a caption found in several strips reaches only the first.
        /// </summary>
        internal static void Click(Form form, string caption) =>
            All(form).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Text == caption).PerformClick();

        // Types a character at a time, as the keyboard does.
        internal static void Type(Control editor, string text)
        {
            // Each character goes in as its own key press, so autocorrect sees the input as typed;
            // for example "--" becomes an em dash only once both dashes have arrived.
            foreach (var c in text)
                Raise(editor, "OnKeyPress", new KeyPressEventArgs(c));
        }

        internal static XtraTabControl Tabs(Form form) => All(form).OfType<XtraTabControl>().Single();

        internal static CustomRichEdit Editor(Control parent) => All(parent).OfType<CustomRichEdit>().Single();

        /// <summary>
        /// Null when no panel has the caption; SingleOrDefault throws if two panels share it.
        /// </summary>
        internal static DockPanel Note(Form form, string caption) => All(form).OfType<DockPanel>().SingleOrDefault(p => p.Text == caption);

        /// <summary>
        /// Each recent entry's single hyperlink caption, in control order.
        /// </summary>
        private static string[] Recent(Form form) => All(form).OfType<RecentItem>().Select(r => All(r).OfType<HyperlinkLabelControl>().Single().Text).ToArray();

        private static string SavedText(TreeItemViewModel item)
        {
            // Reads the file from disk with a separate document server, so the result shows what
            // was saved, not what the editor holds.
            var server = new RichEditDocumentServer();
            server.LoadDocument(Service.GetFileName(item), DocumentFormat.Rtf);
            return server.Text;
        }

        // Acts on the next dialog of the type that opens, while the window waits for it.
        private static void OnDialog<T>(Action<T> act) where T : Form
        {
            // Must be armed before the call that opens the dialog, because that call blocks until
            // the dialog closes. Only modal forms match, and if none ever opens, the timer keeps
            // ticking.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // Disposed before act runs, so the action is applied to one dialog only, even if
                // act opens or closes further forms.
                timer.Dispose();
                act(dialog);
            };
            timer.Start();
        }

        [Fact]
        public void AProjectOpensWithItsBinderAndStartPageAndReopensWithItsTabsAndNotes()
        {
            // Made without NewProject, so the database is brought up to date only when the window
            // opens.
            Service.CreateBook(ProjectTests.NewFolder(), "Voyage");
            var folder = Book.GetInstance().BookFolder;
            var file = Path.Combine(folder, AtomicConst.AtomicFolderFile);
            var form = Start(file);
            // The template's database is brought up to date as it opens: the Research root comes with it.
            var tree = All(form).OfType<TreeList>().Single();
            Assert.Equal(new[] { "Voyage", "Fragments", "Research" }, Nodes(tree.Nodes).Select(n => ((TreeItemViewModel)tree.GetDataRecordByNode(n)).Caption));
            // The lock file exists while the window is open and is removed by closing it.
            Assert.True(File.Exists(Path.Combine(folder, LockFile.FileName)));
            form.Close();
            Assert.False(File.Exists(Path.Combine(folder, LockFile.FileName)));

            Service.CreateDocument(ItemSection.Book, "Departure", Get.RootItemIdForSection(ItemSection.Book), 0);
            Service.CreateNote(ItemSection.Fragments, "Idea", Get.RootItemIdForSection(ItemSection.Fragments), 0);
            form = Start(file);
            // A new project has no recent items; after opening Departure and then Idea, the list
            // runs from most recent to oldest.
            Assert.Empty(Recent(form));
            Select(form, "Departure");
            Select(form, "Idea");
            Assert.Equal(new[] { "Idea", "Departure" }, Recent(form));
            form.Close();

            form = Start(file);
            // On reopening, the open document's tab returns after the start page and stays
            // selected, Idea's panel returns, and the recent list is kept.
            Assert.Equal(new[] { "Start Page", "Departure" }, Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal("Departure", Tabs(form).SelectedTab.Text);
            Assert.NotNull(Note(form, "Idea"));
            Assert.Equal(new[] { "Idea", "Departure" }, Recent(form));
            form.Close();
        }

        [Fact]
        public void ADocumentIsTypedIntoWithAutocorrectSavedAndClosed()
        {
            var file = NewProject(out var document);
            // Position 1 puts Arrival after Departure in the binder.
            Service.CreateDocument(ItemSection.Book, "Arrival", Get.RootItemIdForSection(ItemSection.Book), 1);
            var form = Start(file);
            Select(form, "Departure");
            var editor = Editor(Tabs(form).SelectedTab);
            Type(editor, "\"Hello,\" she said -- it's late... the end, i think. so");
            // Expected result: quotes and apostrophe curled, "--" turned into an em dash, "..."
            // into an ellipsis, the lone "i" capitalised and the word after the full stop
            // capitalised.
            const string typed = "“Hello,” she said — it’s late… the end, I think. So";
            Assert.Equal(typed, editor.Text);

            // Zeroing DateModified lets the later query prove that Save wrote a new value.
            ProjectTests.Execute("update MetaData set DateModified = 0 where ID = @p0", document.ID);
            Click(form, "Save");
            Assert.Equal(typed, SavedText(document));
            using (var db = new SQLiteConnection(AtomicDb.Action.ConnectionString))
            {
                db.Open();
                Assert.NotEqual(0L, Convert.ToInt64(new SQLiteCommand($"select DateModified from MetaData where ID = {document.ID}", db).ExecuteScalar()));
            }

            var zoom = editor.ActiveView.ZoomFactor;
            Click(form, "Zoom In");
            // One click adds 0.1 to the view's zoom, for example 1.0 to 1.1, compared to three
            // decimal places.
            Assert.Equal(zoom + 0.1f, editor.ActiveView.ZoomFactor, 3);
            Click(form, "Print Layout");
            Assert.Equal(RichEditViewType.Simple, editor.ActiveViewType);
            Click(form, "A4 Page");
            Assert.Equal(System.Drawing.Printing.PaperKind.A4, editor.Document.Sections[0].Page.PaperKind);

            // A tab that is not the last closes while its text holds the focus: the next is shown
            // and made the binder's item, and a click gives its text the focus.
            Select(form, "Arrival");
            // Index 1 is Departure, the tab right after the start page; Arrival, opened later, is
            // at index 2, so the tab being closed is not the last.
            Tabs(form).SelectedIndex = 1;
            editor.Focus();
            Click(form, "Close");
            var next = Editor(Tabs(form).SelectedTab);
            Assert.True(next.Visible);
            Assert.Equal("Arrival", Selected(form));
            next.Select();
            Assert.True(next.Focused);

            // The last tab closes while its text holds the focus.
            Click(form, "Close");
            // With Arrival closed as well, only the start page is left.
            Assert.Equal(new[] { "Start Page" }, Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));
            form.Close();
        }

        [Fact]
        public void ADocumentShownTypedIntoAndSavedKeepsTheFontSizeOfItsFile()
        {
            var file = NewProject(out var document);
            // An RTF file whose text is set at \fs22, which RTF counts in half-points, so 11
            // points.
            File.WriteAllText(Service.GetFileName(document), @"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil\fcharset0 Calibri;}}\pard\f0\fs22 By midnight the wind had turned.\par}");
            var form = Start(file);
            Select(form, "Departure");
            Type(Editor(Tabs(form).SelectedTab), "!");
            Click(form, "Save");
            form.Close();
            // After typing and saving, the file still carries the same size, followed by a space.
            Assert.Contains("\\fs22 ", File.ReadAllText(Service.GetFileName(document)));
        }

        [Fact]
        public void NotesOpenInPanelsAreEditedSavedAndTheExpandedOneIsRemembered()
        {
            var file = NewProject(out _);
            var form = Start(file);
            Select(form, "Idea");
            var idea = Note(form, "Idea");
            // The first note fills the notes area.
            Assert.Equal(idea.Parent.Width - 2, idea.Width);
            Select(form, "Plan");
            // A second note joins the first one's container instead of getting a new area.
            Assert.Same(idea.ParentPanel, Note(form, "Plan").ParentPanel);

            // Going into a note makes it the ribbon's editor and selects it in the binder.
            Select(form, "Departure", false);
            Raise(Editor(idea), "OnEnter", EventArgs.Empty);
            Assert.Same(Editor(idea), WordProcessorHelper.RichEditBarController.RichEditControl);
            Assert.Equal("Idea", Selected(form));
            Type(Editor(idea), "a lamp");
            Click(form, "Save");
            // "a lamp" is saved as "A lamp" because the first letter of the note is capitalised as
            // it is typed.
            Assert.Equal("A lamp", SavedText(Service.GetAllItems(ItemSection.Fragments).Single(i => i.Caption == "Idea")));

            Select(form, "Idea");
            form.Close();
            form = Start(file);
            // Idea was selected last before closing, so after restart it is the container's active
            // child.
            Assert.Equal("Idea", Note(form, "Idea").ParentPanel.ActiveChild.Text);
            // Plan is selected without opening; Close then shuts its panel, and Note returns null.
            Select(form, "Plan", false);
            Click(form, "Close");
            Assert.Null(Note(form, "Plan"));
            form.Close();
        }

        [Fact]
        public void ParagraphDefaultsAreEditedForDocumentsAndForNotesApart()
        {
            var file = NewProject(out _);
            var app = new SettingsService().LoadAppSettings();
            (app.LineSpacingNotes, app.LineSpacingAtNotes) = ("Single", 0);
            new SettingsService().SaveAppSettings(app);
            var form = Start(file);
            var shown = new List<string>();
            foreach (var (item, alignment) in new[] { ("Departure", "Centered"), ("Idea", "Right") })
            {
                // The binder's selection, not an open tab, decides whether the dialog edits the
                // document defaults or the notes defaults.
                Select(form, item, false);
                OnDialog<ParagraphFrm>(dialog =>
                {
                    var combo = All(dialog).OfType<ComboBoxEdit>().Single(c => c.Name == "comboBoxEdit1");
                    shown.Add(combo.Text);
                    combo.SelectedIndex = combo.Properties.Items.IndexOf(alignment);
                    // Multiple line spacing starts at 3 where this type has no spacing of its own yet.
                    var spacing = All(dialog).OfType<ComboBoxEdit>().Single(c => c.Name == "comboBoxEdit2");
                    if (spacing.Text == "Single")
                        spacing.SelectedIndex = spacing.Properties.Items.IndexOf("Multiple");
                    // The spin value is read after any switch to Multiple.
                    shown.Add(All(dialog).OfType<SpinEdit>().Single(s => s.Name == "spinEdit6").Text);
                    All(dialog).OfType<SimpleButton>().Single(b => b.Text == "OK").PerformClick();
                });
                Click(form, "Paragraph");
            }
            form.Close();

            var settings = new SettingsService().LoadAppSettings();
            // Documents show Left and 1.08, notes show Left and then 3.0 after the switch; each
            // pair is alignment, then spacing.
            Assert.Equal(new[] { "Left", "1.08", "Left", "3.0" }, shown);
            // The two alignments are stored as separate settings.
            Assert.Equal(("Centered", "Right"), (settings.Alignment, settings.AlignmentNotes));
        }

        [Fact]
        public void SettingsAreSavedOnClosingAndAnEmptiedSettingsFileIsRestoredFromItsCopy()
        {
            var file = NewProject(out _);
            var form = Start(file);
            Select(form, "Departure");
            Click(form, "Zoom In");
            // The zoom after one Zoom In, read from the static helper field.
            var zoom = WordProcessorHelper.ZoomFactor;
            form.Close();

            // Both copies of the settings file are emptied; after restart the test expects the
            // zoom and the selected tab to come back all the same.
            File.WriteAllText($"{GeneralHelper.GetOsFolder(OsFolders.AppDataAs)}settings.dat", string.Empty);
            File.WriteAllText(Path.Combine(Book.GetInstance().DatabaseFolder, "settings.dat"), string.Empty);
            form = Start(file);
            Assert.Equal(zoom, WordProcessorHelper.ZoomFactor, 3);
            Assert.Equal("Departure", Tabs(form).SelectedTab.Text);
            form.Close();
        }

        [Fact]
        public void ADocumentThatCannotBeReadGivesAMessageAndIsNotSavedOver()
        {
            var file = NewProject(out var document);
            // These bytes, written as the document's file, are content that the editor does not
            // load as a document.
            var word97 = new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
            File.WriteAllBytes(Service.GetFileName(document), word97);
            var form = Start(file);
            var messages = 0;
            // Counts modal forms; OnDialog handles only the first, so the count can reach one at
            // most, and the test checks that one appeared.
            OnDialog<Form>(dialog =>
            {
                messages++;
                dialog.Close();
            });
            Select(form, "Departure");
            Type(Editor(Tabs(form).SelectedTab), "x");
            form.Close();
            Assert.Equal(1, messages);
            // Typing into the unread document and closing the window leaves the file's bytes
            // unchanged.
            Assert.Equal(word97, File.ReadAllBytes(Service.GetFileName(document)));
        }

        [Fact]
        public void AProjectInsideAZipOrRarFolderIsRecognised()
        {
            var folder = ProjectTests.NewFolder();
            // A path through a folder ending in .zip, or through a folder whose name starts with
            // Rar$DI, counts as an archive even though the folder does not exist.
            Assert.True(ZipHelper.IsProjectAnArchive($"{folder}\\Voyage.zip\\Voyage\\atomic.scribbler"));
            Assert.True(ZipHelper.IsProjectAnArchive($"{folder}\\Rar$DIa0.123\\atomic.scribbler"));
            // A project kept in a folder named like an archive is a project all the same.
            Directory.CreateDirectory(Path.Combine(folder, "Voyage.zip", ".atomic"));
            // Once a .atomic folder holding atomic.meta sits in the .zip-named folder, the path is
            // a project, not an archive.
            File.WriteAllText(Path.Combine(folder, "Voyage.zip", ".atomic", "atomic.meta"), string.Empty);
            Assert.False(ZipHelper.IsProjectAnArchive($"{folder}\\Voyage.zip\\atomic.scribbler"));
            Assert.False(ZipHelper.IsProjectAnArchive($"{folder}\\Voyage\\atomic.scribbler"));
        }
    }
}
