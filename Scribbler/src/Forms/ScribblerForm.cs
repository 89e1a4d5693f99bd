/*
 * The writer's main window: the ribbon (a project page and a word-processor page), the binder tree
 * of the open project, the document tabs with the start page (RichEditPages) and the notes area
 * (NotePanels). It opens the project it is given and restores its open tabs and notes; closing
 * saves every page and note, writes the word count and the settings, makes the automatic backup
 * and frees the project's lock. The project page and the binder's menu hold the project's
 * commands; found text is listed under the tabs.
 */
using AtomicBiz;
using AtomicBiz.View_Models;
using Atomic.Api.Stats;
using AtomicService.Implementation;
using AtomicService.Interface;
using Core.Common;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Scribbler.ApiCalls;
using Scribbler.Code;
using Scribbler.Code.Common;
using Scribbler.Code.Interfaces;
using Scribbler.Code.Notes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Scribbler.Forms
{
    /// <summary>
    /// SearchResult and SearchProgress are the IProgressView members. Find passes this form to
    /// PerformSearch, and every result that arrives through SearchResult goes into _found and the
    /// results list.
    /// </summary>
    public class ScribblerForm : XtraForm, IProgressView
    {
        private readonly IBookService _bookService = new BookService();
        private readonly ISettingsService _settingsService = new SettingsService();
        private readonly AppSettings _appSettings;
        private ProjectSettings _projectSettings;
        /// <summary>
        /// Null until OpenProject succeeds and set back to null when the form closes. The project
        /// page's and binder's handlers read it, which is why those controls are disabled while no
        /// project is open.
        /// </summary>
        private ScribblerViewModel _project;
        private readonly RibbonControl _ribbon = new RibbonControl();
        private readonly RibbonPage _projectPage = new RibbonPage("Project");
        private readonly RibbonPage _wordProcessorPage = new RibbonPage("Word Processor");
        private readonly TreeList _tree = new TreeList { Dock = DockStyle.Left, Width = 220 };
        private readonly TreeListColumn _captionColumn = new TreeListColumn { Name = "Caption" };
        private readonly XtraTabControl _tabs = new XtraTabControl { Dock = DockStyle.Fill };
        private readonly XtraTabPage _startPage = new XtraTabPage { Text = "Start Page" };
        private readonly FlowLayoutPanel _recentPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(20) };
        private readonly XtraUserControl _notesArea = new XtraUserControl { Dock = DockStyle.Right, Width = 300 };
        private readonly RichEditPages _pages;
        private readonly NotePanels _notes;
        private readonly StartPageRecentList _recentList;
        private readonly ListBox _results = new ListBox { Dock = DockStyle.Bottom, Height = 120, Visible = false };
        /// <summary>
        /// Kept in step with _results.Items, so the entry at index i is the one shown in row i. The
        /// double-click handler relies on this, and Find clears both together.
        /// </summary>
        private readonly List<SearchItemViewModel> _found = new List<SearchItemViewModel>();
        private readonly SharedDictionaryStorage _dictionaries = new SharedDictionaryStorage();
        /// <summary>
        /// One checker for the whole window. OpenProject loads the project's dictionary into it and
        /// hands it to every page and note.
        /// </summary>
        private readonly SpellChecker _spellChecker = new SpellChecker();

        public ScribblerForm(AppSettings appSettings, string atomicFile)
        {
            _appSettings = appSettings;
            Text = AtomicConst.NewAtomicName;
            Bounds = appSettings.Size;
            WindowState = appSettings.Maximised ? FormWindowState.Maximized : FormWindowState.Normal;
            // The bar controller lives on the static helper, so SwitchRibbon, Zoom and
            // CheckSpelling all reach the active editor through this one object.
            WordProcessorHelper.RichEditBarController = new RichEditBarController();
            // Documents and notes keep separate font defaults, each taken from the app settings.
            _pages = new RichEditPages(this, _tabs, _ribbon) { PrintLayout = appSettings.PrintLayout };
            _pages.UpdateFont(appSettings.DefaultFont, appSettings.DefaultFontSize);
            _notes = new NotePanels(this, _notesArea, new DockManager(_notesArea), _ribbon);
            _notes.UpdateFont(appSettings.DefaultFontNotes, appSettings.DefaultFontSizeNotes);
            _recentList = new StartPageRecentList(this);

            AddItem(_projectPage, "Start Page", ShowStartPage);
            AddItem(_projectPage, "Find", Find);
            AddItem(_projectPage, "Word Count", ShowWordCount);
            AddItem(_projectPage, "Charts", Charts);
            AddItem(_projectPage, "Backup", Backup);
            AddItem(_projectPage, "Export", () =>
            {
                // Exports the children of the Content section's Book root as one document.
                // SaveFile returns null on Cancel, which skips the export, and it has already
                // saved the open pages when it returns a file.
                if (SaveFile(_project.BookName) is string file && !_bookService.SingleDocumentExport(file, _bookService.GetChildItems(_project.ContentTree.First(i => i.ItemType == ItemType.Book), _project.ContentTree)))
                    Tell("The documents could not be exported.");
            });
            AddItem(_projectPage, "Check for Updates", () => CheckForUpdates(true));
            AddItem(_projectPage, "Spelling", CheckSpelling);
            AddItem(_wordProcessorPage, "Save", DoSave);
            // Acts on the item selected in the binder, not on the tab that is showing.
            AddItem(_wordProcessorPage, "Close", () => CloseItem(FocusedItem));
            AddItem(_wordProcessorPage, "Zoom In", () => Zoom(WordProcessorHelper.ZoomType.Increment));
            AddItem(_wordProcessorPage, "Zoom Out", () => Zoom(WordProcessorHelper.ZoomType.Decrement));
            AddItem(_wordProcessorPage, "Print Layout", () => _pages.UpdatePrintLayout(!_pages.PrintLayout));
            AddItem(_wordProcessorPage, "Font for New Pages", ChooseFont);
            // Both collections are given the binder's selected item, whatever its type.
            AddItem(_wordProcessorPage, "A4 Page", () =>
            {
                _pages.SetDefaultsForRichEdit(FocusedItem);
                _notes.SetDefaultsForRichEdit(FocusedItem);
            });
            AddItem(_wordProcessorPage, "Paragraph", EditParagraphDefaults);
            _ribbon.TabPages.Add(_projectPage);
            _ribbon.TabPages.Add(_wordProcessorPage);

            _tree.Columns.Add(_captionColumn);
            var add = new ToolStripMenuItem("Add");
            // Each Add entry hands AddToBinder a factory that returns the created item, or null
            // when the prompt or dialog is cancelled; null leaves the binder as it was.
            add.DropDownItems.Add("Folder...", null, (sender, e) => AddToBinder((parent, position) => Ask("Name of the new folder") is string name ? _bookService.CreateFolder(parent.ItemSection, name, parent.ID, position) : null));
            add.DropDownItems.Add("Document...", null, (sender, e) => AddToBinder((parent, position) => Ask("Name of the new document") is string name ? _bookService.CreateDocument(parent.ItemSection, name, parent.ID, position) : null));
            add.DropDownItems.Add("Note...", null, (sender, e) => AddToBinder((parent, position) => Ask("Name of the new note") is string name ? _bookService.CreateNote(parent.ItemSection, name, parent.ID, position) : null));
            add.DropDownItems.Add("File...", null, (sender, e) => AddToBinder((parent, position) => OpenFile(_appSettings.AddFileFolder, "All files|*.*") is string file ? _bookService.AddFile(parent.ItemSection, parent.ID, position, file) : null));
            // A bookmark needs two answers, and cancelling either one creates nothing. The address
            // box starts with the scheme already typed.
            add.DropDownItems.Add("Bookmark...", null, (sender, e) => AddToBinder((parent, position) => Ask("Name of the bookmark") is string name && Ask("Address of " + name, "https://") is string url ? _bookService.AddBookMark(parent.ItemSection, name, parent.ID, position, url) : null));
            add.DropDownItems.Add("Import...", null, (sender, e) => AddToBinder((parent, position) => OpenFile(_appSettings.ImportFolder, "Documents (*.rtf, *.txt)|*.rtf;*.txt") is string file ? _bookService.ImportDocument(parent.ItemSection, file, parent.ID) : null));
            var arrange = new ToolStripMenuItem("Arrange");
            arrange.DropDownItems.Add("Rename...", null, (sender, e) => RenameItem());
            arrange.DropDownItems.Add("Delete", null, (sender, e) => DeleteItem());
            arrange.DropDownItems.Add("Show Trash", null, (sender, e) =>
            {
                var trash = _bookService.GetTrashedItems();
                Tell(trash.Count == 0 ? "The trash is empty." : "In the trash:\n" + string.Join("\n", trash.Select(i => i.Caption)));
            });
            arrange.DropDownItems.Add("Move Up", null, (sender, e) => MoveUp());
            arrange.DropDownItems.Add("Move To...", null, (sender, e) => MoveItem());
            arrange.DropDownItems.Add("Mark as Copy", null, (sender, e) => MarkAsCopy());
            _tree.ContextMenuStrip = new ContextMenuStrip();
            _tree.ContextMenuStrip.Items.AddRange(new ToolStripItem[] { add, arrange });
            _tree.ContextMenuStrip.Items.Add("Save As...", null, (sender, e) =>
            {
                var item = FocusedItem;
                if (item != null && (item.ItemType == ItemType.Scene || item.ItemType == ItemType.Note) && SaveFile(item.Caption) is string file && !_bookService.SaveAs(file, item))
                    Tell("The document could not be saved.");
            });
            // A right click makes the clicked node the selected one before the menu opens.
            _tree.NodeMouseClick += (sender, e) =>
            {
                if (e.Button == MouseButtons.Right)
                    _tree.SelectedNode = e.Node;
            };
            // The selected row's index is used directly as an index into _found.
            _results.DoubleClick += (sender, e) =>
            {
                if (_results.SelectedIndex >= 0)
                    ShowFound(_found[_results.SelectedIndex]);
            };
            _tree.DoubleClick += (sender, e) =>
            {
                if (FocusedItem != null)
                    PageOpenAction(FocusedItem);
            };
            _startPage.Controls.Add(_recentPanel);
            // Choosing a document tab makes it the active editor. The start page, or any tab that
            // is not a document, switches the ribbon to the project page.
            _tabs.SelectedIndexChanged += (sender, e) =>
            {
                var page = _pages.GetPage(_tabs.SelectedTabPage);
                if (page != null)
                    _pages.WordProcessorActive(page);
                else
                    SwitchRibbon(SwitchRibbonAction.Project);
            };
            // Docked controls are laid out from the last one added to the first. The ribbon
            // therefore takes the top, the tree the left, the notes the right and the results the
            // bottom, and the tabs, added first, fill what is left.
            Controls.Add(_tabs);
            Controls.Add(_results);
            Controls.Add(_notesArea);
            Controls.Add(_tree);
            Controls.Add(_ribbon);

            if (atomicFile != null)
                OpenProject(atomicFile);
            // When no file is given, or the project fails to open, _project stays null and both
            // the project page and the binder stay disabled.
            _projectPage.Enabled = _tree.Enabled = _project != null;
        }

        /// <summary>
        /// Null when no node is focused or when the node's record is not a TreeItemViewModel.
        /// </summary>
        private TreeItemViewModel FocusedItem => _tree.GetDataRecordByNode(_tree.FocusedNode) as TreeItemViewModel;

        /// <summary>
        /// Every item of the three sections in one sequence; it needs an open project.
        /// </summary>
        private IEnumerable<TreeItemViewModel> AllItems => _project.ContentTree.Concat(_project.FragmentsTree).Concat(_project.ResearchTree);

        /// <summary>
        /// Any section other than Fragments and Research maps to the Content list.
        /// </summary>
        private List<TreeItemViewModel> SectionList(ItemSection section) =>
            section == ItemSection.Fragments ? _project.FragmentsTree : section == ItemSection.Research ? _project.ResearchTree : _project.ContentTree;

        private static void AddItem(RibbonPage page, string caption, Action action)
        {
            var item = new BarButtonItem { Caption = caption };
            item.ItemClick += (sender, e) => action();
            page.AddItem(item);
        }

        /// <summary>
        /// Opens the project unless it is inside an archive, open elsewhere or of a version that
        /// cannot be brought up to date; then shows its binder and start page and reopens the
        /// tabs and notes that were open.
        /// </summary>
        private void OpenProject(string atomicFile)
        {
            // The checks run in order and stop at the first problem: archive, lock, open, then
            // database version.
            string problem = null;
            if (ZipHelper.IsProjectAnArchive(atomicFile))
                problem = "The project is inside a zip or rar folder. Extract it, then open it from there.";
            else if (_bookService.IsBookLocked(atomicFile, true))
                problem = "The project is open in another window.";
            else if (!_bookService.OpenBook(atomicFile))
                problem = "The project could not be opened.";
            else
            {
                var status = _bookService.DoBookVersionCheckAndUpdate(atomicFile);
                // Relies on the enum's order: every status from MajorVersionUpdateFailed upward
                // counts as a failure, and the lock file is deleted before giving up.
                if (status >= VersionStatus.MajorVersionUpdateFailed)
                {
                    _bookService.DeleteLockFile();
                    problem = $"The project's database could not be brought up to date ({status}).";
                }
            }
            if (problem != null)
            {
                XtraMessageBox.Show(problem, AtomicConst.NewAtomicName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Read only after the book has opened. The autocorrect flags are static on
            // WordProcessorHelper, so they apply to every editor at once.
            _projectSettings = _settingsService.LoadProjectSettings();
            WordProcessorHelper.UseAutoCorrect = _projectSettings.AutoCorrect;
            WordProcessorHelper.CapitaliseFirstLetter = _projectSettings.CapitaliseFirstLetter;
            _bookService.LoadCustomDictionary(_dictionaries, _projectSettings.SpellingDictionary, _spellChecker);
            _pages.SpellChecker = _notes.SpellChecker = _spellChecker;
            _project = _bookService.GetProjectData();
            Text = $"{_project.BookName} - {AtomicConst.NewAtomicName}";
            RefreshTree();
            if (_appSettings.ShowStartPage)
                _tabs.TabPages.Add(_startPage);
            RebuildStartPage();

            // Documents first, then notes. Each is reopened with appLoading set, so the saved
            // recent list keeps its order, and an id no longer in the binder is skipped.
            foreach (var id in _projectSettings.OpenItems.Concat(_projectSettings.OpenNotes))
            {
                var item = AllItems.FirstOrDefault(i => i.ID == id);
                if (item != null)
                    PageOpenAction(item, true);
            }
            // The active tab is restored last, so it wins over the tab each reopened page
            // selected.
            _notes.SetExpandedNote(_projectSettings.ExpandedNote);
            var active = _pages.GetPage(_projectSettings.ActiveItemId);
            if (active != null)
                _tabs.SelectedTab = active.TabPage;
        }

        /// <summary>
        /// The binder shows the project's sections as they are now, with the same item selected.
        /// </summary>
        private void RefreshTree()
        {
            // The focused item is read before the nodes are cleared. The rebuilt nodes hold the
            // same view-model objects, so MakeMeActive finds it again by reference.
            var focused = FocusedItem;
            _tree.Nodes.Clear();
            foreach (var section in new[] { _project.ContentTree, _project.FragmentsTree, _project.ResearchTree })
                AddNodes(_tree.Nodes, section, section.Where(i => i.ItemType == ItemType.Book));
            _tree.ExpandAll();
            if (focused != null)
                MakeMeActive(focused);
        }

        private void AddNodes(TreeListNodes nodes, List<TreeItemViewModel> section, IEnumerable<TreeItemViewModel> items)
        {
            // Siblings are shown in TreePosition order, and each level is filled by recursing into
            // the items whose ParentId is this item's ID.
            foreach (var item in items.OrderBy(i => i.TreePosition))
            {
                var node = nodes.Add(item);
                // The "(copy)" suffix exists only in the binder's caption column; the item's
                // Caption is unchanged.
                node.SetValue(_captionColumn, item.IsCopy() ? item.Caption + " (copy)" : item.Caption);
                AddNodes(node.Nodes, section, section.Where(i => i.ParentId == item.ID && i.ItemType != ItemType.Book));
            }
        }

        private void RebuildStartPage()
        {
            // The recent items are rebuilt first, then the panel is refilled with a heading
            // followed by those items in list order.
            _recentList.RebuildList(_project.RecentTree);
            _recentPanel.Controls.Clear();
            _recentPanel.Controls.Add(new LabelControl { Text = "Recently opened", AutoSize = true });
            _recentPanel.Controls.AddRange(_recentList.RecentItems.ToArray());
        }

        private void ShowStartPage()
        {
            // A start page that was closed is put back as the first tab.
            if (_startPage.Parent == null)
                _tabs.TabPages.Insert(0, _startPage);
            _tabs.SelectedTab = _startPage;
        }

        /// <summary>
        /// Opens a note in the notes area and a document in a tab, or shows it if it is open; an
        /// item opened by the user goes to the top of the recent items. An added file or a
        /// bookmark opens outside the program.
        /// </summary>
        public void PageOpenAction(TreeItemViewModel item, bool appLoading = false)
        {
            // The binder's own object, so that the tree and the pages find it by reference.
            item = AllItems.FirstOrDefault(i => i.Equals(item)) ?? item;
            // A note is found by its file name. A new note with no text gets the note font, so
            // what is typed into it uses the chosen default.
            if (item.ItemType == ItemType.Note)
            {
                var note = _notes.GetNote(_bookService.GetFileName(item));
                if (note == null)
                {
                    note = _notes.CreateNewNotePanel(item);
                    if (note.RichEdit.TextLength == 0)
                        _notes.SetFontForNewNote(note);
                }
                _notes.SetExpandedNote(item.ID);
            }
            else if (item.ItemType == ItemType.Scene)
            {
                // An open page is reused by ID; otherwise a new one is made.
                var page = _pages.GetPage(item.ID) ?? _pages.CreateNewPage(item, appLoading, _tabs.SelectedTabPage == _startPage);
                _tabs.SelectedTab = page.TabPage;
                _pages.WordProcessorActive(page);
                // An empty page gets the font for new pages, in the same way an empty note does
                // above.
                if (page.RichEdit.TextLength == 0)
                    _pages.SetFontForNewPage();
            }
            else
            {
                if (item.ItemType == ItemType.File)
                    _bookService.OpenExternalFile(item);
                else if (item.ItemType == ItemType.BookmarkExt)
                    _bookService.OpenExternalBookmark(item);
                // Returning here keeps files and bookmarks out of the recent items.
                return;
            }

            // While the app is loading, the recent list stays as it was saved.
            if (!appLoading)
            {
                _bookService.UpdateRecentlyOpened(_project.RecentTree, item, AtomicAction.Open);
                RebuildStartPage();
            }
        }

        /// <summary>
        /// Shows the ribbon page for the action; a document page becomes the active page and the
        /// editor of the ribbon.
        /// </summary>
        public void SwitchRibbon(SwitchRibbonAction action, DocumentPage page = null)
        {
            // Any action other than WordProcessor shows the project page.
            _ribbon.SelectedTab = action == SwitchRibbonAction.WordProcessor ? _wordProcessorPage : _projectPage;
            if (page != null)
            {
                // The page becomes both the active page and the editor the ribbon's bar controller
                // drives.
                _pages.ActivePage = page;
                WordProcessorHelper.RichEditBarController.RichEditControl = page.RichEdit;
            }
        }

        /// <summary>
        /// Selects the item's node in the binder.
        /// </summary>
        public void MakeMeActive(TreeItemViewModel item)
        {
            // The search compares records by reference, so the item has to be the binder's own
            // object; a separate but equal copy finds nothing.
            var find = new TreeListFindByObject(item);
            _tree.NodesIterator.DoOperation(find);
            if (find.FoundNode != null)
                _tree.FocusedNode = find.FoundNode;
        }

        private void DoSave()
        {
            _pages.DoSaveAll();
            _notes.DoSaveAll();
        }

        /// <summary>
        /// Saves, then closes the item if it is open.
        /// </summary>
        private void CloseItem(TreeItemViewModel item)
        {
            // Everything is saved first, so the text is on disk before anything is closed. Then
            // the item's note or page, whichever is open, is removed.
            if (item == null)
                return;
            DoSave();
            var note = _notes.GetNote(_bookService.GetFileName(item));
            if (note != null)
            {
                _notes.RemoveNote(note.NoteDockPanel);
                note.NoteDockPanel.Close();
            }
            _pages.ClosePage(item.ID);
        }

        private void Zoom(WordProcessorHelper.ZoomType zoomType)
        {
            // The helper's zoom factor changes first, then goes to all pages and notes, and
            // finally to the view of the editor in use.
            WordProcessorHelper.UpdateZoom(zoomType);
            _pages.UpdateZoomFactor(WordProcessorHelper.ZoomFactor, true);
            _notes.UpdateZoomFactor(WordProcessorHelper.ZoomFactor, true);
            var editor = WordProcessorHelper.RichEditBarController.RichEditControl;
            if (editor != null)
                editor.ActiveView.ZoomFactor = WordProcessorHelper.ZoomFactor;
        }

        /// <summary>
        /// The font of new notes when a note is selected in the binder, else of new documents.
        /// </summary>
        private void ChooseFont()
        {
            using (var dialog = new FontDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // The assignments inside each call store the choice in the app settings as well as
                // sending it to the notes or pages.
                if (FocusedItem?.ItemType == ItemType.Note)
                    _notes.UpdateFont(_appSettings.DefaultFontNotes = dialog.Font.Name, _appSettings.DefaultFontSizeNotes = dialog.Font.Size);
                else
                    _pages.UpdateFont(_appSettings.DefaultFont = dialog.Font.Name, _appSettings.DefaultFontSize = dialog.Font.Size);
                _settingsService.SaveAppSettings(_appSettings);
            }
        }

        /// <summary>
        /// The paragraph defaults of notes when a note is selected in the binder, else of documents.
        /// </summary>
        private void EditParagraphDefaults()
        {
            // With nothing selected, the dialog edits the document defaults, the same as for a
            // Scene.
            using (var dialog = new ParagraphFrm(_appSettings, FocusedItem?.ItemType ?? ItemType.Scene))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _settingsService.SaveAppSettings(_appSettings);
            }
        }

        private void Tell(string message) => XtraMessageBox.Show(this, message, AtomicConst.NewAtomicName, MessageBoxButtons.OK, MessageBoxIcon.Information);

        /// <summary>
        /// The answer typed or chosen from the choices, or null when there is none.
        /// </summary>
        private string Ask(string question, string answer = "", IEnumerable<string> choices = null)
        {
            // An ad hoc prompt: a combo box where the user can type an answer or pick one of the
            // choices. The label is added after the box and both dock at the top, so the label
            // sits above the box.
            using (var dialog = new XtraForm { Text = question, Width = 420, Height = 130, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                var box = new ComboBox { Dock = DockStyle.Top, Text = answer };
                box.Items.AddRange((choices ?? Enumerable.Empty<string>()).ToArray<object>());
                var ok = new SimpleButton { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                dialog.Controls.AddRange(new Control[] { box, new LabelControl { Text = question, Dock = DockStyle.Top }, ok });
                dialog.AcceptButton = ok;
                // Trimmed. Closing the window, or an answer of only spaces, gives null.
                return dialog.ShowDialog(this) == DialogResult.OK && box.Text.Trim().Length > 0 ? box.Text.Trim() : null;
            }
        }

        private string OpenFile(string folder, string filter)
        {
            using (var dialog = new OpenFileDialog { InitialDirectory = folder, Filter = filter })
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>
        /// A file to export to, in the export folder and format last used; open pages are saved
        /// first.
        /// </summary>
        private string SaveFile(string name)
        {
            // FilterIndex starts at 1, so a stored 1 means rtf and 2 means txt. The choice and the
            // folder are saved as soon as OK is pressed, before the caller uses the file.
            using (var dialog = new SaveFileDialog { InitialDirectory = _appSettings.ExportFolder, FileName = name, Filter = "Rich Text (*.rtf)|*.rtf|Plain Text (*.txt)|*.txt", FilterIndex = _appSettings.ExportExtension })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return null;
                _appSettings.ExportFolder = Path.GetDirectoryName(dialog.FileName);
                _appSettings.ExportExtension = dialog.FilterIndex;
                _settingsService.SaveAppSettings(_appSettings);
                // The open pages are saved, so whatever reads the chosen file afterwards gets
                // current text.
                DoSave();
                return dialog.FileName;
            }
        }

        /// <summary>
        /// The new item goes under the binder's selected folder or section, or beside its selected
        /// item, after the others there.
        /// </summary>
        private void AddToBinder(Func<TreeItemViewModel, int, TreeItemViewModel> create)
        {
            // With nothing selected, the new item goes under the Content section's Book root.
            var selected = FocusedItem ?? _project.ContentTree.First(i => i.ItemType == ItemType.Book);
            var list = SectionList(selected.ItemSection);
            // A Book or Folder is the parent itself. Any other item passes its own parent on, so
            // the new item lands beside it.
            var parent = selected.ItemType == ItemType.Book || selected.ItemType == ItemType.Folder ? selected : list.First(i => i.ID == selected.ParentId);
            var item = create(parent, NextPosition(list, parent));
            if (item == null)
                return;
            // The in-memory section gets the new item before the tree is rebuilt, and the new item
            // is then selected.
            list.Add(item);
            RefreshTree();
            MakeMeActive(item);
        }

        /// <summary>
        /// The position after the last item under the parent; the positions there can have gaps.
        /// </summary>
        private static int NextPosition(IEnumerable<TreeItemViewModel> list, TreeItemViewModel parent) =>
            list.Where(i => i.ParentId == parent.ID && i.ItemType != ItemType.Book).Select(i => i.TreePosition + 1).DefaultIfEmpty(0).Max();

        private void RenameItem()
        {
            var item = FocusedItem;
            // Nothing changes unless an item is selected, a name is given and the service accepts
            // the rename.
            if (item == null || !(Ask("New name", item.Caption) is string name) || !_bookService.RenameItem(item.ID, name))
                return;
            // The recent list can hold separate objects equal to the item, so each of them is
            // renamed along with the binder's own object.
            foreach (var renamed in _project.RecentTree.Where(i => i.Equals(item)).Append(item))
                renamed.Caption = name;
            _pages.UpdateTabHeader(item);
            _notes.UpdateNoteName(item);
            RefreshTree();
            RebuildStartPage();
        }

        /// <summary>
        /// The selected item and the items under it are closed, go to the trash and leave the
        /// binder and the recent items.
        /// </summary>
        private void DeleteItem()
        {
            // A section's Book root cannot be deleted.
            var item = FocusedItem;
            if (item == null || item.ItemType == ItemType.Book)
                return;
            var list = SectionList(item.ItemSection);
            // The children are closed and dropped from the recent list before the item itself.
            // Remove matches by Equals.
            foreach (var deleted in _bookService.GetChildItems(item, list).Append(item))
            {
                CloseItem(deleted);
                _project.RecentTree.Remove(deleted);
            }
            // The recent list is stored again only when the delete succeeds; items left out of the
            // in-memory list above stay out either way.
            if (_bookService.DeleteItem(item, list))
                _bookService.UpdateRecentlyOpened(_project.RecentTree);
            RefreshTree();
            RebuildStartPage();
        }

        /// <summary>
        /// The selected item changes places with the one above it, and the order is stored.
        /// </summary>
        private void MoveUp()
        {
            var item = FocusedItem;
            if (item == null)
                return;
            var list = SectionList(item.ItemSection);
            // Only items under the same parent, in position order; a Book is never among them.
            var siblings = list.Where(i => i.ParentId == item.ParentId && i.ItemType != ItemType.Book).OrderBy(i => i.TreePosition).ToList();
            var index = siblings.IndexOf(item);
            // An item already at the top, or one not found among the siblings (a Book), stays
            // where it is.
            if (index < 1)
                return;
            // Swaps the item with the one above it, then numbers all siblings from 0, which closes
            // any gaps. For example, A, B, C at 0, 2, 5 with C moved up become A, C, B at 0, 1, 2.
            siblings.Reverse(index - 1, 2);
            for (var i = 0; i < siblings.Count; i++)
                siblings[i].TreePosition = i;
            // The whole section's order is stored, not just the two items that swapped.
            _bookService.UpdateDisplayTreeData(list, item.ItemSection);
            RefreshTree();
        }

        /// <summary>
        /// The captions from the root down, joined with " / ", as in "Book / Part One / Chapter 2".
        /// </summary>
        private string PathOf(TreeItemViewModel item) =>
            item.ItemType == ItemType.Book ? item.Caption : PathOf(AllItems.First(i => i.ID == item.ParentId)) + " / " + item.Caption;

        /// <summary>
        /// The selected item, with the items under it, goes last under a folder or section root
        /// that is chosen, in its own section or another.
        /// </summary>
        private void MoveItem()
        {
            var item = FocusedItem;
            if (item == null || item.ItemType == ItemType.Book)
                return;
            var from = SectionList(item.ItemSection);
            var moving = _bookService.GetChildItems(item, from).Append(item).ToList();
            // The item and everything under it are left out, so an item cannot be moved into
            // itself or into its own children.
            var targets = AllItems.Where(i => (i.ItemType == ItemType.Book || i.ItemType == ItemType.Folder) && !moving.Contains(i)).ToList();
            var answer = Ask($"Move {item.Caption} to", string.Empty, targets.Select(PathOf));
            // The answer is matched by path text, so when two targets share a path the first wins;
            // a cancelled or unknown answer matches nothing.
            var target = targets.FirstOrDefault(t => PathOf(t) == answer);
            if (target == null)
                return;
            var to = SectionList(target.ItemSection);
            var position = NextPosition(to, target);
            // Within one section only the parent changes; a move to another section goes through
            // MoveToNewSection with both lists.
            if (target.ItemSection == item.ItemSection ? !_bookService.ChangeParent(item.ID, target.ID, item.ItemSection) : !_bookService.MoveToNewSection(item.ID, target.ID, from, to, target.ItemSection))
                return;
            // The in-memory item is updated only after the service has accepted the move.
            item.ParentId = target.ID;
            item.TreePosition = position;
            _bookService.UpdateDisplayTreeData(to, target.ItemSection);
            RefreshTree();
        }

        private void MarkAsCopy()
        {
            var item = FocusedItem;
            // An item that is already a copy, or a category the service does not store, leaves the
            // item unchanged.
            if (item == null || item.IsCopy() || !_bookService.AddCategoryToItem(item.ID, AtomicConst.CopyCat))
                return;
            item.Categories.Add(AtomicConst.CopyCat);
            RefreshTree();
        }

        /// <summary>
        /// Searches the saved documents and notes for the text asked for, which goes to the top of
        /// the find history, and lists where it is found under the tabs.
        /// </summary>
        private void Find()
        {
            var history = _bookService.GetFindInFilesHistory();
            // The box starts with the latest search, and the whole history is offered as choices.
            if (!(Ask("Find in the project", history.FirstOrDefault(), history) is string text))
                return;
            // The text moves to the front of the history and appears only once.
            history.Remove(text);
            history.Insert(0, text);
            _bookService.SaveFindInFilesHistory(history);
            // Open pages are saved first, so their latest edits are searched.
            DoSave();
            _found.Clear();
            _results.Items.Clear();
            _results.Visible = true;
            var stop = false;
            _bookService.PerformSearch(text, false, this, ref stop);
            if (_found.Count == 0)
                Tell($"\"{text}\" was not found.");
        }

        /// <summary>
        /// Repaints the results list, so hits that have already arrived show during a long search.
        /// </summary>
        public void SearchProgress() => _results.Refresh();

        public void SearchResult(SearchItemViewModel result)
        {
            _found.Add(result);
            _results.Items.Add($"{result.TreeItem.Caption}: {result.DisplayExtract}");
        }

        /// <summary>
        /// Opens the item where the text was found, with the text selected.
        /// </summary>
        private void ShowFound(SearchItemViewModel found)
        {
            // The result's item is swapped for the binder's own object, found by Equals; an item
            // no longer in the binder is ignored.
            var item = AllItems.FirstOrDefault(i => i.Equals(found.TreeItem));
            if (item == null)
                return;
            PageOpenAction(item);
            var editor = item.ItemType == ItemType.Note ? _notes.GetNote(_bookService.GetFileName(item)).RichEdit : _pages.GetPage(item.ID).RichEdit;
            // The offset adds up the lengths of the paragraphs before it, plus 1 for each '\n',
            // then adds the start within the paragraph. For example, "ab" and "cde" with
            // ParagraphId 1 and StartInParagraph 2 give 3 + 2 = 5.
            editor.Select(editor.Text.Split('\n').Take(found.ParagraphId).Sum(p => p.Length + 1) + found.StartInParagraph, found.SearchValue.Length);
            editor.Focus();
        }

        /// <summary>
        /// Today's word counts are stored, then the manuscript's total and the words written on
        /// each of the latest days are shown.
        /// </summary>
        private void ShowWordCount()
        {
            // Open pages are saved first, so the counts include unsaved edits.
            DoSave();
            _bookService.SetDailyWordCounts(_project.ContentTree, _project.FragmentsTree, _project.BookName, false);
            var total = _bookService.GetTotalWordCount(_project.ContentTree);
            // Takes the first 14 entries that GetDailyStats returns.
            var days = _bookService.GetDailyStats().Take(14).Select(d => $"{d.DateString}: {d.WordCount} written, {d.TotalWordCount} in all");
            Tell($"The manuscript: {total.WordCount:n0} words, {total.CharacterCount:n0} characters.\n\n" + string.Join("\n", days));
        }

        /// <summary>
        /// The project's charts, with this month's made when missing: the one chosen is opened
        /// online, has its title and word target edited, or is deleted.
        /// </summary>
        private void Charts()
        {
            var current = _bookService.GetCurrentChart();
            var charts = _bookService.GetAllCharts();
            var title = Ask("Chart", current.Title, charts.Select(c => c.Title));
            var chart = charts.FirstOrDefault(c => c.Title == title);
            // A cancelled prompt, or a title that matches no chart, ends here.
            if (chart == null)
                return;
            var action = Ask($"{chart.Title}: {chart.WordTarget:n0} words", "Open Online", new[] { "Open Online", "Edit Details", "Delete" });
            ChartsResponse response = null;
            if (action == "Open Online")
                response = _bookService.OpenChart(chart);
            else if (action == "Delete")
                response = _bookService.DeleteChart(chart);
            else if (action == "Edit Details" && Ask("Title", chart.Title) is string newTitle && Ask("Word target", chart.WordTarget.ToString()) is string target)
            {
                chart.Title = newTitle;
                // A target that is not a whole number keeps the old target.
                chart.WordTarget = target.ToIntDefault(chart.WordTarget);
                _bookService.UpdateChartDetails(chart);
            }
            // A message shows after a delete, or when Open Online gets a status other than 200;
            // editing details gives no response.
            if (response != null && (response.Status != 200 || action == "Delete"))
                Tell(response.Message);
        }

        private void Backup()
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = _appSettings.BackupFolder })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                _appSettings.BackupFolder = dialog.SelectedPath;
                _settingsService.SaveAppSettings(_appSettings);
                DoSave();
                // An empty path back from BackupTo means the backup failed.
                var zip = _bookService.BackupTo(dialog.SelectedPath, true, false, false);
                Tell(zip.Length == 0 ? "The backup could not be made." : $"The project is backed up to {zip}");
            }
        }

        /// <summary>
        /// Tells of a newer version; when asked, also that there is none or that the updates
        /// could not be checked.
        /// </summary>
        private void CheckForUpdates(bool asked)
        {
            var found = new Updates().CheckForUpdates();
            // Only a version string that parses and is above the running version counts as newer.
            var newer = found != null && Version.TryParse(found.Version, out var version) && version > Version.Parse(AtomicConst.AtomicVersionNumber);
            // A check that returned anything counts as done: the date is recorded and
            // CheckForUpdatesNow is cleared, whether or not a newer version was found.
            if (found != null)
            {
                _appSettings.LastUpdatedDate = DateTime.Now.ToShortDateString();
                _appSettings.CheckForUpdatesNow = false;
                _settingsService.SaveAppSettings(_appSettings);
            }
            if (newer)
                Tell($"Version {found.Version} is out.\n\n{found.Description}");
            else if (asked)
                Tell(found == null ? "The updates could not be checked." : "This is the latest version.");
        }

        /// <summary>
        /// The words of the editor in use that the project's dictionary and the user's own words
        /// do not hold.
        /// </summary>
        private void CheckSpelling()
        {
            var editor = WordProcessorHelper.RichEditBarController.RichEditControl;
            if (editor == null)
                return;
            // Words are letters with apostrophes allowed inside them, so "don’t" is checked as
            // "don't". Distinct is case-sensitive, so "The" and "the" are checked separately.
            var words = Regex.Matches(editor.Text, @"\p{L}+(?:['’]\p{L}+)*").Cast<Match>().Select(m => m.Value.Replace('’', '\'')).Distinct()
                .Where(_spellChecker.IsMisspelledWord).ToList();
            Tell(words.Count == 0 ? "No spelling mistakes were found." : "Not in the dictionary: " + string.Join(", ", words));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The automatic check is silent unless a newer version exists.
            if (_appSettings.CheckForUpdates && _appSettings.CheckForUpdatesNow)
                CheckForUpdates(false);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Pages are saved before their ids and the active item are recorded. The lock file is
            // deleted last, after the backup and the file date update, so the project counts as
            // open until everything has been written.
            if (_project != null)
            {
                DoSave();
                _projectSettings.OpenItems = _pages.GetOpenItemIds();
                _projectSettings.OpenNotes = _notes.GetOpenNoteIds();
                _projectSettings.ActiveItemId = _pages.ActiveItem();
                _projectSettings.ExpandedNote = _notes.GetExpandedNote();
                _settingsService.SaveProjectSettings(_projectSettings);
                if (_appSettings.DailyWordCount)
                    _bookService.SetDailyWordCounts(_project.ContentTree, _project.FragmentsTree, _project.BookName, true);
                // With no auto-backup location set, the backup goes to the folder of the last
                // manual backup.
                _bookService.BackupTo(string.IsNullOrEmpty(_appSettings.AutoBackupLocation) ? _appSettings.BackupFolder : _appSettings.AutoBackupLocation, _appSettings.AutoBackup, _appSettings.AutoBackupOncePerDay);
                _bookService.UpdateAtomicFileDate();
                _bookService.DeleteLockFile();
                _project = null;
            }
            _appSettings.DocumentZoomFactor = WordProcessorHelper.ZoomFactor;
            _appSettings.PrintLayout = _pages.PrintLayout;
            _appSettings.Maximised = WindowState == FormWindowState.Maximized;
            // Bounds are stored only in the Normal state, so a maximised or minimised window keeps
            // the last restored size.
            if (WindowState == FormWindowState.Normal)
                _appSettings.Size = Bounds;
            _settingsService.SaveAppSettings(_appSettings);
        }
    }
}
