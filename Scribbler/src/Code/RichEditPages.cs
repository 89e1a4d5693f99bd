/*
 * Manages every open document tab: it creates DocumentPage objects inside a shared tab control and
 * ribbon, keeps them in a list, and finds them by file name, tab, or item ID. New pages take the
 * font, layout, spell checker and zoom stored here, and zoom is also kept in
 * WordProcessorHelper.ZoomFactor. Layout, zoom and autocorrect changes are pushed to every open
 * page, and DoSaveAll saves only the pages the editor reports as modified. Activation calls go
 * back to the owning ScribblerForm, which switches the ribbon and the tree selection.
 */
using AtomicBiz.View_Models;
using AtomicService.Implementation;
using AtomicService.Interface;
using Core.Common;
using DevExpress.Office.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraTab;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;

namespace Scribbler.Code
{
	public class RichEditPages
	{
		private readonly XtraTabControl _tabControl;
		private readonly RibbonControl _ribbon;
		/// <summary>
		/// Kept in the order pages were created, not in tab order. Every lookup scans this list and
		/// returns the first match.
		/// </summary>
		private readonly List<DocumentPage> _pages = new List<DocumentPage>();
		private ISettingsService _settingsService;
		private IBookService _bookService;

		/// <summary>
		/// Defaults until the caller changes them: print layout on, Calibri at 11 points.
		/// </summary>
		public RichEditPages(object owner, XtraTabControl tabControl, RibbonControl ribbon)
		{
			_tabControl = tabControl;
			_ribbon = ribbon;
			Owner = owner;
			PrintLayout = true;
			FontName = "Calibri";
			FontSize = AtomicConst.DefaultFontSize;
			_settingsService = new SettingsService();
			_bookService = new BookService();
		}

		private object Owner { get; set; }
		public string FontName { get; set; }
		public float FontSize { get; set; }
		public bool PrintLayout { get; set; }
		public DevExpress.XtraSpellChecker.SpellChecker SpellChecker { get; set; }
		public DocumentPage ActivePage { get; set; }
		public int PageCount => _pages.Count;

		/// <summary>
		/// Only the first page whose item matches under == is renamed. The break ends the loop
		/// after that page.
		/// </summary>
		public void UpdateTabHeader(TreeItemViewModel item)
		{
			foreach (var page in _pages.Where(page => page.PageItemDetails == item))
			{
				page.ChangeFile(item);
				break;
			}
		}

		public DocumentPage GetPage(string sFileName)
		{
			// Returns null when no open page matches the file name.
			return _pages.FirstOrDefault(page => page.FileName.StringsEqual(sFileName));
		}

		public DocumentPage GetPage(XtraTabPage tabPage)
		{
			return _pages.FirstOrDefault(page => page.TabPage == tabPage);
		}

		public DocumentPage GetPage(int id)
		{
			return _pages.FirstOrDefault(page => page.PageItemDetails.ID == id);
		}

		public void SetActivePage(XtraTabPage tabPage)
		{
			// An unknown tab leaves ActivePage as it was.
			var page = _pages.FirstOrDefault(p => p.TabPage == tabPage);

			if (page != null)
			{
				ActivePage = page;
			}
		}

		public DocumentPage CreateNewPage(TreeItemViewModel item, bool appLoading, bool startPageActive)
		{
			// BeginUpdate and EndUpdate bracket the whole build, so the tab control lays out once
			// rather than after each step.
			_tabControl.BeginUpdate();

			if (!appLoading)
			{
				if (ActivePage != null && _pages.Any() && !startPageActive)
				{
					_tabControl.TabPages.IndexOf(ActivePage.TabPage);
				}
			}

			var page = new DocumentPage(this);

			// The page must be built and initialised before the shared settings below are applied
			// to its RichEdit.
			page.CreateNewPage(_tabControl, _ribbon, item, _settingsService);
			page.Init();

			page.PrintLayout = PrintLayout;
			page.FontName = FontName;
			page.FontSize = FontSize;
			page.SpellChecker = SpellChecker;
			// Zoom comes from the static helper, so a new tab opens at the zoom last set through
			// UpdateZoomFactor.
			page.RichEdit.ActiveView.ZoomFactor = WordProcessorHelper.ZoomFactor;
			page.RichEdit.ActiveView.AdjustColorsToSkins = true;

			_pages.Add(page);

			_tabControl.EndUpdate();

			return page;
		}

		public void ClosePage(DocumentPage page)
		{
			_pages.Remove(page);
			_tabControl.TabPages.Remove(page.TabPage);
		}

