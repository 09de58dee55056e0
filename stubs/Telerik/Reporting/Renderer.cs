// Part of the stand-in for Telerik Reporting (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Telerik.Reporting.Drawing;
using Font = System.Drawing.Font;

namespace Telerik.Reporting
{
    /// <summary>
    /// Fills a report's text items from its data source and parameters and lays them out on pages
    /// (in points; text is measured at one pixel per point). Items with the same top make a row; an item whose value is a list gets one line
    /// of the row per entry, each at least the item's height, so the items of a row stand as the
    /// columns of a table. A row that needs more room pushes the rows below it down; a line that
    /// would cross the end of a page starts on the next one.
    /// </summary>
    internal class ReportRenderer
    {
        private class Placed
        {
            public Drawing.Style Style;
            public string Text;
            public int Page;
            public RectangleF Bounds;
        }

        private readonly Report report;
        private readonly List<Placed> placed = new List<Placed>();

        public ReportRenderer(Report report)
        {
            this.report = report;
            PageSize = new SizeF((float)report.PageSettings.PaperWidth.ToPoints(), (float)report.PageSettings.PaperHeight.ToPoints());
            Margin = (float)report.PageSettings.Margin.ToPoints();
            using (var bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Layout(graphics);
            }
        }

        public SizeF PageSize { get; }
        public float Margin { get; }
        public int PageCount { get; private set; } = 1;

        /// <summary>The filled texts, line by line.</summary>
        public string Text => string.Join(Environment.NewLine, placed.Select(p => p.Text));

        private void Layout(Graphics graphics)
        {
            float bodyHeight = PageSize.Height - 2 * Margin;
            float shift = 0;
            // Items are grouped by their top edge straight from report.Items, and a field that
            // yields a list gives one line per entry. Telerik Reporting works differently: it lays
            // out report sections and repeats the detail section once for each data row.
            foreach (var row in report.Items.GroupBy(i => i.Top.ToPoints()).OrderBy(g => g.Key))
            {
                var values = row.ToDictionary(item => item, ValuesOf);
                float top = (float)row.Key + shift;
                for (int line = 0; line < Math.Max(1, values.Values.Max(v => v.Count)); line++)
                {
                    var cells = row.Where(item => line < Math.Max(1, values[item].Count))
                        .Select(item => Fill(item, values[item].ElementAtOrDefault(line) ?? "", graphics)).ToList();
                    float height = cells.Max(c => c.Bounds.Height);
                    int page = (int)(top / bodyHeight);
                    if (top - page * bodyHeight + height > bodyHeight && height <= bodyHeight)
                    {
                        top = ++page * bodyHeight;
                    }
                    foreach (Placed cell in cells)
                    {
                        cell.Page = page;
                        cell.Bounds.Y = top - page * bodyHeight;
                    }
                    placed.AddRange(cells);
                    top += height;
                    PageCount = Math.Max(PageCount, page + 1);
                }
                shift = top - (float)(row.Key + row.Max(i => i.Height.ToPoints()));
            }
        }

        private Placed Fill(TextBox item, string text, Graphics graphics)
        {
            var cell = new Placed { Style = StyleOf(item), Text = text };
            float width = (float)item.Width.ToPoints();
            float height = (float)item.Height.ToPoints();
            using (Font font = FontOf(cell.Style.Font, 1))
            {
                float padding = (float)(cell.Style.Padding.Left.ToPoints() + cell.Style.Padding.Right.ToPoints());
                SizeF needed = graphics.MeasureString(text, font, (int)Math.Max(1, width - padding));
                height = Math.Max(height, needed.Height + (float)(cell.Style.Padding.Top.ToPoints() + cell.Style.Padding.Bottom.ToPoints()));
            }
            cell.Bounds = new RectangleF((float)item.Left.ToPoints(), 0, width, height);
            return cell;
        }

        /// <summary>The style of the rule that selects the item's style name, else the item's own.</summary>
        private Drawing.Style StyleOf(TextBox item)
        {
            StyleRule rule = report.StyleSheet.OfType<StyleRule>().FirstOrDefault(r =>
                r.Selectors.Any(s => string.Equals(s, item.StyleName, StringComparison.OrdinalIgnoreCase)));
            return rule?.Style ?? item.Style;
        }

