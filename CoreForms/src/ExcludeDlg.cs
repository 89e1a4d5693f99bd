/*
 * Lets the user edit twelve exclusion lists, one per text check, each in its own memo editor. A
 * tree on the left names the checks, and choosing a node brings that check's memo to the front
 * with a matching heading. When no project is given, the lists come from the in-memory
 * ProjectFiles lists and are saved back through ProjectFiles. When a project is given, each list
 * is read from and written to its own text file in the project's folder. On closing, OK saves
 * every list whose memo text differs from its source. Any other close asks first, but only if a
 * list has changed.
 */
namespace Core.Forms {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Core.Common;
    using Core.Common.Helpers;
    using Core.Common.Settings;
    using Core.Engine;
    using DevExpress.LookAndFeel;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>
    /// Modal tool window; the caller passes the lists' owner, the engine settings and an optional
    /// project, then reads CaseChange once the dialog has closed.
    /// </summary>
    public class ExcludeDlg : XtraForm {
        /// <summary>
        /// Source and save target for the lists when IxteToProProject is null; its list properties
        /// are only read, and SaveList is the only write path.
        /// </summary>
        private ProjectFiles projectFiles;

        private IContainer components;

        /// <summary>
        /// Category selector; each node's Tag holds the IxteToScans value that SetUpList switches
        /// on.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeList1;

        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;

        /// <summary>
        /// All memo editors share panelControl1 and are stacked on top of one another;
        /// MakeEditActive decides which one is visible.
        /// </summary>
        private MemoEdit memoAdverbs;

        private PanelControl panelControl1;

        private PanelControl panelControl2;

        private PanelControl panelControl3;

        private SimpleButton simpleButton1;

        private SimpleButton simpleButton2;
        private MemoEdit memoPunctuation;
        private MemoEdit memoStarters;
        private MemoEdit memoTags;
        private MemoEdit memoProfanity;
        private MemoEdit memoAcronyms;
        private MemoEdit memoProperNouns;
        /// <summary>
        /// Each memo field is tied to one IxteToScans value by the explicit pairs in Load, Modified
        /// and SaveLists, not by its position in the panel.
        /// </summary>
        private MemoEdit memoRedundancies;
        private MemoEdit memoCliches;
        private MemoEdit memoMisusedWords;
        private MemoEdit memoRepeatedWords;
        private MemoEdit memoRepeatedPhrases;
        private PanelControl panelControl4;
        private LabelControl labelControl1;
        private PanelControl panelControl5;
        private MemoEdit memoForeign;

        /// <summary>
        /// False after construction; SaveLists sets it to true when the global proper-noun or
        /// acronym list is saved.
        /// </summary>
        public bool CaseChange { get; set; }

        /// <summary>
        /// Chooses the storage mode for Load, ListModified and SaveLists: null means the
        /// ProjectFiles lists, non-null means the text files under its FolderPath.
        /// </summary>
        public Project IxteToProProject { get; set; }

        public ExcludeDlg(ProjectFiles projectFiles, EngineSettings settings, Project project) {
            // Must run first, because the lines below read treeList1 and labelControl1, which the
            // designer code creates.
            InitializeComponent();

            this.IxteToProProject = project;
            this.projectFiles = projectFiles;
            this.CaseChange = false;
            if (!settings.HighResolution) {
                // Ties the row height to the label's height; with the designer's label height of
                // 16, (int)(16 * 1.4) = (int)22.4 = 22 pixels.
                this.treeList1.RowHeight = (int) (this.labelControl1.Height * 1.4);
                Logger.Log("Setting tree height.", Logtype.LogStandard);
            }

            // Copies the application's current skin so the dialog looks the same as the main
            // window.
            this.LookAndFeel.SkinName = UserLookAndFeel.Default.SkinName;
            bool dark = SkinHelper.IsDarkSkin(UserLookAndFeel.Default.SkinName);

            if (dark) {
                // The designer gives the heading a dark gray (64, 64, 64); on a dark skin it is
                // switched to light gray so it stays readable.
                this.labelControl1.ForeColor = Color.FromArgb(218, 218, 218);
            }
        }

