// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
// The PDF viewer renders no PDF: it keeps the loaded document and shows that it holds one
// (its page count, read from the page objects where they stand unpacked, and its size).
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>A PDF viewer: it keeps the loaded document's bytes and paints a note of what it holds.</summary>
    public class RadPdfViewer : RadControl
    {
        private byte[] document;
        private int pageCount;
        private float scaleFactor = 1;

        public RadPdfViewer()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.AppWorkspace;
        }

        public float ScaleFactor
        {
            get => scaleFactor;
            set
            {
                scaleFactor = value;
                Invalidate();
            }
        }

        public float ThumbnailsScaleFactor { get; set; } = 0.15f;

        public void LoadDocument(Stream stream)
        {
            // A PDF is read as a whole (its cross-reference table stands at its end), from the start of the stream.
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                document = buffer.ToArray();
            }
            // Page objects are "/Type /Page" (the page tree nodes are "/Type /Pages").
            pageCount = Regex.Matches(Encoding.GetEncoding("ISO-8859-1").GetString(document), @"/Type\s*/Page(?![a-zA-Z])").Count;
            Invalidate();
        }

        public void HideThumbnails()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (document == null)
            {
                return;
            }
            string note = "PDF" + (pageCount > 0 ? ", " + pageCount + " p." : "") + ", " + (document.Length + 1023) / 1024 + " KB, " + Math.Round(scaleFactor * 100) + " %";
            TextRenderer.DrawText(e.Graphics, note, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
