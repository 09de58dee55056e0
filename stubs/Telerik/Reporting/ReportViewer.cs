// Part of the stand-in for Telerik Reporting (written from the program's calls; no product source was used).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Telerik.Reporting;

namespace Telerik.ReportViewer.WinForms
{
    public enum ViewMode { Interactive, PrintPreview }

    /// <summary>
    /// Shows the pages of its ReportSource's report, filled from the report's data source, under a
    /// bar with print and export (one PNG picture per page) buttons. RefreshReport fills and lays
    /// out the report again; Text is the filled texts.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private const int Gap = 12;

        private readonly ToolStripButton printButton = new ToolStripButton("Print");
        private readonly ToolStripButton exportButton = new ToolStripButton("Export");
        private readonly Panel scroller = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.AppWorkspace };
        private readonly PictureBox pages = new PictureBox { Location = Point.Empty };
        private ReportRenderer renderer;
        private ViewMode viewMode;

        public ReportViewer()
        {
            scroller.Controls.Add(pages);
            Controls.Add(scroller);
            var bar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            bar.Items.AddRange(new ToolStripItem[] { printButton, exportButton });
            Controls.Add(bar);
            pages.Paint += PaintPages;
            printButton.Click += (s, e) => Print();
            exportButton.Click += (s, e) => Export();
        }

        public ReportSource ReportSource { get; set; }

        public ViewMode ViewMode
        {
            get => viewMode;
            set
            {
                viewMode = value;
                pages.Invalidate();
            }
        }

        public bool ShowExportButton { get => exportButton.Visible; set => exportButton.Visible = value; }
        public bool ShowPrintButton { get => printButton.Visible; set => printButton.Visible = value; }

        /// <summary>
        /// Only an InstanceReportSource holding a Report is shown here. Any other report source,
        /// such as a UriReportSource or TypeReportSource, leaves the viewer empty, unlike Telerik
        /// Reporting, which resolves those as well.
        /// </summary>
        private Report Report => (ReportSource as InstanceReportSource)?.ReportDocument as Report;

        public void RefreshReport()
        {
            renderer = Report == null ? null : new ReportRenderer(Report);
            Text = renderer?.Text ?? "";
            Size page = PagePixels;
            pages.Size = renderer == null ? Size.Empty : new Size(page.Width + 2 * Gap, renderer.PageCount * (page.Height + Gap) + Gap);
            pages.Invalidate();
        }

        private Size PagePixels
        {
            get
            {
                using (Graphics graphics = CreateGraphics())
                {
                    return renderer == null ? Size.Empty : Size.Round(new SizeF(renderer.PageSize.Width * graphics.DpiX / 72, renderer.PageSize.Height * graphics.DpiY / 72));
                }
            }
        }

        /// <summary>The pages one below the other; in print preview on paper with a shadow.</summary>
        private void PaintPages(object sender, PaintEventArgs e)
        {
            if (renderer == null)
            {
                return;
            }
            Size page = PagePixels;
            for (int i = 0; i < renderer.PageCount; i++)
            {
                var paper = new Rectangle(Gap, Gap + i * (page.Height + Gap), page.Width, page.Height);
                if (ViewMode == ViewMode.PrintPreview)
                {
                    e.Graphics.FillRectangle(Brushes.DimGray, new Rectangle(paper.X + 3, paper.Y + 3, paper.Width, paper.Height));
                }
                e.Graphics.FillRectangle(Brushes.White, paper);
                e.Graphics.TranslateTransform(paper.X, paper.Y);
                renderer.DrawPage(e.Graphics, i, e.Graphics.DpiY / 72);
                e.Graphics.ResetTransform();
            }
        }

        /// <summary>A page as a picture at the resolution (dots per inch).</summary>
        private Bitmap PageImage(int page, int dpi)
        {
            var bitmap = new Bitmap((int)(renderer.PageSize.Width * dpi / 72), (int)(renderer.PageSize.Height * dpi / 72));
            bitmap.SetResolution(dpi, dpi);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                renderer.DrawPage(graphics, page, dpi / 72f);
            }
            return bitmap;
        }

        private void Print()
        {
            if (renderer == null)
            {
                return;
            }
            using (var document = new PrintDocument { DocumentName = Report.DocumentName })
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                int page = 0;
                document.PrintPage += (s, e) =>
                {
                    using (Bitmap image = PageImage(page++, 300))
                    {
                        e.Graphics.DrawImage(image, e.PageBounds);
                    }
                    e.HasMorePages = page < renderer.PageCount;
                };
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    document.Print();
                }
            }
        }

        /// <summary>
        /// Export writes only PNG pictures, one file per page; from the second page on, "-2", "-3"
        /// and so on are added to the chosen name. Telerik Reporting's viewer instead offers
        /// document formats such as PDF, Word and Excel.
        /// </summary>
        private void Export()
        {
            if (renderer == null)
            {
                return;
            }
            using (var dialog = new SaveFileDialog { Filter = "PNG|*.png", DefaultExt = "png", FileName = Report.DocumentName })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                for (int i = 0; i < renderer.PageCount; i++)
                {
                    using (Bitmap image = PageImage(i, 150))
                    {
                        image.Save(i == 0 ? dialog.FileName : Path.ChangeExtension(dialog.FileName, null) + "-" + (i + 1) + ".png", ImageFormat.Png);
                    }
                }
            }
        }
    }
}
