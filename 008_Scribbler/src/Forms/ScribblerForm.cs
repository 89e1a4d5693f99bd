/*
 * The writer's main window: the ribbon (a project page and a word-processor page), the binder tree
 * of the open project, the document tabs with the start page (RichEditPages) and the notes area
 * (NotePanels). It opens the project it is given and restores its open tabs and notes; closing
 * saves every page and note, writes the settings and frees the project's lock.
 */
using AtomicBiz;
using AtomicBiz.View_Models;
using AtomicService.Implementation;
using AtomicService.Interface;
using Core.Common;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Scribbler.Code;
using Scribbler.Code.Common;
using Scribbler.Code.Notes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Scribbler.Forms
{
    public class ScribblerForm : XtraForm
    {
        private readonly IBookService _bookService = new BookService();
        private readonly ISettingsService _settingsService = new SettingsService();
        private readonly AppSettings _appSettings;
        private ProjectSettings _projectSettings;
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

        public ScribblerForm(AppSettings appSettings, string atomicFile)
        {
            _appSettings = appSettings;
            Text = AtomicConst.NewAtomicName;
            Bounds = appSettings.Size;
            WindowState = appSettings.Maximised ? FormWindowState.Maximized : FormWindowState.Normal;
            WordProcessorHelper.RichEditBarController = new RichEditBarController();
            _pages = new RichEditPages(this, _tabs, _ribbon) { PrintLayout = appSettings.PrintLayout };
            _pages.UpdateFont(appSettings.DefaultFont, appSettings.DefaultFontSize);
            _notes = new NotePanels(this, _notesArea, new DockManager(_notesArea), _ribbon);
            _notes.UpdateFont(appSettings.DefaultFontNotes, appSettings.DefaultFontSizeNotes);
            _recentList = new StartPageRecentList(this);

            AddItem(_projectPage, "Start Page", ShowStartPage);
            AddItem(_wordProcessorPage, "Save", DoSave);
            AddItem(_wordProcessorPage, "Close", CloseItem);
            AddItem(_wordProcessorPage, "Zoom In", () => Zoom(WordProcessorHelper.ZoomType.Increment));
            AddItem(_wordProcessorPage, "Zoom Out", () => Zoom(WordProcessorHelper.ZoomType.Decrement));
            AddItem(_wordProcessorPage, "Print Layout", () => _pages.UpdatePrintLayout(!_pages.PrintLayout));
            AddItem(_wordProcessorPage, "Font for New Pages", ChooseFont);
            AddItem(_wordProcessorPage, "A4 Page", () =>
            {
                _pages.SetDefaultsForRichEdit(FocusedItem);
                _notes.SetDefaultsForRichEdit(FocusedItem);
            });
            AddItem(_wordProcessorPage, "Paragraph", EditParagraphDefaults);
            _ribbon.TabPages.Add(_projectPage);
            _ribbon.TabPages.Add(_wordProcessorPage);

            _tree.Columns.Add(_captionColumn);
            _tree.DoubleClick += (sender, e) =>
            {
                if (FocusedItem != null)
                    PageOpenAction(FocusedItem);
            };
            _startPage.Controls.Add(_recentPanel);
            _tabs.SelectedIndexChanged += (sender, e) =>
            {
                var page = _pages.GetPage(_tabs.SelectedTabPage);
                if (page != null)
                    _pages.WordProcessorActive(page);
                else
                    SwitchRibbon(SwitchRibbonAction.Project);
            };
            Controls.Add(_tabs);
            Controls.Add(_notesArea);
            Controls.Add(_tree);
            Controls.Add(_ribbon);

            if (atomicFile != null)
                OpenProject(atomicFile);
        }

        private TreeItemViewModel FocusedItem => _tree.GetDataRecordByNode(_tree.FocusedNode) as TreeItemViewModel;

        private IEnumerable<TreeItemViewModel> AllItems => _project.ContentTree.Concat(_project.FragmentsTree).Concat(_project.ResearchTree);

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

            _projectSettings = _settingsService.LoadProjectSettings();
            WordProcessorHelper.UseAutoCorrect = _projectSettings.AutoCorrect;
            WordProcessorHelper.CapitaliseFirstLetter = _projectSettings.CapitaliseFirstLetter;
            _project = _bookService.GetProjectData();
            Text = $"{_project.BookName} - {AtomicConst.NewAtomicName}";
            foreach (var section in new[] { _project.ContentTree, _project.FragmentsTree, _project.ResearchTree })
                AddNodes(_tree.Nodes, section, section.Where(i => i.ItemType == ItemType.Book));
            _tree.ExpandAll();
            if (_appSettings.ShowStartPage)
                _tabs.TabPages.Add(_startPage);
            RebuildStartPage();

            foreach (var id in _projectSettings.OpenItems.Concat(_projectSettings.OpenNotes))
            {
                var item = AllItems.FirstOrDefault(i => i.ID == id);
                if (item != null)
                    PageOpenAction(item, true);
            }
            _notes.SetExpandedNote(_projectSettings.ExpandedNote);
            var active = _pages.GetPage(_projectSettings.ActiveItemId);
            if (active != null)
                _tabs.SelectedTab = active.TabPage;
        }

        private void AddNodes(TreeListNodes nodes, List<TreeItemViewModel> section, IEnumerable<TreeItemViewModel> items)
        {
            foreach (var item in items.OrderBy(i => i.TreePosition))
            {
                var node = nodes.Add(item);
                node.SetValue(_captionColumn, item.Caption);
                AddNodes(node.Nodes, section, section.Where(i => i.ParentId == item.ID && i.ItemType != ItemType.Book));
            }
        }

        private void RebuildStartPage()
        {
            _recentList.RebuildList(_project.RecentTree);
            _recentPanel.Controls.Clear();
            _recentPanel.Controls.Add(new LabelControl { Text = "Recently opened", AutoSize = true });
            _recentPanel.Controls.AddRange(_recentList.RecentItems.ToArray());
        }

        private void ShowStartPage()
        {
            if (_startPage.Parent == null)
                _tabs.TabPages.Insert(0, _startPage);
            _tabs.SelectedTab = _startPage;
        }

        /// <summary>
        /// Opens a note in the notes area and a document in a tab, or shows it if it is open; an
        /// item opened by the user goes to the top of the recent items.
        /// </summary>
        public void PageOpenAction(TreeItemViewModel item, bool appLoading = false)
        {
            // The binder's own object, so that the tree and the pages find it by reference.
            item = AllItems.FirstOrDefault(i => i.Equals(item)) ?? item;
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
                var page = _pages.GetPage(item.ID) ?? _pages.CreateNewPage(item, appLoading, _tabs.SelectedTabPage == _startPage);
                _tabs.SelectedTab = page.TabPage;
                _pages.WordProcessorActive(page);
                if (page.RichEdit.TextLength == 0)
                    _pages.SetFontForNewPage();
            }
            else
                return;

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
            _ribbon.SelectedTab = action == SwitchRibbonAction.WordProcessor ? _wordProcessorPage : _projectPage;
            if (page != null)
            {
                _pages.ActivePage = page;
                WordProcessorHelper.RichEditBarController.RichEditControl = page.RichEdit;
            }
        }

        /// <summary>
        /// Selects the item's node in the binder.
        /// </summary>
        public void MakeMeActive(TreeItemViewModel item)
        {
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
        /// Saves, then closes the binder's selected item if it is open.
        /// </summary>
        private void CloseItem()
        {
            var item = FocusedItem;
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
            using (var dialog = new ParagraphFrm(_appSettings, FocusedItem?.ItemType ?? ItemType.Scene))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _settingsService.SaveAppSettings(_appSettings);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (_project != null)
            {
                DoSave();
                _projectSettings.OpenItems = _pages.GetOpenItemIds();
                _projectSettings.OpenNotes = _notes.GetOpenNoteIds();
                _projectSettings.ActiveItemId = _pages.ActiveItem();
                _projectSettings.ExpandedNote = _notes.GetExpandedNote();
                _settingsService.SaveProjectSettings(_projectSettings);
                _bookService.UpdateAtomicFileDate();
                _bookService.DeleteLockFile();
                _project = null;
            }
            _appSettings.DocumentZoomFactor = WordProcessorHelper.ZoomFactor;
            _appSettings.PrintLayout = _pages.PrintLayout;
            _appSettings.Maximised = WindowState == FormWindowState.Maximized;
            if (WindowState == FormWindowState.Normal)
                _appSettings.Size = Bounds;
            _settingsService.SaveAppSettings(_appSettings);
        }
    }
}
