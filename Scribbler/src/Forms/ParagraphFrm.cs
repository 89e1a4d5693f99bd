/*
 * Shows a modal paragraph dialog that edits one of two parallel sets of paragraph settings on an
 * AppSettings object: the Notes-suffixed set when the item type is Note, the regular set for any
 * other type. The constructor copies the chosen set into the editors, and SpacingChange then sets
 * up the "At" editor for the selected line spacing mode. Values are written back only when the
 * form closes with DialogResult.OK, from the OK button or the Return key. Restore Defaults only
 * reloads the editors, so its values are kept only if the user then confirms with OK.
 */
using AtomicBiz;
using Core.Common;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Windows.Forms;

namespace Scribbler.Forms
{
    public class ParagraphFrm : XtraForm
    {
        private AppSettings _appSettings;
        /// <summary>
        /// Chooses between the Note fields and the regular fields in every load, save and restore
        /// step.
        /// </summary>
        private ItemType _type;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Control roles: spinEdit1 is the left indent, spinEdit2 the right indent, spinEdit3 the
        /// first line indent, spinEdit5 the space before, spinEdit4 the space after and spinEdit6
        /// the line spacing "At" value. comboBoxEdit1 holds alignment, comboBoxEdit2 the line
        /// spacing mode, and simpleButton1, 2 and 3 are OK, Cancel and Restore Defaults.
        /// </summary>
        private PanelControl panelControl1;
        private ComboBoxEdit comboBoxEdit1;
        private LabelControl labelControl2;
        private SeparatorControl separatorControl1;
        private LabelControl labelControl1;
        private SpinEdit spinEdit1;
        private SeparatorControl separatorControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl8;
        private SpinEdit spinEdit4;
        private LabelControl labelControl9;
        private SpinEdit spinEdit5;
        private SeparatorControl separatorControl3;
        private LabelControl labelControl7;
        private SpinEdit spinEdit3;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private SpinEdit spinEdit2;
        private LabelControl labelControl4;
        private LabelControl labelControl11;
        private SpinEdit spinEdit6;
        private LabelControl labelControl10;
        private ComboBoxEdit comboBoxEdit2;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton3;

        public ParagraphFrm(AppSettings appSettings, ItemType type)
        {
            InitializeComponent();
            _appSettings       = appSettings;
            _type              = type;
            spinEdit1.Text     = type != ItemType.Note ? _appSettings.IndentationLeft.ToString() : _appSettings.IndentationLeftNotes.ToString();
            spinEdit2.Text     = type != ItemType.Note ? _appSettings.IndentationRight.ToString() : _appSettings.IndentationRightNotes.ToString();
            spinEdit3.Text     = type != ItemType.Note ? _appSettings.IndentationFirstLine.ToString() : _appSettings.IndentationFirstLineNotes.ToString();
            spinEdit5.Text     = type != ItemType.Note ? _appSettings.SpacingBefore.ToString() : _appSettings.SpacingBeforeNotes.ToString();
            spinEdit4.Text     = type != ItemType.Note ? _appSettings.SpacingAfter.ToString() : _appSettings.SpacingAfterNotes.ToString();
            spinEdit6.Text     = type != ItemType.Note ? _appSettings.LineSpacingAt.ToString() : _appSettings.LineSpacingAtNotes.ToString();
            // IndexOf returns -1 when the stored text matches no item, which leaves the combo with
            // no selection. SpacingChange then treats that -1 like a fixed mode and blanks the
            // "At" editor.
            comboBoxEdit1.SelectedIndex = comboBoxEdit1.Properties.Items.IndexOf(type != ItemType.Note ? _appSettings.Alignment : _appSettings.AlignmentNotes);
            comboBoxEdit2.SelectedIndex = comboBoxEdit2.Properties.Items.IndexOf(type != ItemType.Note ? _appSettings.LineSpacing : _appSettings.LineSpacingNotes);
            // Setting SelectedIndex raises SelectedIndexChanged only when the index actually
            // changes. If the stored mode is the initial "Single", no event fires, so this
            // explicit call is needed to set up the "At" editor.
            SpacingChange();
        }