		public void ClosePage(string fileName)
		{
			// The break runs straight after removal. Moving on through a Where over the list that
			// was just changed would throw.
			foreach (var page in _pages.Where(page => page.FileName.StringsEqual(fileName)))
			{
				ClosePage(page);
				break;
			}
		}

		/// <summary>
		/// Returns true only when a page with that item ID was found and closed.
		/// </summary>
		public bool ClosePage(int itemId)
		{
			foreach (var page in _pages.Where(p => p.PageItemDetails.ID == itemId))
			{
				ClosePage(page);
				return true;
			}

			return false;
		}

		public void SetFontForNewPage()
		{
			// Expects ActivePage to be set, because it is dereferenced without a check.
			ActivePage.SetFontDefaults();
		}

		/// <summary>
		/// Only stores the values. Pages created later by CreateNewPage pick them up.
		/// </summary>
		public void UpdateFont(string fontName, float fontSize)
		{
			FontName = fontName;
			FontSize = fontSize;
		}

		public void UpdatePrintLayout(bool printLayout)
		{
			PrintLayout = printLayout;
			foreach (var page in _pages)
			{
				page.PrintLayout = PrintLayout;
				// Zoom and skin colours are set again after every layout switch on each page.
				page.RichEdit.ActiveView.ZoomFactor = WordProcessorHelper.ZoomFactor;
				page.RichEdit.ActiveView.AdjustColorsToSkins = true;
			}
		}

		public void UpdateZoomFactor(float zoomFactor, bool excludeCurrent)
		{
			// Stored in the helper so that pages created later inherit it. With excludeCurrent the
			// active page is left at its current zoom.
			WordProcessorHelper.ZoomFactor = zoomFactor;
			foreach (var page in _pages)
			{
				if (!excludeCurrent || page != ActivePage)
				{
					page.RichEdit.ActiveView.ZoomFactor = zoomFactor;
				}
			}
		}

		public bool DoSaveAll()
		{
			// A failed save does not stop the loop. The method returns false if any page failed,
			// and the modified date is recorded only for pages that saved.
			var succ = true;
			foreach (var page in _pages)
			{
				if (page.RichEdit.Modified)
				{
					if (!page.DoFileSave())
					{
						succ = false;
					}
					else
					{
						_bookService.UpdateFileModifiedDate(page.PageItemDetails.ID);
					}
				}
			}
			return succ;
		}

		public bool DocumentModified()
		{
			return _pages.Where(p => p.RichEdit.Modified).Any();
		}

		/// <summary>
		/// IDs follow tab order. Tabs with no matching DocumentPage are skipped.
		/// </summary>
		public IList<int> GetOpenItemIds()
		{
			var openItems = new List<int>();
			foreach (var tabPage in _tabControl.TabPages)
			{
				var page = GetPage(tabPage as XtraTabPage);
				if (page != null)
				{
					openItems.Add(page.PageItemDetails.ID);
				}
			}
			return openItems;
		}

		public void SetActiveItem(int itemId)
		{
			foreach (var page in _pages)
			{
				if (page.PageItemDetails.ID == itemId)
				{
					SetActivePage(page.TabPage);
					break;
				}
			}
		}

		public void SetAutoCorrect()
		{
			foreach (var page in _pages)
			{
				page.SetAutoCorrectList();
			}
		}

		public int ActiveItem()
		{
			// Returns 0 when no page is active.
			return ActivePage != null && PageCount > 0 ? ActivePage.PageItemDetails.ID : 0;
		}

		public void WordProcessorActive(DocumentPage page)
		{
			// Does nothing unless the owner is a ScribblerForm. The ribbon is switched before the
			// tree item is made active.
			var scribbler = Owner as Forms.ScribblerForm;
			if (scribbler != null)
			{
				scribbler.SwitchRibbon(SwitchRibbonAction.WordProcessor, page);
				scribbler.MakeMeActive(page.PageItemDetails);
			}
		}

		public void SetDefaultsForRichEdit(TreeItemViewModel item)
		{
			foreach (var page in _pages.Where(page => page.PageItemDetails == item))
			{
				// Only the first section is changed. Each margin of 100 hundredths of an inch (one
				// inch) is converted to document units, and Modified is set so that DoSaveAll will
				// save the change.
				page.RichEdit.Document.Sections[0].Page.PaperKind = PaperKind.A4;
				var margins = page.RichEdit.Document.Sections[0].Margins;
				margins.Right = Units.HundredthsOfInchToDocuments(100);
				margins.Left = Units.HundredthsOfInchToDocuments(100);
				margins.Bottom = Units.HundredthsOfInchToDocuments(100);
				margins.Top = Units.HundredthsOfInchToDocuments(100);
				page.RichEdit.Modified = true;
			}
		}
	}
}
