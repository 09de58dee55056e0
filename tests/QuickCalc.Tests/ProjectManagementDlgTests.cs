/*
 * Drives the project dialog as a user would: it shows the dialog, clicks New, and a timer fills in
 * and confirms the name prompt that the click opens. A fresh edit context then checks what was
 * stored: the project type, a project attribute and a variable's unit.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    public class ProjectManagementDlgTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Comes from the class fixture and is shared by every test in the class, which is why the
        /// new project's name carries a fresh Guid.
        /// </summary>
        private readonly QCCurrentData _data;

        public ProjectManagementDlgTests(DatabaseFixture fixture) => _data = fixture.Data;

        [Fact]
        public void NewProjectIsStoredWithTheDefaults()
        {
            string name = "New " + Guid.NewGuid();
            // as the main window sets it on start
            Globals.TheInstance.GridView_FontSize = QuickCalc.Properties.QuickCalcSettings.Default.GridView_FontSize;
            using (var dlg = new ProjectManagementDlg(_data))
            using (var timer = new Timer { Interval = 100 })
            {
                dlg.Show();
                // The name asked for
                timer.Tick += (s, e) =>
                {
                    // The timer is started before the New click because the prompt opens during
                    // that click. It polls every 100 ms until the prompt is there, and stopping it
                    // first keeps a later tick from filling in a second dialog.
                    var input = Application.OpenForms.OfType<InputDialog>().FirstOrDefault();
                    if (input == null) return;
                    timer.Stop();
                    input.Controls.Find("tbValue", true)[0].Text = name;
                    ((RadButton)input.Controls.Find("btOK", true)[0]).PerformClick();
                };
                timer.Start();
                ((RadButton)dlg.Controls.Find("btNew", true)[0]).PerformClick();
            }

            // A new context reads the project back from the database instead of from anything the
            // dialog still holds.
            using (var db = _data.GetNewEditContext(true, false))
            {
                var project = db.Projects.Single(p => p.Name == name);
                Assert.Equal(ProjectTypes.Project, project.ProjectType);
                // the defaults of Defaults.xml in the shared folder
                Assert.Equal("False", db.ProjectAttributes.Single(a => a.ProjectID == project.ProjectID && a.Name == "GreenRoof").Value);
                // The query filters by project and loads each variable's unit. ToList then brings
                // the rows into memory, so the match on the variable name and Single run there.
                Assert.Equal("m²", db.Variables.Include(v => v.UnitRow).Where(v => v.ProjectID == project.ProjectID).ToList().Single(v => v.VariableName == "NFL").UnitRow.UnitString);
            }
        }
    }
}
