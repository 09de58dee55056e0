// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState state)
        {
            ToggleState = state;
        }

        public ToggleState ToggleState { get; }
    }

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    /// <summary>A clickable item with text and image.</summary>
    public class RadButtonItem : RadItem
    {
        public static readonly RadProperty ImageProperty = RadProperty.Register("Image", typeof(Image), typeof(RadButtonItem), null);

        public virtual Image Image
        {
            get => (Image)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public TextImageRelation TextImageRelation { get; set; } = TextImageRelation.Overlay;
    }

    /// <summary>A button element: fill, border, image and text primitives as children.</summary>
    public class RadButtonElement : RadButtonItem
    {
        protected override void CreateChildElements()
        {
            ButtonFillElement = new FillPrimitive();
            ImagePrimitive = new ImagePrimitive();
            TextElement = new TextPrimitive();
            Children.Add(ButtonFillElement);
            Children.Add(new BorderPrimitive());
            Children.Add(ImagePrimitive);
            Children.Add(TextElement);
        }

        public FillPrimitive ButtonFillElement { get; private set; }
        public ImagePrimitive ImagePrimitive { get; private set; }
        public TextPrimitive TextElement { get; private set; }
        public bool ShowBorder { get; set; } = true;

        // The text and image primitives show the button's Text and Image.
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == TextProperty)
            {
                TextElement.Text = Text;
            }
            else if (e.Property == ImageProperty)
            {
                ImagePrimitive.Image = Image;
            }
        }

        internal override void PaintElement(Graphics graphics, Rectangle bounds)
        {
            if (ShowBorder)
            {
                ControlPaint.DrawButton(graphics, bounds, Enabled ? ButtonState.Normal : ButtonState.Inactive);
            }
        }
    }

    public class RadToggleButtonElement : RadButtonElement
    {
        private ToggleState toggleState;

        public event StateChangedEventHandler ToggleStateChanged;
        public event EventHandler CheckStateChanged;

        public ToggleState ToggleState
        {
            get => toggleState;
            set
            {
                if (value != toggleState)
                {
                    toggleState = value;
                    OnToggleStateChanged(new StateChangedEventArgs(value));
                }
            }
        }

        public bool IsChecked
        {
            get => ToggleState == ToggleState.On;
            set => ToggleState = value ? ToggleState.On : ToggleState.Off;
        }

        public CheckState CheckState
        {
            get => (CheckState)ToggleState;
            set => ToggleState = (ToggleState)value;
        }

        public bool IsThreeState { get; set; }

        protected virtual void OnToggleStateChanged(StateChangedEventArgs e)
        {
            ToggleStateChanged?.Invoke(this, e);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected internal override void OnClick(EventArgs e)
        {
            ToggleState = ToggleState == ToggleState.On ? (IsThreeState ? ToggleState.Indeterminate : ToggleState.Off) : (ToggleState == ToggleState.Off ? ToggleState.On : ToggleState.Off);
            base.OnClick(e);
        }
    }

    public class RadCheckBoxElement : RadToggleButtonElement
    {
        public bool Checked
        {
            get => IsChecked;
            set => IsChecked = value;
        }
    }

    /// <summary>
    /// Base of the button controls: hosts a native ButtonBase, ButtonElement is the facade whose
    /// visual properties (and those of its TextElement) reach the native button.
    /// </summary>
    public class RadButtonBase : RadControl
    {
        /// <summary>
        /// This stub hosts a native WinForms button and forwards the element's properties to it,
        /// unlike Telerik, whose button controls paint their own themed element tree.
        /// </summary>
        protected RadButtonBase(ButtonBase native)
        {
            Native = native;
            ButtonElement = CreateButtonElement();
            RootElement.Children.Add(ButtonElement);
            HostControl(native);
            ForwardElement(ButtonElement, native);
            ForwardElement(ButtonElement.TextElement, native);
            ForwardElement(ButtonElement.ButtonFillElement, native);
            // An image sits left of the text, as the button element lays them out.
            ButtonElement.RadPropertyChanged += (s, e) =>
            {
                if (e.Property == RadButtonItem.ImageProperty)
                {
                    // Whenever an image is set, this stub always puts it at the middle left,
                    // before the text. The ImageAlignment and TextImageRelation values on the
                    // element are never read here, while Telerik lays the image out by those two
                    // properties.
                    native.Image = (Image)e.NewValue;
                    native.ImageAlign = ContentAlignment.MiddleLeft;
                    native.TextImageRelation = TextImageRelation.ImageBeforeText;
                }
            };
        }

        protected ButtonBase Native { get; }

        public RadButtonElement ButtonElement { get; }

        protected virtual RadButtonElement CreateButtonElement() => new RadButtonElement();

        public Image Image
        {
            get => ButtonElement.Image;
            set => ButtonElement.Image = value;
        }

        public ContentAlignment TextAlignment
        {
            get => Native.TextAlign;
            set => Native.TextAlign = value;
        }

        /// <summary>
        /// TextWrap is only stored in this stub and has no effect on the hosted button. In Telerik
        /// it lets the button's text wrap onto more lines.
        /// </summary>
        public bool TextWrap { get; set; }
    }

    public class RadButton : RadButtonBase, IButtonControl
    {
        public RadButton() : base(new Button())
        {
        }

        public DialogResult DialogResult
        {
            get => ((Button)Native).DialogResult;
            set => ((Button)Native).DialogResult = value;
        }

        public void NotifyDefault(bool value) => ((Button)Native).NotifyDefault(value);

        public void PerformClick() => ((Button)Native).PerformClick();
    }

    /// <summary>A two- or three-state button over a native CheckBox or RadioButton.</summary>
    public class RadToggleButton : RadButtonBase
    {
        public RadToggleButton() : this(new CheckBox { Appearance = Appearance.Button, TextAlign = ContentAlignment.MiddleCenter })
        {
        }

        protected RadToggleButton(ButtonBase native) : base(native)
        {
            if (native is CheckBox checkBox)
            {
                checkBox.CheckStateChanged += (s, e) => OnToggleStateChanged(new StateChangedEventArgs(ToggleState));
            }
            else if (native is RadioButton radio)
            {
                radio.CheckedChanged += (s, e) => OnToggleStateChanged(new StateChangedEventArgs(ToggleState));
            }
        }

        public event StateChangedEventHandler ToggleStateChanged;
        public event EventHandler CheckStateChanged;

        public ToggleState ToggleState
        {
            get => Native is CheckBox checkBox ? (ToggleState)checkBox.CheckState : ((RadioButton)Native).Checked ? ToggleState.On : ToggleState.Off;
            set
            {
                if (Native is CheckBox checkBox)
                {
                    checkBox.CheckState = (CheckState)value;
                }
                else
                {
                    ((RadioButton)Native).Checked = value == ToggleState.On;
                }
            }
        }

        public bool IsChecked
        {
            get => ToggleState == ToggleState.On;
            set => ToggleState = value ? ToggleState.On : ToggleState.Off;
        }

        public CheckState CheckState
        {
            get => (CheckState)ToggleState;
            set => ToggleState = (ToggleState)value;
        }

        public bool IsThreeState
        {
            get => Native is CheckBox checkBox && checkBox.ThreeState;
            set { if (Native is CheckBox checkBox) checkBox.ThreeState = value; }
        }

        protected virtual void OnToggleStateChanged(StateChangedEventArgs e)
        {
            ToggleStateChanged?.Invoke(this, e);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RadCheckBox : RadToggleButton
    {
        public RadCheckBox() : base(new CheckBox())
        {
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get => IsChecked;
            set => IsChecked = value;
        }

        protected override void OnToggleStateChanged(StateChangedEventArgs e)
        {
            base.OnToggleStateChanged(e);
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RadRadioButton : RadToggleButton
    {
        public RadRadioButton() : base(new RadioButton())
        {
        }

        // Each native radio button sits alone in its host, so the group (the RadRadioButtons of
        // one parent) is kept here.
        protected override void OnToggleStateChanged(StateChangedEventArgs e)
        {
            if (e.ToggleState == ToggleState.On && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    if (sibling is RadRadioButton radio && radio != this)
                    {
                        radio.IsChecked = false;
                    }
                }
            }
            base.OnToggleStateChanged(e);
        }
    }
}
