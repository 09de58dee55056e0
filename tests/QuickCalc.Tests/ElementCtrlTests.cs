/*
 * Drives the element properties panel on the test database: a project is written and loaded, one
 * loaded item is shown in an ElementCtrl, and its RadPropertyGrid is edited. EditInPropertyGrid
 * does the set-up shared by both tests and hands the grid, already editing the chosen property, to
 * a callback that finishes the edit. Results are checked on the loaded item and on its row read
 * through a new edit context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls;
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

        // Shows the item in the element control and starts editing the property, where edit runs.
        private void EditInPropertyGrid(QCDbItem item, string property, Action<RadPropertyGrid> edit)
        {
            // These globals are set before the control is created, so the panel is built with a
            // main form and the saved grid font size in place.
            Globals.TheInstance.QCMainForm = new RadRibbonForm();
            Globals.TheInstance.GridView_FontSize = QuickCalc.Properties.QuickCalcSettings.Default.GridView_FontSize;
            using (var form = new Form())
            {
                var ctrl = new ElementCtrl { Dock = DockStyle.Fill };
                form.Controls.Add(ctrl);
                // The host form is shown before SetObjects; the form and the control are disposed
                // at the end of the using, after edit has run.
                form.Show();
                ctrl.SetObjects(new List<QCDbItem> { item }, _data);
                var grid = (RadPropertyGrid)ctrl.Controls.Find("pgElement", true).Single();
                // Items is indexed by property name, and BeginEdit must open an editor on the
                // selected item or the test fails.
                grid.SelectedGridItem = grid.Items[property];
                Assert.True(grid.BeginEdit());
                edit(grid);
            }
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
            // The element is taken from CurrentProject after loading, so the edit acts on the
            // loaded instance, not the one written above.
            element = _data.CurrentProject.Elements.Single();

            EditInPropertyGrid(element, "NameColumn", grid =>
            {
                ((RadTextBoxElement)grid.ActiveEditor.EditorElement).Text = "Outer wall";
                // EndEdit commits the typed text, which the asserts expect both on the element and
                // in its stored row.
                grid.EndEdit();
            });

            Assert.Equal("Outer wall", element.NameColumn);
            using (var db = _data.GetNewEditContext(true, false))
                Assert.Equal("Outer wall", db.Elements.Single(e => e.ElementID == element.ElementID).NameColumn);
        }

        /// <summary>The delete button of a position's classification clears the classification and keeps its flag.</summary>
        [Fact]
        public void DeleteButtonOfTheClassificationClearsOnlyTheClassification()
        {
            var project = new Project { Name = "Properties", ProjectType = ProjectTypes.Project };
            _data.AddEntityToDb(project);
            var flag = new Flag { Name = "Checked" };
            flag.SetProject(project);
            _data.AddEntityToDb(flag);
            var classification = new PositionClassification { SortString = "01", ShortText = "Shell" };
            classification.SetProject(project);
            _data.AddEntityToDb(classification);
            var position = new Position { PositionNumber = "0101", Name = "Brick" };
            position.SetProject(project);
            // The position has both a flag and a classification, so the test can show that only
            // the classification is cleared.
            position.SetFlag(flag);
            position.SetClassification(classification);
            _data.AddEntityToDb(position);
            // a position in no element is dropped when the project loads
            var element = new Element(project) { NameColumn = "Wall" };
            element.SetProject(project);
            _data.AddEntityToDb(element);
            var link = new ElementHasPosition();
            link.SetProject(project);
            link.SetElement(element);
            link.SetPosition(position);
            _data.AddEntityToDb(link);
            _data.LoadProject(project.ProjectID);
            position = _data.CurrentProject.Positions.Single();

            // The delete button is looked up among the buttons under the editor's third child by
            // its tooltip, the delete title; Single fails the test unless exactly one matches.
            EditInPropertyGrid(position, "ClassificationRow", grid =>
                ((RadElement)grid.ActiveEditor.EditorElement).Children[2].Children.OfType<RadButtonElement>()
                    .Single(b => b.ToolTipText == QuickCalc.Properties.Resources.Title_Delete).PerformClick());

            using (var db = _data.GetNewEditContext(true, false))
            {
                var stored = db.Positions.Single(p => p.PositionID == position.PositionID && p.ProjectID == project.ProjectID);
                // The classification key must be NULL while the flag key still holds the flag's
                // ID.
                Assert.Null(stored.ClassificationRow_PositionClassificationID);
                Assert.Equal(flag.FlagID, stored.FlagRow_FlagID);
            }
        }
    }
}
