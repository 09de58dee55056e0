// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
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
        private string text = "";
        private bool expanded;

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

        public string Text
        {
            get => text;
            set
            {
                text = value ?? "";
                TreeView?.NodesChanged();
            }
        }

        public string Name { get; set; } = "";
        public object Value { get; set; }
        public object Tag { get; set; }
        public int Level => Parent == null ? 0 : Parent.Level + 1;

        public bool Expanded
        {
            get => expanded;
            set
            {
                // Setting Expanded here only lays the rows out again. It raises no
                // NodeExpandedChanging or NodeExpandedChanged events, unlike Telerik, whose tree
                // view raises them around an expand or collapse.
                expanded = value;
                TreeView?.NodesChanged();
            }
        }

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
                TreeView?.NodesChanged();
                // Only NodeCheckedChanged is raised in this stub. Telerik also raises a
                // NodeCheckedChanging event first, and a handler can cancel the change there.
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

        /// <summary>Expands the node's parents and scrolls the node into view.</summary>
        public void EnsureVisible()
        {
            for (RadTreeNode p = Parent; p != null; p = p.Parent)
            {
                p.Expanded = true;
            }
            TreeView?.ScrollIntoView(this);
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

        // A removed node takes the selection with it.
        protected override void OnItemRemoved(RadTreeNode item)
        {
            if (!Contains(item))
            {
                RadTreeView tree = item.TreeView;
                for (RadTreeNode node = tree?.SelectedNode; node != null; node = node.Parent)
                {
                    if (node == item)
                    {
                        tree.SelectedNode = null;
                        break;
                    }
                }
                item.Parent = null;
                item.treeView = null;
            }
        }

        protected override void OnCollectionChanged()
        {
            (treeView ?? owner?.TreeView)?.NodesChanged();
            base.OnCollectionChanged();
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

    /// <summary>The row showing one node: expander, check box (CheckBoxes) and text, indented by the node's level.</summary>
    public class TreeNodeElement : StackLayoutElement
    {
        internal const int Indent = 16;

        public RadTreeNode Data { get; internal set; }

        internal bool CheckBox { get; set; }

        /// <summary>Left of the text: the expander, then the check box.</summary>
        internal int ExpanderLeft => Data.Level * Indent;
        internal int CheckBoxLeft => ExpanderLeft + Indent;
        internal int TextLeft => CheckBoxLeft + (CheckBox ? Indent : 0);

        internal override SizeF MeasureContent(SizeF availableSize)
        {
            SizeF text = base.MeasureContent(availableSize);
            return new SizeF(text.Width + 4, Math.Max(text.Height, Indent) + 4);
        }

        internal override void PaintElement(Graphics graphics, Rectangle bounds)
        {
            int middle = bounds.Top + bounds.Height / 2;
            if (Data.Nodes.Count > 0)
            {
                var box = new Rectangle(bounds.X + ExpanderLeft + 3, middle - 4, 8, 8);
                graphics.DrawRectangle(SystemPens.ControlDark, box);
                graphics.DrawLine(SystemPens.ControlText, box.Left + 2, middle, box.Right - 2, middle);
                if (!Data.Expanded)
                {
                    graphics.DrawLine(SystemPens.ControlText, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
                }
            }
            if (CheckBox)
            {
                var box = new Rectangle(bounds.X + CheckBoxLeft + 1, middle - 6, 13, 13);
                if (Data.CheckState == ToggleState.Indeterminate)
                {
                    ControlPaint.DrawMixedCheckBox(graphics, box, ButtonState.Checked);
                }
                else
                {
                    ControlPaint.DrawCheckBox(graphics, box, Data.Checked ? ButtonState.Checked : ButtonState.Normal);
                }
            }
            var text = new Rectangle(bounds.X + TextLeft, bounds.Y, bounds.Width - TextLeft, bounds.Height);
            if (Data.Selected)
            {
                graphics.FillRectangle(SystemBrushes.Highlight, text);
            }
            text.X += 2;
            ElementPaint.DrawText(graphics, Text, Font, Data.Selected ? SystemColors.HighlightText : ForeColor, text, ContentAlignment.MiddleLeft, false, Enabled);
        }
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

    /// <summary>The element listing the rows of the nodes shown (expanded and let through by the filter), scrolled.</summary>
    internal class TreeViewElement : VisualElement
    {
        public TreeViewElement(RadTreeView treeView)
        {
            Scroller = new ElementScroller(this, () => treeView.ShownNodes().Select(treeView.ElementOf).Cast<RadElement>().ToList(), (rows, width) =>
            {
                var rects = new Rectangle[rows.Count];
                int y = 0;
                for (int i = 0; i < rows.Count; i++)
                {
                    int height = (int)Math.Ceiling(rows[i].DesiredSize.Height);
                    rects[i] = new Rectangle(0, y, width, height);
                    y += Math.Max(1, height + treeView.SpacingBetweenNodes);
                }
                return rects;
            });
        }

        public ElementScroller Scroller { get; }

        internal override SizeF MeasureOverride(SizeF availableSize) => availableSize;

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            Scroller.Arrange(finalSize);
            return finalSize;
        }
    }

    /// <summary>
    /// A tree drawn from elements, showing the RadTreeNode model (Nodes): expand and collapse,
    /// check boxes with three states, selection, filtering, mouse and key events.
    /// </summary>
    public class RadTreeView : RadControl
    {
        public delegate void TreeViewEventHandler(object sender, RadTreeViewEventArgs e);
        public delegate void TreeViewMouseEventHandler(object sender, RadTreeViewMouseEventArgs e);

        private readonly TreeViewElement viewElement;
        private readonly Dictionary<RadTreeNode, TreeNodeElement> elements = new Dictionary<RadTreeNode, TreeNodeElement>();
        private RadTreeNode selectedNode;
        private object filter;
        private bool checkBoxes;

        public RadTreeView()
        {
            Nodes = new RadTreeNodeCollection(this);
            viewElement = new TreeViewElement(this);
            RootElement.Children.Add(viewElement);
            FilterDescriptors.CollectionChanged += (s, e) => NodesChanged();
            BackColor = SystemColors.Window;
        }

        public RadTreeNodeCollection Nodes { get; }
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public int SpacingBetweenNodes { get; set; }
        public bool AllowPlusMinusAnimation { get; set; }

        /// <summary>With FilterDescriptors the nodes they let through are shown; else, when set, the nodes whose text contains it.</summary>
        public object Filter
        {
            get => filter;
            set
            {
                filter = value;
                NodesChanged();
            }
        }

        public bool CheckBoxes
        {
            get => checkBoxes;
            set
            {
                checkBoxes = value;
                NodesChanged();
            }
        }

        public RadTreeNode SelectedNode
        {
            get => selectedNode;
            set
            {
                if (selectedNode == value)
                {
                    return;
                }
                // No SelectedNodeChanging event is raised before the change in this stub. In
                // Telerik, a handler of that event can cancel the change before
                // SelectedNodeChanged.
                selectedNode = value;
                NodesChanged();
                ScrollIntoView(value);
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

        internal void NodesChanged() => viewElement.InvalidateLayout();

        internal void ScrollIntoView(RadTreeNode node)
        {
            if (node != null)
            {
                viewElement.Scroller.EnsureVisible(ElementOf(node));
            }
        }

        /// <summary>The nodes shown, in order: children of expanded nodes, and only what the filter lets through (or leads to it).</summary>
        internal IEnumerable<RadTreeNode> ShownNodes()
        {
            bool filtering = FilterDescriptors.Count > 0 || !string.IsNullOrEmpty(filter as string);
            var passing = new HashSet<RadTreeNode>();
            if (filtering)
            {
                MarkPassing(Nodes, passing);
            }
            return Shown(Nodes, filtering ? passing : null);
        }

        private bool MarkPassing(RadTreeNodeCollection nodes, HashSet<RadTreeNode> passing)
        {
            bool any = false;
            foreach (RadTreeNode node in nodes)
            {
                bool below = MarkPassing(node.Nodes, passing);
                if (below || Passes(node))
                {
                    passing.Add(node);
                    any = true;
                }
            }
            return any;
        }

        private bool Passes(RadTreeNode node)
        {
            if (FilterDescriptors.Count > 0)
            {
                return FilterDescriptors.Matches(name => ValueOf(node, name));
            }
            return node.Text.IndexOf((string)filter, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        // A node's property of that name, else its Tag's, else its text.
        private static object ValueOf(RadTreeNode node, string name)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(node).Find(name, true);
            if (property != null)
            {
                return property.GetValue(node);
            }
            property = node.Tag == null ? null : TypeDescriptor.GetProperties(node.Tag).Find(name, true);
            return property != null ? property.GetValue(node.Tag) : node.Text;
        }

        private static IEnumerable<RadTreeNode> Shown(RadTreeNodeCollection nodes, HashSet<RadTreeNode> passing)
        {
            foreach (RadTreeNode node in nodes.Where(n => passing == null || passing.Contains(n)))
            {
                yield return node;
                if (node.Expanded)
                {
                    foreach (RadTreeNode child in Shown(node.Nodes, passing))
                    {
                        yield return child;
                    }
                }
            }
        }

        /// <summary>The node's row element, brought up to date and formatted.</summary>
        internal TreeNodeElement ElementOf(RadTreeNode node)
        {
            if (!elements.TryGetValue(node, out TreeNodeElement element))
            {
                elements[node] = element = new TreeNodeElement { Data = node };
            }
            element.CheckBox = CheckBoxes;
            element.Padding = new Padding(element.TextLeft + 2, 0, 0, 0);
            element.Text = node.Text;
            OnNodeFormatting(new TreeNodeFormattingEventArgs(element));
            return element;
        }

        private TreeNodeElement ElementAt(Point point)
        {
            for (RadElement element = ElementTree.GetElementAtPoint(point); element != null; element = element.Parent)
            {
                if (element is TreeNodeElement nodeElement)
                {
                    return nodeElement;
                }
            }
            return null;
        }

        // A press on the expander toggles the node, on the check box toggles the check, elsewhere selects it.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            TreeNodeElement element = ElementAt(e.Location);
            if (element != null && e.Button == MouseButtons.Left)
            {
                int x = e.X - element.ControlBoundingRectangle.X;
                RadTreeNode node = element.Data;
                if (x >= element.ExpanderLeft && x < element.CheckBoxLeft && node.Nodes.Count > 0)
                {
                    node.Expanded = !node.Expanded;
                }
                else if (element.CheckBox && x >= element.CheckBoxLeft && x < element.TextLeft)
                {
                    node.Checked = !node.Checked;
                }
                else
                {
                    SelectedNode = node;
                }
            }
            else if (element != null)
            {
                SelectedNode = element.Data;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            TreeNodeElement element = ElementAt(e.Location);
            if (element != null)
            {
                OnNodeMouseUp(new RadTreeViewMouseEventArgs(element.Data));
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            TreeNodeElement element = ElementAt(e.Location);
            if (element != null)
            {
                OnNodeMouseDoubleClick(new RadTreeViewEventArgs(element.Data));
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            viewElement.Scroller.Offset -= e.Delta / 2;
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        // Up and Down move the selection, Left and Right collapse and expand, Space toggles the check.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            List<RadTreeNode> shown = ShownNodes().ToList();
            int index = selectedNode == null ? -1 : shown.IndexOf(selectedNode);
            if (e.KeyCode == Keys.Down && index + 1 < shown.Count)
            {
                SelectedNode = shown[index + 1];
            }
            else if (e.KeyCode == Keys.Up && index > 0)
            {
                SelectedNode = shown[index - 1];
            }
            else if (selectedNode != null && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right))
            {
                selectedNode.Expanded = e.KeyCode == Keys.Right;
            }
            else if (selectedNode != null && e.KeyCode == Keys.Space && CheckBoxes)
            {
                selectedNode.Checked = !selectedNode.Checked;
            }
            base.OnKeyDown(e);
        }
    }
}
