/*
 * Groups the metadata and item lists for one book: content, recent, fragments, research and
 * trashed research.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Common;

namespace AtomicBiz.View_Models
{
    public class ScribblerViewModel:BaseViewModel
    {
        /// <summary>
        /// Returns the caption of the first content item that is a Book in the Book section. First
        /// throws if ContentTree is null or has no such item.
        /// </summary>
        public string BookName
        {
            get
            {
                return ContentTree.First(i => i.ItemType == ItemType.Book
                                              && i.ItemSection == ItemSection.Book).Caption;
            }
        }

        public List<BookMetaValue> BookMeta { get; set; }

        public List<TreeItemViewModel> ContentTree { get; set; }

        public List<TreeItemViewModel> RecentTree { get; set; }

        public List<TreeItemViewModel> FragmentsTree { get; set; }

        public List<TreeItemViewModel> ResearchTree { get; set; }

        public List<TreeItemViewModel> TrashResearchList { get; set; }
    }
}
