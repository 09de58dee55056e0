/*
 * Drives the constraints dialog on a project written straight to the test database and checks that
 * check-box changes in its tree reach the stored project constraints. ProjectWithSteps builds one
 * group and one element with one position per building step, stores a constraint for the first
 * step only, and loads the project. Each test then shows the dialog, finds its tree by control
 * name, changes a check, and reads the constraints through a new edit context after the dialog is
 * disposed.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    /// <summary>
    /// All tests of the class share one fixture and so one QCCurrentData and one database, so each
    /// test builds its own project and filters its asserts by that project's ID.
    /// </summary>
    public class ConstraintsDlgTests : IClassFixture<DatabaseFixture>
    {
        private readonly QCCurrentData _data;

        public ConstraintsDlgTests(DatabaseFixture fixture) => _data = fixture.Data;

        // A loaded project with constraints on, one element of group 01 with a position in each of
        // the steps, and the first step stored as the group's constraint.
        private Project ProjectWithSteps(params string[] stepIds)
        {
            var project = new Project { Name = "Constraints", ProjectType = ProjectTypes.Project, ConstraintsActive = true };
            _data.AddEntityToDb(project);
            var group = new ElementGroup { ElementGroupID = "01", Description = "Walls" };
            // Each entity is tied to its project, and to its group, element, step or position,
            // before AddEntityToDb writes it.
            group.SetProject(project);
            _data.AddEntityToDb(group);
            var element = new Element(project) { NameColumn = "Wall" };
            element.SetProject(project);
            element.SetElementGroup(group);
            _data.AddEntityToDb(element);
            foreach (var id in stepIds)
            {
                // The step ID is also the short text, and the position number is "01" plus the ID,
                // for example "01B1" for step B1.
                var step = new BuildingStep { BuildingStepID = id, ShortText = id, LongText = "Step " + id };
                step.SetProject(project);
                var position = new Position { PositionNumber = "01" + id, Name = "Brick" };
                position.SetProject(project);
                position.SetBuildingStep(step);
                var link = new ElementHasPosition();
                link.SetProject(project);
                link.SetElement(element);
                link.SetPosition(position);
                _data.AddEntityToDb(step);
                _data.AddEntityToDb(position);
                _data.AddEntityToDb(link);
                // Only the first ID gets a ProjectConstraint: with ("B1", "B2"), B1 is stored and
                // B2 is not, which leaves the group partly checked.
                if (id != stepIds[0]) continue;
                var constraint = new ProjectConstraint();
                constraint.SetProject(project);
                constraint.SetElementGroup(group);
                constraint.SetBuildingStep(step);
                _data.AddEntityToDb(constraint);
            }
            // The project is loaded only after every row is written, so the loaded project holds
            // them all.
            _data.LoadProject(project.ProjectID);
            return project;
        }

        [Fact]
        public void UncheckedGroupLosesItsConstraintsInTheDatabase()
        {
            var project = ProjectWithSteps("B1");

            using (var dlg = new ConstraintsDlg(_data))
            {
                dlg.Show();
                // Find searches nested controls too, and Single fails the test unless exactly one
                // control has that name.
                var tree = (RadTreeView)dlg.Controls.Find("tvConstraints", true).Single();
                // Nodes[0].Nodes[0].Nodes[0] is the first step of the first group; the stored B1
                // constraint makes it checked.
                Assert.True(tree.Nodes[0].Nodes[0].Nodes[0].Checked);

                // The group node is unchecked, not the step, and the step's constraint row is
                // expected to be gone afterwards.
                tree.Nodes[0].Nodes[0].Checked = false;
            }

            // A new edit context reads the stored rows rather than the entities _data holds.
            using (var db = _data.GetNewEditContext(true, false))
                Assert.False(db.ProjectConstraints.Any(c => c.ProjectID == project.ProjectID));
        }

        /// <summary>A click on the label of a partly checked group checks all its steps and stores their constraints.</summary>
        [Fact]
        public void ClickOnAPartlyCheckedGroupStoresAllItsSteps()
        {
            var project = ProjectWithSteps("B1", "B2");

            using (var dlg = new ConstraintsDlg(_data))
            {
                dlg.Show();
                var tree = (RadTreeView)dlg.Controls.Find("tvConstraints", true).Single();
                var groupNode = tree.Nodes[0].Nodes[0];
                Assert.Equal(Telerik.WinControls.Enumerations.ToggleState.Indeterminate, groupNode.CheckState);

                // the mouse released over the group's label
                typeof(RadTreeView).GetMethod("OnNodeMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new RadTreeViewMouseEventArgs(groupNode) });
                Assert.All(groupNode.Nodes, n => Assert.True(n.Checked));
            }

            // One stored row per step is expected, two for B1 and B2.
            using (var db = _data.GetNewEditContext(true, false))
                Assert.Equal(2, db.ProjectConstraints.Count(c => c.ProjectID == project.ProjectID));
        }
    }
}