        /// <summary>
        /// Builds the twelve category nodes, fills every memo from the source chosen by
        /// IxteToProProject, then shows the Repeated Words list to match the designer's default
        /// heading.
        /// </summary>
        private void ExcludeDlg_Load(object sender, EventArgs e) {
            try {
                this.treeList1.Nodes.Clear();
                // The order of the Add calls sets the display order only; each node is matched to
                // its memo through its Tag, not its index.
                var node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Repeated Words   ");
                node.Tag = IxteToScans.Words;
                this.treeList1.RefreshNode(node);

                node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Repeated Phrases   ");
                node.Tag = IxteToScans.Phrases;
                this.treeList1.RefreshNode(node);

                node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Adverbs   ");
                node.Tag = IxteToScans.Adverbs;
                this.treeList1.RefreshNode(node);

                node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Redundancies   ");
                node.Tag = IxteToScans.Redundancies;
                this.treeList1.RefreshNode(node);

                node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Misused Words   ");
                node.Tag = IxteToScans.Homonym;
                this.treeList1.RefreshNode(node);

                node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Clichés   ");
                node.Tag = IxteToScans.Cliches;
                this.treeList1.RefreshNode(node);

                node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Sentence Starters   ");
                node.Tag = IxteToScans.SentenceStarter;
                this.treeList1.RefreshNode(node);


                node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Proper Nouns   ");
                node.Tag = IxteToScans.ProperNouns;
                this.treeList1.RefreshNode(node);

                node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Dialogue Tags   ");
                node.Tag = IxteToScans.Tags;
                this.treeList1.RefreshNode(node);

                node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Acronyms   ");
                node.Tag = IxteToScans.Acronyms;
                this.treeList1.RefreshNode(node);

                node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Risqué Words   ");
                node.Tag = IxteToScans.Profanity;
                this.treeList1.RefreshNode(node);

                node = this.treeList1.Nodes.Add(0);
                node.SetValue(this.treeListColumn1, "   Foreign Phrases   ");
                node.Tag = IxteToScans.Foreign;
                this.treeList1.RefreshNode(node);

                if (this.IxteToProProject == null) {
                    // Global mode; LoadList leaves a memo as it is if the matching ProjectFiles
                    // property is null.
                    this.LoadList(IxteToScans.Phrases, this.memoRepeatedPhrases);
                    this.LoadList(IxteToScans.Words, this.memoRepeatedWords);
                    this.LoadList(IxteToScans.Adverbs, this.memoAdverbs);
                    this.LoadList(IxteToScans.Homonym, this.memoMisusedWords);
                    this.LoadList(IxteToScans.Cliches, this.memoCliches);
                    this.LoadList(IxteToScans.Redundancies, this.memoRedundancies);
                    this.LoadList(IxteToScans.ProperNouns, this.memoProperNouns);
                    this.LoadList(IxteToScans.Acronyms, this.memoAcronyms);
                    this.LoadList(IxteToScans.Profanity, this.memoProfanity);
                    this.LoadList(IxteToScans.Foreign, this.memoForeign);
                    this.LoadList(IxteToScans.Tags, this.memoTags);
                    this.LoadList(IxteToScans.SentenceStarter, this.memoStarters);
                }
                else {
                    // FolderPath is joined directly to the file name, so it has to end with a path
                    // separator. These file names must match the ones in ListModified and
                    // SaveLists; otherwise an untouched list would show as modified, or be saved
                    // to a different file than it was read from.
                    this.memoRepeatedPhrases.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoredphrases.txt"}")));
                    this.memoRepeatedWords.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoredwords.txt"}")));
                    this.memoAdverbs.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoredadverbs.txt"}")));
                    this.memoMisusedWords.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoredmisusedwords.txt"}")));
                    this.memoCliches.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoredcliches.txt"}")));
                    this.memoRedundancies.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoredredundancies.txt"}")));
                    this.memoProperNouns.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoredpropernouns.txt"}")));
                    this.memoAcronyms.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoredacronyms.txt"}")));
                    this.memoProfanity.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoredprofanity.txt"}")));
                    this.memoForeign.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoredforeignwords.txt"}")));
                    this.memoTags.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoreddialogtags.txt"}")));
                    this.memoStarters.Text = GeneralHelper.GetStringlistAsString((GeneralHelper.LoadFile($"{this.IxteToProProject.FolderPath}{"ignoredsentencestarters.txt"}")));
                }

                // Shows Repeated Words first, which is also the first node added above.
                this.SetUpList(IxteToScans.Words);
                // Gives the tree keyboard focus, so the arrow keys move between categories at
                // once.
                this.ActiveControl = this.treeList1;
            }
            catch (Exception ex) {
                // An exception stops the filling partway, so later memos can stay empty; it is
                // logged, and the dialog still opens.
                Logger.LogException(ex);
            }
        }

        private void LoadProjectList(IxteToScans type, MemoEdit edit) {
        }

        /// <summary>
        /// Runs however the dialog closes, so it is the one place where saving or discarding is
        /// decided.
        /// </summary>
        private void ExcludeDlg_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK) {
                // The OK button's DialogResult brings this path, which saves without asking.
                this.SaveLists();
            }
            else if (this.Modified()) {
                // Reached for every close other than OK, such as the Cancel button, Escape or the
                // title-bar close box, and only when at least one memo differs from its source.
                DialogResult result = XtraMessageBox.Show("Do you want to save the changes you have made?", "Information", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (result == System.Windows.Forms.DialogResult.Yes) {
                    this.SaveLists();
                }
                else if (result == System.Windows.Forms.DialogResult.No) {
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel) {
                    // Cancelling the close keeps the dialog open with every edit still in place.
                    e.Cancel = true;
                }
            }
        }

        private void treeList1_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e) {
            // Skips a null node (for example while the nodes are cleared) and any node without a
            // tag; every node added in Load carries an IxteToScans value, so the cast holds for
            // them.
            if (e.Node != null && e.Node.Tag != null) {
                var type = (IxteToScans) e.Node.Tag;
                this.SetUpList(type);
            }
        }

        /// <summary>
        /// Maps a category to its memo and heading; a value with no case leaves the visible memo
        /// and the heading unchanged.
        /// </summary>
        private void SetUpList(IxteToScans list) {
            switch (list) {
                case IxteToScans.Adverbs:
                    this.MakeEditActive(this.memoAdverbs);
                    this.labelControl1.Text = "Exclude From Adverbs Check";
                    break;

                case IxteToScans.Phrases:
                    this.MakeEditActive(this.memoRepeatedPhrases);
                    this.labelControl1.Text = "Exclude From Repeated Phrases Check";
                    break;

                case IxteToScans.Words:
                    this.MakeEditActive(this.memoRepeatedWords);
                    this.labelControl1.Text = "Exclude From Repeated Words Check";
                    break;

                case IxteToScans.Acronyms:
                    this.MakeEditActive(this.memoAcronyms);
                    this.labelControl1.Text = "Exclude From Acronyms Check";
                    break;

                case IxteToScans.Profanity:
                    this.MakeEditActive(this.memoProfanity);
                    this.labelControl1.Text = "Exclude From Risqué Words Check";
                    break;

                case IxteToScans.Foreign:
                    this.MakeEditActive(this.memoForeign);
                    this.labelControl1.Text = "Exclude From Foreign Words Check";
                    break;

                case IxteToScans.Cliches:
                    this.MakeEditActive(this.memoCliches);
                    this.labelControl1.Text = "Exclude From Clichés Check";
                    break;

                case IxteToScans.Homonym:
                    this.MakeEditActive(this.memoMisusedWords);
                    this.labelControl1.Text = "Exclude From Misused Words Check";
                    break;

                case IxteToScans.ProperNouns:
                    this.MakeEditActive(this.memoProperNouns);
                    this.labelControl1.Text = "Exclude From Proper Nouns Check";
                    break;

                case IxteToScans.Redundancies:
                    this.MakeEditActive(this.memoRedundancies);
                    this.labelControl1.Text = "Exclude From Redundancies Check";
                    break;

                case IxteToScans.SentenceStarter:
                    this.MakeEditActive(this.memoStarters);
                    this.labelControl1.Text = "Exclude From Sentence Start Check";
                    break;

                case IxteToScans.Tags:
                    this.MakeEditActive(this.memoTags);
                    this.labelControl1.Text = "Exclude From Dialogue Tag Check";
                    break;
            }
        }

        private void MakeEditActive(MemoEdit edit) {
            // Each memo is placed small in the designer; docking it to Fill makes it cover the
            // whole panel.
            edit.Dock = DockStyle.Fill;
            // Memos docked earlier stay docked, so the z-order alone decides which one is visible.
            edit.BringToFront();
        }

        /// <summary>
        /// Turns memo text into a list of entries, for example the lines "  zebra", "" and "apple "
        /// become ["apple", "zebra"]. Duplicates are kept.
        /// </summary>
        private List<string> MemoAsStringList(MemoEdit edit) {
            var list = new List<string>();
            foreach (string line in edit.Lines) {
                // Lines that are empty or only whitespace are dropped, and the others are stored
                // trimmed.
                if (line.Trim().Length > 0 && line.Trim().Length > 0) {
                    list.Add(line.Trim());
                }
            }
            // Sorting means the saved order never depends on the order in which the user typed
            // entries.
            list.Sort();
            return list;
        }

        /// <summary>
        /// Global-mode save: the trimmed, sorted lines go to ProjectFiles.SaveList under the given
        /// category.
        /// </summary>
        private void SaveList(IxteToScans listType, MemoEdit edit) {
            var list = this.MemoAsStringList(edit);
            this.projectFiles.SaveList(listType, list);
        }

        /// <summary>
        /// Returns true when the memo text is not the same as the stored list formatted by
        /// GetStringlistAsString, which is the same formatting Load used to fill the memo, so a
        /// memo the user has not touched compares equal.
        /// </summary>
        private bool ListModified(IxteToScans listType, MemoEdit edit) {
            List<string> list = null;
            if (this.IxteToProProject == null) {
                if (listType == IxteToScans.Adverbs)
                    list = this.projectFiles.IgAdverbs;
                else if (listType == IxteToScans.Phrases)
                    list = this.projectFiles.IgPhrases;
                else if (listType == IxteToScans.Words)
                    list = this.projectFiles.IgWords;
                else if (listType == IxteToScans.Acronyms)
                    list = this.projectFiles.IgAcronyms;
                else if (listType == IxteToScans.Profanity)
                    list = this.projectFiles.IgProfanity;
                else if (listType == IxteToScans.Foreign)
                    list = this.projectFiles.IgForeignWords;
                else if (listType == IxteToScans.Cliches)
                    list = this.projectFiles.IgCliches;
                else if (listType == IxteToScans.Homonym)
                    list = this.projectFiles.IgMisused;
                else if (listType == IxteToScans.ProperNouns)
                    list = this.projectFiles.IgProperNouns;
                else if (listType == IxteToScans.Redundancies)
                    list = this.projectFiles.IgRedundancies;
                else if (listType == IxteToScans.SentenceStarter)
                    list = this.projectFiles.IgSentenceStarts;
                else if (listType == IxteToScans.Tags)
                    list = this.projectFiles.IgTags;
            }
            else {
                string fileName = String.Empty;
                // The category-to-file mapping has to match the one in Load and SaveLists.
                if (listType == IxteToScans.Adverbs)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoredadverbs.txt"}";
                else if (listType == IxteToScans.Phrases)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoredphrases.txt"}";
                else if (listType == IxteToScans.Words)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoredwords.txt"}";
                else if (listType == IxteToScans.Acronyms)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoredacronyms.txt"}";
                else if (listType == IxteToScans.Profanity)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoredprofanity.txt"}";
                else if (listType == IxteToScans.Foreign)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoredforeignwords.txt"}";
                else if (listType == IxteToScans.Cliches)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoredcliches.txt"}";
                else if (listType == IxteToScans.Homonym)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoredmisusedwords.txt"}";
                else if (listType == IxteToScans.ProperNouns)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoredpropernouns.txt"}";
                else if (listType == IxteToScans.Redundancies)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoredredundancies.txt"}";
                else if (listType == IxteToScans.SentenceStarter)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoredsentencestarters.txt"}";
                else if (listType == IxteToScans.Tags)
                    fileName = $"{this.IxteToProProject.FolderPath}{"ignoreddialogtags.txt"}";

                // The file is read again on every call, so the comparison is against what is on
                // disk now, not what was loaded when the dialog opened.
                list = GeneralHelper.LoadFile(fileName);
            }

            // This is an exact string comparison, so an extra blank line, a trailing space or a
            // reordered entry all count as a change.
            if (edit.Text != GeneralHelper.GetStringlistAsString(list)) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fills a memo from the matching ProjectFiles list; it is used only in global mode.
        /// </summary>
        private void LoadList(IxteToScans listType, MemoEdit edit) {
            List<string> list = null;
            if (listType == IxteToScans.Adverbs)
                list = this.projectFiles.IgAdverbs;
            else if (listType == IxteToScans.Phrases)
                list = this.projectFiles.IgPhrases;
            else if (listType == IxteToScans.Words)
                list = this.projectFiles.IgWords;
            else if (listType == IxteToScans.Acronyms)
                list = this.projectFiles.IgAcronyms;
            else if (listType == IxteToScans.Profanity)
                list = this.projectFiles.IgProfanity;
            else if (listType == IxteToScans.Foreign)
                list = this.projectFiles.IgForeignWords;
            else if (listType == IxteToScans.Cliches)
                list = this.projectFiles.IgCliches;
            else if (listType == IxteToScans.Homonym)
                list = this.projectFiles.IgMisused;
            else if (listType == IxteToScans.ProperNouns)
                list = this.projectFiles.IgProperNouns;
            else if (listType == IxteToScans.Redundancies)
                list = this.projectFiles.IgRedundancies;
            else if (listType == IxteToScans.SentenceStarter)
                list = this.projectFiles.IgSentenceStarts;
            else if (listType == IxteToScans.Tags)
                list = this.projectFiles.IgTags;

            if (list != null) {
                // The memo shows the list in the same form that ListModified later compares
                // against.
                edit.Text = GeneralHelper.GetStringlistAsString(list);
            }
        }

        /// <summary>
        /// Checks the lists in a fixed order; because || short-circuits, it stops at the first
        /// changed list.
        /// </summary>
        private bool Modified() {
            if (this.ListModified(IxteToScans.Phrases, this.memoRepeatedPhrases) ||
                this.ListModified(IxteToScans.Words, this.memoRepeatedWords) ||
                this.ListModified(IxteToScans.Adverbs, this.memoAdverbs) ||
                this.ListModified(IxteToScans.Homonym, this.memoMisusedWords) ||
                this.ListModified(IxteToScans.Cliches, this.memoCliches) ||
                this.ListModified(IxteToScans.Redundancies, this.memoRedundancies) ||
                this.ListModified(IxteToScans.ProperNouns, this.memoProperNouns) ||
                this.ListModified(IxteToScans.Acronyms, this.memoAcronyms) ||
                this.ListModified(IxteToScans.Profanity, this.memoProfanity) ||
                this.ListModified(IxteToScans.Foreign, this.memoForeign) ||
                this.ListModified(IxteToScans.Tags, this.memoTags) ||
                this.ListModified(IxteToScans.SentenceStarter, this.memoStarters)
                ) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks each category again and writes only the lists that changed. The two branches keep
        /// separate per-category code, so adding a category means changing both branches, plus
        /// Load, ListModified, LoadList and SetUpList.
        /// </summary>
        private void SaveLists() {
            if (this.IxteToProProject == null) {
                if (this.ListModified(IxteToScans.Adverbs, this.memoAdverbs)) {
                    this.SaveList(IxteToScans.Adverbs, this.memoAdverbs);
                }

                if (this.ListModified(IxteToScans.Phrases, this.memoRepeatedPhrases)) {
                    this.SaveList(IxteToScans.Phrases, this.memoRepeatedPhrases);
                }

                if (this.ListModified(IxteToScans.Words, this.memoRepeatedWords)) {
                    this.SaveList(IxteToScans.Words, this.memoRepeatedWords);
                }

                if (this.ListModified(IxteToScans.Homonym, this.memoMisusedWords)) {
                    this.SaveList(IxteToScans.Homonym, this.memoMisusedWords);
                }

                if (this.ListModified(IxteToScans.Cliches, this.memoCliches)) {
                    this.SaveList(IxteToScans.Cliches, this.memoCliches);
                }

                if (this.ListModified(IxteToScans.Redundancies, this.memoRedundancies)) {
                    this.SaveList(IxteToScans.Redundancies, this.memoRedundancies);
                }

                if (this.ListModified(IxteToScans.ProperNouns, this.memoProperNouns)) {
                    this.SaveList(IxteToScans.ProperNouns, this.memoProperNouns);
                    // Set only in global mode and only for proper nouns and acronyms, so the
                    // caller can tell that a list affecting capitalisation was saved.
                    this.CaseChange = true;
                }

                if (this.ListModified(IxteToScans.Acronyms, this.memoAcronyms)) {
                    this.SaveList(IxteToScans.Acronyms, this.memoAcronyms);
                    this.CaseChange = true;
                }

                if (this.ListModified(IxteToScans.Profanity, this.memoProfanity)) {
                    this.SaveList(IxteToScans.Profanity, this.memoProfanity);
                }

                if (this.ListModified(IxteToScans.Foreign, this.memoForeign)) {
                    this.SaveList(IxteToScans.Foreign, this.memoForeign);
                }

                if (this.ListModified(IxteToScans.Tags, this.memoTags)) {
                    this.SaveList(IxteToScans.Tags, this.memoTags);
                }

                if (this.ListModified(IxteToScans.SentenceStarter, this.memoStarters)) {
                    this.SaveList(IxteToScans.SentenceStarter, this.memoStarters);
                }
            }
            else {
                // Project mode writes the trimmed, sorted lines straight to the category's file
                // with GeneralHelper.WriteFile; CaseChange is not touched on this path.
                if (this.ListModified(IxteToScans.Adverbs, this.memoAdverbs)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoredadverbs.txt"}";
                    GeneralHelper.WriteFile(this.MemoAsStringList(this.memoAdverbs), file);
                }

                if (this.ListModified(IxteToScans.Phrases, this.memoRepeatedPhrases)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoredphrases.txt"}";
                    GeneralHelper.WriteFile(this.MemoAsStringList(this.memoRepeatedPhrases), file);
                }

                if (this.ListModified(IxteToScans.Words, this.memoRepeatedWords)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoredwords.txt"}";
                    GeneralHelper.WriteFile(this.MemoAsStringList(this.memoRepeatedWords), file);
                }

                if (this.ListModified(IxteToScans.Homonym, this.memoMisusedWords)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoredmisusedwords.txt"}";
                    GeneralHelper.WriteFile(this.MemoAsStringList(this.memoMisusedWords), file);
                }

                if (this.ListModified(IxteToScans.Cliches, this.memoCliches)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoredcliches.txt"}";
                    GeneralHelper.WriteFile(this.MemoAsStringList(this.memoCliches), file);
                }

                if (this.ListModified(IxteToScans.Redundancies, this.memoRedundancies)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoredredundancies.txt"}";
                    GeneralHelper.WriteFile(this.MemoAsStringList(this.memoRedundancies), file);
                }

                if (this.ListModified(IxteToScans.ProperNouns, this.memoProperNouns)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoredpropernouns.txt"}";
                    var list = this.MemoAsStringList(this.memoProperNouns);
                    // Any return value of this call is ignored, so it can only affect what is
                    // written by changing the list in place.
                    StringsHelper.UppercaseWords(list);
                    GeneralHelper.WriteFile(list, file);
                }

                if (this.ListModified(IxteToScans.Acronyms, this.memoAcronyms)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoredacronyms.txt"}";
                    var list = this.MemoAsStringList(this.memoAcronyms);
                    // As with proper nouns, the list is passed to a StringsHelper call before it
                    // is written, and only changes made to the list itself reach the file.
                    StringsHelper.UpperCaseList(list);
                    GeneralHelper.WriteFile(list, file);
                }

                if (this.ListModified(IxteToScans.Profanity, this.memoProfanity)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoredprofanity.txt"}";
                    GeneralHelper.WriteFile(this.MemoAsStringList(this.memoProfanity), file);
                }

                if (this.ListModified(IxteToScans.Foreign, this.memoForeign)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoredforeignwords.txt"}";
                    GeneralHelper.WriteFile(this.MemoAsStringList(this.memoForeign), file);
                }

                if (this.ListModified(IxteToScans.Tags, this.memoTags)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoreddialogtags.txt"}";
                    GeneralHelper.WriteFile(this.MemoAsStringList(this.memoTags), file);
                }

                if (this.ListModified(IxteToScans.SentenceStarter, this.memoStarters)) {
                    var file = $"{this.IxteToProProject.FolderPath}{"ignoredsentencestarters.txt"}";
                    GeneralHelper.WriteFile(this.MemoAsStringList(this.memoStarters), file);
                }
            }
        }

        private void memoChange(object sender, EventArgs e) {
        }

        private void ExcludeDlg_KeyDown(object sender, KeyEventArgs e) {
            // KeyPreview is on, so the form sees Escape before the focused memo or tree does.
            if (e.KeyCode == Keys.Escape) {
                // On a modal dialog, setting DialogResult closes it, which runs FormClosing and
                // may show the save prompt.
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The standard designer dispose pattern: the components container is released only on an
        /// explicit dispose, then the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The category tree sits in panelControl2, docked left. The heading
        /// label sits in panelControl4, docked top, above a 2-pixel spacer panel. The memos share
        /// panelControl1, which fills the rest. The OK and Cancel buttons carry the matching
        /// DialogResult values, and Cancel is also the form's CancelButton. The method also wires
        /// FocusedNodeChanged, Load, FormClosing and KeyDown to the handlers above.
        /// </summary>
        private void InitializeComponent() {
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.memoAdverbs = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.memoForeign = new DevExpress.XtraEditors.MemoEdit();
            this.memoPunctuation = new DevExpress.XtraEditors.MemoEdit();
            this.memoStarters = new DevExpress.XtraEditors.MemoEdit();
            this.memoTags = new DevExpress.XtraEditors.MemoEdit();
            this.memoProfanity = new DevExpress.XtraEditors.MemoEdit();
            this.memoAcronyms = new DevExpress.XtraEditors.MemoEdit();
            this.memoProperNouns = new DevExpress.XtraEditors.MemoEdit();
            this.memoRedundancies = new DevExpress.XtraEditors.MemoEdit();
            this.memoCliches = new DevExpress.XtraEditors.MemoEdit();
            this.memoMisusedWords = new DevExpress.XtraEditors.MemoEdit();
            this.memoRepeatedWords = new DevExpress.XtraEditors.MemoEdit();
            this.memoRepeatedPhrases = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoAdverbs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoForeign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoPunctuation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoStarters.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoTags.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoProfanity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoAcronyms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoProperNouns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoRedundancies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoCliches.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoMisusedWords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoRepeatedWords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoRepeatedPhrases.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.SuspendLayout();
            // treeList1
            this.treeList1.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 10F);
            this.treeList1.Appearance.Row.Options.UseFont = true;
            this.treeList1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 10F);
            this.treeList1.Appearance.SelectedRow.Options.UseFont = true;
            this.treeList1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(2, 2);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsBehavior.KeepSelectedOnClick = false;
            this.treeList1.OptionsLayout.AddNewColumns = false;
            this.treeList1.OptionsMenu.EnableFooterMenu = false;
            this.treeList1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsSelection.UseIndicatorForSelection = true;
            this.treeList1.OptionsView.ShowButtons = false;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowRoot = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.Default;
            this.treeList1.Size = new System.Drawing.Size(174, 286);
            this.treeList1.TabIndex = 0;
            this.treeList1.TreeLevelWidth = 12;
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            // treeListColumn1
            this.treeListColumn1.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.treeListColumn1.MinWidth = 52;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.AllowSize = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedRow;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 25;
            // memoAdverbs
            this.memoAdverbs.Location = new System.Drawing.Point(19, 28);
            this.memoAdverbs.Name = "memoAdverbs";
            this.memoAdverbs.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoAdverbs.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoAdverbs.Properties.Appearance.Options.UseFont = true;
            this.memoAdverbs.Properties.Appearance.Options.UseForeColor = true;
            this.memoAdverbs.Properties.Appearance.Options.UseTextOptions = true;
            this.memoAdverbs.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoAdverbs.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoAdverbs.Size = new System.Drawing.Size(69, 23);
            this.memoAdverbs.TabIndex = 2;
            this.memoAdverbs.EditValueChanged += new System.EventHandler(this.memoChange);
            // panelControl1
            this.panelControl1.Controls.Add(this.memoForeign);
            this.panelControl1.Controls.Add(this.memoPunctuation);
            this.panelControl1.Controls.Add(this.memoStarters);
            this.panelControl1.Controls.Add(this.memoTags);
            this.panelControl1.Controls.Add(this.memoProfanity);
            this.panelControl1.Controls.Add(this.memoAcronyms);
            this.panelControl1.Controls.Add(this.memoProperNouns);
            this.panelControl1.Controls.Add(this.memoRedundancies);
            this.panelControl1.Controls.Add(this.memoCliches);
            this.panelControl1.Controls.Add(this.memoMisusedWords);
            this.panelControl1.Controls.Add(this.memoRepeatedWords);
            this.panelControl1.Controls.Add(this.memoRepeatedPhrases);
            this.panelControl1.Controls.Add(this.memoAdverbs);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(178, 38);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(321, 252);
            this.panelControl1.TabIndex = 3;
            // memoForeign
            this.memoForeign.Location = new System.Drawing.Point(201, 28);
            this.memoForeign.Name = "memoForeign";
            this.memoForeign.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoForeign.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoForeign.Properties.Appearance.Options.UseFont = true;
            this.memoForeign.Properties.Appearance.Options.UseForeColor = true;
            this.memoForeign.Properties.Appearance.Options.UseTextOptions = true;
            this.memoForeign.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoForeign.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoForeign.Size = new System.Drawing.Size(69, 23);
            this.memoForeign.TabIndex = 14;
            // memoPunctuation
            this.memoPunctuation.Location = new System.Drawing.Point(105, 173);
            this.memoPunctuation.Name = "memoPunctuation";
            this.memoPunctuation.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoPunctuation.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoPunctuation.Properties.Appearance.Options.UseFont = true;
            this.memoPunctuation.Properties.Appearance.Options.UseForeColor = true;
            this.memoPunctuation.Properties.Appearance.Options.UseTextOptions = true;
            this.memoPunctuation.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoPunctuation.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoPunctuation.Size = new System.Drawing.Size(69, 23);
            this.memoPunctuation.TabIndex = 13;
            this.memoPunctuation.EditValueChanged += new System.EventHandler(this.memoChange);
            // memoStarters
            this.memoStarters.Location = new System.Drawing.Point(105, 144);
            this.memoStarters.Name = "memoStarters";
            this.memoStarters.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoStarters.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoStarters.Properties.Appearance.Options.UseFont = true;
            this.memoStarters.Properties.Appearance.Options.UseForeColor = true;
            this.memoStarters.Properties.Appearance.Options.UseTextOptions = true;
            this.memoStarters.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoStarters.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoStarters.Size = new System.Drawing.Size(69, 23);
            this.memoStarters.TabIndex = 12;
            this.memoStarters.EditValueChanged += new System.EventHandler(this.memoChange);
            // memoTags
            this.memoTags.Location = new System.Drawing.Point(105, 115);
            this.memoTags.Name = "memoTags";
            this.memoTags.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoTags.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoTags.Properties.Appearance.Options.UseFont = true;
            this.memoTags.Properties.Appearance.Options.UseForeColor = true;
            this.memoTags.Properties.Appearance.Options.UseTextOptions = true;
            this.memoTags.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoTags.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoTags.Size = new System.Drawing.Size(69, 23);
            this.memoTags.TabIndex = 11;
            this.memoTags.EditValueChanged += new System.EventHandler(this.memoChange);
            // memoProfanity
            this.memoProfanity.Location = new System.Drawing.Point(105, 86);
            this.memoProfanity.Name = "memoProfanity";
            this.memoProfanity.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoProfanity.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoProfanity.Properties.Appearance.Options.UseFont = true;
            this.memoProfanity.Properties.Appearance.Options.UseForeColor = true;
            this.memoProfanity.Properties.Appearance.Options.UseTextOptions = true;
            this.memoProfanity.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoProfanity.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoProfanity.Size = new System.Drawing.Size(69, 23);
            this.memoProfanity.TabIndex = 10;
            this.memoProfanity.EditValueChanged += new System.EventHandler(this.memoChange);
            // memoAcronyms
            this.memoAcronyms.Location = new System.Drawing.Point(105, 57);
            this.memoAcronyms.Name = "memoAcronyms";
            this.memoAcronyms.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoAcronyms.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoAcronyms.Properties.Appearance.Options.UseFont = true;
            this.memoAcronyms.Properties.Appearance.Options.UseForeColor = true;
            this.memoAcronyms.Properties.Appearance.Options.UseTextOptions = true;
            this.memoAcronyms.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoAcronyms.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoAcronyms.Size = new System.Drawing.Size(69, 23);
            this.memoAcronyms.TabIndex = 9;
            this.memoAcronyms.EditValueChanged += new System.EventHandler(this.memoChange);
            // memoProperNouns
            this.memoProperNouns.Location = new System.Drawing.Point(105, 28);
            this.memoProperNouns.Name = "memoProperNouns";
            this.memoProperNouns.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoProperNouns.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoProperNouns.Properties.Appearance.Options.UseFont = true;
            this.memoProperNouns.Properties.Appearance.Options.UseForeColor = true;
            this.memoProperNouns.Properties.Appearance.Options.UseTextOptions = true;
            this.memoProperNouns.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoProperNouns.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoProperNouns.Size = new System.Drawing.Size(69, 23);
            this.memoProperNouns.TabIndex = 8;
            this.memoProperNouns.EditValueChanged += new System.EventHandler(this.memoChange);
            // memoRedundancies
            this.memoRedundancies.Location = new System.Drawing.Point(19, 173);
            this.memoRedundancies.Name = "memoRedundancies";
            this.memoRedundancies.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoRedundancies.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoRedundancies.Properties.Appearance.Options.UseFont = true;
            this.memoRedundancies.Properties.Appearance.Options.UseForeColor = true;
            this.memoRedundancies.Properties.Appearance.Options.UseTextOptions = true;
            this.memoRedundancies.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoRedundancies.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoRedundancies.Size = new System.Drawing.Size(69, 23);
            this.memoRedundancies.TabIndex = 7;
            this.memoRedundancies.EditValueChanged += new System.EventHandler(this.memoChange);
            // memoCliches
            this.memoCliches.Location = new System.Drawing.Point(19, 144);
            this.memoCliches.Name = "memoCliches";
            this.memoCliches.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoCliches.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoCliches.Properties.Appearance.Options.UseFont = true;
            this.memoCliches.Properties.Appearance.Options.UseForeColor = true;
            this.memoCliches.Properties.Appearance.Options.UseTextOptions = true;
            this.memoCliches.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoCliches.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoCliches.Size = new System.Drawing.Size(69, 23);
            this.memoCliches.TabIndex = 6;
            this.memoCliches.EditValueChanged += new System.EventHandler(this.memoChange);
            // memoMisusedWords
            this.memoMisusedWords.Location = new System.Drawing.Point(19, 115);
            this.memoMisusedWords.Name = "memoMisusedWords";
            this.memoMisusedWords.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoMisusedWords.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoMisusedWords.Properties.Appearance.Options.UseFont = true;
            this.memoMisusedWords.Properties.Appearance.Options.UseForeColor = true;
            this.memoMisusedWords.Properties.Appearance.Options.UseTextOptions = true;
            this.memoMisusedWords.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoMisusedWords.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoMisusedWords.Size = new System.Drawing.Size(69, 23);
            this.memoMisusedWords.TabIndex = 5;
            this.memoMisusedWords.EditValueChanged += new System.EventHandler(this.memoChange);
            // memoRepeatedWords
            this.memoRepeatedWords.Location = new System.Drawing.Point(19, 86);
            this.memoRepeatedWords.Name = "memoRepeatedWords";
            this.memoRepeatedWords.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoRepeatedWords.Properties.Appearance.Options.UseFont = true;
            this.memoRepeatedWords.Properties.Appearance.Options.UseTextOptions = true;
            this.memoRepeatedWords.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoRepeatedWords.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoRepeatedWords.Size = new System.Drawing.Size(69, 23);
            this.memoRepeatedWords.TabIndex = 4;
            this.memoRepeatedWords.EditValueChanged += new System.EventHandler(this.memoChange);
            // memoRepeatedPhrases
            this.memoRepeatedPhrases.Location = new System.Drawing.Point(19, 57);
            this.memoRepeatedPhrases.Name = "memoRepeatedPhrases";
            this.memoRepeatedPhrases.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoRepeatedPhrases.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.memoRepeatedPhrases.Properties.Appearance.Options.UseFont = true;
            this.memoRepeatedPhrases.Properties.Appearance.Options.UseForeColor = true;
            this.memoRepeatedPhrases.Properties.Appearance.Options.UseTextOptions = true;
            this.memoRepeatedPhrases.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoRepeatedPhrases.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoRepeatedPhrases.Size = new System.Drawing.Size(69, 23);
            this.memoRepeatedPhrases.TabIndex = 3;
            this.memoRepeatedPhrases.EditValueChanged += new System.EventHandler(this.memoChange);
            // panelControl2
            this.panelControl2.Controls.Add(this.treeList1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(178, 290);
            this.panelControl2.TabIndex = 4;
            // panelControl3
            this.panelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.panelControl1);
            this.panelControl3.Controls.Add(this.panelControl5);
            this.panelControl3.Controls.Add(this.panelControl4);
            this.panelControl3.Controls.Add(this.panelControl2);
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(499, 290);
            this.panelControl3.TabIndex = 5;
            // panelControl5
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl5.Location = new System.Drawing.Point(178, 36);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(321, 2);
            this.panelControl5.TabIndex = 16;
            // panelControl4
            this.panelControl4.Controls.Add(this.labelControl1);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl4.Location = new System.Drawing.Point(178, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(321, 36);
            this.panelControl4.TabIndex = 15;
            // labelControl1
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelControl1.Location = new System.Drawing.Point(37, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(239, 16);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Exclude From Repeated Words Check";
            // simpleButton1
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton1.Location = new System.Drawing.Point(264, 304);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(85, 25);
            this.simpleButton1.TabIndex = 6;
            this.simpleButton1.Text = "Cancel";
            // simpleButton2
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton2.Location = new System.Drawing.Point(155, 304);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(85, 25);
            this.simpleButton2.TabIndex = 7;
            this.simpleButton2.Text = "OK";
            // ExcludeDlg
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton1;
            this.ClientSize = new System.Drawing.Size(499, 342);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.panelControl3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 334);
            this.Name = "ExcludeDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exclude Words & Phrases From Selected Checks";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExcludeDlg_FormClosing);
            this.Load += new System.EventHandler(this.ExcludeDlg_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ExcludeDlg_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoAdverbs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoForeign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoPunctuation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoStarters.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoTags.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoProfanity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoAcronyms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoProperNouns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoRedundancies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoCliches.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoMisusedWords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoRepeatedWords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoRepeatedPhrases.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
