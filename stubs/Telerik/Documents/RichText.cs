// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinForms.Documents.Model;
using Telerik.WinForms.Documents.Model.Styles;

namespace Telerik.WinForms.Documents.Model
{
    public class DocumentElement
    {
    }

    /// <summary>A rich text document, kept as RTF.</summary>
    public class RadDocument : DocumentElement
    {
        public string Rtf { get; set; } = "";
    }

    public class Inline : DocumentElement
    {
    }

    public class Span : Inline
    {
        public static readonly StylePropertyDefinition<BaselineAlignment?, SpanProperties> BaselineAlignmentProperty =
            new StylePropertyDefinition<BaselineAlignment?, SpanProperties>("BaselineAlignment", BaselineAlignment.Baseline);
    }

    public enum BaselineAlignment { Baseline, Subscript, Superscript }

    /// <summary>Unit conversions: device-independent pixels are 1/96 inch, points 1/72 inch.</summary>
    public static class Unit
    {
        public static double DipToPoint(double value) => value * 72 / 96;
        public static double PointToDip(double value) => value * 96 / 72;
    }
}

namespace Telerik.WinForms.Documents.Model.Styles
{
    public interface IStylePropertyDefinition
    {
        string PropertyName { get; }
        object DefaultValue { get; }
    }

    public class StylePropertyDefinition<TValue, TOwner> : IStylePropertyDefinition
    {
        public StylePropertyDefinition(string propertyName, TValue defaultValue)
        {
            PropertyName = propertyName;
            DefaultValue = defaultValue;
        }

        public string PropertyName { get; }
        public TValue DefaultValue { get; }
        object IStylePropertyDefinition.DefaultValue => DefaultValue;
    }

    public class SpanProperties
    {
    }

    /// <summary>The style values at a place in the text.</summary>
    public class StyleDefinition
    {
        private readonly System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();

        public object GetPropertyValue(IStylePropertyDefinition property) =>
            values.TryGetValue(property.PropertyName, out object value) ? value : property.DefaultValue;

        public void SetPropertyValue(IStylePropertyDefinition property, object value) => values[property.PropertyName] = value;
    }
}

namespace Telerik.WinForms.Documents.FormatProviders.Rtf
{
    public class RtfFormatProvider
    {
        /// <summary>
        /// Import stores the input without parsing it, unlike Telerik's RtfFormatProvider, which
        /// builds the document model on import; bad RTF is only met later, when LoadRtf hands it to
        /// the WinForms box.
        /// </summary>
        public RadDocument Import(string input) => new RadDocument { Rtf = input ?? "" };

        /// <summary>
        /// Export gives back the stored RTF unchanged, where Telerik writes RTF anew from the
        /// document model.
        /// </summary>
        public string Export(RadDocument document) => document.Rtf;
    }
}

namespace Telerik.WinForms.Documents.FormatProviders.Txt
{
    public class TxtFormatProvider
    {
        public RadDocument Import(string input)
        {
            using (var box = new RichTextBox { Text = input ?? "" })
            {
                return new RadDocument { Rtf = box.Rtf };
            }
        }

        public string Export(RadDocument document)
        {
            using (var box = new RichTextBox())
            {
                Telerik.WinControls.UI.RadRichTextBox.LoadRtf(box, document.Rtf);
                return box.Text;
            }
        }
    }
}

namespace Telerik.WinForms.Documents.RichTextBoxCommands
{
    /// <summary>A command applied to the selection of an editor.</summary>
    public abstract class RichTextBoxCommandBase
    {
        protected RichTextBoxCommandBase(Telerik.WinControls.UI.RadRichTextBox editor)
        {
            Editor = editor;
        }

        public Telerik.WinControls.UI.RadRichTextBox Editor { get; }

        public void Execute() => Execute(null, false);

        public void Execute(object parameter) => Execute(parameter, false);

        public void Execute(object parameter, bool focusEditor)
        {
            ExecuteOverride(parameter);
            if (focusEditor)
            {
                Editor.Focus();
            }
        }

        protected abstract void ExecuteOverride(object parameter);
    }

