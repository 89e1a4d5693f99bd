/*
 * One search hit: the tree item found, the paragraph and start position of the match, and an
 * extract displayed with surrounding whitespace trimmed.
 */
using System;

namespace AtomicBiz.View_Models
{
    public class SearchItemViewModel
    {
        public int StartInParagraph { get; set; }
        public int ParagraphId { get; set; }
        public TreeItemViewModel TreeItem { get; set; }
        public string SearchValue { get; set; }
        public string Extract { get; set; }

        public string DisplayExtract
        {
            get { return Extract.Trim(); }
        }
    }
}
