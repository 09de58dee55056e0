/*
 * Checks that the position row dialog writes a renamed position and its chosen unit back to the
 * database when OK is clicked. The test stores a project with one unit, one position and one
 * element linked to that position, then loads the project so the dialog can see them. It drives
 * the dialog's controls by name and reads the position back through a fresh context.
 */
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    /// <summary>
    /// All tests of the class share one DatabaseFixture, and so one QCCurrentData and one database.
    /// </summary>
    public class PositionRowDlgTests : IClassFixture<DatabaseFixture>
    {
        private readonly QCCurrentData _data;

        public PositionRowDlgTests(DatabaseFixture fixture) => _data = fixture.Data;

        [Fact]
        public void OKWritesThePositionWithItsUnit()
        {
            var project = new Project { Name = "Positions", ProjectType = ProjectTypes.Project };
            _data.AddEntityToDb(project);
            var unit = new Unit { UnitString = "m2" };
            unit.SetProject(project);
            _data.AddEntityToDb(unit);
            var position = new Position { PositionNumber = "0101", Name = "Brick" };
            position.SetProject(project);
            _data.AddEntityToDb(position);
            var element = new Element(project) { NameColumn = "Wall" };
            element.SetProject(project);
            _data.AddEntityToDb(element);
            var link = new ElementHasPosition();
            link.SetProject(project);
            link.SetElement(element);
            link.SetPosition(position);
            _data.AddEntityToDb(link);
            // The project is loaded only after every entity is stored, so CurrentProject holds all
            // of them when the dialog reads it.
            _data.LoadProject(project.ProjectID);
            // Called before the dialog opens, so the loaded project has its default price group.
            _data.CurrentProject.CheckOrAddDefaultPriceGroup(_data);

            using (var dlg = new PositionRowDlg(_data, false))
            {
                dlg.Show();
                // Single throws unless the loaded project holds exactly the one position stored
                // above.
                dlg.SwitchPosition(_data.CurrentProject.Positions.Single());
                dlg.Controls.Find("tbName", true).Single().Text = "Clinker";
                ((RadDropDownList)dlg.Controls.Find("ddUnit", true).Single()).SelectedIndex = 0;
                // as when the focus leaves the boxes for the button
                dlg.ValidateChildren();
                ((RadButton)dlg.Controls.Find("btOK", true).Single()).PerformClick();
            }

            // A fresh edit context reads what was written to the database rather than the entities
            // held in memory.
            using (var db = _data.GetNewEditContext(true, false))
            {
                var stored = db.Positions.Single(p => p.PositionID == position.PositionID);
                Assert.Equal("Clinker", stored.Name);
                // Index 0 is expected to be the unit stored above, so its ID must be the
                // position's stored unit key.
                Assert.Equal(unit.UnitID, stored.UnitRow_UnitID);
            }
        }
    }
}
