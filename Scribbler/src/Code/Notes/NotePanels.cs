/*
 * Keeps the list of open note panels for one parent control. It creates each docked rich-text
 * panel, shares font, zoom and spell-checker settings across the panels, and saves or closes them
 * as a group. New panels go to the front of the list and dock next to the notes already open, so
 * the first entry leads to the shared tab container. Saves go through each panel's own save, and a
 * successful save of a modified note also updates the book's file date. The open-id and
 * expanded-note queries let the owner restore which notes were open, and which was on top, when a
 * book reloads.
 */
using AtomicBiz.View_Models;
using AtomicService.Implementation;
using AtomicService.Interface;
using Core.Common;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using Scribbler.Forms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Scribbler.Code.Notes
{
    public class NotePanels
    {
        private IBookService _bookService;
        private ISettingsService _settingsService;
        /// <summary>
        /// Open notes, newest first, because new panels are always inserted at index 0.
        /// </summary>
        private readonly List<NotePanel> _notes = new List<NotePanel>();
        private readonly RibbonControl _ribbon;
        private object Owner { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public DevExpress.XtraSpellChecker.SpellChecker SpellChecker { get; set; }
        private DockManager DockManager { get; set; }
        private XtraUserControl ParentControl { get; set; }
        public int NotesCount => _notes.Count;
        /// <summary>
        /// Note id recorded by SetExpandedNote; GetExpandedNote falls back to it while that note
        /// stays open.
        /// </summary>
        private int InitialLoadedNoteId { get; set; }
        public NotePanels(object owner, XtraUserControl parentControl, DockManager dockManager, RibbonControl ribbon)
        {
            ParentControl = parentControl;
            DockManager = dockManager;
            FontName = "Calibri";
            FontSize = AtomicConst.DefaultFontSize;
            _ribbon = ribbon;
            _settingsService = new SettingsService();
            _bookService = new BookService();
            Owner = owner;
        }
        public NotePanel CreateNewNotePanel(TreeItemViewModel item)
        {
            var panel = new NotePanel(this);

            // With one note open, the new panel docks against that note's panel. With several
            // open, it docks against their shared parent container, so it joins the same tab
            // group. With none open, it has no dock target.
            DockPanel dockPanel = null;
            if (_notes.Count == 1)
                dockPanel = _notes[0].NoteDockPanel;
            else if (_notes.Count > 1)
                dockPanel = _notes[0].NoteDockPanel.ParentPanel;

            panel.CreateDockPanel(item, DockManager, dockPanel, _ribbon, _settingsService);
            _notes.Insert(0, panel);
            panel.RichEdit.Enter += richEditControl_Enter;
            if (_notes.Count == 1)
                ResizeNotesPanels();
            panel.SpellChecker = SpellChecker;
            // Apply the shared zoom so a new note matches the others.
            panel.RichEdit.ActiveView.ZoomFactor = WordProcessorHelper.ZoomFactor;

            return panel;
        }

        public void UpdateFont(string fontName, float fontSize)
        {
            FontName = fontName;
            FontSize = fontSize;
        }
        public void SetFontForNewNote(NotePanel note)
        {
            if (note != null)
                note.SetFontDefaults(FontName, FontSize);
        }

        /// <summary>
        /// Saves the note before dropping it from the list; a panel that belongs to no note is
        /// ignored.
        /// </summary>
        public void RemoveNote(DockPanel panel)
        {
            var note = _notes.FirstOrDefault(p => p.NoteDockPanel == panel);
            if (note != null)
            {
                note.DoFileSave();
                _notes.Remove(note);
            }
        }

        public NotePanel GetNote(string sFileName)
        {
            return _notes.FirstOrDefault(note => note.FileName.StringsEqual(sFileName));
        }

        public void ResizeNotesPanels()
        {
            // Layout is suspended so all the width changes apply in one pass. Every dock panel in
            // the manager, not only note panels, is set 2 pixels narrower than the parent.
            ParentControl.SuspendLayout();
            foreach (DockPanel panel in DockManager.Panels)
            {
                panel.Width = ParentControl.Width - 2;
            }
            ParentControl.ResumeLayout();
        }

        /// <summary>
        /// Only modified notes are saved, and the loop keeps going after a failed save, so the
        /// result is false if any save failed. The book's file date is updated only for notes that
        /// saved.
        /// </summary>
        public bool DoSaveAll()
        {
            var allSaved = true;
            foreach (var note in _notes)
            {
                if (note.RichEdit.Modified)
                {
                    if (!note.DoFileSave())
                        allSaved = false;
                    else
                        _bookService.UpdateFileModifiedDate(note.NoteModel.ID);
                }
            }

            return allSaved;
        }

        public bool NoteModified()
        {
            return _notes.Where(p => p.RichEdit.Modified).Any();
        }

        public void UpdateNoteName(TreeItemViewModel item)
        {
            var note = _notes.FirstOrDefault(n => n.NoteModel == item);
            if (note != null)
                note.ResetTitle();
        }

        public IList<int> GetOpenNoteIds()
        {
            //Get all open note IDs (to allow them to open when book loads)
            var noteIds = new List<int>();
            foreach (var note in _notes)
            {
                // Inserting each id at the front reverses the newest-first list, so the ids come
                // out oldest first. For example, with 12 notes open, RemoveRange(0, 2) drops the
                // two oldest ids and keeps the 10 newest.
                noteIds.Insert(0, note.NoteModel.ID);
            }
            //Can only open 10 to limit memory use
            if (_notes.Count > 10)
            {
                noteIds.RemoveRange(0, noteIds.Count - 10);
            }
            return noteIds;
        }

        /// <summary>
        /// Only a note docked inside a container can be made the active tab, and only then is its
        /// id remembered.
        /// </summary>
        public void SetExpandedNote(int itemId)
        {
            var note = _notes.FirstOrDefault(n => n.NoteModel.ID == itemId);
            if (note != null && note.NoteDockPanel.ParentPanel != null)
            {
                note.NoteDockPanel.ParentPanel.ActiveChild = note.NoteDockPanel;
                InitialLoadedNoteId = itemId;
            }
        }

        /// <summary>
        /// Reads the active tab of the container that holds the newest note. If no note matches, it
        /// returns the id remembered by SetExpandedNote, provided that note is still open, and
        /// otherwise returns 0.
        /// </summary>
        public int GetExpandedNote()
        {
            var note = _notes.FirstOrDefault();
            if (note != null && note?.NoteDockPanel.ParentPanel != null)
            {
                note = _notes.FirstOrDefault(n => n.NoteDockPanel == note.NoteDockPanel.ParentPanel.ActiveChild);
                if (note != null)
                    return note.NoteModel.ID;
            }
            //Might get here when project has notes but user hasn't expanded anything
            var noteIds = GetOpenNoteIds();
            if (noteIds.Contains(InitialLoadedNoteId))
                return InitialLoadedNoteId;
            return 0;
        }

        private void richEditControl_Enter(object sender, EventArgs e)
        {
            WordProcessorHelper.RichEditEnter(sender);
        }

        /// <summary>
        /// Stores the zoom as the shared default and applies it to every note, with excludeCurrent
        /// except the editor currently bound to the shared ribbon bar controller.
        /// </summary>
        public void UpdateZoomFactor(float zoomFactor, bool excludeCurrent)
        {
            WordProcessorHelper.ZoomFactor = zoomFactor;
            foreach (var note in _notes)
            {
                if (!excludeCurrent || note.RichEdit != WordProcessorHelper.RichEditBarController.RichEditControl)
                {
                    note.RichEdit.ActiveView.ZoomFactor = zoomFactor;
                }
            }
        }

        /// <summary>
        /// Acts only when the owner is the main ScribblerForm; for any other owner the ribbon is
        /// not switched.
        /// </summary>
        public void WordProcessorActive(NotePanel note)
        {
            // the word processor is opening a new note, so Scribbler must switch the ribbon
            var form = Owner as ScribblerForm;
            if (form != null)
            {
                form.SwitchRibbon(SwitchRibbonAction.WordProcessor);
                form.MakeMeActive(note.NoteModel);
            }
        }

        public void CloseAllNotes()
        {
            foreach (var note in _notes)
            {
                note.NoteDockPanel.Close();
            }
        }

        /// <summary>
        /// Closes at most one panel, because the loop stops after the first note with a matching
        /// id.
        /// </summary>
        public void CloseNote(int itemId)
        {
            foreach (var n in _notes.Where(n => n.NoteModel.ID == itemId))
            {
                n.NoteDockPanel.Close();
                break;
            }
        }

        public void SetAutoCorrect()
        {
            foreach (var note in _notes)
            {
                note.SetAutoCorrectList();
            }
        }

        /// <summary>
        /// Returns the model of the note whose editor's parent sits inside the form's active
        /// control. It returns null when no note holds focus or the owner is not a ScribblerForm.
        /// </summary>
        public TreeItemViewModel ActiveNoteItem()
        {
            var form = Owner as ScribblerForm;
            if(form != null)
            {
                foreach (var note in _notes)
                {
                    if(form.ActiveControl.Contains(note.RichEdit.Parent))
                        return note.NoteModel;
                }
            }
            return null;
        }

        public void SetDefaultsForRichEdit(TreeItemViewModel item)
        {
            foreach (var note in _notes.Where(note => note.NoteModel == item))
            {
                // Sets A4 paper and 1-inch margins by converting 100 hundredths of an inch into
                // document units. Marking the editor as modified makes DoSaveAll save these
                // defaults.
                note.RichEdit.Document.Sections[0].Page.PaperKind = System.Drawing.Printing.PaperKind.A4;
                SectionMargins m = note.RichEdit.Document.Sections[0].Margins;
                m.Right = Convert.ToInt32(DevExpress.Office.Utils.Units.HundredthsOfInchToDocuments(100));
                m.Left = Convert.ToInt32(DevExpress.Office.Utils.Units.HundredthsOfInchToDocuments(100));
                m.Bottom = Convert.ToInt32(DevExpress.Office.Utils.Units.HundredthsOfInchToDocuments(100));
                m.Top = Convert.ToInt32(DevExpress.Office.Utils.Units.HundredthsOfInchToDocuments(100));
                note.RichEdit.Modified = true;
            }
        }
    }
}
