// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.IO;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>A PDF viewer: it keeps the loaded document's bytes and shows a placeholder for them.</summary>
    public class RadPdfViewer : RadControl
    {
        private readonly Label view = new Label { TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public RadPdfViewer()
        {
            HostControl(view, false);
        }

        private byte[] document;
        private bool thumbnailsVisible = true;

        public float ScaleFactor { get; set; } = 1;
        public float ThumbnailsScaleFactor { get; set; } = 0.15f;

        public void LoadDocument(Stream stream)
        {
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                document = buffer.ToArray();
            }
        }

        public void HideThumbnails() => thumbnailsVisible = false;
    }
}
