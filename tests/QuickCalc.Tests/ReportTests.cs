/*
 * Tests the report side of the program. A report style is written to a string and parsed back. The
 * preview dialog fills shipped templates from records added through the shared database fixture.
 * The remaining cases cover a project without LB groups, a template group name that has no space,
 * and a catalogue report while no catalogue is loaded.
 */
using System.Drawing;
using System.Linq;
using QCDatabase;
using Telerik.Reporting.Drawing;
using Telerik.WinControls.UI;
using Xunit;
using Entities = QCDatabase.Entities;

namespace QuickCalc.Tests
{
    public class ReportTests : IClassFixture<DatabaseFixture>
    {
        private readonly QCCurrentData _data;

        public ReportTests(DatabaseFixture fixture)
        {
            _data = fixture.Data;
        }

        [Fact]
        public void StyleComesBackFromItsString()
        {
            // Sets colour, alignment, font, border and padding together, so the round trip covers
            // each kind of property the string has to carry.
            var style = new Style { Color = Color.Navy, BackgroundColor = Color.FromArgb(255, 221, 238, 255), TextAlign = HorizontalAlign.Right };
            style.Font.Name = "Courier New";
            style.Font.Size = new Unit(12.5, UnitType.Point);
            style.Font.Style = FontStyle.Bold | FontStyle.Italic;
            style.BorderStyle.Bottom = BorderType.Dashed;
            style.BorderWidth.Bottom = new Unit(0.1, UnitType.Cm);
            style.Padding.Left = Unit.Point(3);

            // Comparing the string of the parsed style with the first string checks the round trip
            // as a whole. The asserts after it check single values directly, such as the
            // fractional 12.5 pt size and the combined Bold and Italic flags.
            string text = QCReportHelper.ReportStyleToString(style);
            Style back = QCReportHelper.StringToReportStyle(text);

            Assert.Equal(text, QCReportHelper.ReportStyleToString(back));
            Assert.Equal(style.Font.Size, back.Font.Size);
            Assert.Equal(style.BackgroundColor, back.BackgroundColor);
            Assert.Equal(BorderType.Dashed, back.BorderStyle.Bottom);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, back.Font.Style);
        }

        /// <summary>The shipped project report in the preview, filled from the database with the project's print attribute.</summary>
        [Fact]
        public void PreviewShowsTheProjectReportFilledFromTheDatabase()
        {
            var project = new Entities.Project { Name = "Hall 7", ProjectType = Entities.ProjectTypes.Project };
            // Each record is stored on its own, and the link is stored only after the element and
            // position it joins. The Set calls tie each record to the project, and the link to its
            // element and position.
            _data.AddEntityToDb(project);
            var element = new Entities.Element(project) { NameColumn = "Screed" };
            element.SetProject(project);
            _data.AddEntityToDb(element);
            var group = new Entities.LBGroup { LBGroupID = "01" };
            group.SetProject(project);
            _data.AddEntityToDb(group);
            var position = new Entities.Position { PositionNumber = "0110", Name = "Floor" };
            position.SetProject(project);
            _data.AddEntityToDb(position);
            var link = new Entities.ElementHasPosition { Factor = 1 };
            link.SetProject(project);
            link.SetElement(element);
            link.SetPosition(position);
            _data.AddEntityToDb(link);
            var author = new Entities.PrintParameter { PrintParameterID = "author", Value = "Jane Roe", ParameterType = Entities.ProjectAttributeType.String };
            author.SetProject(project);
            _data.AddEntityToDb(author);
            // The project is loaded only after every record above is stored, so the preview works
            // on the complete set.
            _data.LoadProject(project.ProjectID);

            using (var dlg = new PreviewDlg(_data))
            {
                dlg.Show();
                dlg.LoadReport("Project_Overview.trdx");
                ((RadButton)dlg.Controls.Find("btRefreshReport", true).Single()).PerformClick();

                // The three checks take one value from each kind of record added above: the
                // project name, the element's name column and the print parameter's value.
                Assert.Contains("Hall 7", dlg.qcReportViewer.Text);
                Assert.Contains("Screed", dlg.qcReportViewer.Text);
                Assert.Contains("Jane Roe", dlg.qcReportViewer.Text);
            }
        }

