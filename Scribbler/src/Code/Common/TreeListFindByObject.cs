/*
 * Tree-list operation that walks the nodes and records the first node whose bound data record is
 * the searched view-model object.
 */
using AtomicBiz.View_Models;
using DevExpress.Data;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using TreeView = System.Windows.Forms.TreeView;
using DevExpress.XtraTreeList;

namespace Scribbler.Code.Common
{
    // A find by class that allows searching treeprojectitems
    class TreeListFindByObject : TreeListOperation
    {
        private TreeItemViewModel FindItem;
        public TreeListNode FoundNode;

        public TreeListFindByObject(TreeItemViewModel item)
        {
            FindItem = item;
        }

        public override void Execute(TreeListNode node)
        {
            // Once a node is found, later visits are ignored, so the first match in traversal
            // order wins.
            if(FoundNode == null)
            {
                var dataItem = node.TreeList.GetDataRecordByNode(node);
                // The comparison is by reference, so an equal but separate object does not match.
                if (dataItem != null && dataItem == FindItem)
                {
                    FoundNode = node;
                }
            }
        }
    }

}
