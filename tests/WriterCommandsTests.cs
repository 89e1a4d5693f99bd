/*
 * Drives the writer window's ribbon commands and its binder menu on a project from
 * WriterTests.NewProject. It then checks what the user would see, what the shared BookService
 * reads from the database, and what lands on disk, often reopening the project to show the result
 * was saved. A command blocks while its modal dialogs are open, so Run starts a WinForms timer
 * that ticks inside each dialog's message loop. That timer answers the dialogs in turn from a list
 * and collects the text of each message box. Opening things outside the program is observed
 * through an xdg-open script put first in PATH for the whole process. Online features talk to a
 * local web service on a free port, whose address is set through WebAddress.Setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Atomic.Api;
using AtomicBiz;
using AtomicBiz.View_Models;
using AtomicService.Implementation;
using Core.Common;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTreeList;
using WebServices;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace IxteTo.Tests
{
    // The writer's project commands, on the ribbon's project page and in the binder's
    // menu, as a user gives them.
    public class WriterCommandsTests
    {
        /// <summary>
        /// Runs the mapping setup once, before any test of this class starts.
        /// </summary>
        static WriterCommandsTests()
        {
            TestMapping.Ensure();
        }

        /// <summary>
        /// The same service object the writer tests use, shared between both classes.
        /// </summary>
        private static readonly BookService Service = WriterTests.Service;

        // The web services' stand-in on a free port, which the programs' setting points at; the updates
        // feed serves the updates file given.
        private static WebServicesStandIn StartWebServices(out string address, string updates = null)
        {
            // Port 0 lets the operating system pick a free loopback port.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port;
            // Stopping the listener frees the port so the web service object below can bind to it.
            port.Stop();
            // Puts the address in the environment, so the programs' setting points at this port.
            Environment.SetEnvironmentVariable(WebAddress.Setting, address);
            return new WebServicesStandIn(int.Parse(address.Split(':')[2]), updates);
        }

        // The outside program, a stand-in for xdg-open put first in the PATH, writes down what it opens.
        private static readonly string OpenedFile = FakeOpener();

        /// <summary>
        /// Runs once, as OpenedFile's initializer. The PATH change therefore lasts for the rest of
        /// the test process.
        /// </summary>
        private static string FakeOpener()
        {
            var folder = ProjectTests.NewFolder();
            // Each run overwrites opened.txt with its first argument.
            File.WriteAllText(Path.Combine(folder, "xdg-open"), $"#!/bin/sh\necho \"$1\" > \"{folder}/opened.txt\"\n");
            System.Diagnostics.Process.Start("chmod", $"+x \"{folder}/xdg-open\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", folder + ":" + Environment.GetEnvironmentVariable("PATH"));
            return Path.Combine(folder, "opened.txt");
        }

        /// <summary>
        /// Waits up to five seconds for an opening. If none comes, ReadAllText throws
        /// FileNotFoundException and the test fails.
        /// </summary>
        private static string Opened()
        {
            for (var i = 0; i < 50 && !File.Exists(OpenedFile); i++)
                Thread.Sleep(100);
            var opened = File.ReadAllText(OpenedFile).Trim();
            // Deletes the file so the next call waits for a new opening instead of reading this
            // one again.
            File.Delete(OpenedFile);
            return opened;
        }

        // Clicks an item of the binder's menu: Menu(form, "Add", "Folder...").
        private static void Menu(Form form, params string[] path)
        {
            // The binder is the form's only TreeList; its context menu holds the commands.
            var items = WriterTests.All(form).OfType<TreeList>().Single().ContextMenuStrip.Items;
            ToolStripItem item = null;
            foreach (var caption in path)
            {
                // Menu(form, "Add", "Folder...") finds "Add" at the top level and then "Folder..."
                // in its drop-down. A caption that is not there makes First throw.
                item = items.Cast<ToolStripItem>().First(i => i.Text == caption);
                // An item with no drop-down leaves items null, so it can only be the last caption.
                items = (item as ToolStripMenuItem)?.DropDownItems;
            }
            item.PerformClick();
        }

        // The binder as shown: each item's path, in order.
        private static IEnumerable<string> Binder(Form form) => Paths(((TreeView)WriterTests.All(form).OfType<TreeList>().Single()).Nodes);

        /// <summary>
        /// Lists the nodes depth first, each node before its children. FullPath joins the captions
        /// with the tree's separator, for example "Voyage\Part One\Chapter".
        /// </summary>
        private static IEnumerable<string> Paths(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n.FullPath }.Concat(Paths(n.Nodes)));

        // Gives the command, answering the dialogs it opens one after the other: a question or a
        // file dialog gets the next answer (null keeps what it offers; none left cancels it), a
        // folder dialog OK. The messages shown are closed and returned; Mono's message box draws
        // its text, which it keeps in msgbox_text.
        private static List<string> Run(Action command, params string[] answers)
        {
            var messages = new List<string>();
            var handled = new HashSet<Form>();
            var next = 0;
            // A WinForms timer ticks on the UI thread, and it keeps ticking inside a modal
            // dialog's nested message loop. That is how dialogs get answered while command() is
            // still blocked.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Takes the newest modal form not yet handled. The handled set makes each
                    // dialog get acted on only once, even if it stays open for several ticks.
                    var dialog = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Modal && !handled.Contains(f));
                    if (dialog == null)
                        return;
                    handled.Add(dialog);
                    // Matches the exact type ComboBox and takes the highest one, which is the box
                    // that gets the answer.
                    var box = WriterTests.All(dialog).Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).FirstOrDefault();
                    // Only the message box has a msgbox_text field. Its text is recorded, and the
                    // box is then closed below.
                    if (dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog) is string message)
                        messages.Add(message);
                    else if (box == null || next < answers.Length)
                    {
                        // For example, the bookmark command gets "Tides" in its first dialog and
                        // the address in its second. A null answer keeps the text the box already
                        // offers.
                        if (box != null)
                            box.Text = answers[next++] ?? box.Text;
                        // Accepts the dialog with whichever of OK, Save or Open it has.
                        WriterTests.All(dialog).OfType<Button>().First(b => b.Text == "OK" || b.Text == "Save" || b.Text == "Open").PerformClick();
                        return;
                    }
                    // Reached for message boxes, and for dialogs with a combo box once the answers
                    // run out, which cancels them.
                    dialog.Close();
                };
                // The timer starts before the command, so its very first dialog is caught.
                timer.Start();
                command();
            }
            // Returns the messages in the order they were shown; the timer is disposed when the
            // using block ends.
            return messages;
        }

        /// <summary>
        /// Loads the app settings, changes them and saves them. The tests call this before starting
        /// the writer.
        /// </summary>
        private static void ChangeSettings(Action<AppSettings> change)
        {
            var service = new SettingsService();
            var settings = service.LoadAppSettings();
            change(settings);
            service.SaveAppSettings(settings);
        }

        /// <summary>
        /// Reads the count saved in the project's .scribbler file, not the one shown on screen.
        /// </summary>
        private static string WordCount(string atomicFile)
        {
            var file = new AtomicFile();
            file.Load(atomicFile);
            return file.WordCount;
        }

        [Fact]
        public void FoldersDocumentsNotesFilesBookmarksAndImportsAreAddedToTheBinder()
        {
            // The new project holds Voyage with Departure, Fragments with Idea and Plan, and
            // Research.
            var file = WriterTests.NewProject(out _);
            var folder = ProjectTests.NewFolder();
            File.WriteAllText(Path.Combine(folder, "map.png"), "png");
            File.WriteAllText(Path.Combine(folder, "Letter.txt"), "Dear sea.");
            var form = WriterTests.Start(file);
            // Under the selected section root or folder, else beside the selected item.
            WriterTests.Select(form, "Voyage", false);
            // The new folder becomes the selection, so the items added after it go under or beside
            // it, inside Part One.
            Run(() => Menu(form, "Add", "Folder..."), "Part One");
            Run(() => Menu(form, "Add", "Document..."), "Chapter");
            Run(() => Menu(form, "Add", "Note..."), "Aside");
            Run(() => Menu(form, "Add", "File..."), Path.Combine(folder, "map.png"));
            // The bookmark takes two answers in turn: its name, then its address.
            Run(() => Menu(form, "Add", "Bookmark..."), "Tides", "https://tides.example/");
            Run(() => Menu(form, "Add", "Import..."), Path.Combine(folder, "Letter.txt"));
            var binder = new[]
            {
                "Voyage", @"Voyage\Departure", @"Voyage\Part One", @"Voyage\Part One\Chapter", @"Voyage\Part One\Aside", @"Voyage\Part One\map",
                @"Voyage\Part One\Tides", @"Voyage\Part One\Letter", "Fragments", @"Fragments\Idea", @"Fragments\Plan", "Research"
            };
            // The expected list follows Paths' depth-first order, with each item under Voyage\Part
            // One in the order it was added.
            Assert.Equal(binder, Binder(form));
            Assert.Equal("Letter", WriterTests.Selected(form));
            form.Close();

            // Reopening must show the same binder, proving every addition was saved.
            form = WriterTests.Start(file);
            Assert.Equal(binder, Binder(form));
            WriterTests.Select(form, "Letter");
            Assert.Equal("Dear sea.", WriterTests.Editor(WriterTests.Tabs(form).SelectedTab).Text);
            form.Close();
            var items = Service.GetAllItems(ItemSection.Book);
            // The added file is copied with its contents unchanged.
            Assert.Equal("png", File.ReadAllText(Service.GetFileName(items.Single(i => i.Caption == "map"))));
            Assert.Equal("https://tides.example/", Service.GetBookmark(items.Single(i => i.Caption == "Tides").ID));
        }

        [Fact]
        public void BinderItemsAreReorderedRenamedMovedMarkedAndDeletedToTheTrash()
        {
            var file = WriterTests.NewProject(out var departure);
            Service.CreateDocument(ItemSection.Book, "Return", departure.ParentId, 1);
            Service.CreateFolder(ItemSection.Book, "Part One", departure.ParentId, 2);
            Service.CreateDocument(ItemSection.Book, "Draft", departure.ParentId, 3);
            var plan = Service.GetAllItems(ItemSection.Fragments).Single(i => i.Caption == "Plan");
            var form = WriterTests.Start(file);
            WriterTests.Select(form, "Plan", false);
            Menu(form, "Arrange", "Move Up");
            // The item moved is the same item at its new place.
            Assert.Contains(plan, new HashSet<TreeItemViewModel>(Service.GetAllItems(ItemSection.Fragments)));
            WriterTests.Select(form, "Idea", false);
            // Marking as a copy adds " (copy)" to the caption.
            Menu(form, "Arrange", "Mark as Copy");
            WriterTests.Select(form, "Departure", false);
            Run(() => Menu(form, "Arrange", "Rename..."), "Arrival");
            WriterTests.Select(form, "Return", false);
            // The move dialog offers destinations as paths joined with " / ".
            Run(() => Menu(form, "Arrange", "Move To..."), "Voyage / Part One");
            WriterTests.Select(form, "Arrival", false);
            Run(() => Menu(form, "Arrange", "Move To..."), "Research");
            WriterTests.Select(form, "Draft", false);
            // Delete sends the item to the trash without any dialog.
            Menu(form, "Arrange", "Delete");
            // Show Trash tells its contents in a message.
            Assert.Equal(new[] { "In the trash:\nDraft" }, Run(() => Menu(form, "Arrange", "Show Trash")));
            var binder = new[] { "Voyage", @"Voyage\Part One", @"Voyage\Part One\Return", "Fragments", @"Fragments\Plan", @"Fragments\Idea (copy)", "Research", @"Research\Arrival" };
            Assert.Equal(binder, Binder(form));
            form.Close();

            form = WriterTests.Start(file);
            Assert.Equal(binder, Binder(form));
            form.Close();
        }

        [Fact]
        public void AnItemMovedUnderAnotherStaysLastThereWhenTheProjectIsReopened()
        {
            var file = WriterTests.NewProject(out var departure);
            // Part One is created at position 1, next to Departure.
            Service.CreateFolder(ItemSection.Book, "Part One", departure.ParentId, 1);
            var form = WriterTests.Start(file);
            WriterTests.Select(form, "Departure", false);
            Run(() => Menu(form, "Arrange", "Move To..."), "Voyage / Part One");
            // The items left under Voyage start at position 1: Idea goes after them all the same.
            WriterTests.Select(form, "Idea", false);
            Run(() => Menu(form, "Arrange", "Move To..."), "Voyage");
            form.Close();

            form = WriterTests.Start(file);
            // After reopening, the order comes from the positions saved in the database.
            Assert.Equal(new[] { "Voyage", @"Voyage\Part One", @"Voyage\Part One\Departure", @"Voyage\Idea", "Fragments", @"Fragments\Plan", "Research" }, Binder(form));
            form.Close();
        }

        [Fact]
        public void TextFoundInTheProjectIsListedAndOpensSelected()
        {
            var file = WriterTests.NewProject(out var departure);
            BookServiceTests.Write(departure, "Calm water.\nThe boats came in.");
            BookServiceTests.Write(Service.GetAllItems(ItemSection.Fragments).Single(i => i.Caption == "Idea"), "More boats.");
            var form = WriterTests.Start(file);
            // Matches raise no message box.
            Assert.Empty(Run(() => WriterTests.Click(form, "Find"), "boats"));
            var results = WriterTests.All(form).OfType<ListBox>().Single();
            // Each match is listed as the item's caption followed by the line it was found in.
            Assert.Equal(new[] { "Departure: The boats came in.", "Idea: More boats." }, results.Items.Cast<string>());
            Assert.Equal("boats", Service.GetFindInFilesHistory().First());

            results.SelectedIndex = 0;
            WriterTests.Raise(results, "OnDoubleClick", EventArgs.Empty);
            var editor = WriterTests.Editor(WriterTests.Tabs(form).SelectedTab);
            // "Calm water." and its newline make 12 characters, and "The " makes 4 more, so the
            // match starts at 16.
            Assert.Equal((16, "boats"), (editor.SelectionStart, editor.SelectedText));
            results.SelectedIndex = 1;
            WriterTests.Raise(results, "OnDoubleClick", EventArgs.Empty);
            // Idea is a fragment, so it opens as a note and not in a tab.
            editor = WriterTests.Editor(WriterTests.Note(form, "Idea"));
            // "More " is 5 characters.
            Assert.Equal((5, "boats"), (editor.SelectionStart, editor.SelectedText));
            form.Close();
        }

        [Fact]
        public void FindSearchesWhatIsTypedAndTellsWhenNothingIsFound()
        {
            var form = WriterTests.Start(WriterTests.NewProject(out _));
            WriterTests.Select(form, "Departure");
            // The typed text starts in lower case but is listed below as "A whale", capitalised.
            WriterTests.Type(WriterTests.Editor(WriterTests.Tabs(form).SelectedTab), "a whale");
            Run(() => WriterTests.Click(form, "Find"), "whale");
            var results = WriterTests.All(form).OfType<ListBox>().Single();
            Assert.Equal(new[] { "Departure: A whale" }, results.Items.Cast<string>());
            // A search with no match shows a message and empties the result list.
            Assert.Equal(new[] { "\"kraken\" was not found." }, Run(() => WriterTests.Click(form, "Find"), "kraken"));
            Assert.Empty(results.Items);
            form.Close();
        }

        [Fact]
        public void WordCountsAreShownAndWrittenToTheProjectAlsoOnClosing()
        {
            var file = WriterTests.NewProject(out var departure);
            // Yesterday one word was counted: today's are written against it.
            AtomicDb.Update.WorkStats(DateTime.Today.AddDays(-1).Ticks, 1, 5, 0, 0);
            var form = WriterTests.Start(file);
            WriterTests.Select(form, "Departure");
            var editor = WriterTests.Editor(WriterTests.Tabs(form).SelectedTab);
            // "one two three" is 3 words and 3 + 1 + 3 + 1 + 5 = 13 characters.
            WriterTests.Type(editor, "one two three");
            var message = Run(() => WriterTests.Click(form, "Word Count")).Single();
            Assert.StartsWith("The manuscript: 3 words, 13 characters.\n\n", message);
            // Today's line counts 3 − 1 = 2 written against yesterday's total, and 3 in all.
            Assert.Contains(": 2 written, 3 in all\n", message);
            Assert.EndsWith(": 1 written, 1 in all", message);
            // The command also writes the count into the .scribbler file.
            Assert.Equal("3", WordCount(file));

            WriterTests.Type(editor, " four");
            form.Close();
            // Closing the form saves the new count of 4.
            Assert.Equal("4", WordCount(file));
            // Closing also leaves exactly one backup of the scene, named after its ID.
            Assert.Single(Directory.GetFiles(Book.GetInstance().SceneBackupFolder, departure.ID + "_*.rtf"));
        }

        [Fact]
        public void ChartsAreEditedOpenedOnlineAndDeleted()
        {
            var file = WriterTests.NewProject(out _);
            // Disposing the web service at the end of the using block stops it.
            using (StartWebServices(out var address))
            {
                var form = WriterTests.Start(file);
                // This month's chart is made and offered first.
                Assert.Empty(Run(() => WriterTests.Click(form, "Charts"), null, "Edit Details", "Spring push", "30000"));
                var chart = Service.GetAllCharts().Single();
                Assert.Equal(("Spring push", 30000), (chart.Title, chart.WordTarget));

                Assert.Empty(Run(() => WriterTests.Click(form, "Charts"), "Spring push", "Open Online"));
                // Opening online hands the chart's address, with its UniqueId, to xdg-open.
                Assert.Equal(address + "/Writer/Charts/?chart=" + chart.UniqueId, Opened());
                Assert.Equal(new[] { "Chart deleted." }, Run(() => WriterTests.Click(form, "Charts"), "Spring push", "Delete"));
                Assert.False(Service.ActiveChartsExist());
                form.Close();
            }
        }

        [Fact]
        public void AChartTheServiceDoesNotTakeIsToldOf()
        {
            var file = WriterTests.NewProject(out _);
            // An address where nothing answers.
            StartWebServices(out _).Dispose();
            var form = WriterTests.Start(file);
            // Opening online fails, and the failure is shown in a message.
            Assert.NotEmpty(Run(() => WriterTests.Click(form, "Charts"), null, "Open Online").Single());
            // Nor deleted: it stays.
            Assert.NotEmpty(Run(() => WriterTests.Click(form, "Charts"), null, "Delete").Single());
            Assert.True(Service.ActiveChartsExist());
            form.Close();
        }

        [Fact]
        public void TheProjectIsBackedUpToTheChosenFolder()
        {
            var file = WriterTests.NewProject(out var departure);
            var folder = ProjectTests.NewFolder();
            // The backup folder is set before the writer starts.
            ChangeSettings(s => s.BackupFolder = folder);
            var form = WriterTests.Start(file);
            var message = Run(() => WriterTests.Click(form, "Backup")).Single();
            var zip = Directory.GetFiles(folder, "*.zip").Single();
            Assert.Equal("The project is backed up to " + zip, message);
            using (var archive = ZipFile.OpenRead(zip))
                Assert.Contains($"Documents/{departure.ID}.rtf", archive.Entries.Select(e => e.FullName));
            // No automatic backup unless it is set.
            form.Close();
            // AutoBackup is not set, so closing adds no second zip.
            Assert.Single(Directory.GetFiles(folder, "*.zip"));
        }

        [Fact]
        public void TheAutomaticBackupOnClosingIsMadeOnceADay()
        {
            var file = WriterTests.NewProject(out _);
            var folder = ProjectTests.NewFolder();
            // Sets four settings at once with a tuple assignment, leaving AutoBackupLocation
            // empty.
            ChangeSettings(s => (s.BackupFolder, s.AutoBackup, s.AutoBackupOncePerDay, s.AutoBackupLocation) = (folder, true, true, string.Empty));
            WriterTests.Start(file).Close();
            // The second session closes on the same day, so a once-a-day backup must not make a
            // second zip.
            Thread.Sleep(1000);
            WriterTests.Start(file).Close();
            // AutoBackup is turned off again so that closings in other tests make no backups.
            ChangeSettings(s => s.AutoBackup = false);
            Assert.Single(Directory.GetFiles(folder, "*.zip"));
        }

        [Fact]
        public void DocumentsAreExportedAsOneAndADocumentIsSavedAsAFile()
        {
            var file = WriterTests.NewProject(out var departure);
            // Return is created at position 1, after Departure, with text of its own.
            BookServiceTests.Write(Service.CreateDocument(ItemSection.Book, "Return", departure.ParentId, 1), "Home again.");
            var folder = ProjectTests.NewFolder();
            var form = WriterTests.Start(file);
            WriterTests.Select(form, "Departure");
            WriterTests.Type(WriterTests.Editor(WriterTests.Tabs(form).SelectedTab), "we sail");
            Assert.Empty(Run(() => WriterTests.Click(form, "Export"), Path.Combine(folder, "Voyage.rtf")));
            var server = new RichEditDocumentServer();
            server.LoadDocument(Path.Combine(folder, "Voyage.rtf"), DocumentFormat.Rtf);
            // Both documents are joined in binder order, one paragraph each, and the typed text
            // comes out capitalised.
            Assert.Equal("We sail\nHome again.", server.Text);

            WriterTests.Select(form, "Return", false);
            // Save As applies to the item selected in the binder, here saved as plain text.
            Assert.Empty(Run(() => Menu(form, "Save As..."), Path.Combine(folder, "Return.txt")));
            Assert.Equal("Home again.", File.ReadAllText(Path.Combine(folder, "Return.txt")));
            // The folder used for saving is kept as the export folder in the app settings.
            Assert.Equal(folder, new SettingsService().LoadAppSettings().ExportFolder);
            form.Close();
        }

        [Fact]
        public void AnAddedFileOrABookmarkOpensOutsideTheProgram()
        {
            var file = WriterTests.NewProject(out _);
            // The research section's root is its only item.
            var research = Service.GetAllItems(ItemSection.Research).Single().ID;
            var source = Path.Combine(ProjectTests.NewFolder(), "map.png");
            File.WriteAllText(source, "png");
            Service.AddFile(ItemSection.Research, research, 0, source);
            // The address has a query with '&', which must reach xdg-open as one unchanged
            // argument.
            Service.AddBookMark(ItemSection.Research, "Tides", research, 1, "https://tides.example/?a=1&b=2");
            var form = WriterTests.Start(file);
            WriterTests.Select(form, "map");
            // Selecting the file opens the project's copy of it, which has the original's
            // contents.
            Assert.Equal("png", File.ReadAllText(Opened()));
            WriterTests.Select(form, "Tides");
            Assert.Equal("https://tides.example/?a=1&b=2", Opened());
            // Neither item opens a tab of its own.
            Assert.Equal(new[] { "Start Page" }, WriterTests.Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));
            form.Close();
        }

        [Fact]
        public void UpdatesAreCheckedOnStartWhenDueAndWhenAsked()
        {
            // The web service serves this file as the updates feed.
            var updates = Path.Combine(ProjectTests.NewFolder(), "atomicUpdates.json");
            // Versions compare by number: 8.10 comes after 8.8.
            File.WriteAllText(updates, "{\"Version\":\"8.10\",\"Description\":\"Faster find.\"}");
            var file = WriterTests.NewProject(out _);
            using (StartWebServices(out _, updates))
            {
                // A last check six days ago is old enough for the check to be due at start.
                ChangeSettings(s => s.LastUpdatedDate = DateTime.Now.AddDays(-6).ToShortDateString());
                Form form = null;
                // The message appears while the form is starting, so Start itself runs inside Run
                // and the form is kept from within the lambda.
                Assert.Equal(new[] { "Version 8.10 is out.\n\nFaster find." }, Run(() => form = WriterTests.Start(file)));
                form.Close();
                // Checked today: not due, but asked for.
                Assert.Empty(Run(() => form = WriterTests.Start(file)));
                Assert.Equal(new[] { "Version 8.10 is out.\n\nFaster find." }, Run(() => WriterTests.Click(form, "Check for Updates")));

                // The feed now offers the program's own version, which counts as up to date.
                File.WriteAllText(updates, "{\"Version\":\"8.8\",\"Description\":\"This one.\"}");
                Assert.Equal(new[] { "This is the latest version." }, Run(() => WriterTests.Click(form, "Check for Updates")));
                form.Close();
            }
        }

        [Fact]
        public void SpellingListsTheWordsNeitherTheProjectsDictionaryNorTheUsersOwnHold()
        {
            // The user's own dictionary in the app data folder holds the word "Ixteto".
            File.WriteAllText(GeneralHelper.GetOsFolder(OsFolders.AppDataAs) + "custom.dic", "Ixteto\n");
            var file = WriterTests.NewProject(out _);
            var settings = new SettingsService().LoadProjectSettings();
            // The project is set to the en-GB dictionary.
            settings.SpellingDictionary = "en-GB";
            new SettingsService().SaveProjectSettings(settings);
            var form = WriterTests.Start(file);
            WriterTests.Select(form, "Departure");
            WriterTests.Type(WriterTests.Editor(WriterTests.Tabs(form).SelectedTab), "Ixteto colour color colur");
            // "Ixteto" is taken from the user's dictionary and "colour" from en-GB. "color" and
            // "colur" are listed in the order they were typed.
            Assert.Equal(new[] { "Not in the dictionary: color, colur" }, Run(() => WriterTests.Click(form, "Spelling")));
            form.Close();
        }
    }
}
