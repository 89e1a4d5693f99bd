/*
 * A small modal form that fills a memo box with a word list when it loads. When it closes with OK
 * after a change, the list is written back with blank lines dropped, each line trimmed and the
 * lines sorted. Whether IxteToProProject is set decides both where the list is read from and where
 * it is saved.
 */
namespace Core.Forms {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Core.Common;
    using Core.Common.Settings;
    using Core.Engine;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Edits the monitored words, one a line: those of a Pro project (monitoredwords.txt in its
    /// folder), or with no project the global list that ProjectFiles holds. OK saves them.
    /// </summary>
    public class ListsDlg : XtraForm {
        private ProjectFiles projectFiles;

        private LabelControl labelControl1;

        private MemoEdit memoMonitored;

        private SimpleButton simpleButton1;

        private SimpleButton simpleButton2;

        public Project IxteToProProject { get; set; }

        public ListsDlg(ProjectFiles projectFiles, Project project) {
            InitializeComponent();

            this.IxteToProProject = project;
            this.projectFiles = projectFiles;
        }

        /// <summary>
        /// The project's folder path is joined straight to the list's file name, with no separator
        /// added. It is only used when a project is set.
        /// </summary>
        private string FileName => $"{this.IxteToProProject.FolderPath}{this.projectFiles.GetFileForList(IxteToScans.Monitered)}";

        private List<string> LoadedList() {
            // With no project this is the list ProjectFiles holds in memory; with a project the
            // file is read again on each call.
            return this.IxteToProProject == null ? this.projectFiles.MonitoredWords : GeneralHelper.LoadFile(this.FileName);
        }

        private void ListsDlg_Load(object sender, EventArgs e) {
            this.memoMonitored.Text = GeneralHelper.GetStringlistAsString(this.LoadedList());
            this.ActiveControl = this.memoMonitored;
        }

        private void ListsDlg_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancel or the title bar's close button leaves the result other than OK. A text equal
            // to the freshly loaded list is treated as unchanged, so nothing is written.
            if (this.DialogResult != DialogResult.OK || this.memoMonitored.Text == GeneralHelper.GetStringlistAsString(this.LoadedList())) {
                return;
            }

            var list = new List<string>();
            foreach (string line in this.memoMonitored.Lines) {
                if (line.Trim().Length > 0) {
                    list.Add(line.Trim());
                }
            }
            // Sorted with the default string comparer; duplicate lines are kept.
            list.Sort();

            if (this.IxteToProProject == null) {
                this.projectFiles.SaveList(IxteToScans.Monitered, list);
            }
            else {
                GeneralHelper.WriteFile(list, this.FileName);
            }
        }

        private void InitializeComponent() {
            this.labelControl1 = new LabelControl();
            this.memoMonitored = new MemoEdit();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.SuspendLayout();
            // labelControl1
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Location = new System.Drawing.Point(12, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Monitored Words (one a line)";
            // memoMonitored
            this.memoMonitored.Location = new System.Drawing.Point(12, 36);
            this.memoMonitored.Name = "memoMonitored";
            this.memoMonitored.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.memoMonitored.Size = new System.Drawing.Size(296, 250);
            this.memoMonitored.TabIndex = 1;
            // simpleButton1
            this.simpleButton1.DialogResult = DialogResult.OK;
            this.simpleButton1.Location = new System.Drawing.Point(70, 298);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(85, 25);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "OK";
            // simpleButton2
            this.simpleButton2.DialogResult = DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(165, 298);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(85, 25);
            this.simpleButton2.TabIndex = 3;
            this.simpleButton2.Text = "Cancel";
            // ListsDlg
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new System.Drawing.Size(320, 334);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.memoMonitored);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButton2);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListsDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Monitored Words";
            this.FormClosing += new FormClosingEventHandler(this.ListsDlg_FormClosing);
            this.Load += new EventHandler(this.ListsDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
