// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    /// <summary>A node of a RadTreeView: text, value, check state and child Nodes.</summary>
    public class RadTreeNode : RadObject
    {
        private ToggleState checkState;

        public RadTreeNode()
        {
            Nodes = new RadTreeNodeCollection(this);
        }

        public RadTreeNode(string text) : this()
        {
            Text = text;
        }

        public RadTreeNode(string text, bool expanded) : this(text)
        {
            Expanded = expanded;
        }

        public RadTreeNodeCollection Nodes { get; }
        public RadTreeNode Parent { get; internal set; }
        public RadTreeView TreeView => Parent != null ? Parent.TreeView : treeView;
        internal RadTreeView treeView;

        public string Text { get; set; } = "";
        public string Name { get; set; } = "";
        public object Value { get; set; }
        public object Tag { get; set; }
        public bool Expanded { get; set; }
        public int Level => Parent == null ? 0 : Parent.Level + 1;

        public ToggleState CheckState
        {
            get => checkState;
            set
            {
                if (checkState == value)
                {
                    return;
                }
                checkState = value;
                TreeView?.OnNodeCheckedChanged(new TreeNodeCheckedEventArgs(this));
            }
        }

        public bool Checked
        {
            get => CheckState == ToggleState.On;
            set => CheckState = value ? ToggleState.On : ToggleState.Off;
        }

        public bool Selected
        {
            get => TreeView?.SelectedNode == this;
            set { if (value && TreeView != null) TreeView.SelectedNode = this; }
        }

        public void Expand() => Expanded = true;
        public void EnsureVisible()
        {
            for (RadTreeNode p = Parent; p != null; p = p.Parent)
            {
                p.Expanded = true;
            }
        }

        public override string ToString() => Text;
    }

    /// <summary>Child nodes of a node, or the root nodes of a tree view.</summary>
    public class RadTreeNodeCollection : NotifyingCollection<RadTreeNode>
    {
        private readonly RadTreeNode owner;
        private readonly RadTreeView treeView;

        internal RadTreeNodeCollection(RadTreeNode owner)
        {
            this.owner = owner;
        }

        internal RadTreeNodeCollection(RadTreeView treeView)
        {
            this.treeView = treeView;
        }

        public RadTreeNode this[string name] => this.FirstOrDefault(n => n.Name == name);

        public RadTreeNode Add(string text)
        {
            var node = new RadTreeNode(text);
            Add(node);
            return node;
        }

        public bool Contains(string name) => this.Any(n => n.Name == name);

        protected override void OnItemAdded(RadTreeNode item)
        {
            item.Parent = owner;
            item.treeView = treeView;
        }

        protected override void OnItemRemoved(RadTreeNode item)
        {
            item.Parent = null;
            item.treeView = null;
        }
    }

    public class RadTreeViewEventArgs : EventArgs
    {
        public RadTreeViewEventArgs(RadTreeNode node)
        {
            Node = node;
        }

        public RadTreeNode Node { get; }
    }

    public delegate void RadTreeViewEventHandler(object sender, RadTreeViewEventArgs e);

    public class RadTreeViewMouseEventArgs : RadTreeViewEventArgs
    {
        public RadTreeViewMouseEventArgs(RadTreeNode node) : base(node)
        {
        }
    }

    public class TreeNodeCheckedEventArgs : RadTreeViewEventArgs
    {
        public TreeNodeCheckedEventArgs(RadTreeNode node) : base(node)
        {
        }
    }

    public delegate void TreeNodeCheckedEventHandler(object sender, TreeNodeCheckedEventArgs e);

    public class TreeNodeElement : StackLayoutElement
    {
        public RadTreeNode Data { get; internal set; }
    }

    public class TreeNodeFormattingEventArgs : EventArgs
    {
        public TreeNodeFormattingEventArgs(TreeNodeElement nodeElement)
        {
            NodeElement = nodeElement;
        }

        public TreeNodeElement NodeElement { get; }
    }

    public delegate void TreeNodeFormattingEventHandler(object sender, TreeNodeFormattingEventArgs e);

    /// <summary>A tree over a native TreeView showing the RadTreeNode model (Nodes).</summary>
    public class RadTreeView : RadControl
    {
        public delegate void TreeViewEventHandler(object sender, RadTreeViewEventArgs e);
        public delegate void TreeViewMouseEventHandler(object sender, RadTreeViewMouseEventArgs e);

        private readonly TreeView treeView = new TreeView { HideSelection = false };
        private RadTreeNode selectedNode;

        public RadTreeView()
        {
            Nodes = new RadTreeNodeCollection(this);
            HostControl(treeView, false);
        }

        public RadTreeNodeCollection Nodes { get; }
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public object Filter { get; set; }
        public bool CheckBoxes { get => treeView.CheckBoxes; set => treeView.CheckBoxes = value; }
        public int SpacingBetweenNodes { get; set; }
        public bool AllowPlusMinusAnimation { get; set; }

        public RadTreeNode SelectedNode
        {
            get => selectedNode;
            set
            {
                if (selectedNode == value)
                {
                    return;
                }
                selectedNode = value;
                OnSelectedNodeChanged(new RadTreeViewEventArgs(value));
            }
        }

        public event RadTreeViewEventHandler SelectedNodeChanged;
        public event TreeNodeCheckedEventHandler NodeCheckedChanged;
        public event TreeNodeFormattingEventHandler NodeFormatting;
        public event TreeViewEventHandler NodeMouseDoubleClick;
        public event TreeViewMouseEventHandler NodeMouseUp;

        protected virtual void OnSelectedNodeChanged(RadTreeViewEventArgs e) => SelectedNodeChanged?.Invoke(this, e);
        protected internal virtual void OnNodeCheckedChanged(TreeNodeCheckedEventArgs e) => NodeCheckedChanged?.Invoke(this, e);
        protected virtual void OnNodeFormatting(TreeNodeFormattingEventArgs e) => NodeFormatting?.Invoke(this, e);
        protected virtual void OnNodeMouseDoubleClick(RadTreeViewEventArgs e) => NodeMouseDoubleClick?.Invoke(this, e);
        protected virtual void OnNodeMouseUp(RadTreeViewMouseEventArgs e) => NodeMouseUp?.Invoke(this, e);

        public void ExpandAll()
        {
            foreach (RadTreeNode node in Nodes)
            {
                Expand(node);
            }
        }

        private static void Expand(RadTreeNode node)
        {
            node.Expanded = true;
            foreach (RadTreeNode child in node.Nodes)
            {
                Expand(child);
            }
        }
    }
}