        private List<string> ValuesOf(TextBox item)
        {
            string value = item.Value ?? "";
            if (!value.StartsWith("="))
            {
                return new List<string> { value };
            }
            // Only "=Fields." property paths and "=Parameters." names are read here. Any other
            // expression yields no values, so the item shows an empty text, unlike Telerik
            // Reporting, which evaluates a full expression language with functions and operators.
            string[] path = value.Substring(1).Trim().Split('.');
            IEnumerable<object> values = Enumerable.Empty<object>();
            if (path[0] == "Fields")
            {
                values = Expand(report.DataSource);
                foreach (string name in path.Skip(1))
                {
                    values = values.SelectMany(v => Expand(v?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(v)));
                }
            }
            else if (path[0] == "Parameters" && path.Length > 1)
            {
                values = report.ReportParameters.Where(p => string.Equals(p.Name, path[1], StringComparison.OrdinalIgnoreCase)).Select(p => p.Value);
            }
            return values.Select(v => string.IsNullOrEmpty(item.Format) ? Convert.ToString(v, CultureInfo.CurrentCulture)
                : string.Format(CultureInfo.CurrentCulture, item.Format, v)).ToList();
        }

        /// <summary>A list stands for its entries.</summary>
        private static IEnumerable<object> Expand(object value) =>
            value is IEnumerable list && !(value is string) ? list.Cast<object>() : new[] { value };

        /// <summary>The font at the scale (pixels per point); sizes in pixels keep text and layout at one scale.</summary>
        private static Font FontOf(Drawing.Font font, float scale) =>
            new Font(font.Name, Math.Max(1, (float)font.Size.ToPoints()) * scale, font.Style, GraphicsUnit.Pixel);

        private static RectangleF Scaled(RectangleF bounds, float scale) =>
            new RectangleF(bounds.X * scale, bounds.Y * scale, bounds.Width * scale, bounds.Height * scale);

        /// <summary>Draws a page, its origin at the paper's top left corner, at the scale (pixels per point).</summary>
        public void DrawPage(Graphics graphics, int page, float scale)
        {
            List<Watermark> watermarks = report.PageSettings.Watermarks
                .Where(w => (page > 0 || w.PrintOnFirstPage) && (page < PageCount - 1 || w.PrintOnLastPage || page == 0)).ToList();
            foreach (Watermark watermark in watermarks.Where(w => w.Position == WatermarkPosition.Behind))
            {
                DrawWatermark(graphics, watermark, scale);
            }
            foreach (Placed cell in placed.Where(p => p.Page == page))
            {
                DrawCell(graphics, cell, new RectangleF(cell.Bounds.X + Margin, cell.Bounds.Y + Margin, cell.Bounds.Width, cell.Bounds.Height), scale);
            }
            foreach (Watermark watermark in watermarks.Where(w => w.Position == WatermarkPosition.Front))
            {
                DrawWatermark(graphics, watermark, scale);
            }
        }

