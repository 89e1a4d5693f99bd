/*
 * One node of the book's item trees, linked to its parent by ParentId and ordered among its
 * siblings by TreePosition. Equality and hash code use only ID, so two instances with the same ID
 * count as equal in lists and sets even when their other fields differ. CompareTo orders by
 * TreePosition instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Common;

namespace AtomicBiz.View_Models
{
    public class TreeItemViewModel:BaseViewModel, IEquatable<TreeItemViewModel>, IComparable<TreeItemViewModel>
    {
        public int ID { get; set; }

        public ItemType ItemType { get; set; }
        
        public ItemSection ItemSection { get; set; }

        public string Caption { get; set; }

        public int ParentId { get; set; }

        public int TreePosition { get; set; }

        public bool TreeOpen { get; set; }

        public string FileExtension { get; set; }

        public List<int> Categories { get; set; }

        /// <summary>
        /// True when Categories contains the copy category; a null list gives false.
        /// </summary>
        public bool IsCopy()
        {
            if (Categories != null && Categories.Contains(AtomicConst.CopyCat)) 
                return true;
            return false;
        }

        public void SortListOfMe(List<TreeItemViewModel> items)
        {
            foreach (TreeItemViewModel item in items.ToList())
            {
                var children = items.Where(i => i.ParentId == item.ID);
                if (children.Count() > 0)
                {
                    SortListOfMe(children.ToList());
                }
                else
                {
                    items.Sort((x, y) => x.TreePosition.CompareTo(y.TreePosition));
                }
            }
        }

        /// <summary>
        /// Null or any object that is not a TreeItemViewModel is unequal; otherwise the ID-based
        /// overload decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) 
                return false;

            TreeItemViewModel objAsPart = obj as TreeItemViewModel;
            if (objAsPart == null) return false;
            else return Equals(objAsPart);
        }
        public bool Equals(TreeItemViewModel other)
        {
            if (other == null) return false;
            return (this.ID.Equals(other.ID));
        }
        /// <summary>
        /// A null argument returns 1, so null entries sort before all items.
        /// </summary>
        public int CompareTo(TreeItemViewModel compareObj)
        {
            if (compareObj == null) 
                return 1;
            else 
                return this.TreePosition.CompareTo(compareObj.TreePosition);
        }
        
        public int SortByNameAscending(int position1, int position2)
        {
            return position1.CompareTo(position2);
        }

        /// <summary>
        /// Hashes only ID, matching Equals, so dictionary and HashSet lookups agree with equality.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        /// <summary>
        /// Any type not listed, including Scene, returns scene.
        /// </summary>
        public string ItemTypeAsString()
        {
            switch (this.ItemType)
            {
                case ItemType.Book:
                    return "book";
                case ItemType.File:
                    return "file";
                case ItemType.Folder:
                    return "folder";
                case ItemType.Note:
                    return "note";
                case ItemType.BookmarkExt:
                    return "bookmark";
                default:
                    return "scene";
            }
        }
    }
}
