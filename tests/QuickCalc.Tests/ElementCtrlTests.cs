using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    /// <summary>The properties panel on the test database: a value edited in its grid reaches the element and its row.</summary>
    public class ElementCtrlTests : IClassFixture<DatabaseFixture>
    {
        private readonly QCCurrentData _data;

        public ElementCtrlTests(DatabaseFixture fixture)
        {
            _data = fixture.Data;
        }

        [Fact]
        public void NameEditedInThePropertyGridIsStored()
        {
            var project = new Project { Name = "Properties", ProjectType = ProjectTypes.Project };
            _data.AddEntityToDb(project);
            var element = new Element(project) { NameColumn = "Wall", FactorString = "2", Factor = 2 };
            element.SetProject(project);
            _data.AddEntityToDb(element);
            _data.LoadProject(project.ProjectID);
            element = _data.CurrentProject.Elements.Single();
            Globals.TheInstance.QCMainForm = new RadRibbonForm();
            Globals.TheInstance.GridView_FontSize = QuickCalc.Properties.QuickCalcSettings.Default.GridView_FontSize;

            using (var form = new Form())
            {
                var ctrl = new ElementCtrl { Dock = DockStyle.Fill };
                form.Controls.Add(ctrl);
                form.Show();
                ctrl.SetObjects(new List<QCDbItem> { element }, _data);
                var grid = (RadPropertyGrid)ctrl.Controls.Find("pgElement", true).Single();
                grid.SelectedGridItem = grid.Items["NameColumn"];
                Assert.True(grid.BeginEdit());
                ((RadTextBoxElement)grid.ActiveEditor.EditorElement).Text = "Outer wall";
                grid.EndEdit();
            }

            Assert.Equal("Outer wall", element.NameColumn);
            using (var db = _data.GetNewEditContext(true, false))
                Assert.Equal("Outer wall", db.Elements.Single(e => e.ElementID == element.ElementID).NameColumn);
        }
    }
}
