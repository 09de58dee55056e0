// Part of the stand-in for Telerik Reporting (written from the program's calls; no product source was used).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    public enum UnitType { Pixel, Point, Pica, Inch, Mm, Cm, Em, Ex, Percent }

    /// <summary>A length with its unit; as text e.g. "10pt".</summary>
    [TypeConverter(typeof(UnitConverter))]
    public struct Unit
    {
        public Unit(double value, UnitType type)
        {
            Value = value;
            Type = type;
        }

        public double Value { get; }
        public UnitType Type { get; }

        public static Unit Point(double value) => new Unit(value, UnitType.Point);

        private static readonly string[] Suffixes = { "px", "pt", "pc", "in", "mm", "cm", "em", "ex", "%" };

        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + Suffixes[(int)Type];

        /// <summary>Reads the form ToString writes, e.g. "10pt" or "2.5cm"; a bare number is points.</summary>
        internal static Unit Parse(string text)
        {
            text = (text ?? "").Trim();
            int i = Array.FindIndex(Suffixes, s => text.EndsWith(s, StringComparison.OrdinalIgnoreCase));
            string number = i < 0 ? text : text.Substring(0, text.Length - Suffixes[i].Length);
            return new Unit(number.Length == 0 ? 0 : double.Parse(number, System.Globalization.CultureInfo.InvariantCulture), i < 0 ? UnitType.Point : (UnitType)i);
        }

        /// <summary>The length in points (1/72 inch); em and ex count as 12 and 6 points, percent as none.</summary>
        internal double ToPoints()
        {
            switch (Type)
            {
                case UnitType.Pixel: return Value * 72 / 96;
                case UnitType.Pica: return Value * 12;
                case UnitType.Inch: return Value * 72;
                case UnitType.Mm: return Value * 72 / 25.4;
                case UnitType.Cm: return Value * 72 / 2.54;
                case UnitType.Em: return Value * 12;
                case UnitType.Ex: return Value * 6;
                case UnitType.Percent: return 0;
                default: return Value;
            }
        }
    }

    /// <summary>Reads and writes a Unit as its text.</summary>
    public class UnitConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) =>
            value is string text ? Unit.Parse(text) : base.ConvertFrom(context, culture, value);
    }

    public enum BorderType { None, Solid, Dashed, Dotted, Double, Groove, Ridge, Inset, Outset }

    public enum LineStyle { Solid, Dashed, Dotted }

    public enum HorizontalAlign { Left, Center, Right, Justify }

    public enum VerticalAlign { Top, Middle, Bottom }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class BorderStyle
    {
        public BorderType Default { get; set; }
        public BorderType Top { get; set; }
        public BorderType Bottom { get; set; }
        public BorderType Left { get; set; }
        public BorderType Right { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class BorderWidth
    {
        public Unit Default { get; set; } = Unit.Point(1);
        public Unit Top { get; set; } = Unit.Point(1);
        public Unit Bottom { get; set; } = Unit.Point(1);
        public Unit Left { get; set; } = Unit.Point(1);
        public Unit Right { get; set; } = Unit.Point(1);
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class BorderColor
    {
        public Color Default { get; set; } = Color.Black;
        public Color Top { get; set; } = Color.Black;
        public Color Bottom { get; set; } = Color.Black;
        public Color Left { get; set; } = Color.Black;
        public Color Right { get; set; } = Color.Black;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Padding
    {
        public Unit Top { get; set; }
        public Unit Bottom { get; set; }
        public Unit Left { get; set; }
        public Unit Right { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Font
    {
        public string Name { get; set; } = "Arial";
        public Unit Size { get; set; } = Unit.Point(10);
        public FontStyle Style { get; set; }

        public bool Bold { get => Has(FontStyle.Bold); set => Set(FontStyle.Bold, value); }
        public bool Italic { get => Has(FontStyle.Italic); set => Set(FontStyle.Italic, value); }
        public bool Underline { get => Has(FontStyle.Underline); set => Set(FontStyle.Underline, value); }
        public bool Strikeout { get => Has(FontStyle.Strikeout); set => Set(FontStyle.Strikeout, value); }

        private bool Has(FontStyle flag) => (Style & flag) != 0;
        private void Set(FontStyle flag, bool on) => Style = on ? Style | flag : Style & ~flag;
    }

    /// <summary>The look of a report item.</summary>
    public class Style
    {
        public Font Font { get; } = new Font();
        public BorderStyle BorderStyle { get; } = new BorderStyle();
        public BorderWidth BorderWidth { get; } = new BorderWidth();
        public BorderColor BorderColor { get; } = new BorderColor();
        public Padding Padding { get; } = new Padding();
        public Color Color { get; set; } = Color.Black;
        public Color BackgroundColor { get; set; } = Color.Transparent;
        public Color LineColor { get; set; } = Color.Black;
        public LineStyle LineStyle { get; set; }
        public Unit LineWidth { get; set; } = Unit.Point(1);
        public HorizontalAlign TextAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
    }
}

namespace Telerik.Reporting
{
    using Telerik.Reporting.Drawing;

    public class ReportObject
    {
        public string Name { get; set; } = "";
    }

    /// <summary>An item of a report: its style and its child items.</summary>
    public class ReportItemBase : ReportObject
    {
        public Style Style { get; } = new Style();
    }

    public interface IReportDocument
    {
        string DocumentName { get; set; }
    }

    public enum ReportParameterType { String, Integer, Float, DateTime, Boolean }

    public class ReportParameter
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public ReportParameterType Type { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameterCollection : Collection<ReportParameter>
    {
    }

    /// <summary>Style rules: a style applied to the items the rule selects.</summary>
    public class StyleRuleBase
    {
        public Style Style { get; } = new Style();
    }

    /// <summary>A style rule; its text (ToString) is its selectors.</summary>
    public class StyleRule : StyleRuleBase
    {
        public Collection<string> Selectors { get; } = new Collection<string>();

        public override string ToString() => string.Join(", ", Selectors);
    }

    public class StyleSheet : Collection<StyleRuleBase>
    {
    }

    public enum WatermarkPosition { Behind, Front }

    public enum WatermarkOrientation { Horizontal, Vertical, Diagonal }

    public enum WatermarkSizeMode { Normal, Stretch, Zoom }

    public class Watermark
    {
        public WatermarkPosition Position { get; set; }
        public bool PrintOnFirstPage { get; set; } = true;
        public bool PrintOnLastPage { get; set; } = true;
        public double Opacity { get; set; } = 1;
    }

    public class TextWatermark : Watermark
    {
        public string Text { get; set; } = "";
        public Font Font { get; } = new Font();
        public Color Color { get; set; } = Color.Black;
        public WatermarkOrientation Orientation { get; set; }
    }

    /// <summary>A picture watermark; Image is an image or the path of an image file.</summary>
    public class PictureWatermark : Watermark
    {
        public object Image { get; set; }
        public WatermarkSizeMode Sizing { get; set; }
    }

    public class WatermarkCollection : Collection<Watermark>
    {
    }

    /// <summary>Paper size and margins (A4 portrait, 1.5 cm margins unless the report says otherwise) and watermarks.</summary>
    public class PageSettings
    {
        public WatermarkCollection Watermarks { get; } = new WatermarkCollection();

        internal Unit PaperWidth { get; set; } = new Unit(21, UnitType.Cm);
        internal Unit PaperHeight { get; set; } = new Unit(29.7, UnitType.Cm);
        internal Unit Margin { get; set; } = new Unit(1.5, UnitType.Cm);
    }

    /// <summary>
    /// A text item of a report: its place on the report body and its value, a literal text or an
    /// expression: "=Fields.A.B" (a property path of the data source; a list on the way gives one
    /// line per entry) or "=Parameters.Name.Value". Format is a composite format for the value.
    /// It takes the style of the style rule its StyleName selects, else its own.
    /// </summary>
    internal class TextBox : ReportItemBase
    {
        public Unit Left { get; set; }
        public Unit Top { get; set; }
        public Unit Width { get; set; } = new Unit(5, UnitType.Cm);
        public Unit Height { get; set; } = new Unit(0.6, UnitType.Cm);
        public string Value { get; set; } = "";
        public string Format { get; set; }
        public string StyleName { get; set; }
    }

    /// <summary>A report: items filled from DataSource, with parameters, style sheet and page settings.</summary>
    public class Report : ReportItemBase, IReportDocument
    {
        public string DocumentName { get; set; } = "";
        public object DataSource { get; set; }
        public ReportParameterCollection ReportParameters { get; } = new ReportParameterCollection();
        public StyleSheet StyleSheet { get; } = new StyleSheet();
        public PageSettings PageSettings { get; } = new PageSettings();

        internal Collection<TextBox> Items { get; } = new Collection<TextBox>();
    }

    public class ReportSource
    {
    }

    public class InstanceReportSource : ReportSource
    {
        public IReportDocument ReportDocument { get; set; }
    }
}

namespace Telerik.Reporting.Expressions
{
    /// <summary>Marks a method as a function report expressions may call.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class FunctionAttribute : Attribute
    {
        public string Category { get; set; }
        public string Description { get; set; }
        public string Namespace { get; set; }
    }
}
