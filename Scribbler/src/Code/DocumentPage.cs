/*
 * One document tab: a CustomRichEdit in a tab page of the shared tab control, over the item's file
 * (Book.GetFileName). It loads and saves the file, types with WordProcessorHelper's autocorrect,
 * and tells its RichEditPages when it becomes the active editor.
 */
using AtomicBiz.View_Models;
using AtomicService.Implementation;
using AtomicService.Interface;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTab;
using Scribbler.Code.Documents;
using System.Drawing;
using System.Windows.Forms;

namespace Scribbler.Code
{
	public class DocumentPage
	{
		private readonly RichEditPages _owner;

		public DocumentPage(RichEditPages owner)
		{
			_owner = owner;
		}

		public CustomRichEdit RichEdit { get; private set; }
		public XtraTabPage TabPage { get; private set; }
		public TreeItemViewModel PageItemDetails { get; private set; }
		public string FileName { get; private set; }
		public string FontName { get; set; }
		public float FontSize { get; set; }
		public DevExpress.XtraSpellChecker.SpellChecker SpellChecker { get; set; }

		public bool PrintLayout
		{
			get => RichEdit.ActiveViewType == RichEditViewType.PrintLayout;
			set => RichEdit.ActiveViewType = value ? RichEditViewType.PrintLayout : RichEditViewType.Simple;
		}

		public void CreateNewPage(XtraTabControl tabControl, RibbonControl ribbon, TreeItemViewModel item, ISettingsService settingsService)
		{
			PageItemDetails = item;
			FileName = new BookService().GetFileName(item);
			RichEdit = new CustomRichEdit { Dock = DockStyle.Fill };
			RichEdit.AutoCorrect += WordProcessorHelper.RichEditAutoCorrect;
			RichEdit.InvalidFormatException += (sender, e) => WordProcessorHelper.RichEditInvalidFormatException();
			RichEdit.Enter += (sender, e) =>
			{
				WordProcessorHelper.RichEditEnter(sender);
				_owner.WordProcessorActive(this);
			};
			TabPage = new XtraTabPage { Text = item.Caption };
			TabPage.Controls.Add(RichEdit);
			tabControl.TabPages.Add(TabPage);
		}

		public void Init()
		{
			RichEdit.LoadItemFile(FileName);
			SetAutoCorrectList();
		}

		public void ChangeFile(TreeItemViewModel item)
		{
			PageItemDetails = item;
			TabPage.Text = item.Caption;
		}

		/// <summary>
		/// The font for new pages, for the text that is typed from here.
		/// </summary>
		public void SetFontDefaults()
		{
			RichEdit.Font = new Font(FontName, FontSize);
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
