/*
 * A start-page entry for one recent item, showing its caption and an icon chosen from the item's
 * type and section. Clicking the panel or the label passes the item to the owning ScribblerForm to
 * open it.
 */
using AtomicBiz.View_Models;
using Core.Common;
using Scribbler.Forms;
using System.ComponentModel;

namespace Scribbler.Code
{
	public class RecentItem : DevExpress.XtraEditors.XtraUserControl
	{
		private object Owner { get; set; }
		private TreeItemViewModel Model { get; set; }

		public RecentItem(object owner, TreeItemViewModel item)
		{
			// InitializeComponent has to run first, because the label, picture edit and image
			// collection used below are created there.
			InitializeComponent();
			Owner = owner;
			Model = item;
			hyperlinkLabelControl.Text = item.Caption;
			// Image indices: 1 for a Book folder, 2 for a Research document, 3 for a Research
			// folder, and 0 for anything else.
			int img = 0;
			// Only three type and section pairs get their own icon. For example, a Scene in the
			// Book section falls through to index 0.
			if ((item.ItemType == ItemType.Folder) && (item.ItemSection == ItemSection.Book))
			{
				img = 1;
			}
			else if ((item.ItemType == ItemType.Scene) && (item.ItemSection == ItemSection.Research))
			{
				img = 2;
			}
			else if ((item.ItemType == ItemType.Folder) && (item.ItemSection == ItemSection.Research))
			{
				img = 3;
			}
			else
			{
				img = 0;
			}
			// Sized after the caption is set, so the width follows the label's new width plus room
			// for the icon.
			this.Width = hyperlinkLabelControl.Width + 50;
			// The four images in imageCollection1 are keyed at indices 0 to 3, so every value of
			// img selects an existing image.
			pictureEdit1.Image = imageCollection1.Images[img];
		}

		/// <summary>
		/// The designer code wires both the panel's and the label's Click to this handler, so a
		/// click on either one passes Model to PageOpenAction.
		/// </summary>
		private void ItemClick(object sender, System.EventArgs e)
		{
			// Does nothing unless the owner is a ScribblerForm.
			var scribbler = Owner as ScribblerForm;
			if (scribbler != null)
			{
				scribbler.PageOpenAction(Model);
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// imageCollection1 is created with this container, so disposing components in Dispose also
		/// releases the image collection.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControl;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControl;
		private DevExpress.XtraEditors.PictureEdit pictureEdit1;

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecentItem));
			this.panelControl = new DevExpress.XtraEditors.PanelControl();
			this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
			this.hyperlinkLabelControl = new DevExpress.XtraEditors.HyperlinkLabelControl();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
			this.panelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl
			// 
			this.panelControl.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelControl.Appearance.Options.UseBackColor = true;
			this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl.ContentImage = ((System.Drawing.Image)(resources.GetObject("panelControl.ContentImage")));
			this.panelControl.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.panelControl.Controls.Add(this.pictureEdit1);
			this.panelControl.Controls.Add(this.hyperlinkLabelControl);
			this.panelControl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelControl.Location = new System.Drawing.Point(0, 0);
			this.panelControl.Name = "panelControl";
			this.panelControl.Size = new System.Drawing.Size(266, 32);
			this.panelControl.TabIndex = 19;
			this.panelControl.Click += new System.EventHandler(this.ItemClick);
			// 
			// pictureEdit1
			// 
			this.pictureEdit1.Location = new System.Drawing.Point(2, 3);
			this.pictureEdit1.Name = "pictureEdit1";
			this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
			this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pictureEdit1.Size = new System.Drawing.Size(28, 28);
			this.pictureEdit1.TabIndex = 26;
			// 
			// hyperlinkLabelControl
			// 
			this.hyperlinkLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
			this.hyperlinkLabelControl.Appearance.Options.UseFont = true;
			this.hyperlinkLabelControl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hyperlinkLabelControl.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.hyperlinkLabelControl.Location = new System.Drawing.Point(37, 8);
			this.hyperlinkLabelControl.Name = "hyperlinkLabelControl";
			this.hyperlinkLabelControl.Size = new System.Drawing.Size(33, 16);
			this.hyperlinkLabelControl.TabIndex = 25;
			this.hyperlinkLabelControl.Text = "Name";
			this.hyperlinkLabelControl.Click += new System.EventHandler(this.ItemClick);
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageSize = new System.Drawing.Size(24, 24);
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			this.imageCollection1.Images.SetKeyName(0, "document_empty.png");
			this.imageCollection1.Images.SetKeyName(1, "note.png");
			this.imageCollection1.Images.SetKeyName(2, "document_text.png");
			this.imageCollection1.Images.SetKeyName(3, "note_text.png");
			// 
			// RecentItem
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl);
			this.Name = "RecentItem";
			this.Size = new System.Drawing.Size(266, 32);
			((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
			this.panelControl.ResumeLayout(false);
			this.panelControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
