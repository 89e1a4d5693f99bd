// Stand-in for the DevExpress WinForms suite: the tree list of DevExpress.XtraTreeList, built over
// the WinForms TreeView. Each node is bound to the data record it was added with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList
{
    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways,
        ShowForFocusedRow,
        ShowForFocusedCell,
        ShowOnlyInEditor
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public TreeList()
        {
            ShowLines = false;
            FullRowSelect = true;
            HideSelection = false;
            Nodes = new TreeListNodes(this, base.Nodes);
            Appearance = new TreeListAppearance(this);
            OptionsView = new TreeListOptionsView(this);
            NodesIterator = new TreeListNodesIterator(this);
        }

        public TreeListAppearance Appearance { get; }
        public List<TreeListColumn> Columns { get; } = new List<TreeListColumn>();
        public new TreeListNodes Nodes { get; }
        public TreeListNodesIterator NodesIterator { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; }
        /// <summary>
        /// Only stored in this stub and never used, whereas DevExpress uses it to decide when cell
        /// editor buttons are shown.
        /// </summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value.ToWinForms();
            }
        }

        public int RowHeight
        {
            get => ItemHeight;
            set => ItemHeight = value;
        }

        public int TreeLevelWidth
        {
            get => Indent;
            set => Indent = value;
        }

        public TreeListNode FocusedNode
        {
            get => SelectedNode?.Tag as TreeListNode;
            set => SelectedNode = value?.TreeNode;
        }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public object GetDataRecordByNode(TreeListNode node) => node?.DataRecord;

        public void RefreshNode(TreeListNode node) => node.UpdateText();

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(e.Node?.Tag as TreeListNode));
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas DevExpress's TreeList holds back
        /// its updates between the two calls.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class TreeListAppearance
    {
        public TreeListAppearance(TreeList owner)
        {
            Row = new AppearanceObject(owner);
        }

        public AppearanceObject Row { get; }
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    public class TreeListOptionsBehavior
    {
        /// <summary>
        /// Only stored here: the underlying TreeView never edits nodes in place whatever the value,
        /// unlike DevExpress, where true lets cells be edited.
        /// </summary>
        public bool Editable { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
    }

    public class TreeListOptionsLayout
    {
        public bool AddNewColumns { get; set; } = true;
    }

    public class TreeListOptionsMenu
    {
        public bool EnableFooterMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; }
    }

    public class TreeListOptionsView
    {
        private readonly TreeList owner;

        public TreeListOptionsView(TreeList owner)
        {
            this.owner = owner;
        }

        public bool ShowButtons
        {
            get => owner.ShowPlusMinus;
            set => owner.ShowPlusMinus = value;
        }

        public bool ShowRoot
        {
            get => owner.ShowRootLines;
            set => owner.ShowRootLines = value;
        }

        /// <summary>
        /// Only stored in this stub, which draws no column headers or vertical lines; in DevExpress
        /// these options show or hide them.
        /// </summary>
        public bool ShowColumns { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    /// <summary>
    /// Runs an operation on every node, parents before their children.
    /// </summary>
    public class TreeListNodesIterator
    {
        private readonly TreeList treeList;

        public TreeListNodesIterator(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public void DoOperation(TreeListOperation operation) => Visit(treeList.Nodes, operation);

        private static void Visit(TreeListNodes nodes, TreeListOperation operation)
        {
            foreach (var node in nodes)
            {
                operation.Execute(node);
                Visit(node.Nodes, operation);
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public enum FixedStyle
    {
        None,
        Left,
        Right
    }

    public class TreeListColumn
    {
        public FixedStyle Fixed { get; set; }
        public int MinWidth { get; set; }
        public string Name { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
    }

    public class TreeListOptionsColumn
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ReadOnly { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// A node of the tree list: its cell values (shown as the tree node's text, in the order of
    /// the visible columns), its tag, its children and the data record it is bound to.
    /// </summary>
    public class TreeListNode
    {
        private readonly Dictionary<TreeListColumn, object> values = new Dictionary<TreeListColumn, object>();

        internal TreeListNode(TreeList treeList, object dataRecord)
        {
            TreeList = treeList;
            DataRecord = dataRecord;
            TreeNode = new TreeNode { Tag = this };
            Nodes = new TreeListNodes(treeList, TreeNode.Nodes);
        }

        public TreeList TreeList { get; }
        public TreeListNodes Nodes { get; }
        public object Tag { get; set; }
        internal object DataRecord { get; }
        internal TreeNode TreeNode { get; }

        public void SetValue(TreeListColumn column, object value)
        {
            values[column] = value;
            UpdateText();
        }

        internal void UpdateText()
        {
            // The visible columns' values are joined into one line of text with spaces, unlike
            // DevExpress, which shows each value in its own column cell.
            TreeNode.Text = string.Join(" ", TreeList.Columns
                .Where(c => c.Visible && values.ContainsKey(c))
                .OrderBy(c => c.VisibleIndex)
                .Select(c => Convert.ToString(values[c])));
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly TreeNodeCollection nodes;

        internal TreeListNodes(TreeList treeList, TreeNodeCollection nodes)
        {
            this.treeList = treeList;
            this.nodes = nodes;
        }

        /// <summary>
        /// Adds a node bound to the given data record.
        /// </summary>
        public TreeListNode Add(object nodeData)
        {
            var node = new TreeListNode(treeList, nodeData);
            nodes.Add(node.TreeNode);
            return node;
        }

        public void Clear() => nodes.Clear();

        public IEnumerator<TreeListNode> GetEnumerator() => nodes.Cast<TreeNode>().Select(n => (TreeListNode)n.Tag).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);
    }
}