        /// <summary>
        /// Maps comboBoxEdit2 indices to behaviour: 0-2 (Single, 1.5 lines, Double) blank the "At"
        /// value, 3 (Multiple) steps by 0.5, and 4-5 (Exactly, At Least) step by 1. The default is
        /// tested against the stored setting, not the editor text. For example, with a stored value
        /// of 0, choosing Multiple shows 3 and choosing Exactly shows 12.
        /// </summary>
        private void SpacingChange()
        {
            try
            {
                if (comboBoxEdit2.SelectedIndex < 3)
                {
                    spinEdit6.Text = string.Empty;
                }
                else if (comboBoxEdit2.SelectedIndex == 3)
                {
                    spinEdit6.Properties.Increment = new decimal(0.5f);
                    spinEdit6.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Default;

                    if ((_type != ItemType.Note ? _appSettings.LineSpacingAt : _appSettings.LineSpacingAtNotes) == 0)
                        spinEdit6.Text = "3";
                }
                else if (comboBoxEdit2.SelectedIndex > 3)
                {
                    spinEdit6.Properties.Increment = new decimal(1f);
                    spinEdit6.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;

                    if ((_type != ItemType.Note ? _appSettings.LineSpacingAt : _appSettings.LineSpacingAtNotes) == 0)
                        spinEdit6.Text = "12";
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        /// <summary>
        /// Handler for comboBoxEdit2.SelectedIndexChanged. It also runs when restoreClick or the
        /// constructor changes the selection.
        /// </summary>
        private void SpacingChange(object sender, EventArgs e)
        {
            SpacingChange();
        }

        private void FormClosingEv(object sender, FormClosingEventArgs e)
        {
            // Cancel, or any other close that does not return OK, leaves the settings unchanged.
            if (DialogResult != DialogResult.OK)
                return;

            try
            {
                if (_type != ItemType.Note)
                {
                    _appSettings.Alignment            = comboBoxEdit1.Text;
                    _appSettings.IndentationLeft      = spinEdit1.Text.ToFloatDefault();
                    _appSettings.IndentationRight     = spinEdit2.Text.ToFloatDefault();
                    _appSettings.IndentationFirstLine = spinEdit3.Text.ToFloatDefault();
                    // Spacing before and after are parsed as integers, while the indents are
                    // parsed as floats.
                    _appSettings.SpacingBefore        = spinEdit5.Text.ToIntDefault();
                    _appSettings.SpacingAfter         = spinEdit4.Text.ToIntDefault();
                    _appSettings.LineSpacing          = comboBoxEdit2.Text;

                    // In the fixed modes (index 0-2) the "At" editor is blank, so the previously
                    // stored value is kept rather than overwritten.
                    if (comboBoxEdit2.SelectedIndex > 2)
                        _appSettings.LineSpacingAt = spinEdit6.Text.ToFloatDefault();
                }
                else
                {
                    _appSettings.AlignmentNotes            = comboBoxEdit1.Text;
                    _appSettings.IndentationLeftNotes      = spinEdit1.Text.ToFloatDefault();
                    _appSettings.IndentationRightNotes     = spinEdit2.Text.ToFloatDefault();
                    _appSettings.IndentationFirstLineNotes = spinEdit3.Text.ToFloatDefault();
                    _appSettings.SpacingBeforeNotes        = spinEdit5.Text.ToIntDefault();
                    _appSettings.SpacingAfterNotes         = spinEdit4.Text.ToIntDefault();
                    _appSettings.LineSpacingNotes          = comboBoxEdit2.Text;

                    if (comboBoxEdit2.SelectedIndex > 2)
                        _appSettings.LineSpacingAtNotes = spinEdit6.Text.ToFloatDefault();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        private void KeyDownEv(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is set, so the form receives Return before the focused editor does.
            // Setting DialogResult on a modal form closes it, which runs FormClosingEv and saves
            // the values.
            if (e.KeyCode == Keys.Return)
                DialogResult = DialogResult.OK;
        }

        private void restoreClick(object sender, EventArgs e)
        {
            try
            {
                // A freshly constructed AppSettings supplies the default values. Nothing is
                // written to _appSettings here.
                var defaultSettings = new AppSettings();

                spinEdit1.Text     = _type != ItemType.Note ? defaultSettings.IndentationLeft.ToString() : defaultSettings.IndentationLeftNotes.ToString();
                spinEdit2.Text     = _type != ItemType.Note ? defaultSettings.IndentationRight.ToString() : defaultSettings.IndentationRightNotes.ToString();
                spinEdit3.Text     = _type != ItemType.Note ? defaultSettings.IndentationFirstLine.ToString() : defaultSettings.IndentationFirstLineNotes.ToString();
                spinEdit5.Text     = _type != ItemType.Note ? defaultSettings.SpacingBefore.ToString() : defaultSettings.SpacingBeforeNotes.ToString();
                spinEdit4.Text     = _type != ItemType.Note ? defaultSettings.SpacingAfter.ToString() : defaultSettings.SpacingAfterNotes.ToString();
                spinEdit6.Text     = _type != ItemType.Note ? defaultSettings.LineSpacingAt.ToString() : defaultSettings.LineSpacingAtNotes.ToString();
                comboBoxEdit1.SelectedIndex = comboBoxEdit1.Properties.Items.IndexOf(_type != ItemType.Note ? defaultSettings.Alignment : defaultSettings.AlignmentNotes);
                // Changing this index can raise SpacingChange, which checks the stored "At" value
                // in _appSettings rather than the default one.
                comboBoxEdit2.SelectedIndex = comboBoxEdit2.Properties.Items.IndexOf(_type != ItemType.Note ? defaultSettings.LineSpacing : defaultSettings.LineSpacingNotes);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is disposed only on the managed
            // disposing path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panelControl1 = new PanelControl();
            labelControl11 = new LabelControl();
            spinEdit6 = new SpinEdit();
            labelControl10 = new LabelControl();
            comboBoxEdit2 = new ComboBoxEdit();
            labelControl8 = new LabelControl();
            spinEdit4 = new SpinEdit();
            labelControl9 = new LabelControl();
            spinEdit5 = new SpinEdit();
            separatorControl3 = new SeparatorControl();
            labelControl7 = new LabelControl();
            spinEdit3 = new SpinEdit();
            labelControl6 = new LabelControl();
            labelControl5 = new LabelControl();
            spinEdit2 = new SpinEdit();
            labelControl4 = new LabelControl();
            spinEdit1 = new SpinEdit();
            separatorControl2 = new SeparatorControl();
            labelControl3 = new LabelControl();
            comboBoxEdit1 = new ComboBoxEdit();
            labelControl2 = new LabelControl();
            separatorControl1 = new SeparatorControl();
            labelControl1 = new LabelControl();
            simpleButton2 = new SimpleButton();
            simpleButton1 = new SimpleButton();
            simpleButton3 = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spinEdit6.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit5.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)separatorControl3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)separatorControl2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)separatorControl1).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(labelControl11);
            panelControl1.Controls.Add(spinEdit6);
            panelControl1.Controls.Add(labelControl10);
            panelControl1.Controls.Add(comboBoxEdit2);
            panelControl1.Controls.Add(labelControl8);
            panelControl1.Controls.Add(spinEdit4);
            panelControl1.Controls.Add(labelControl9);
            panelControl1.Controls.Add(spinEdit5);
            panelControl1.Controls.Add(separatorControl3);
            panelControl1.Controls.Add(labelControl7);
            panelControl1.Controls.Add(spinEdit3);
            panelControl1.Controls.Add(labelControl6);
            panelControl1.Controls.Add(labelControl5);
            panelControl1.Controls.Add(spinEdit2);
            panelControl1.Controls.Add(labelControl4);
            panelControl1.Controls.Add(spinEdit1);
            panelControl1.Controls.Add(separatorControl2);
            panelControl1.Controls.Add(labelControl3);
            panelControl1.Controls.Add(comboBoxEdit1);
            panelControl1.Controls.Add(labelControl2);
            panelControl1.Controls.Add(separatorControl1);
            panelControl1.Controls.Add(labelControl1);
            panelControl1.Location = new System.Drawing.Point(5, 4);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(482, 239);
            panelControl1.TabIndex = 0;
            // 
            // labelControl11
            // 
            labelControl11.Location = new System.Drawing.Point(349, 174);
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new System.Drawing.Size(15, 13);
            labelControl11.TabIndex = 21;
            labelControl11.Text = "At:";
            // 
            // spinEdit6
            // 
            spinEdit6.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit6.Location = new System.Drawing.Point(349, 197);
            spinEdit6.Name = "spinEdit6";
            spinEdit6.Properties.Appearance.Options.UseTextOptions = true;
            spinEdit6.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            spinEdit6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEdit6.RightToLeft = RightToLeft.No;
            spinEdit6.Size = new System.Drawing.Size(106, 20);
            spinEdit6.TabIndex = 20;
            // 
            // labelControl10
            // 
            labelControl10.Location = new System.Drawing.Point(227, 174);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new System.Drawing.Size(62, 13);
            labelControl10.TabIndex = 19;
            labelControl10.Text = "Line spacing:";
            // 
            // comboBoxEdit2
            // 
            comboBoxEdit2.EditValue = "Single";
            comboBoxEdit2.Location = new System.Drawing.Point(227, 197);
            comboBoxEdit2.Name = "comboBoxEdit2";
            comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEdit2.Properties.Items.AddRange(new object[] { "Single", "1.5 lines", "Double", "Multiple", "Exactly", "At Least" });
            comboBoxEdit2.Size = new System.Drawing.Size(106, 20);
            comboBoxEdit2.TabIndex = 18;
            comboBoxEdit2.SelectedIndexChanged += SpacingChange;
            // 
            // labelControl8
            // 
            labelControl8.Location = new System.Drawing.Point(26, 200);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new System.Drawing.Size(29, 13);
            labelControl8.TabIndex = 17;
            labelControl8.Text = "After:";
            // 
            // spinEdit4
            // 
            spinEdit4.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit4.Location = new System.Drawing.Point(96, 198);
            spinEdit4.Name = "spinEdit4";
            spinEdit4.Properties.Appearance.Options.UseTextOptions = true;
            spinEdit4.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            spinEdit4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEdit4.RightToLeft = RightToLeft.No;
            spinEdit4.Size = new System.Drawing.Size(106, 20);
            spinEdit4.TabIndex = 16;
            // 
            // labelControl9
            // 
            labelControl9.Location = new System.Drawing.Point(26, 174);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new System.Drawing.Size(36, 13);
            labelControl9.TabIndex = 15;
            labelControl9.Text = "Before:";
            // 
            // spinEdit5
            // 
            spinEdit5.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit5.Location = new System.Drawing.Point(96, 172);
            spinEdit5.Name = "spinEdit5";
            spinEdit5.Properties.Appearance.Options.UseTextOptions = true;
            spinEdit5.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            spinEdit5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEdit5.RightToLeft = RightToLeft.No;
            spinEdit5.Size = new System.Drawing.Size(106, 20);
            spinEdit5.TabIndex = 14;
            // 
            // separatorControl3
            // 
            separatorControl3.Location = new System.Drawing.Point(72, 145);
            separatorControl3.Name = "separatorControl3";
            separatorControl3.Padding = new System.Windows.Forms.Padding(0);
            separatorControl3.Size = new System.Drawing.Size(405, 23);
            separatorControl3.TabIndex = 13;
            // 
            // labelControl7
            // 
            labelControl7.Location = new System.Drawing.Point(8, 148);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new System.Drawing.Size(41, 13);
            labelControl7.TabIndex = 12;
            labelControl7.Text = "Spacing:";
            // 
            // spinEdit3
            // 
            spinEdit3.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit3.Location = new System.Drawing.Point(304, 116);
            spinEdit3.Name = "spinEdit3";
            spinEdit3.Properties.Appearance.Options.UseTextOptions = true;
            spinEdit3.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            spinEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEdit3.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            spinEdit3.RightToLeft = RightToLeft.No;
            spinEdit3.Size = new System.Drawing.Size(106, 20);
            spinEdit3.TabIndex = 11;
            // 
            // labelControl6
            // 
            labelControl6.Location = new System.Drawing.Point(227, 118);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(44, 13);
            labelControl6.TabIndex = 10;
            labelControl6.Text = "First line:";
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(26, 118);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(29, 13);
            labelControl5.TabIndex = 9;
            labelControl5.Text = "Right:";
            // 
            // spinEdit2
            // 
            spinEdit2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit2.Location = new System.Drawing.Point(96, 116);
            spinEdit2.Name = "spinEdit2";
            spinEdit2.Properties.Appearance.Options.UseTextOptions = true;
            spinEdit2.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            spinEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEdit2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            spinEdit2.RightToLeft = RightToLeft.No;
            spinEdit2.Size = new System.Drawing.Size(106, 20);
            spinEdit2.TabIndex = 8;
            // 
            // labelControl4
            // 
            labelControl4.Location = new System.Drawing.Point(26, 92);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(23, 13);
            labelControl4.TabIndex = 7;
            labelControl4.Text = "Left:";
            // 
            // spinEdit1
            // 
            spinEdit1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit1.Location = new System.Drawing.Point(96, 90);
            spinEdit1.Name = "spinEdit1";
            spinEdit1.Properties.Appearance.Options.UseTextOptions = true;
            spinEdit1.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEdit1.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            spinEdit1.RightToLeft = RightToLeft.No;
            spinEdit1.Size = new System.Drawing.Size(106, 20);
            spinEdit1.TabIndex = 6;
            // 
            // separatorControl2
            // 
            separatorControl2.Location = new System.Drawing.Point(71, 63);
            separatorControl2.Name = "separatorControl2";
            separatorControl2.Padding = new System.Windows.Forms.Padding(0);
            separatorControl2.Size = new System.Drawing.Size(405, 23);
            separatorControl2.TabIndex = 5;
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(7, 66);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(60, 13);
            labelControl3.TabIndex = 4;
            labelControl3.Text = "Indentation:";
            // 
            // comboBoxEdit1
            // 
            comboBoxEdit1.EditValue = "Left";
            comboBoxEdit1.Location = new System.Drawing.Point(96, 32);
            comboBoxEdit1.Name = "comboBoxEdit1";
            comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEdit1.Properties.Items.AddRange(new object[] { "Left", "Right", "Centered", "Justified" });
            comboBoxEdit1.Size = new System.Drawing.Size(106, 20);
            comboBoxEdit1.TabIndex = 3;
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(26, 34);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(51, 13);
            labelControl2.TabIndex = 2;
            labelControl2.Text = "Alignment:";
            // 
            // separatorControl1
            // 
            separatorControl1.Location = new System.Drawing.Point(71, 5);
            separatorControl1.Name = "separatorControl1";
            separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            separatorControl1.Size = new System.Drawing.Size(405, 23);
            separatorControl1.TabIndex = 1;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(7, 8);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(37, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "General";
            // 
            // simpleButton2
            // 
            simpleButton2.DialogResult = DialogResult.Cancel;
            simpleButton2.Location = new System.Drawing.Point(372, 253);
            simpleButton2.Name = "simpleButton2";
            simpleButton2.Size = new System.Drawing.Size(100, 25);
            simpleButton2.TabIndex = 3;
            simpleButton2.Text = "Cancel";
            // 
            // simpleButton1
            // 
            simpleButton1.DialogResult = DialogResult.OK;
            simpleButton1.Location = new System.Drawing.Point(266, 253);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(100, 25);
            simpleButton1.TabIndex = 4;
            simpleButton1.Text = "OK";
            // 
            // simpleButton3
            // 
            simpleButton3.Location = new System.Drawing.Point(22, 253);
            simpleButton3.Name = "simpleButton3";
            simpleButton3.Size = new System.Drawing.Size(133, 25);
            simpleButton3.TabIndex = 5;
            simpleButton3.Text = "Restore Defaults";
            simpleButton3.Click += restoreClick;
            // 
            // ParagraphFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 290);
            this.Controls.Add(simpleButton3);
            this.Controls.Add(simpleButton1);
            this.Controls.Add(simpleButton2);
            this.Controls.Add(panelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParagraphFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Paragraph";
            this.FormClosing += FormClosingEv;
            this.KeyDown += KeyDownEv;
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)spinEdit6.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit5.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)separatorControl3).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)separatorControl2).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)separatorControl1).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