        private static void DrawCell(Graphics graphics, Placed cell, RectangleF bounds, float scale)
        {
            Drawing.Style style = cell.Style;
            if (style.BackgroundColor.A > 0)
            {
                using (var brush = new SolidBrush(style.BackgroundColor))
                {
                    graphics.FillRectangle(brush, Scaled(bounds, scale));
                }
            }
            var text = RectangleF.FromLTRB(bounds.Left + (float)style.Padding.Left.ToPoints(), bounds.Top + (float)style.Padding.Top.ToPoints(),
                bounds.Right - (float)style.Padding.Right.ToPoints(), bounds.Bottom - (float)style.Padding.Bottom.ToPoints());
            using (Font font = FontOf(style.Font, scale))
            using (var brush = new SolidBrush(style.Color))
            using (var format = new StringFormat())
            {
                format.Alignment = style.TextAlign == HorizontalAlign.Center ? StringAlignment.Center
                    : style.TextAlign == HorizontalAlign.Right ? StringAlignment.Far : StringAlignment.Near;
                format.LineAlignment = style.VerticalAlign == VerticalAlign.Middle ? StringAlignment.Center
                    : style.VerticalAlign == VerticalAlign.Bottom ? StringAlignment.Far : StringAlignment.Near;
                graphics.DrawString(cell.Text, font, brush, Scaled(text, scale), format);
            }
            bounds = Scaled(bounds, scale);
            DrawBorder(graphics, style, style.BorderStyle.Top, style.BorderWidth.Top, style.BorderColor.Top, scale, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
            DrawBorder(graphics, style, style.BorderStyle.Bottom, style.BorderWidth.Bottom, style.BorderColor.Bottom, scale, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
            DrawBorder(graphics, style, style.BorderStyle.Left, style.BorderWidth.Left, style.BorderColor.Left, scale, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
            DrawBorder(graphics, style, style.BorderStyle.Right, style.BorderWidth.Right, style.BorderColor.Right, scale, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
        }

        /// <summary>Draws one side; a side without a border type of its own takes the default one.</summary>
        private static void DrawBorder(Graphics graphics, Drawing.Style style, BorderType type, Unit width, Color color, float scale, float x1, float y1, float x2, float y2)
        {
            if (type == BorderType.None)
            {
                type = style.BorderStyle.Default;
            }
            if (type == BorderType.None)
            {
                return;
            }
            using (var pen = new Pen(color, Math.Max(1, (float)width.ToPoints() * scale)))
            {
                pen.DashStyle = type == BorderType.Dashed ? DashStyle.Dash : type == BorderType.Dotted ? DashStyle.Dot : DashStyle.Solid;
                graphics.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        private void DrawWatermark(Graphics graphics, Watermark watermark, float scale)
        {
            var page = new RectangleF(PointF.Empty, new SizeF(PageSize.Width * scale, PageSize.Height * scale));
            int alpha = (int)Math.Round(Math.Max(0, Math.Min(1, watermark.Opacity)) * 255);
            if (watermark is TextWatermark text)
            {
                GraphicsState state = graphics.Save();
                graphics.TranslateTransform(page.Width / 2, page.Height / 2);
                graphics.RotateTransform(text.Orientation == WatermarkOrientation.Vertical ? -90
                    : text.Orientation == WatermarkOrientation.Diagonal ? (float)(-Math.Atan2(page.Height, page.Width) * 180 / Math.PI) : 0);
                using (Font font = FontOf(text.Font, scale))
                using (var brush = new SolidBrush(Color.FromArgb(alpha, text.Color)))
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    graphics.DrawString(text.Text, font, brush, PointF.Empty, format);
                }
                graphics.Restore(state);
            }
            else if (watermark is PictureWatermark picture && picture.Image != null)
            {
                Image image = picture.Image as Image ?? Image.FromFile(picture.Image.ToString());
                try
                {
                    // Normal: the picture's own size, centred; Stretch: the whole page; Zoom: as large as fits.
                    var size = new SizeF(image.Width * 72f / image.HorizontalResolution * scale, image.Height * 72f / image.VerticalResolution * scale);
                    if (picture.Sizing == WatermarkSizeMode.Stretch)
                    {
                        size = page.Size;
                    }
                    else if (picture.Sizing == WatermarkSizeMode.Zoom)
                    {
                        float zoom = Math.Min(page.Width / size.Width, page.Height / size.Height);
                        size = new SizeF(size.Width * zoom, size.Height * zoom);
                    }
                    var target = new RectangleF((page.Width - size.Width) / 2, (page.Height - size.Height) / 2, size.Width, size.Height);
                    using (var attributes = new ImageAttributes())
                    {
                        attributes.SetColorMatrix(new ColorMatrix { Matrix33 = alpha / 255f });
                        graphics.DrawImage(image, Rectangle.Round(target), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                    }
                }
                finally
                {
                    if (image != picture.Image)
                    {
                        image.Dispose();
                    }
                }
            }
        }
    }
}
