using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DataWriterUILib.TreeList
{
    public delegate void TreeListViewEventHandler(object sender, TreeListViewEventArgs e);

    public delegate void TreeListViewCancelEventHandler(object sender, TreeListViewCancelEventArgs e);

    public class TreeListViewEventArgs : EventArgs
    {
        public TreeListViewEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
    }

    /// <summary>
    /// Raised before another node is selected; SourceNode is the node being left (null when none was selected).
    /// </summary>
    public class TreeListViewCancelEventArgs : CancelEventArgs
    {
        public TreeListViewCancelEventArgs(TreeListNode sourceNode)
        {
            SourceNode = sourceNode;
        }

        public TreeListNode SourceNode { get; private set; }
    }

    public class TreeListColumn
    {
        public TreeListColumn(string name, string caption, int width)
        {
            Name = name;
            Caption = caption;
            Width = width;
        }

        public string Name { get; private set; }
        public string Caption { get; private set; }
        public int Width { get; private set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
    }

    /// <summary>
    /// A row of the tree list: one text per column ([0] is the node's own text), a tag and child nodes.
    /// </summary>
    public class TreeListNode
    {
        private readonly List<string> texts = new List<string>();

        public TreeListNode(string text)
        {
            texts.Add(text);
            Nodes = new NodeCollection(this);
        }

        public string this[int column]
        {
            get { return column < texts.Count ? texts[column] : null; }
            set
            {
                while (texts.Count <= column)
                {
                    texts.Add(null);
                }

                texts[column] = value;
                Changed();
            }
        }

        public string Text
        {
            get { return this[0]; }
            set { this[0] = value; }
        }

        public object Tag { get; set; }

        public int ImageId { get; set; }

        public bool IsExpanded { get; internal set; }

        public NodeCollection Nodes { get; private set; }

        public TreeListNode Parent { get; internal set; }

        internal NodeCollection Owner { get; set; }

        public int NodeIndex
        {
            get { return Owner == null ? -1 : Owner.IndexOf(this); }
        }

        public TreeListNode PrevSibling
        {
            get { return Owner != null && NodeIndex > 0 ? Owner[NodeIndex - 1] : null; }
        }

        public TreeListNode NextSibling
        {
            get { return Owner != null && NodeIndex < Owner.Count - 1 ? Owner[NodeIndex + 1] : null; }
        }

        internal IEnumerable<string> Texts
        {
            get { return texts; }
        }

        public void Expand()
        {
            IsExpanded = true;
            Changed();
        }

        internal void Changed()
        {
            if (Owner != null)
            {
                Owner.Changed();
            }
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// Children of a node, or the top nodes of a view. A node moved into a collection leaves its former one.
    /// </summary>
    public class NodeCollection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();
        private readonly TreeListNode owner;
        private readonly TreeListView view;

        internal NodeCollection(TreeListNode owner)
        {
            this.owner = owner;
        }

        internal NodeCollection(TreeListView view)
        {
            this.view = view;
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return nodes[index]; }
        }

        public int IndexOf(TreeListNode node)
        {
            return nodes.IndexOf(node);
        }

        public void Add(TreeListNode node)
        {
            Insert(nodes.Count, node);
        }

        public void Insert(int index, TreeListNode node)
        {
            if (node.Owner != null)
            {
                node.Owner.nodes.Remove(node);
                node.Owner.Changed();
            }

            nodes.Insert(Math.Min(index, nodes.Count), node);
            node.Owner = this;
            node.Parent = owner;
            Changed();
        }

        public void Remove(TreeListNode node)
        {
            if (nodes.Remove(node))
            {
                node.Owner = null;
                node.Parent = null;
                Changed();
            }
        }

        public void Clear()
        {
            foreach (TreeListNode node in nodes)
            {
                node.Owner = null;
                node.Parent = null;
            }

            nodes.Clear();
            Changed();
        }

        internal void Changed()
        {
            if (view != null)
            {
                view.RecalcLayout();
            }
            else if (owner != null)
            {
                owner.Changed();
            }
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }

    /// <summary>
    /// The selected nodes of a view; adding a node selects it in the view (BeforeSelect, then AfterSelect).
    /// </summary>
    public class NodesSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();
        private readonly TreeListView view;

        internal NodesSelection(TreeListView view)
        {
            this.view = view;
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return nodes[index]; }
        }

        public void Add(TreeListNode node)
        {
            view.Select(node);
        }

        public void Clear()
        {
            nodes.Clear();
            view.ShowSelection();
        }

        internal void Set(TreeListNode node)
        {
            nodes.Clear();
            if (node != null)
            {
                nodes.Add(node);
            }
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }

    /// <summary>
    /// Tree of nodes with several columns, shown in a tree view: each line is the node's column texts side by
    /// side. Dragging a node hands it on as data of the format "TreeListNode".
    /// </summary>
    public class TreeListView : TreeView, ISupportInitialize
    {
        private bool updating;

        public TreeListView()
        {
            Columns = new TreeListColumnCollection();
            Nodes = new NodeCollection(this);
            NodesSelection = new NodesSelection(this);
            HideSelection = false;
        }

        [Browsable(false)]
        public TreeListColumnCollection Columns { get; private set; }

        [Browsable(false)]
        public new NodeCollection Nodes { get; private set; }

        [Browsable(false)]
        public NodesSelection NodesSelection { get; private set; }

        public ImageList Images
        {
            get { return ImageList; }
            set { ImageList = value; }
        }

        public new event TreeListViewCancelEventHandler BeforeSelect;

        public new event TreeListViewEventHandler AfterSelect;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        public TreeListNode CalcHitNode(Point point)
        {
            TreeNode hit = GetNodeAt(point);
            return hit == null ? null : hit.Tag as TreeListNode;
        }

        /// <summary>Shows the nodes again after a change.</summary>
        public void RecalcLayout()
        {
            updating = true;
            BeginUpdate();
            try
            {
                base.Nodes.Clear();
                foreach (TreeListNode node in Nodes)
                {
                    base.Nodes.Add(CreateTreeNode(node));
                }
            }
            finally
            {
                EndUpdate();
                updating = false;
            }

            ShowSelection();
        }

        private TreeNode CreateTreeNode(TreeListNode node)
        {
            string text = string.Join("  |  ", node.Texts.Where(t => !string.IsNullOrEmpty(t)));
            TreeNode result = new TreeNode(text) { Tag = node };
            if (ImageList != null && node.ImageId >= 0)
            {
                result.ImageIndex = result.SelectedImageIndex = node.ImageId;
            }

            foreach (TreeListNode child in node.Nodes)
            {
                result.Nodes.Add(CreateTreeNode(child));
            }

            if (node.IsExpanded)
            {
                result.Expand();
            }

            return result;
        }

        private TreeNode FindTreeNode(TreeNodeCollection treeNodes, TreeListNode node)
        {
            foreach (TreeNode treeNode in treeNodes)
            {
                if (treeNode.Tag == node)
                {
                    return treeNode;
                }

                TreeNode found = FindTreeNode(treeNode.Nodes, node);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        internal void ShowSelection()
        {
            updating = true;
            try
            {
                SelectedNode = NodesSelection.Count > 0 ? FindTreeNode(base.Nodes, NodesSelection[NodesSelection.Count - 1]) : null;
            }
            finally
            {
                updating = false;
            }
        }

        internal void Select(TreeListNode node)
        {
            TreeListNode current = NodesSelection.Count > 0 ? NodesSelection[NodesSelection.Count - 1] : null;
            var cancel = new TreeListViewCancelEventArgs(current);
            BeforeSelect?.Invoke(this, cancel);
            if (cancel.Cancel)
            {
                return;
            }

            NodesSelection.Set(node);
            ShowSelection();
            AfterSelect?.Invoke(this, new TreeListViewEventArgs(node));
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (updating || e.Cancel)
            {
                return;
            }

            // A click in the tree goes through the same events as a selection made by code.
            e.Cancel = true;
            TreeListNode node = e.Node == null ? null : e.Node.Tag as TreeListNode;
            BeginInvokeOrRun(() => Select(node));
        }

        private void BeginInvokeOrRun(Action action)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            SetExpanded(e.Node, true);
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            SetExpanded(e.Node, false);
        }

        private void SetExpanded(TreeNode treeNode, bool expanded)
        {
            TreeListNode node = treeNode.Tag as TreeListNode;
            if (!updating && node != null && node.IsExpanded != expanded)
            {
                node.IsExpanded = expanded;
            }
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            TreeNode treeNode = e.Item as TreeNode;
            if (treeNode != null && treeNode.Tag is TreeListNode)
            {
                DoDragDrop(new DataObject("TreeListNode", treeNode.Tag), DragDropEffects.Move);
            }
        }
    }
}
