// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Linq;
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

    /// <summary>A date editor over a native DateTimePicker. A value the native picker can't hold
    /// (DateTime.MinValue for no date) is kept here and shown as no date until a date is set or picked.</summary>
    public class RadDateTimePicker : RadEditorControl
    {
        private readonly DateTimePicker picker = new DateTimePicker();
        private DateTime? held;
        private DateTimePickerFormat format;

        public RadDateTimePicker()
        {
            HostControl(picker);
            picker.ValueChanged += (s, e) => { Release(); OnValueChanged(e); };
        }

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);

        public DateTime Value
        {
            get => held ?? picker.Value;
            set
            {
                DateTime old = Value;
                if (value >= picker.MinDate && value <= picker.MaxDate)
                {
                    Release();
                    if (picker.Value != value)
                    {
                        picker.Value = value;
                        return;
                    }
                }
                else
                {
                    if (held == null)
                    {
                        format = picker.Format;
                        picker.CustomFormat = " ";
                        picker.Format = DateTimePickerFormat.Custom;
                    }
                    held = value;
                }
                if (old != value)
                    OnValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>Shows the native picker's date again in place of a held value.</summary>
        private void Release()
        {
            if (held == null)
                return;
            held = null;
            picker.Format = format;
        }

        /// <summary>The date as text; text that is no date is ignored.</summary>
        public override string Text
        {
            get => base.Text;
            set { if (DateTime.TryParse(value, out DateTime date)) Value = date; }
        }
        public DateTimePickerFormat Format
        {
            get => held == null ? picker.Format : format;
            set { if (held == null) picker.Format = value; else format = value; }
        }
    }

    /// <summary>A progress bar: the part Value1 is of Minimum..Maximum filled, Text written over it.</summary>
    public class RadProgressBar : RadControl
    {
        /// <summary>
        /// This stub keeps a single value and draws a plain system-coloured bar, while Telerik's
        /// progress bar also has a Value2 and draws a themed bar.
        /// </summary>
        private int value1, minimum, maximum = 100;

        public RadProgressBar()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public int Value1 { get => value1; set { value1 = Math.Max(minimum, Math.Min(maximum, value)); Invalidate(); } }
        public int Maximum { get => maximum; set { maximum = value; Value1 = value1; } }
        public int Minimum { get => minimum; set { minimum = value; Value1 = value1; } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bounds = ClientRectangle;
            e.Graphics.FillRectangle(SystemBrushes.Window, bounds);
            int range = maximum - minimum;
            int width = range <= 0 ? 0 : (int)((long)(bounds.Width - 2) * (value1 - minimum) / range);
            e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds.X + 1, bounds.Y + 1, width, bounds.Height - 2);
            ControlPaint.DrawBorder(e.Graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, Text, Font, bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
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

    /// <summary>
    /// The colour dialog's form: a palette of basic colours, red/green/blue editors and a preview
    /// of SelectedColor, with OK and Cancel.
    /// </summary>
    public class RadColorDialogForm : RadForm
    {
        /// <summary>
        /// This stub's form offers only a 64-colour palette, the red, green and blue editors and a
        /// preview. Telerik's colour dialog form has several pages of colour choices.
        /// </summary>
        private const int Swatch = 24;
        private static readonly int[] levels = { 0, 85, 170, 255 };
        private readonly NumericUpDown[] channels = new NumericUpDown[3];
        private readonly Panel preview = new Panel { BorderStyle = BorderStyle.FixedSingle };
        private readonly Panel palette = new Panel();
        private readonly Color[] colors;
        private bool updating;

        public RadColorDialogForm()
        {
            Text = "Color";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            colors = (from r in levels from g in levels from b in levels select Color.FromArgb(r, g, b)).ToArray();
            palette.Bounds = new Rectangle(12, 12, 8 * Swatch, 8 * Swatch);
            palette.Paint += (s, e) =>
            {
                for (int i = 0; i < colors.Length; i++)
                {
                    Rectangle cell = SwatchBounds(i);
                    using (var brush = new SolidBrush(colors[i]))
                    {
                        e.Graphics.FillRectangle(brush, cell);
                    }
                    e.Graphics.DrawRectangle(colors[i].ToArgb() == SelectedColor.ToArgb() ? Pens.Black : SystemPens.ControlDark, cell);
                }
            };
            palette.MouseClick += (s, e) =>
            {
                int i = Enumerable.Range(0, colors.Length).FirstOrDefault(c => SwatchBounds(c).Contains(e.Location));
                SelectedColor = colors[i];
            };
            Controls.Add(palette);
            string[] names = { "R", "G", "B" };
            for (int i = 0; i < 3; i++)
            {
                Controls.Add(new Label { Text = names[i], Bounds = new Rectangle(palette.Right + 16, 12 + i * 28, 20, 22), TextAlign = ContentAlignment.MiddleLeft });
                channels[i] = new NumericUpDown { Maximum = 255, Bounds = new Rectangle(palette.Right + 40, 12 + i * 28, 60, 22) };
                channels[i].ValueChanged += (s, e) =>
                {
                    if (!updating)
                    {
                        SelectedColor = Color.FromArgb((int)channels[0].Value, (int)channels[1].Value, (int)channels[2].Value);
                    }
                };
                Controls.Add(channels[i]);
            }
            preview.Bounds = new Rectangle(palette.Right + 16, 12 + 3 * 28, 84, palette.Bottom - 12 - 3 * 28);
            Controls.Add(preview);
            var ok = new RadButton { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(preview.Right - 166, palette.Bottom + 12, 80, 24) };
            var cancel = new RadButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(preview.Right - 80, palette.Bottom + 12, 80, 24) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(preview.Right + 12, ok.Bottom + 12);
        }

        private static Rectangle SwatchBounds(int i) => new Rectangle(i % 8 * Swatch, i / 8 * Swatch, Swatch - 3, Swatch - 3);

        private Color selectedColor;

        public Color SelectedColor
        {
            get => selectedColor;
            set
            {
                selectedColor = value;
                updating = true;
                channels[0].Value = value.R;
                channels[1].Value = value.G;
                channels[2].Value = value.B;
                updating = false;
                preview.BackColor = value.IsEmpty ? SystemColors.Control : Color.FromArgb(value.R, value.G, value.B);
                palette.Invalidate();
            }
        }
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

        public new DialogResult ShowDialog() => ShowDialog(null);

        /// <summary>Shows ColorDialogForm; with OK, SelectedColor is the colour chosen there, else it stays.</summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            Color before = SelectedColor;
            DialogResult result = ColorDialogForm.ShowDialog(owner);
            if (result != DialogResult.OK)
            {
                SelectedColor = before;
            }
            return result;
        }

        public override void Reset()
        {
            SelectedColor = Color.Empty;
        }

        protected override bool RunDialog(IntPtr hwndOwner) => ShowDialog(Control.FromHandle(hwndOwner)) == DialogResult.OK;
    }
}