        /// <summary>A project without LB groups has no range to offer and is previewed whole.</summary>
        [Fact]
        public void PreviewShowsAProjectWithoutLBGroups()
        {
            var project = new Entities.Project { Name = "Empty hall", ProjectType = Entities.ProjectTypes.Project };
            _data.AddEntityToDb(project);
            _data.LoadProject(project.ProjectID);

            using (var dlg = new PreviewDlg(_data))
            {
                dlg.Show();
                dlg.LoadReport("Project_Overview.trdx");
                var refresh = (RadButton)dlg.Controls.Find("btRefreshReport", true).Single();
                // The non-empty fill colour is the button's highlight. It has to be present before
                // the click, or the check after the click would prove nothing.
                Assert.False(refresh.ButtonElement.ButtonFillElement.BackColor.IsEmpty);
                refresh.PerformClick();

                Assert.Contains("Empty hall", dlg.qcReportViewer.Text);
                // The refresh takes away the highlight that asked for it.
                Assert.True(refresh.ButtonElement.ButtonFillElement.BackColor.IsEmpty);
            }
        }

        /// <summary>A template whose group name has no space ("Summary-Costs") is listed under that group.</summary>
        [Fact]
        public void TemplateGroupWithoutSpaceIsListed()
        {
            var project = new Entities.Project { Name = "Dash hall", ProjectType = Entities.ProjectTypes.Project };
            _data.AddEntityToDb(project);
            _data.LoadProject(project.ProjectID);
            // A copy of the shipped overview template with its title changed is written into the
            // shared Templates folder that the preview lists.
            string folder = Globals.TheInstance.CommonAppDataDirectory + @"Templates\", file = folder + "Project_Dash.trdx";
            // The discard reads AllTemplates before the new file exists. RefreshTemplates, called
            // after the file is written, is then what brings the file into the list.
            _ = QCReportHelper.AllTemplates;
            // The new title "Summary-Costs" has to be split at the dash into the tree group
            // "Summary" with the single child node "Costs".
            System.IO.File.WriteAllText(file, System.IO.File.ReadAllText(folder + "Project_Overview.trdx").Replace("1 Project-Overview", "Summary-Costs"));
            try
            {
                QCReportHelper.RefreshTemplates();
                using (var dlg = new PreviewDlg(_data))
                {
                    dlg.Show();
                    // prjReportTree is a private field, so it is read by reflection.
                    var tree = (RadTreeView)typeof(PreviewDlg).GetField("prjReportTree", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dlg);
                    Assert.Equal("Costs", tree.Nodes.Single(n => n.Text == "Summary").Nodes.Single().Text);
                }
            }
            finally
            {
                // The file is deleted and the list refreshed even when an assert fails, so later
                // tests do not list the extra template.
                System.IO.File.Delete(file);
                QCReportHelper.RefreshTemplates();
            }
        }

        /// <summary>A catalogue report while no catalogue is loaded is previewed without data.</summary>
        [Fact]
        public void CatalogueReportIsPreviewedWithNoCatalogueLoaded()
        {
            var project = new Entities.Project { Name = "No catalogue", ProjectType = Entities.ProjectTypes.Project };
            _data.AddEntityToDb(project);
            _data.LoadProject(project.ProjectID);
            // This precondition is the case under test: no catalogue has been loaded.
            Assert.Null(_data.CurrentCatalogue);

            using (var dlg = new PreviewDlg(_data))
            {
                dlg.Show();
                dlg.LoadReport("Root_Positions.trdx");
                // Record.Exception returns null when the click throws nothing, so a refresh that
                // does not throw is the whole check.
                Assert.Null(Record.Exception(() => ((RadButton)dlg.Controls.Find("btRefreshReport", true).Single()).PerformClick()));
            }
        }
    }
}
