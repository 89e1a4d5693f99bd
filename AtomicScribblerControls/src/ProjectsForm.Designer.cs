namespace AtomicScribbler.Forms
{
    partial class ProjectsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.projectName = new DevExpress.XtraEditors.TextEdit();
            this.folderLabel = new DevExpress.XtraEditors.LabelControl();
            this.projectFolder = new DevExpress.XtraEditors.TextEdit();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.newButton = new DevExpress.XtraEditors.SimpleButton();
            this.openButton = new DevExpress.XtraEditors.SimpleButton();
            this.messageLabel = new DevExpress.XtraEditors.LabelControl();
            this.projectsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.nameLabel);
            this.topPanel.Controls.Add(this.projectName);
            this.topPanel.Controls.Add(this.folderLabel);
            this.topPanel.Controls.Add(this.projectFolder);
            this.topPanel.Controls.Add(this.browseButton);
            this.topPanel.Controls.Add(this.newButton);
            this.topPanel.Controls.Add(this.openButton);
            this.topPanel.Controls.Add(this.messageLabel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Size = new System.Drawing.Size(780, 72);
            // 
            // nameLabel, projectName
            // 
            this.nameLabel.Location = new System.Drawing.Point(12, 12);
            this.nameLabel.Text = "Name:";
            this.projectName.Location = new System.Drawing.Point(60, 9);
            this.projectName.Size = new System.Drawing.Size(150, 20);
            // 
            // folderLabel, projectFolder, browseButton
            // 
            this.folderLabel.Location = new System.Drawing.Point(222, 12);
            this.folderLabel.Text = "Folder:";
            this.projectFolder.Location = new System.Drawing.Point(270, 9);
            this.projectFolder.Size = new System.Drawing.Size(220, 20);
            this.browseButton.Location = new System.Drawing.Point(494, 8);
            this.browseButton.Size = new System.Drawing.Size(28, 23);
            this.browseButton.Text = "...";
            this.browseButton.Click += new System.EventHandler(this.browseFolderClick);
            // 
            // newButton
            // 
            this.newButton.Location = new System.Drawing.Point(532, 8);
            this.newButton.Size = new System.Drawing.Size(110, 23);
            this.newButton.Text = "New Project";
            this.newButton.Click += new System.EventHandler(this.newProjectClick);
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(532, 40);
            this.openButton.Size = new System.Drawing.Size(110, 23);
            this.openButton.Text = "Open Project...";
            this.openButton.Click += new System.EventHandler(this.openProjectClick);
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 44);
            // 
            // projectsPanel
            // 
            this.projectsPanel.AutoScroll = true;
            this.projectsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.projectsPanel.WrapContents = false;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "IxteTo Writer project|atomic.scribbler";
            this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialogFileOk);
            // 
            // ProjectsForm
            // 
            this.ClientSize = new System.Drawing.Size(780, 420);
            this.Controls.Add(this.projectsPanel);
            this.Controls.Add(this.topPanel);
            this.Text = "IxteTo Writer Projects";
            this.Load += new System.EventHandler(this.ProjectsForm_Load);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.LabelControl nameLabel;
        private DevExpress.XtraEditors.TextEdit projectName;
        private DevExpress.XtraEditors.LabelControl folderLabel;
        private DevExpress.XtraEditors.TextEdit projectFolder;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraEditors.SimpleButton newButton;
        private DevExpress.XtraEditors.SimpleButton openButton;
        private DevExpress.XtraEditors.LabelControl messageLabel;
        private System.Windows.Forms.FlowLayoutPanel projectsPanel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
