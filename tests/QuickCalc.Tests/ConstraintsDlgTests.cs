using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    public class ConstraintsDlgTests : IClassFixture<DatabaseFixture>
    {
        private readonly QCCurrentData _data;

        public ConstraintsDlgTests(DatabaseFixture fixture) => _data = fixture.Data;

        [Fact]
        public void UncheckedGroupLosesItsConstraintsInTheDatabase()
        {
            var project = new Project { Name = "Constraints", ProjectType = ProjectTypes.Project, ConstraintsActive = true };
            _data.AddEntityToDb(project);
            var group = new ElementGroup { ElementGroupID = "01", Description = "Walls" };
            group.SetProject(project);
            var step = new BuildingStep { BuildingStepID = "B1", ShortText = "B1", LongText = "Shell" };
            step.SetProject(project);
            var element = new Element(project) { NameColumn = "Wall" };
            element.SetProject(project);
            element.SetElementGroup(group);
            var position = new Position { PositionNumber = "0101", Name = "Brick" };
            position.SetProject(project);
            position.SetBuildingStep(step);
            var link = new ElementHasPosition();
            link.SetProject(project);
            link.SetElement(element);
            link.SetPosition(position);
            var constraint = new ProjectConstraint();
            constraint.SetProject(project);
            constraint.SetElementGroup(group);
            constraint.SetBuildingStep(step);
            _data.AddEntityToDb(group);
            _data.AddEntityToDb(step);
            _data.AddEntityToDb(element);
            _data.AddEntityToDb(position);
            _data.AddEntityToDb(link);
            _data.AddEntityToDb(constraint);
            _data.LoadProject(project.ProjectID);

            using (var dlg = new ConstraintsDlg(_data))
            {
                dlg.Show();
                var tree = (RadTreeView)dlg.Controls.Find("tvConstraints", true).Single();
                Assert.True(tree.Nodes[0].Nodes[0].Nodes[0].Checked);

                tree.Nodes[0].Nodes[0].Checked = false;
            }

            using (var db = _data.GetNewEditContext(true, false))
                Assert.False(db.ProjectConstraints.Any(c => c.ProjectID == project.ProjectID));
        }
    }
}
