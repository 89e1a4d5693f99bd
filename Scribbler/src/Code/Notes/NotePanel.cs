/*
 * One open note: a CustomRichEdit in a dock panel of the notes area, over the item's file
 * (Book.GetFileName). It loads and saves the file, types with WordProcessorHelper's autocorrect,
 * and tells its NotePanels when it becomes the active editor.
 */
using AtomicBiz.View_Models;
using AtomicService.Implementation;
using AtomicService.Interface;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using Scribbler.Code.Documents;
using System.Drawing;
using System.Windows.Forms;

namespace Scribbler.Code.Notes
{
    public class NotePanel
    {
        private readonly NotePanels _owner;

        public NotePanel(NotePanels owner)
        {
            _owner = owner;
        }

        public CustomRichEdit RichEdit { get; private set; }
        public DockPanel NoteDockPanel { get; private set; }
        public TreeItemViewModel NoteModel { get; private set; }
        public string FileName { get; private set; }
        public DevExpress.XtraSpellChecker.SpellChecker SpellChecker { get; set; }

        /// <summary>
        /// Docks the note on the right, or as a tab with the given panel, and loads its file; one
        /// that cannot be read gives a message and stays read only, so that it is not saved over.
        /// </summary>
        public void CreateDockPanel(TreeItemViewModel item, DockManager dockManager, DockPanel dockTo, RibbonControl ribbon, ISettingsService settingsService)
        {
            NoteModel = item;
            FileName = new BookService().GetFileName(item);
            RichEdit = new CustomRichEdit { Dock = DockStyle.Fill };
            RichEdit.AutoCorrect += WordProcessorHelper.RichEditAutoCorrect;
            RichEdit.InvalidFormatException += (sender, e) => WordProcessorHelper.RichEditInvalidFormatException();
            RichEdit.Enter += (sender, e) => _owner.WordProcessorActive(this);
            NoteDockPanel = dockManager.AddPanel(DockingStyle.Right);
            NoteDockPanel.Controls.Add(RichEdit);
            ResetTitle();
            if (dockTo != null)
                NoteDockPanel.DockAsTab(dockTo);
            RichEdit.LoadItemFile(FileName);
            SetAutoCorrectList();
        }

        public void ResetTitle()
        {
            NoteDockPanel.Text = NoteModel.Caption;
        }

        public void SetFontDefaults(string fontName, float fontSize)
        {
            RichEdit.Font = new Font(fontName, fontSize);
        }

        public bool DoFileSave()
        {
            return RichEdit.SaveItemFile(FileName);
        }

        public void SetAutoCorrectList()
        {
            RichEdit.AutoCorrectReplaceTable = WordProcessorHelper.AutoCorrectList;
        }
    }
}
