/*
 * Turns a list of recent items into at most eight RecentItem controls for the start page.
 */
using AtomicBiz.View_Models;
using System.Collections.Generic;

namespace Scribbler.Code
{
	public class StartPageRecentList
	{
		public StartPageRecentList(object owner)
		{
			RecentItems = new List<RecentItem>();
			Owner = owner;
		}

		private const int MaxDisplayItems = 8;
		private object Owner { get; set; }
		public List<RecentItem> RecentItems { get; set; }


		public void RebuildList(IList<TreeItemViewModel> recentItems)
		{
			RecentItems.Clear();
			// Keeps the first entries in their given order. For example, 12 items give 8 controls.
			for (int i = 0; (i < recentItems.Count) && (i < MaxDisplayItems); i++)
			{
				var item = recentItems[i];
				var rec = new RecentItem(Owner, item);
				RecentItems.Add(rec);
			}
		}
	}
}
