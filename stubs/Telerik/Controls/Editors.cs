// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>A numeric editor over a native NumericUpDown; NullableValue is null while the text is empty.</summary>
    public class RadSpinEditor : RadEditorControl
    {
        private readonly NumericUpDown spin = new NumericUpDown();

        public RadSpinEditor()
        {
            HostControl(spin);
            spin.ValueChanged += (s, e) => OnValueChanged(e);
        }

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);

        public decimal Value { get => spin.Value; set => spin.Value = Math.Max(spin.Minimum, Math.Min(spin.Maximum, value)); }
        public decimal? NullableValue
        {
            get => string.IsNullOrEmpty(spin.Text) ? (decimal?)null : spin.Value;
            set { if (value.HasValue) Value = value.Value; else spin.Text = ""; }
        }
        public decimal Maximum { get => spin.Maximum; set => spin.Maximum = value; }
        public decimal Minimum { get => spin.Minimum; set => spin.Minimum = value; }
        public decimal Increment { get => spin.Increment; set => spin.Increment = value; }
        public int DecimalPlaces { get => spin.DecimalPlaces; set => spin.DecimalPlaces = value; }
    }

    /// <summary>A date editor over a native DateTimePicker.</summary>
    public class RadDateTimePicker : RadEditorControl
    {
        private readonly DateTimePicker picker = new DateTimePicker();

        public RadDateTimePicker()
        {
            HostControl(picker);
            picker.ValueChanged += (s, e) => OnValueChanged(e);
        }

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);

        public DateTime Value { get => picker.Value; set => picker.Value = value; }

        /// <summary>The date as text; text that is no date is ignored.</summary>
        public override string Text
        {
            get => base.Text;
            set { if (DateTime.TryParse(value, out DateTime date)) Value = date; }
        }
        public DateTimePickerFormat Format { get => picker.Format; set => picker.Format = value; }
    }

    /// <summary>A progress bar over a native ProgressBar; Value1 is the bar's value.</summary>
    public class RadProgressBar : RadControl
    {
        private readonly ProgressBar bar = new ProgressBar();

        public RadProgressBar()
        {
            HostControl(bar, false);
        }

        public int Value1 { get => bar.Value; set => bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value)); }
        public int Maximum { get => bar.Maximum; set => bar.Maximum = value; }
        public int Minimum { get => bar.Minimum; set => bar.Minimum = value; }
    }

    /// <summary>A colour editor: a swatch button that opens ColorDialog.</summary>
    public class RadColorBox : RadEditorControl
    {
        private readonly Button swatch = new Button { FlatStyle = FlatStyle.Flat };
        private Color value;

        public RadColorBox()
        {
            HostControl(swatch, false);
            swatch.Click += (s, e) =>
            {
                ColorDialog.SelectedColor = Value;
                if (ColorDialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    Value = ColorDialog.SelectedColor;
                }
            };
        }

        public RadColorDialog ColorDialog { get; } = new RadColorDialog();

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);

        public Color Value
        {
            get => value;
            set
            {
                if (this.value == value)
                {
                    return;
                }
                this.value = value;
                swatch.BackColor = value;
                OnValueChanged(EventArgs.Empty);
            }
        }
    }

    public class RadColorDialogForm : RadForm
    {
        public Color SelectedColor { get; set; }
    }

    /// <summary>A colour dialog; ColorDialogForm is its form.</summary>
    public class RadColorDialog : CommonDialog
    {
        public RadColorDialogForm ColorDialogForm { get; } = new RadColorDialogForm();

        public Color SelectedColor
        {
            get => ColorDialogForm.SelectedColor;
            set => ColorDialogForm.SelectedColor = value;
        }

        public override void Reset()
        {
            SelectedColor = Color.Empty;
        }

        protected override bool RunDialog(IntPtr hwndOwner)
        {
            using (var dialog = new ColorDialog { Color = SelectedColor, FullOpen = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                SelectedColor = dialog.Color;
                return true;
            }
        }
    }
}