    /// <summary>Sets the font size (in device-independent pixels, as the span styles give it) of the selection.</summary>
    public class ChangeFontSizeCommand : RichTextBoxCommandBase
    {
        public ChangeFontSizeCommand(Telerik.WinControls.UI.RadRichTextBox editor) : base(editor)
        {
        }

        protected override void ExecuteOverride(object parameter)
        {
            if (float.TryParse(Convert.ToString(parameter), out float size) && size > 0)
            {
                Editor.SetSelectionFont(f => new Font(f.FontFamily, (float)Unit.DipToPoint(size), f.Style));
            }
        }
    }

    public class ChangeFontFamilyCommand : RichTextBoxCommandBase
    {
        public ChangeFontFamilyCommand(Telerik.WinControls.UI.RadRichTextBox editor) : base(editor)
        {
        }

        protected override void ExecuteOverride(object parameter)
        {
            string family = Convert.ToString(parameter);
            if (!string.IsNullOrEmpty(family))
            {
                Editor.SetSelectionFont(f => new Font(family, f.Size, f.Style));
            }
        }
    }

    public class ToggleBulletsCommand : RichTextBoxCommandBase
    {
        public ToggleBulletsCommand(Telerik.WinControls.UI.RadRichTextBox editor) : base(editor)
        {
        }

        protected override void ExecuteOverride(object parameter)
        {
            Editor.TextBox.SelectionBullet = !Editor.TextBox.SelectionBullet;
        }
    }
}

namespace Telerik.WinControls.RichTextEditor.UI
{
    public class FontFamily
    {
        public FontFamily(string source)
        {
            Source = source;
        }

        public string Source { get; }
    }

    /// <summary>A font weight as an OpenType weight (400 normal, 700 bold).</summary>
    public struct FontWeight : IEquatable<FontWeight>
    {
        private readonly int weight;

        private FontWeight(int weight)
        {
            this.weight = weight;
        }

        public static FontWeight Normal => new FontWeight(400);
        public static FontWeight Bold => new FontWeight(700);

        public int ToOpenTypeWeight() => weight;

        public bool Equals(FontWeight other) => weight == other.weight;
        public override bool Equals(object obj) => obj is FontWeight other && Equals(other);
        public override int GetHashCode() => weight;
        public static bool operator ==(FontWeight a, FontWeight b) => a.Equals(b);
        public static bool operator !=(FontWeight a, FontWeight b) => !a.Equals(b);
    }

    public struct FontStyles : IEquatable<FontStyles>
    {
        private readonly int style;

        private FontStyles(int style)
        {
            this.style = style;
        }

        public static FontStyles Normal => new FontStyles(0);
        public static FontStyles Italic => new FontStyles(1);

        public bool Equals(FontStyles other) => style == other.style;
        public override bool Equals(object obj) => obj is FontStyles other && Equals(other);
        public override int GetHashCode() => style;
        public static bool operator ==(FontStyles a, FontStyles b) => a.Equals(b);
        public static bool operator !=(FontStyles a, FontStyles b) => !a.Equals(b);
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>The rich text element: it carries the native RichTextBox; ActiveEditor is itself.</summary>
    public class RadRichTextBox : RadHostItem
    {
        public RadRichTextBox() : base(new RichTextBox { HideSelection = false })
        {
        }

        public RichTextBox TextBox => (RichTextBox)HostedControl;
        public RadRichTextBox ActiveEditor => this;

        /// <summary>
        /// Shows the RTF in the box (empty RTF clears it). The closing \par of the last paragraph
        /// ends the text, so the empty line the box's reader makes of it is taken off again.
        /// </summary>
        internal static void LoadRtf(RichTextBox box, string rtf)
        {
            if (string.IsNullOrEmpty(rtf))
            {
                box.Clear();
                return;
            }
            box.Rtf = rtf;
            if (box.Text.EndsWith("\n"))
            {
                box.Select(box.TextLength - 1, 1);
                box.SelectedText = "";
                box.Select(0, 0);
            }
        }

        /// <summary>Changes the font of the selection (the box's font where the selection has none).</summary>
        internal void SetSelectionFont(Func<Font, Font> change)
        {
            TextBox.SelectionFont = change(TextBox.SelectionFont ?? TextBox.Font);
        }
    }

    /// <summary>Reads the style at the caret of a RadRichTextBox.</summary>
    public class StyleUIHelper
    {
        private readonly RadRichTextBox editor;

