/*
 * Property bag for one tree item: its type and section enums from Core.Common, caption, parent id,
 * position and open state in the tree, file extension, and category ids.
 */
using Core.Common;
using System.Collections.Generic;

namespace AtomicDb.Data_Models
{
    public class ItemDataModel
    {
        public int ItemId { get; set; }
        public ItemType ItemType { get; set; }
        public ItemSection ItemSection { get; set; }
        public string Caption { get; set; } 
        public int ParentId { get; set; }
        public int TreePosition { get; set; }
        public bool TreeOpen { get; set; }
        public string FileExtension { get; set; }
        /// <summary>
        /// No initializer creates this list, so it is null until a caller assigns one.
        /// </summary>
        public List<int> Categories { get; set; }
    }
}
