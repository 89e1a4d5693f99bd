using Core.Common;
using Core.Common.Settings;
using Core.Engine;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Forms
{
    public partial class IxteToProjectsDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IxteToProjectsDlg));
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.backButton = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxResults = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxResults.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton2
            // 
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(87, 223);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(85, 25);
            this.simpleButton2.TabIndex = 5;
            this.simpleButton2.Text = "Close";
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 10F);
            this.xtraTabControl2.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtraTabControl2.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
            this.xtraTabControl2.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl2.LookAndFeel.SkinName = "Seven Classic";
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPageGeneral;
            this.xtraTabControl2.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl2.Size = new System.Drawing.Size(262, 216);
            this.xtraTabControl2.TabIndex = 6;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageGeneral});
            // 
            // xtraTabPageGeneral
            // 
            this.xtraTabPageGeneral.Controls.Add(this.simpleButton5);
            this.xtraTabPageGeneral.Controls.Add(this.simpleButton4);
            this.xtraTabPageGeneral.Controls.Add(this.simpleButton3);
            this.xtraTabPageGeneral.Controls.Add(this.labelControl11);
            this.xtraTabPageGeneral.Controls.Add(this.backButton);
            this.xtraTabPageGeneral.Controls.Add(this.textEdit1);
            this.xtraTabPageGeneral.Controls.Add(this.comboBoxResults);
            this.xtraTabPageGeneral.Name = "xtraTabPageGeneral";
            this.xtraTabPageGeneral.Size = new System.Drawing.Size(256, 210);
            this.xtraTabPageGeneral.Text = "General";
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(45, 173);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(161, 25);
            this.simpleButton5.TabIndex = 31;
            this.simpleButton5.Text = "Delete Project";
            this.simpleButton5.Click += new System.EventHandler(this.deleteClick);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(45, 139);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(161, 25);
            this.simpleButton4.TabIndex = 30;
            this.simpleButton4.Text = "Edit Exclusion Lists";
            this.simpleButton4.Click += new System.EventHandler(this.exclusionDlgClick);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(45, 105);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(161, 25);
            this.simpleButton3.TabIndex = 29;
            this.simpleButton3.Text = "Edit Monitored Words";
            this.simpleButton3.Click += new System.EventHandler(this.monitoredDlgClick);
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 3F);
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Appearance.Options.UseForeColor = true;
            this.labelControl11.Location = new System.Drawing.Point(-2, 46);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(265, 5);
            this.labelControl11.TabIndex = 28;
            this.labelControl11.Text = "____________________________________________________________________________________" +
    "____________________________________________";
            // 
            // backButton
            // 
            this.backButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("backButton.ImageOptions.Image")));
            this.backButton.Location = new System.Drawing.Point(213, 66);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(22, 22);
            this.backButton.TabIndex = 27;
            this.backButton.ToolTip = "Update";
            this.backButton.Click += new System.EventHandler(this.UpdateProjectNameClick);
            // 
            // textEdit1
            // 
            this.textEdit1.EditValue = "";
            this.textEdit1.Location = new System.Drawing.Point(22, 66);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.textEdit1.Properties.Appearance.Options.UseFont = true;
            this.textEdit1.Size = new System.Drawing.Size(184, 22);
            this.textEdit1.TabIndex = 2;
            // 
            // comboBoxResults
            // 
            this.comboBoxResults.EditValue = "Create New Project";
            this.comboBoxResults.Location = new System.Drawing.Point(22, 14);
            this.comboBoxResults.Name = "comboBoxResults";
            this.comboBoxResults.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.comboBoxResults.Properties.Appearance.Options.UseFont = true;
            this.comboBoxResults.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Tahoma", 10F);
            this.comboBoxResults.Properties.AppearanceDropDown.Options.UseFont = true;
            this.comboBoxResults.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxResults.Properties.DropDownRows = 20;
            this.comboBoxResults.Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            this.comboBoxResults.Properties.Items.AddRange(new object[] {
            "Create New Project"});
            this.comboBoxResults.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxResults.Size = new System.Drawing.Size(214, 22);
            this.comboBoxResults.TabIndex = 1;
            this.comboBoxResults.SelectedIndexChanged += new System.EventHandler(this.ProjectChanged);
            // 
            // IxteToProjectsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new System.Drawing.Size(262, 254);
            this.Controls.Add(this.xtraTabControl2);
            this.Controls.Add(this.simpleButton2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.LookAndFeel.SkinName = "Seven Classic";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "IxteToProjectsDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IxteTo Pro Projects";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosingEv);
            this.Load += new System.EventHandler(this.dialogLoad);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPageGeneral.ResumeLayout(false);
            this.xtraTabPageGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxResults.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private SimpleButton simpleButton2;
        private XtraTabControl xtraTabControl2;
        private XtraTabPage xtraTabPageGeneral;
        private TextEdit textEdit1;
        private ComboBoxEdit comboBoxResults;
        private SimpleButton backButton;
        private SimpleButton simpleButton5;
        private SimpleButton simpleButton4;
        private SimpleButton simpleButton3;
        private LabelControl labelControl11;
    }
}