        public StyleUIHelper(RadRichTextBox editor)
        {
            this.editor = editor;
        }

        private Font Font => editor.TextBox.SelectionFont;

        public RichTextEditor.UI.FontFamily GetFontFamilyOfSpanStyle() => Font == null ? null : new RichTextEditor.UI.FontFamily(Font.FontFamily.Name);
        public double? GetFontSizeOfSpanStyle() => Font == null ? (double?)null : Unit.PointToDip(Font.SizeInPoints);
        public RichTextEditor.UI.FontWeight? GetFontWeightOfSpanStyle() => Font == null ? (RichTextEditor.UI.FontWeight?)null : Font.Bold ? RichTextEditor.UI.FontWeight.Bold : RichTextEditor.UI.FontWeight.Normal;
        public RichTextEditor.UI.FontStyles? GetFontStyleOfSpanStyle() => Font == null ? (RichTextEditor.UI.FontStyles?)null : Font.Italic ? RichTextEditor.UI.FontStyles.Italic : RichTextEditor.UI.FontStyles.Normal;
        public bool? GetUnderline() => Font?.Underline;
        public bool? GetStrikeThroughOfSpanStyle() => Font?.Strikeout;
        public BaselineAlignment? GetBaselineAlignment() => RadRichTextEditor.BaselineOf(editor.TextBox.SelectionCharOffset);
        public bool GetIsBulleted() => editor.TextBox.SelectionBullet;
    }

    /// <summary>A rich text editor over the native RichTextBox of its RichTextBoxElement.</summary>
    public class RadRichTextEditor : RadControl
    {
        private RadDocument document = new RadDocument();

        public RadRichTextEditor()
        {
            RichTextBoxElement = new RadRichTextBox();
            RootElement.Children.Add(RichTextBoxElement);
            HostControl(Box, false);
            Box.TextChanged += (s, e) => DocumentContentChanged?.Invoke(this, EventArgs.Empty);
            Box.SelectionChanged += (s, e) => CurrentSpanStyleChanged?.Invoke(this, EventArgs.Empty);
        }

        public RadRichTextBox RichTextBoxElement { get; }
        private RichTextBox Box => RichTextBoxElement.TextBox;

        public event EventHandler DocumentContentChanged;
        public event EventHandler CurrentSpanStyleChanged;

        public string HyperlinkToolTipFormatString { get; set; }

        /// <summary>The document shown; reading it takes the box's current content.</summary>
        public RadDocument Document
        {
            get
            {
                document.Rtf = Box.Rtf;
                return document;
            }
            set
            {
                document = value ?? new RadDocument();
                RadRichTextBox.LoadRtf(Box, document.Rtf);
            }
        }

        public StyleDefinition CurrentEditingStyle
        {
            get
            {
                // Only the baseline alignment is filled in this stub, so every other property read
                // through GetPropertyValue gives its definition's default value; Telerik's editing
                // style carries the current span and paragraph values.
                var style = new StyleDefinition();
                style.SetPropertyValue(Span.BaselineAlignmentProperty, BaselineOf(Box.SelectionCharOffset));
                return style;
            }
        }

        internal static BaselineAlignment BaselineOf(int charOffset) =>
            charOffset < 0 ? BaselineAlignment.Subscript : charOffset > 0 ? BaselineAlignment.Superscript : BaselineAlignment.Baseline;

        private void ToggleFontStyle(FontStyle style) => RichTextBoxElement.SetSelectionFont(f => new Font(f, f.Style ^ style));

        public void ToggleBold() => ToggleFontStyle(FontStyle.Bold);
        public void ToggleItalic() => ToggleFontStyle(FontStyle.Italic);
        public void ToggleUnderline() => ToggleFontStyle(FontStyle.Underline);
        public void ToggleStrikethrough() => ToggleFontStyle(FontStyle.Strikeout);
        public void ToggleSubscript() => Box.SelectionCharOffset = Box.SelectionCharOffset < 0 ? 0 : -4;
        public void ToggleSuperscript() => Box.SelectionCharOffset = Box.SelectionCharOffset > 0 ? 0 : 4;
        public void ChangeTextForeColor(Color color) => Box.SelectionColor = color;
    }
}
