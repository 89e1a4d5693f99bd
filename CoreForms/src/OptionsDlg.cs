/*
 * Shows a tabbed options dialog over the EngineSettings object passed to the constructor. The
 * constructor picks which tabs are visible from the application type, dialogLoad copies each
 * setting into its editor, and okClick copies every editor back into that same object and closes
 * with OK. Cancel closes without writing anything, so Settings keeps the values it came in with.
 * The update button also closes with OK, but it only raises CheckForUpdates and copies nothing
 * back.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using WinDrawing = System.Drawing;
#region Using directives

using Core.Common;
using Core.Common.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#endregion

namespace Core.Forms
{
    /// <summary>
    /// After the dialog closes with OK, the public CheckForUpdates property is the only way to tell
    /// the two OK paths apart. It starts false and is set true only by the update button, so it
    /// stays false after the OK button.
    /// </summary>
    public class OptionsDlg : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The settings object is read in dialogLoad and written in okClick; the dialog keeps no
        /// other copy of the values.
        /// </summary>
        private EngineSettings Settings;

        /// <summary>
        /// Stays null because InitializeComponent never creates a container; Dispose checks for
        /// that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The tab control holds five pages in this order: Exclusion Lists, Word &amp; Phrase
        /// Settings, Updates, General and IxteTo Pro.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private PanelControl panelControl2;
        /// <summary>
        /// The four combos each pair with one integer setting: comboBoxEdit1 with PhraseStart
        /// (items 2 to 5), comboBoxEdit2 with PhraseEnd (3 to 10), comboBoxEdit3 with PhraseOcc (2
        /// to 100) and comboBoxEdit4 with WordOcc (1 to 100).
        /// </summary>
        private ComboBoxEdit comboBoxEdit1;
        private LabelControl labelControl2;
        private LabelControl labelControl6;
        private LabelControl labelControl12;
        private ComboBoxEdit comboBoxEdit4;
        private LabelControl labelControl13;
        private LabelControl labelControl11;
        private LabelControl labelControl10;
        private ComboBoxEdit comboBoxEdit3;
        private LabelControl labelControl9;
        private LabelControl labelControl8;
        private ComboBoxEdit comboBoxEdit2;
        private LabelControl labelControl7;
        private LabelControl labelControl5;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private PanelControl panelControl3;
        /// <summary>
        /// The twelve exclusion-list boxes are numbered apart from the settings they edit, so
        /// checkEdit3 is Repeated phrases and checkEdit9 is Repeated words. dialogLoad, okClick and
        /// the toggle handler must all use the same twelve boxes.
        /// </summary>
        private CheckEdit checkEdit13;
        private CheckEdit checkEdit14;
        private CheckEdit checkEdit15;
        private CheckEdit checkEdit10;
        private CheckEdit checkEdit11;
        private CheckEdit checkEdit12;
        private CheckEdit checkEdit9;
        private CheckEdit checkEdit3;
        private CheckEdit checkEdit4;
        private LabelControl labelControl24;
        private CheckEdit checkEdit17;
        private CheckEdit checkEdit16;
        private CheckEdit checkEdit18;
        private HyperLinkEdit hyperLinkEdit1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageUpdates;
        private PanelControl panelControl1;
        /// <summary>
        /// Edits the stored Settings.CheckForUpdates preference, which is separate from this
        /// dialog's own CheckForUpdates property.
        /// </summary>
        private CheckEdit checkEditUpdates;
        private SimpleButton simpleButton3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageGeneral;
        private PanelControl panelControl4;
        private CheckEdit checkEditTrack;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private PanelControl panelControl5;
        private LabelControl labelControl3;
        /// <summary>
        /// The three items carry values 1 to 3, but the code reads and writes only SelectedIndex,
        /// which runs from 0 to 2.
        /// </summary>
        private RadioGroup radioGroup1;
        private CheckEdit checkEdit2;
        private CheckEdit checkEdit1;

        /// <summary>
        /// Check for updates when this dialog returns?
        /// </summary>
        public bool CheckForUpdates { get; set; } = false;
        /// <summary>
        /// Tab visibility depends on application type. The Updates tab is hidden and the General
        /// tab is shown only for AtomicScribbler. The IxteTo Pro tab is shown only for Word
        /// when IsIxteToPro is set. The dark-skin colour of 38,38,38 overrides the White
        /// backgrounds that InitializeComponent gives the panels.
        /// </summary>
        public OptionsDlg(EngineSettings settings)
        {
            // Must run first, because every later line in the constructor sets properties on
            // controls that it creates.
            InitializeComponent();
            // The reference is kept rather than copied, so okClick writes straight into the
            // caller's object. It must be assigned before the IxteTo Pro check below reads it.
            Settings = settings;
            // This applies the application's default skin to the form. The tab control sets its
            // own SkinName in InitializeComponent.
            this.LookAndFeel.SkinName = UserLookAndFeel.Default.SkinName;

            if (Config.AppplicationType == AppType.AtomicScribbler)
            {
                // No updates for AtomicScribbler
                this.xtraTabPageUpdates.PageVisible = false;

                // The dark-skin recolouring happens only inside the AtomicScribbler branch. For
                // other application types the panels keep the White set in InitializeComponent,
                // whatever the skin.
                if (SkinHelper.IsDarkSkin(UserLookAndFeel.Default.SkinName))
                {
                    this.panelControl1.Appearance.BackColor = WinDrawing.Color.FromArgb(38, 38, 38);
                    this.panelControl2.Appearance.BackColor = WinDrawing.Color.FromArgb(38, 38, 38);
                    this.panelControl3.Appearance.BackColor = WinDrawing.Color.FromArgb(38, 38, 38);
                    this.panelControl4.Appearance.BackColor = WinDrawing.Color.FromArgb(38, 38, 38);
                    this.hyperLinkEdit1.BackColor = WinDrawing.Color.FromArgb(38, 38, 38);
                }
            }
            // This is assigned outside the if, so the General page is also explicitly hidden for
            // every other application type.
            this.xtraTabPageGeneral.PageVisible = Config.AppplicationType == AppType.AtomicScribbler;

            // xtraTabPage3 = IxteToPro
            xtraTabPage3.PageVisible = Config.AppplicationType == AppType.Word && Settings.IsIxteToPro;
        }

        /// <summary>
        /// Runs on the form's Load event, after the constructor, so every control already exists.
        /// The radio group is filled only when IsIxteToPro is set, which matches the condition
        /// in okClick.
        /// </summary>
        private void dialogLoad(object sender, EventArgs e)
        {
            // Each value is shown as text. If the value is not one of the combo's items, it is
            // still shown, but the user can only replace it by picking a listed item, because
            // typing is disabled.
            comboBoxEdit1.Text = Settings.PhraseStart.ToString();
            comboBoxEdit2.Text = Settings.PhraseEnd.ToString();
            comboBoxEdit3.Text = Settings.PhraseOcc.ToString();
            comboBoxEdit4.Text = Settings.WordOcc.ToString();

            checkEdit3.Checked = Settings.PhraseList;
            checkEdit9.Checked = Settings.WordList;
            checkEdit4.Checked = Settings.AdverbsList;
            checkEdit10.Checked = Settings.MisusedList;
            checkEdit11.Checked = Settings.ClichesList;
            checkEdit12.Checked = Settings.RedundanciesList;
            checkEdit13.Checked = Settings.ProperNounsList;
            checkEdit14.Checked = Settings.AcronymsList;
            checkEdit15.Checked = Settings.ForeignWordsList;
            checkEdit16.Checked = Settings.ProfanityList;
            checkEdit17.Checked = Settings.TagsList;
            checkEdit18.Checked = Settings.StartersList;

            // checkEdit1 is the Repeated Phrases paragraph option and checkEdit2 the Repeated
            // Words one, which is the opposite of what the numbering suggests.
            checkEdit1.Checked = Settings.ShowPhraseParagraphPosition;
            checkEdit2.Checked = Settings.ShowWordParagraphPosition;
            checkEditUpdates.Checked = Settings.CheckForUpdates;

            checkEditTrack.Checked = Settings.TrackScene;

            if (Settings.IsIxteToPro)
            {
                // ListUse is used directly as the index. For example, ListUse 2 selects "Use
                // global lists only", and okClick writes 2 back if the selection is unchanged.
                this.radioGroup1.SelectedIndex = Settings.IxteToProSettings.ListUse;
            }

            // Always opens on the Exclusion Lists tab, whatever tab was used last.
            xtraTabControl2.SelectedTabPage = this.xtraTabPage2;
        }
        /// <summary>
        /// Writes every editor into Settings, including the editors on hidden tabs, which still
        /// hold the values loaded in dialogLoad. Setting DialogResult to OK closes the modal
        /// dialog.
        /// </summary>
        private void okClick(object sender, EventArgs e)
        {
            // The combos disable typing, so their text is normally one of the listed items; for
            // example, choosing "7" in comboBoxEdit2 gives PhraseEnd 7. The second argument (3,
            // 10, 2, 5) is passed to StrToIntDef for each field.
            Settings.PhraseStart = comboBoxEdit1.Text.StrToIntDef(3);
            // comboBoxEdit2 holds the upper bound of the phrase length. For example, "between 3
            // and 7 words" gives PhraseStart 3 and PhraseEnd 7.
            Settings.PhraseEnd = comboBoxEdit2.Text.StrToIntDef(10);
            Settings.PhraseOcc = comboBoxEdit3.Text.StrToIntDef(2);
            Settings.WordOcc = comboBoxEdit4.Text.StrToIntDef(5);

            Settings.PhraseList = checkEdit3.Checked;
            Settings.WordList = checkEdit9.Checked;
            Settings.AdverbsList = checkEdit4.Checked;
            Settings.MisusedList = checkEdit10.Checked;
            Settings.ClichesList = checkEdit11.Checked;
            Settings.RedundanciesList = checkEdit12.Checked;
            Settings.ProperNounsList = checkEdit13.Checked;
            Settings.AcronymsList = checkEdit14.Checked;
            Settings.ForeignWordsList = checkEdit15.Checked;
            Settings.ProfanityList = checkEdit16.Checked;
            Settings.TagsList = checkEdit17.Checked;
            Settings.StartersList = checkEdit18.Checked;

            // The checkbox is written back even when the Updates tab is hidden for
            // AtomicScribbler. It then holds the value loaded in dialogLoad, so the setting is
            // unchanged.
            Settings.CheckForUpdates = checkEditUpdates.Checked;
            Settings.ShowWordParagraphPosition = checkEdit2.Checked;
            Settings.ShowPhraseParagraphPosition = checkEdit1.Checked;

            Settings.TrackScene = checkEditTrack.Checked;

            // This runs for any application type with IsIxteToPro, even when the IxteTo Pro tab is
            // hidden. The index loaded in dialogLoad then goes back unchanged.
            if (Settings.IsIxteToPro)
            {
                // Stores SelectedIndex, the zero-based position among the three radio items, not
                // the item values of 1 to 3.
                Settings.IxteToProSettings.ListUse = this.radioGroup1.SelectedIndex;
            }

            // The OK button has no DialogResult of its own, so this assignment is what closes the
            // form. Pressing Enter reaches it too, because the button is the AcceptButton.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        /// <summary>
        /// Toggles all twelve list boxes together. If any box is checked, all of them are cleared;
        /// if none is checked, all of them are set. For example, with 3 of 12 checked, one click
        /// clears them all and a second click checks all 12.
        /// </summary>
        private void hyperLinkEdit1_Click(object sender, EventArgs e)
        {
            // Starts true so that the "none checked" case switches every box on. Any single
            // checked box flips it to false.
            bool ison = true;

            if (checkEdit3.Checked || checkEdit9.Checked ||
                checkEdit4.Checked || checkEdit10.Checked ||
                checkEdit11.Checked || checkEdit12.Checked ||
                checkEdit13.Checked || checkEdit14.Checked ||
                checkEdit15.Checked || checkEdit16.Checked ||
                checkEdit17.Checked || checkEdit18.Checked)
            {
                ison = false;
            }

            // The new state is applied to the same twelve boxes that were tested above, so a box
            // missing from either list would fall out of step with the rest.
            checkEdit3.Checked = ison;
            checkEdit9.Checked = ison;
            checkEdit4.Checked = ison;
            checkEdit10.Checked = ison;
            checkEdit11.Checked = ison;
            checkEdit12.Checked = ison;
            checkEdit13.Checked = ison;
            checkEdit14.Checked = ison;
            checkEdit15.Checked = ison;
            checkEdit16.Checked = ison;
            checkEdit17.Checked = ison;
            checkEdit18.Checked = ison;
        }
        /// <summary>
        /// Closes the dialog with OK without running okClick, so edits made on other tabs are not
        /// copied into Settings. Only the dialog's CheckForUpdates property changes.
        /// </summary>
        private void checkForUpdatesClick(object sender, EventArgs e)
        {
            // Any exception from these two assignments is logged instead of being raised. In that
            // case the dialog may stay open.
            try
            {
                // This is set before DialogResult, so the flag is already true when the modal loop
                // ends and the caller regains control. Settings.CheckForUpdates is not touched.
                this.CheckForUpdates = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        /// <summary>
        /// Releases the designer's component container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is false on a finalizer call, and managed objects must not be
            // touched then.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form disposes the tab control, the buttons and every nested editor.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the five tab pages and their editors. Each BeginInit and SuspendLayout call near
        /// the top is matched by an EndInit and ResumeLayout call at the bottom, and a control
        /// added between them needs the same pair. It also hooks up the Load, OK, toggle and update
        /// handlers and makes OK and Cancel the form's accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new PanelControl();
            this.hyperLinkEdit1 = new HyperLinkEdit();
            this.checkEdit18 = new CheckEdit();
            this.checkEdit17 = new CheckEdit();
            this.checkEdit16 = new CheckEdit();
            this.checkEdit13 = new CheckEdit();
            this.checkEdit14 = new CheckEdit();
            this.checkEdit15 = new CheckEdit();
            this.checkEdit10 = new CheckEdit();
            this.checkEdit11 = new CheckEdit();
            this.checkEdit12 = new CheckEdit();
            this.checkEdit9 = new CheckEdit();
            this.checkEdit3 = new CheckEdit();
            this.checkEdit4 = new CheckEdit();
            this.labelControl24 = new LabelControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new PanelControl();
            this.checkEdit2 = new CheckEdit();
            this.checkEdit1 = new CheckEdit();
            this.labelControl12 = new LabelControl();
            this.comboBoxEdit4 = new ComboBoxEdit();
            this.labelControl13 = new LabelControl();
            this.labelControl11 = new LabelControl();
            this.labelControl10 = new LabelControl();
            this.comboBoxEdit3 = new ComboBoxEdit();
            this.labelControl9 = new LabelControl();
            this.labelControl8 = new LabelControl();
            this.comboBoxEdit2 = new ComboBoxEdit();
            this.labelControl7 = new LabelControl();
            this.labelControl5 = new LabelControl();
            this.comboBoxEdit1 = new ComboBoxEdit();
            this.labelControl2 = new LabelControl();
            this.labelControl6 = new LabelControl();
            this.xtraTabPageUpdates = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new PanelControl();
            this.simpleButton3 = new SimpleButton();
            this.checkEditUpdates = new CheckEdit();
            this.xtraTabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new PanelControl();
            this.checkEditTrack = new CheckEdit();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl5 = new PanelControl();
            this.labelControl3 = new LabelControl();
            this.radioGroup1 = new RadioGroup();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit18.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit17.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit16.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            this.xtraTabPageUpdates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUpdates.Properties)).BeginInit();
            this.xtraTabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTrack.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.AppearancePage.Header.Font = new WinDrawing.Font("Tahoma", 10F);
            this.xtraTabControl2.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtraTabControl2.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
            this.xtraTabControl2.Location = new WinDrawing.Point(0, 0);
            this.xtraTabControl2.LookAndFeel.SkinName = "Seven Classic";
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabControl2.Size = new WinDrawing.Size(509, 266);
            this.xtraTabControl2.TabIndex = 1;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2,
            this.xtraTabPage1,
            this.xtraTabPageUpdates,
            this.xtraTabPageGeneral,
            this.xtraTabPage3});
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.panelControl3);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new WinDrawing.Size(503, 235);
            this.xtraTabPage2.Text = "Exclusion Lists";
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = WinDrawing.Color.White;
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.hyperLinkEdit1);
            this.panelControl3.Controls.Add(this.checkEdit18);
            this.panelControl3.Controls.Add(this.checkEdit17);
            this.panelControl3.Controls.Add(this.checkEdit16);
            this.panelControl3.Controls.Add(this.checkEdit13);
            this.panelControl3.Controls.Add(this.checkEdit14);
            this.panelControl3.Controls.Add(this.checkEdit15);
            this.panelControl3.Controls.Add(this.checkEdit10);
            this.panelControl3.Controls.Add(this.checkEdit11);
            this.panelControl3.Controls.Add(this.checkEdit12);
            this.panelControl3.Controls.Add(this.checkEdit9);
            this.panelControl3.Controls.Add(this.checkEdit3);
            this.panelControl3.Controls.Add(this.checkEdit4);
            this.panelControl3.Controls.Add(this.labelControl24);
            this.panelControl3.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new WinDrawing.Point(0, 0);
            this.panelControl3.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.panelControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new WinDrawing.Size(503, 235);
            this.panelControl3.TabIndex = 3;
            // 
            // hyperLinkEdit1
            // 
            this.hyperLinkEdit1.EditValue = "All On / Off";
            this.hyperLinkEdit1.Location = new WinDrawing.Point(408, 194);
            this.hyperLinkEdit1.Name = "hyperLinkEdit1";
            this.hyperLinkEdit1.Properties.BorderStyle = BorderStyles.NoBorder;
            this.hyperLinkEdit1.Size = new WinDrawing.Size(68, 18);
            this.hyperLinkEdit1.TabIndex = 46;
            this.hyperLinkEdit1.ToolTip = "Toggle all exclusion lists on or off";
            this.hyperLinkEdit1.Click += new System.EventHandler(this.hyperLinkEdit1_Click);
            // 
            // checkEdit18
            // 
            this.checkEdit18.EditValue = true;
            this.checkEdit18.Location = new WinDrawing.Point(52, 193);
            this.checkEdit18.Name = "checkEdit18";
            this.checkEdit18.Properties.Caption = "Sentence start words && phrases";
            this.checkEdit18.Size = new WinDrawing.Size(186, 19);
            this.checkEdit18.TabIndex = 40;
            // 
            // checkEdit17
            // 
            this.checkEdit17.EditValue = true;
            this.checkEdit17.Location = new WinDrawing.Point(294, 43);
            this.checkEdit17.Name = "checkEdit17";
            this.checkEdit17.Properties.Caption = "Dialogue tags";
            this.checkEdit17.Size = new WinDrawing.Size(87, 19);
            this.checkEdit17.TabIndex = 41;
            // 
            // checkEdit16
            // 
            this.checkEdit16.EditValue = true;
            this.checkEdit16.Location = new WinDrawing.Point(294, 119);
            this.checkEdit16.Name = "checkEdit16";
            this.checkEdit16.Properties.Caption = "Risqué words && phrases";
            this.checkEdit16.Size = new WinDrawing.Size(150, 19);
            this.checkEdit16.TabIndex = 44;
            // 
            // checkEdit13
            // 
            this.checkEdit13.EditValue = true;
            this.checkEdit13.Location = new WinDrawing.Point(294, 68);
            this.checkEdit13.Name = "checkEdit13";
            this.checkEdit13.Properties.Caption = "Proper nouns";
            this.checkEdit13.Size = new WinDrawing.Size(87, 19);
            this.checkEdit13.TabIndex = 42;
            // 
            // checkEdit14
            // 
            this.checkEdit14.EditValue = true;
            this.checkEdit14.Location = new WinDrawing.Point(294, 93);
            this.checkEdit14.Name = "checkEdit14";
            this.checkEdit14.Properties.Caption = "Acronyms";
            this.checkEdit14.Size = new WinDrawing.Size(87, 19);
            this.checkEdit14.TabIndex = 43;
            // 
            // checkEdit15
            // 
            this.checkEdit15.EditValue = true;
            this.checkEdit15.Location = new WinDrawing.Point(294, 144);
            this.checkEdit15.Name = "checkEdit15";
            this.checkEdit15.Properties.Caption = "Foreign words && phrases";
            this.checkEdit15.Size = new WinDrawing.Size(150, 19);
            this.checkEdit15.TabIndex = 45;
            // 
            // checkEdit10
            // 
            this.checkEdit10.EditValue = true;
            this.checkEdit10.Location = new WinDrawing.Point(52, 143);
            this.checkEdit10.Name = "checkEdit10";
            this.checkEdit10.Properties.Caption = "Misued words (homonyms) ";
            this.checkEdit10.Size = new WinDrawing.Size(154, 19);
            this.checkEdit10.TabIndex = 38;
            // 
            // checkEdit11
            // 
            this.checkEdit11.EditValue = true;
            this.checkEdit11.Location = new WinDrawing.Point(51, 168);
            this.checkEdit11.Name = "checkEdit11";
            this.checkEdit11.Properties.Caption = "Clichés";
            this.checkEdit11.Size = new WinDrawing.Size(65, 19);
            this.checkEdit11.TabIndex = 39;
            // 
            // checkEdit12
            // 
            this.checkEdit12.EditValue = true;
            this.checkEdit12.Location = new WinDrawing.Point(51, 118);
            this.checkEdit12.Name = "checkEdit12";
            this.checkEdit12.Properties.Caption = "Redundancies";
            this.checkEdit12.Size = new WinDrawing.Size(101, 19);
            this.checkEdit12.TabIndex = 37;
            // 
            // checkEdit9
            // 
            this.checkEdit9.EditValue = true;
            this.checkEdit9.Location = new WinDrawing.Point(51, 43);
            this.checkEdit9.Name = "checkEdit9";
            this.checkEdit9.Properties.Caption = "Repeated words";
            this.checkEdit9.Size = new WinDrawing.Size(117, 19);
            this.checkEdit9.TabIndex = 34;
            // 
            // checkEdit3
            // 
            this.checkEdit3.EditValue = true;
            this.checkEdit3.Location = new WinDrawing.Point(51, 68);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = "Repeated phrases";
            this.checkEdit3.Size = new WinDrawing.Size(117, 19);
            this.checkEdit3.TabIndex = 35;
            // 
            // checkEdit4
            // 
            this.checkEdit4.EditValue = true;
            this.checkEdit4.Location = new WinDrawing.Point(51, 93);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Caption = "Adverb usage";
            this.checkEdit4.Size = new WinDrawing.Size(90, 19);
            this.checkEdit4.TabIndex = 36;
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new WinDrawing.Font("Tahoma", 10F);
            this.labelControl24.Appearance.Options.UseFont = true;
            this.labelControl24.Location = new WinDrawing.Point(22, 12);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new WinDrawing.Size(253, 16);
            this.labelControl24.TabIndex = 13;
            this.labelControl24.Text = "Specify which exclusion lists you wish to use";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.panelControl2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new WinDrawing.Size(503, 235);
            this.xtraTabPage1.Text = "Word && Phrase Settings";
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = WinDrawing.Color.White;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.checkEdit2);
            this.panelControl2.Controls.Add(this.checkEdit1);
            this.panelControl2.Controls.Add(this.labelControl12);
            this.panelControl2.Controls.Add(this.comboBoxEdit4);
            this.panelControl2.Controls.Add(this.labelControl13);
            this.panelControl2.Controls.Add(this.labelControl11);
            this.panelControl2.Controls.Add(this.labelControl10);
            this.panelControl2.Controls.Add(this.comboBoxEdit3);
            this.panelControl2.Controls.Add(this.labelControl9);
            this.panelControl2.Controls.Add(this.labelControl8);
            this.panelControl2.Controls.Add(this.comboBoxEdit2);
            this.panelControl2.Controls.Add(this.labelControl7);
            this.panelControl2.Controls.Add(this.labelControl5);
            this.panelControl2.Controls.Add(this.comboBoxEdit1);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Controls.Add(this.labelControl6);
            this.panelControl2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new WinDrawing.Point(0, 0);
            this.panelControl2.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.panelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new WinDrawing.Size(503, 235);
            this.panelControl2.TabIndex = 2;
            // 
            // checkEdit2
            // 
            this.checkEdit2.Location = new WinDrawing.Point(51, 202);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "Show paragraph number in Repeated Words results";
            this.checkEdit2.Size = new WinDrawing.Size(295, 19);
            this.checkEdit2.TabIndex = 52;
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new WinDrawing.Point(51, 104);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Show paragraph number in Repeated Phrases results";
            this.checkEdit1.Size = new WinDrawing.Size(295, 19);
            this.checkEdit1.TabIndex = 50;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new WinDrawing.Point(285, 174);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new WinDrawing.Size(29, 13);
            this.labelControl12.TabIndex = 29;
            this.labelControl12.Text = "times.";
            // 
            // comboBoxEdit4
            // 
            this.comboBoxEdit4.Location = new WinDrawing.Point(232, 171);
            this.comboBoxEdit4.Name = "comboBoxEdit4";
            this.comboBoxEdit4.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.comboBoxEdit4.Properties.DropDownRows = 20;
            this.comboBoxEdit4.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "10",
            "20",
            "50",
            "100"});
            this.comboBoxEdit4.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboBoxEdit4.Size = new WinDrawing.Size(45, 20);
            this.comboBoxEdit4.TabIndex = 51;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new WinDrawing.Point(51, 174);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new WinDrawing.Size(166, 13);
            this.labelControl13.TabIndex = 27;
            this.labelControl13.Text = "Display when word occurs at least ";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.ForeColor = WinDrawing.Color.Gray;
            this.labelControl11.Appearance.Options.UseForeColor = true;
            this.labelControl11.Location = new WinDrawing.Point(51, 124);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new WinDrawing.Size(295, 13);
            this.labelControl11.TabIndex = 26;
            this.labelControl11.Text = "_________________________________________________";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new WinDrawing.Point(285, 76);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new WinDrawing.Size(29, 13);
            this.labelControl10.TabIndex = 25;
            this.labelControl10.Text = "times.";
            // 
            // comboBoxEdit3
            // 
            this.comboBoxEdit3.Location = new WinDrawing.Point(232, 73);
            this.comboBoxEdit3.Name = "comboBoxEdit3";
            this.comboBoxEdit3.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.comboBoxEdit3.Properties.DropDownRows = 20;
            this.comboBoxEdit3.Properties.Items.AddRange(new object[] {
            "2",
            "3",
            "4",
            "5",
            "10",
            "20",
            "50",
            "100"});
            this.comboBoxEdit3.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboBoxEdit3.Size = new WinDrawing.Size(45, 20);
            this.comboBoxEdit3.TabIndex = 49;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new WinDrawing.Point(51, 76);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new WinDrawing.Size(175, 13);
            this.labelControl9.TabIndex = 23;
            this.labelControl9.Text = "Display when phrase occurs at least ";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new WinDrawing.Point(325, 43);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new WinDrawing.Size(33, 13);
            this.labelControl8.TabIndex = 22;
            this.labelControl8.Text = "words.";
            // 
            // comboBoxEdit2
            // 
            this.comboBoxEdit2.Location = new WinDrawing.Point(270, 40);
            this.comboBoxEdit2.Name = "comboBoxEdit2";
            this.comboBoxEdit2.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.comboBoxEdit2.Properties.DropDownRows = 10;
            this.comboBoxEdit2.Properties.Items.AddRange(new object[] {
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxEdit2.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboBoxEdit2.Size = new WinDrawing.Size(45, 20);
            this.comboBoxEdit2.TabIndex = 48;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new WinDrawing.Point(246, 43);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new WinDrawing.Size(18, 13);
            this.labelControl7.TabIndex = 20;
            this.labelControl7.Text = "and";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new WinDrawing.Point(51, 43);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new WinDrawing.Size(135, 13);
            this.labelControl5.TabIndex = 19;
            this.labelControl5.Text = "Check for phrases between ";
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Location = new WinDrawing.Point(192, 40);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            "2",
            "3",
            "4",
            "5"});
            this.comboBoxEdit1.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboBoxEdit1.Size = new WinDrawing.Size(45, 20);
            this.comboBoxEdit1.TabIndex = 47;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new WinDrawing.Font("Tahoma", 10F);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new WinDrawing.Point(25, 146);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new WinDrawing.Size(135, 16);
            this.labelControl2.TabIndex = 16;
            this.labelControl2.Text = "Repeated word settings";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new WinDrawing.Font("Tahoma", 10F);
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new WinDrawing.Point(25, 15);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new WinDrawing.Size(145, 16);
            this.labelControl6.TabIndex = 13;
            this.labelControl6.Text = "Repeated phrase settings";
            // 
            // xtraTabPageUpdates
            // 
            this.xtraTabPageUpdates.Controls.Add(this.panelControl1);
            this.xtraTabPageUpdates.Name = "xtraTabPageUpdates";
            this.xtraTabPageUpdates.Size = new WinDrawing.Size(503, 235);
            this.xtraTabPageUpdates.Text = "Updates";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = WinDrawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.simpleButton3);
            this.panelControl1.Controls.Add(this.checkEditUpdates);
            this.panelControl1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new WinDrawing.Point(0, 0);
            this.panelControl1.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new WinDrawing.Size(503, 235);
            this.panelControl1.TabIndex = 3;
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new WinDrawing.Point(77, 62);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new WinDrawing.Size(136, 25);
            this.simpleButton3.TabIndex = 36;
            this.simpleButton3.Text = "Check for updates now";
            this.simpleButton3.Click += new System.EventHandler(this.checkForUpdatesClick);
            // 
            // checkEditUpdates
            // 
            this.checkEditUpdates.EditValue = true;
            this.checkEditUpdates.Location = new WinDrawing.Point(58, 28);
            this.checkEditUpdates.Name = "checkEditUpdates";
            this.checkEditUpdates.Properties.Caption = "Check for updates every 5 days";
            this.checkEditUpdates.Size = new WinDrawing.Size(216, 19);
            this.checkEditUpdates.TabIndex = 35;
            // 
            // xtraTabPageGeneral
            // 
            this.xtraTabPageGeneral.Controls.Add(this.panelControl4);
            this.xtraTabPageGeneral.Name = "xtraTabPageGeneral";
            this.xtraTabPageGeneral.Size = new WinDrawing.Size(503, 235);
            this.xtraTabPageGeneral.Text = "General";
            // 
            // panelControl4
            // 
            this.panelControl4.Appearance.BackColor = WinDrawing.Color.White;
            this.panelControl4.Appearance.Options.UseBackColor = true;
            this.panelControl4.BorderStyle = BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.checkEditTrack);
            this.panelControl4.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new WinDrawing.Point(0, 0);
            this.panelControl4.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.panelControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new WinDrawing.Size(503, 235);
            this.panelControl4.TabIndex = 4;
            // 
            // checkEditTrack
            // 
            this.checkEditTrack.EditValue = true;
            this.checkEditTrack.Location = new WinDrawing.Point(58, 28);
            this.checkEditTrack.Name = "checkEditTrack";
            this.checkEditTrack.Properties.Caption = "Track scene for current result in Document tree";
            this.checkEditTrack.Size = new WinDrawing.Size(273, 19);
            this.checkEditTrack.TabIndex = 35;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.panelControl5);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new WinDrawing.Size(503, 235);
            this.xtraTabPage3.Text = "IxteTo Pro";
            // 
            // panelControl5
            // 
            this.panelControl5.Appearance.BackColor = WinDrawing.Color.White;
            this.panelControl5.Appearance.Options.UseBackColor = true;
            this.panelControl5.BorderStyle = BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.labelControl3);
            this.panelControl5.Controls.Add(this.radioGroup1);
            this.panelControl5.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl5.Location = new WinDrawing.Point(0, 0);
            this.panelControl5.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.panelControl5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new WinDrawing.Size(503, 235);
            this.panelControl5.TabIndex = 5;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new WinDrawing.Font("Tahoma", 10F);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new WinDrawing.Point(25, 15);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new WinDrawing.Size(165, 16);
            this.labelControl3.TabIndex = 37;
            this.labelControl3.Text = "IxteTo Pro Active Project ";
            // 
            // radioGroup1
            // 
            this.radioGroup1.Location = new WinDrawing.Point(53, 32);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.BorderStyle = BorderStyles.NoBorder;
            this.radioGroup1.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(null, "Use global lists and Active Project lists combined", true, 1),
            new RadioGroupItem(null, "Use Active Project lists only", true, 2),
            new RadioGroupItem(null, "Use global lists only", true, 3)});
            this.radioGroup1.Size = new WinDrawing.Size(273, 96);
            this.radioGroup1.TabIndex = 36;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new WinDrawing.Point(158, 276);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new WinDrawing.Size(85, 25);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "OK";
            this.simpleButton1.Click += new System.EventHandler(this.okClick);
            // 
            // simpleButton2
            // 
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new WinDrawing.Point(271, 276);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new WinDrawing.Size(85, 25);
            this.simpleButton2.TabIndex = 3;
            this.simpleButton2.Text = "Cancel";
            // 
            // OptionsDlg
            // 
            this.AcceptButton = this.simpleButton1;
            this.AutoScaleDimensions = new WinDrawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new WinDrawing.Size(509, 312);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.xtraTabControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "OptionsDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Editor Settings";
            this.Load += new System.EventHandler(this.dialogLoad);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit18.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit17.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit16.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit13.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            this.xtraTabPageUpdates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUpdates.Properties)).EndInit();
            this.xtraTabPageGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTrack.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
