// Part of the stand-in for Telerik Reporting (written from the program's calls; no product source was used).
using System;
using System.Windows.Forms;
using Telerik.Reporting;

namespace Telerik.ReportViewer.WinForms
{
    public enum ViewMode { Interactive, PrintPreview }

    /// <summary>Shows the report of its ReportSource; RefreshReport renders it again.</summary>
    public class ReportViewer : UserControl
    {
        public ReportSource ReportSource { get; set; }
        public ViewMode ViewMode { get; set; }
        public bool ShowExportButton { get; set; } = true;
        public bool ShowPrintButton { get; set; } = true;

        public void RefreshReport()
        {
            Invalidate();
        }
    }
}
