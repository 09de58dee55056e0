// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>A collection the designer fills with AddRange.</summary>
    public class RadStubCollection<T> : NotifyingCollection<T>
    {
    }

    public class RadCommandBarVisualElement : LightVisualElement
    {
    }

    public class RadCommandBarBaseItem : RadCommandBarVisualElement
    {
        public string DisplayName { get; set; } = "";
        public bool VisibleInOverflowMenu { get; set; } = true;
    }

    public class RadCommandBarOverflowButton : RadCommandBarVisualElement
    {
    }

    public class RadCommandBarGrip : RadCommandBarVisualElement
    {
    }

    public class CommandBarButton : RadCommandBarBaseItem
    {
    }

    public class CommandBarToggleButton : CommandBarButton
    {
        private ToggleState toggleState;

        public event StateChangedEventHandler ToggleStateChanged;

        public ToggleState ToggleState
        {
            get => toggleState;
            set
            {
                if (value != toggleState)
                {
                    toggleState = value;
                    ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(value));
                }
            }
        }

        protected internal override void OnClick(EventArgs e)
        {
            ToggleState = ToggleState == ToggleState.On ? ToggleState.Off : ToggleState.On;
            base.OnClick(e);
        }
    }

    public class CommandBarSeparator : RadCommandBarBaseItem
    {
    }

    /// <summary>A drop-down list on a command bar strip; its list is a RadDropDownListElement.</summary>
    public class CommandBarDropDownList : RadCommandBarBaseItem
    {
        protected override void CreateChildElements()
        {
            DropDownListElement = new RadDropDownListElement();
            Children.Add(DropDownListElement);
            DropDownListElement.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            DropDownListElement.TextChanged += (s, e) => OnTextChanged(e);
        }

        public RadDropDownListElement DropDownListElement { get; private set; }

        public event PositionChangedEventHandler SelectedIndexChanged;

        public override string Text { get => DropDownListElement.Text; set => DropDownListElement.Text = value; }
        public RadListDataItemCollection Items => DropDownListElement.Items;
        public object DataSource { get => DropDownListElement.DataSource; set => DropDownListElement.DataSource = value; }
        public string DisplayMember { get => DropDownListElement.DisplayMember; set => DropDownListElement.DisplayMember = value; }
        public string ValueMember { get => DropDownListElement.ValueMember; set => DropDownListElement.ValueMember = value; }
        public int SelectedIndex { get => DropDownListElement.SelectedIndex; set => DropDownListElement.SelectedIndex = value; }
        public RadListDataItem SelectedItem { get => DropDownListElement.SelectedItem; set => DropDownListElement.SelectedItem = value; }
        public object SelectedValue { get => DropDownListElement.SelectedValue; set => DropDownListElement.SelectedValue = value; }
        public string SelectedText { get => DropDownListElement.SelectedText; set => DropDownListElement.SelectedText = value; }
        public RadDropDownStyle DropDownStyle { get => DropDownListElement.DropDownStyle; set => DropDownListElement.DropDownStyle = value; }
        /// <summary>
        /// Only stored and never read here. In Telerik, a true value animates the opening of the
        /// drop-down.
        /// </summary>
        public bool DropDownAnimationEnabled { get; set; }
        public int MaxDropDownItems { get => DropDownListElement.MaxDropDownItems; set => DropDownListElement.MaxDropDownItems = value; }
    }

    /// <summary>A strip of command bar items: Children[0] grip, [1] the items' panel, [2] overflow button.</summary>
    public class CommandBarStripElement : RadCommandBarVisualElement
    {
        protected override void CreateChildElements()
        {
            OverflowButton = new RadCommandBarOverflowButton();
            Children.Add(new RadCommandBarGrip());
            Children.Add(new Layouts.StackLayoutPanel());
            Children.Add(OverflowButton);
            Items = new RadItemOwnerCollection(this);
        }

        public RadCommandBarOverflowButton OverflowButton { get; private set; }
        public RadItemOwnerCollection Items { get; private set; }
        public string DisplayName { get; set; } = "";
        /// <summary>
        /// Only stored and never read here. In Telerik, a true value lets the user drag a strip to
        /// another place or row.
        /// </summary>
        public bool EnableDragging { get; set; } = true;
    }

    public class CommandBarRowElement : RadCommandBarVisualElement
    {
        public RadStubCollection<CommandBarStripElement> Strips { get; } = new RadStubCollection<CommandBarStripElement>();
    }

    /// <summary>
    /// A command bar: Rows of strips of items. Each row is a native strip stacked from the top,
    /// holding the items of the row's strips one after the other; it is built again when a row,
    /// strip or item list changes.
    /// </summary>
    public class RadCommandBar : RadControl
    {
        private readonly HashSet<object> watched = new HashSet<object>();

        public RadCommandBar()
        {
            Rows.CollectionChanged += (s, e) => Rebuild();
        }

        public RadStubCollection<CommandBarRowElement> Rows { get; } = new RadStubCollection<CommandBarRowElement>();

        private void Watch(object owner, Action<EventHandler> subscribe)
        {
            if (watched.Add(owner))
            {
                subscribe((s, e) => Rebuild());
            }
        }

        /// <summary>
        /// Builds one native WinForms ToolStrip per row out of the rows, strips and items.
        /// Telerik's RadCommandBar draws its own element tree instead, so the grip and overflow
        /// button elements created for each strip are never shown here.
        /// </summary>
        private void Rebuild()
        {
            SuspendLayout();
            foreach (ToolStrip old in Controls.OfType<ToolStrip>().ToList())
            {
                old.Items.Clear();
                old.Dispose();
            }
            int height = 0;
            // Docked to the top in reverse, so the first row is the top one.
            foreach (CommandBarRowElement row in Rows.Reverse())
            {
                Watch(row, h => row.Strips.CollectionChanged += h);
                var native = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Renderer = new FlatStripRenderer() };
                foreach (CommandBarStripElement strip in row.Strips)
                {
                    Watch(strip, h => strip.Items.CollectionChanged += h);
                    if (strip.Visibility != ElementVisibility.Visible)
                    {
                        continue;
                    }
                    if (native.Items.Count > 0)
                    {
                        native.Items.Add(new ToolStripSeparator());
                    }
                    foreach (RadItem item in strip.Items)
                    {
                        native.Items.Add(NativeItems.For(item));
                    }
                }
                native.Height = Math.Max(native.Height, row.MinSize.Height);
                height += native.Height;
                Controls.Add(native);
            }
            Height = Math.Max(height, 1);
            ResumeLayout();
        }
    }
}
