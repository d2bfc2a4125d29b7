// Stand-in for DevComponents DotNetBar's AdvTree (a commercial library that can't be had here):
// the tree is a Windows Forms TreeView and its nodes are TreeNodes, with the members the program
// uses on top.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);

    public class AdvTreeNodeCancelEventArgs : CancelEventArgs
    {
        public AdvTreeNodeCancelEventArgs(Node node)
        {
            Node = node;
        }

        public Node Node { get; private set; }
    }

    public class NodeConnector
    {
        public Color LineColor { get; set; }
    }

    /// <summary>
    /// A tree node; its image stays the same when it is selected, and an expanded node may show
    /// another image.
    /// </summary>
    public class Node : TreeNode
    {
        private int imageIndex = -1;
        private int imageExpandedIndex = -1;

        public Node()
        {
        }

        public Node(string text) : base(text)
        {
        }

        public new int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; ShowImage(); }
        }

        public int ImageExpandedIndex
        {
            get { return imageExpandedIndex; }
            set { imageExpandedIndex = value; ShowImage(); }
        }

        public new ContextMenuStrip ContextMenu
        {
            get { return ContextMenuStrip; }
            set { ContextMenuStrip = value; }
        }

        public new Node Parent
        {
            get { return base.Parent as Node; }
        }

        public new NodeCollection Nodes
        {
            get { return new NodeCollection(base.Nodes); }
        }

        internal void ShowImage()
        {
            int shown = IsExpanded && imageExpandedIndex >= 0 ? imageExpandedIndex : imageIndex;
            base.ImageIndex = shown;
            SelectedImageIndex = shown;
        }
    }

    /// <summary>
    /// The child nodes of a tree or a node, as Nodes.
    /// </summary>
    public class NodeCollection : IEnumerable
    {
        private readonly TreeNodeCollection nodes;

        internal NodeCollection(TreeNodeCollection nodes)
        {
            this.nodes = nodes;
        }

        public Node this[int index]
        {
            get { return (Node)nodes[index]; }
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public int Add(Node node)
        {
            return nodes.Add(node);
        }

        public void Remove(Node node)
        {
            nodes.Remove(node);
        }

        public bool Contains(Node node)
        {
            return nodes.Contains(node);
        }

        public void Clear()
        {
            nodes.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }

    public class AdvTree : TreeView, ISupportInitialize
    {
        public new NodeCollection Nodes
        {
            get { return new NodeCollection(base.Nodes); }
        }

        public AdvTree()
        {
            BackgroundStyle = new ElementStyle();
            Styles = new ElementStyleCollection();
        }

        public new event AdvTreeNodeCancelEventHandler BeforeExpand;

        /// <summary>
        /// AntiAlias, NodesConnector, NodeSpacing and NodeStyle are only stored in this stub, and
        /// the tree itself does not read them, so the TreeView draws with its own spacing, lines
        /// and font; in DotNetBar these set text smoothing, the lines that connect nodes, the gap
        /// between nodes and the default node style.
        /// </summary>
        public bool AntiAlias { get; set; }
        public ElementStyle BackgroundStyle { get; private set; }
        public string LicenseKey { get; set; }
        public NodeConnector NodesConnector { get; set; }
        public int NodeSpacing { get; set; }
        public ElementStyle NodeStyle { get; set; }
        public ElementStyleCollection Styles { get; private set; }

        public new Node SelectedNode
        {
            get { return base.SelectedNode as Node; }
            set { base.SelectedNode = value; }
        }

        public new Node GetNodeAt(Point point)
        {
            return base.GetNodeAt(point) as Node;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            Node node = e.Node as Node;
            if (node == null || BeforeExpand == null)
                return;
            AdvTreeNodeCancelEventArgs args = new AdvTreeNodeCancelEventArgs(node);
            BeforeExpand(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (e.Node is Node)
                ((Node)e.Node).ShowImage();
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            if (e.Node is Node)
                ((Node)e.Node).ShowImage();
        }
    }
}
