namespace AtomicScribbler.Controls
{
    partial class BookPanel
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookPanel));
            this.panel = new DevExpress.XtraEditors.PanelControl();
            this.lockIcon = new DevExpress.XtraEditors.PictureEdit();
            this.dropDownButton2 = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            this.openMenu = new DevExpress.XtraBars.BarStaticItem();
            this.folderMenu = new DevExpress.XtraBars.BarStaticItem();
            this.removeMenu = new DevExpress.XtraBars.BarStaticItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.createdDate = new DevExpress.XtraEditors.LabelControl();
            this.bookName = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.modifiedDate = new DevExpress.XtraEditors.LabelControl();
            this.wordCount = new DevExpress.XtraEditors.LabelControl();
            this.bookImage = new DevExpress.XtraEditors.PictureEdit();
            this.timer1 = new System.Windows.Forms.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lockIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookImage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel.Appearance.Options.UseBackColor = true;
            this.panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel.Controls.Add(this.lockIcon);
            this.panel.Controls.Add(this.dropDownButton2);
            this.panel.Controls.Add(this.createdDate);
            this.panel.Controls.Add(this.bookName);
            this.panel.Controls.Add(this.modifiedDate);
            this.panel.Controls.Add(this.wordCount);
            this.panel.Controls.Add(this.bookImage);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(640, 63);
            this.panel.TabIndex = 1;
            // 
            // lockIcon
            // 
            this.lockIcon.Cursor = System.Windows.Forms.Cursors.Default;
            this.lockIcon.EditValue = resources.GetObject("lockIcon.EditValue");
            this.lockIcon.Location = new System.Drawing.Point(581, 35);
            this.lockIcon.Name = "lockIcon";
            this.lockIcon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lockIcon.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.lockIcon.Properties.Appearance.Options.UseBackColor = true;
            this.lockIcon.Properties.Appearance.Options.UseForeColor = true;
            this.lockIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lockIcon.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.lockIcon.Size = new System.Drawing.Size(20, 20);
            this.lockIcon.TabIndex = 10;
            this.lockIcon.ToolTip = "This project is already open";
            // 
            // dropDownButton2
            // 
            this.dropDownButton2.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.dropDownButton2.DropDownControl = this.popupMenu1;
            this.dropDownButton2.Location = new System.Drawing.Point(581, 10);
            this.dropDownButton2.MenuManager = this.barManager1;
            this.dropDownButton2.Name = "dropDownButton2";
            this.dropDownButton2.Size = new System.Drawing.Size(20, 20);
            this.dropDownButton2.TabIndex = 9;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.openMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.folderMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeMenu)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // openMenu
            // 
            this.openMenu.Caption = "Open Project...";
            this.openMenu.Id = 3;
            this.openMenu.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("openMenu.ImageOptions.Image")));
            this.openMenu.ItemAppearance.Hovered.Options.UseBackColor = true;
            this.openMenu.Name = "openMenu";
            this.openMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openProjectClick);
            // 
            // folderMenu
            // 
            this.folderMenu.Caption = "Go to Folder...";
            this.folderMenu.Id = 4;
            this.folderMenu.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("folderMenu.ImageOptions.Image")));
            this.folderMenu.Name = "folderMenu";
            this.folderMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.goToFolderClick);
            // 
            // removeMenu
            // 
            this.removeMenu.Caption = "Remove from List";
            this.removeMenu.Id = 5;
            this.removeMenu.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("removeMenu.ImageOptions.Image")));
            this.removeMenu.Name = "removeMenu";
            this.removeMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeFromListClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.openMenu,
            this.folderMenu,
            this.removeMenu});
            this.barManager1.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(640, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 63);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(640, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 63);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(640, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 63);
            // 
            // createdDate
            // 
            this.createdDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.createdDate.Appearance.Options.UseFont = true;
            this.createdDate.Location = new System.Drawing.Point(62, 37);
            this.createdDate.Name = "createdDate";
            this.createdDate.Size = new System.Drawing.Size(54, 16);
            this.createdDate.TabIndex = 7;
            this.createdDate.Text = "Created: ";
            // 
            // bookName
            // 
            this.bookName.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.False;
            this.bookName.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.bookName.Appearance.ForeColor = System.Drawing.Color.FromArgb(62, 155, 213);
            this.bookName.Appearance.LinkColor = System.Drawing.Color.FromArgb(111, 180, 223);
            this.bookName.Appearance.Options.UseFont = true;
            this.bookName.Appearance.Options.UseForeColor = true;
            this.bookName.Appearance.Options.UseLinkColor = true;
            this.bookName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bookName.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.bookName.Location = new System.Drawing.Point(62, 10);
            this.bookName.Name = "bookName";
            this.bookName.Size = new System.Drawing.Size(43, 18);
            this.bookName.TabIndex = 5;
            this.bookName.Text = "Name";
            this.bookName.UseMnemonic = false;
            this.bookName.Click += new System.EventHandler(this.bookOpen);
            // 
            // modifiedDate
            // 
            this.modifiedDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.modifiedDate.Appearance.Options.UseFont = true;
            this.modifiedDate.Location = new System.Drawing.Point(235, 37);
            this.modifiedDate.Name = "modifiedDate";
            this.modifiedDate.Size = new System.Drawing.Size(53, 16);
            this.modifiedDate.TabIndex = 4;
            this.modifiedDate.Text = "Modified:";
            // 
            // wordCount
            // 
            this.wordCount.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.wordCount.Appearance.Options.UseFont = true;
            this.wordCount.Location = new System.Drawing.Point(399, 37);
            this.wordCount.Name = "wordCount";
            this.wordCount.Size = new System.Drawing.Size(75, 16);
            this.wordCount.TabIndex = 3;
            this.wordCount.Text = "Word count: ";
            // 
            // bookImage
            // 
            this.bookImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bookImage.EditValue = resources.GetObject("bookImage.EditValue");
            this.bookImage.Location = new System.Drawing.Point(12, 16);
            this.bookImage.Name = "bookImage";
            this.bookImage.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.bookImage.Properties.Appearance.Options.UseBackColor = true;
            this.bookImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bookImage.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.bookImage.Size = new System.Drawing.Size(32, 32);
            this.bookImage.TabIndex = 0;
            this.bookImage.Click += new System.EventHandler(this.iconClick);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.checkLockFile);
            // 
            // BookPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "BookPanel";
            this.Size = new System.Drawing.Size(640, 63);
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lockIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookImage.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.PanelControl panel;
        private DevExpress.XtraEditors.HyperlinkLabelControl bookName;
        private DevExpress.XtraEditors.LabelControl modifiedDate;
        private DevExpress.XtraEditors.LabelControl wordCount;
        private DevExpress.XtraEditors.PictureEdit bookImage;
        private DevExpress.XtraEditors.LabelControl createdDate;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem openMenu;
        private DevExpress.XtraBars.BarStaticItem folderMenu;
        private DevExpress.XtraBars.BarStaticItem removeMenu;
        private DevExpress.XtraEditors.DropDownButton dropDownButton2;
        private DevExpress.XtraEditors.PictureEdit lockIcon;
        private System.Windows.Forms.Timer timer1;
    }
}
