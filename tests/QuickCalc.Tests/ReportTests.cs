using System.Drawing;
using System.IO;
using Telerik.Reporting.Drawing;
using Telerik.ReportViewer.WinForms;
using Xunit;

namespace QuickCalc.Tests
{
    public class ReportTests
    {
        [Fact]
        public void StyleComesBackFromItsString()
        {
            var style = new Style { Color = Color.Navy, BackgroundColor = Color.FromArgb(255, 221, 238, 255), TextAlign = HorizontalAlign.Right };
            style.Font.Name = "Courier New";
            style.Font.Size = new Unit(12.5, UnitType.Point);
            style.Font.Style = FontStyle.Bold | FontStyle.Italic;
            style.BorderStyle.Bottom = BorderType.Dashed;
            style.BorderWidth.Bottom = new Unit(0.1, UnitType.Cm);
            style.Padding.Left = Unit.Point(3);

            string text = QCReportHelper.ReportStyleToString(style);
            Style back = QCReportHelper.StringToReportStyle(text);

            Assert.Equal(text, QCReportHelper.ReportStyleToString(back));
            Assert.Equal(style.Font.Size, back.Font.Size);
            Assert.Equal(style.BackgroundColor, back.BackgroundColor);
            Assert.Equal(BorderType.Dashed, back.BorderStyle.Bottom);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, back.Font.Style);
        }

        [Fact]
        public void ViewerShowsTheTemplateFilledFromTheData()
        {
            string file = Path.Combine(Path.GetTempPath(), "QuickCalcTestReport.trdx");
            File.WriteAllText(file, "<Report Name=\"TestProject\" DocumentName=\"1 Test-Report\"><ReportParameters>" +
                "<ReportParameter Name=\"Author\" Type=\"String\" Value=\"Jane Roe\" /></ReportParameters><Items>" +
                "<TextBox Name=\"tbName\" Value=\"=Fields.Name\" /><TextBox Name=\"tbAuthor\" Top=\"1cm\" Value=\"=Parameters.Author.Value\" /></Items></Report>");
            var report = new QCReport(file);
            report.Report.DataSource = new QCDatabase.Entities.Project { Name = "Hall 7" };

            var viewer = new ReportViewer { ReportSource = report.ReportSource };
            viewer.RefreshReport();

            Assert.True(report.IsProjectReport);
            Assert.Contains("Hall 7", viewer.Text);
            Assert.Contains("Jane Roe", viewer.Text);
        }
    }
}
