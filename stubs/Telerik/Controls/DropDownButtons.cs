// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadArrowButtonElement : RadButtonItem
    {
    }

    public class ActionButtonElement : RadButtonElement
    {
    }

    /// <summary>A button element with a drop-down of Items, shown in its DropDownMenu.</summary>
    public class RadDropDownButtonElement : RadButtonItem
    {
        protected override void CreateChildElements()
        {
            ActionButton = new ActionButtonElement();
            ArrowButton = new RadArrowButtonElement();
            Children.Add(ActionButton);
            Children.Add(ArrowButton);
            ActionButton.Click += (s, e) => OnActionClick(e);
            ArrowButton.Click += (s, e) => ShowDropDown();
        }

        public ActionButtonElement ActionButton { get; private set; }
        public RadArrowButtonElement ArrowButton { get; private set; }
        public RadDropDownMenu DropDownMenu { get; } = new RadDropDownMenu();
        public RadItemOwnerCollection Items => DropDownMenu.Items;

        public event EventHandler DropDownOpening;

        /// <summary>A click on the button part; a plain drop-down button opens its drop-down.</summary>
        protected virtual void OnActionClick(EventArgs e) => ShowDropDown();

        public virtual void ShowDropDown()
        {
            DropDownOpening?.Invoke(this, EventArgs.Empty);
            Control control = ElementTree?.Control;
            if (control != null)
            {
                DropDownMenu.Show(control, new Point(0, control.Height));
            }
        }

        public virtual void HideDropDown()
        {
            DropDownMenu.Hide();
        }
    }

    /// <summary>A drop-down button whose button part runs DefaultItem.</summary>
    public class RadSplitButtonElement : RadDropDownButtonElement
    {
        public RadItem DefaultItem { get; set; }

        protected override void OnActionClick(EventArgs e)
        {
            if (DefaultItem != null)
            {
                DefaultItem.PerformClick();
            }
            else
            {
                ShowDropDown();
            }
        }
    }

    /// <summary>A button over a native Button that opens the drop-down of its DropDownButtonElement.</summary>
    public class RadDropDownButton : RadControl
    {
        private readonly Button button = new Button { TextImageRelation = TextImageRelation.ImageBeforeText };

        public RadDropDownButton()
        {
            DropDownButtonElement = CreateButtonElement();
            RootElement.Children.Add(DropDownButtonElement);
            HostControl(button);
            ForwardElement(DropDownButtonElement, button);
            button.Click += (s, e) => DropDownButtonElement.ActionButton.PerformClick();
        }

        protected virtual RadDropDownButtonElement CreateButtonElement() => new RadDropDownButtonElement();

        public RadDropDownButtonElement DropDownButtonElement { get; }
        public RadItemOwnerCollection Items => DropDownButtonElement.Items;

        public event EventHandler DropDownOpening
        {
            add => DropDownButtonElement.DropDownOpening += value;
            remove => DropDownButtonElement.DropDownOpening -= value;
        }
        public Image Image { get => button.Image; set => button.Image = value; }
    }

    public class RadSplitButton : RadDropDownButton
    {
        protected override RadDropDownButtonElement CreateButtonElement() => new RadSplitButtonElement();

        public RadItem DefaultItem
        {
            get => ((RadSplitButtonElement)DropDownButtonElement).DefaultItem;
            set => ((RadSplitButtonElement)DropDownButtonElement).DefaultItem = value;
        }
    }
}
