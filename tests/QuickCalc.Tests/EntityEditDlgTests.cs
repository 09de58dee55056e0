/*
 * Checks that the units editor dialog stores a unit typed into its input window and deletes it
 * again, on a fresh project in the test database. The dialog is shown non-modally, and every modal
 * window it opens is answered through Answer. Each step is checked twice: against the loaded
 * project's in-memory unit list, and against a separate database context through Stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls.UI;
using Xunit;
using static QuickCalc.Tests.MainFormFixture;

namespace QuickCalc.Tests
{
    /// <summary>The units editor of the master data on a project of the test database.</summary>
    public class EntityEditDlgTests : IClassFixture<DatabaseFixture>
    {
        private readonly QCCurrentData _data;

        public EntityEditDlgTests(DatabaseFixture fixture)
        {
            _data = fixture.Data;
        }

        // Runs the action and answers the modal windows it opens, one answer each, in order.
        internal static void Answer(Action action, params Action<Form>[] answers)
        {
            // Answers are used strictly in order, and a modal window that opens after the queue is
            // empty is left open. The timer ticks every 100 ms inside the message loop that a
            // modal window runs during action(), so the handler sees each dialog while action is
            // still blocked. Disposing the timer when action returns stops further ticks.
            var queue = new Queue<Action<Form>>(answers);
            // Remembers the last form that was answered, so a dialog still closing on a later tick
            // is not given the next answer too.
            Form answered = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // OpenForms keeps forms in opening order, so the last modal one is the
                    // innermost dialog.
                    var dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (dlg == null || dlg == answered || queue.Count == 0) return;
                    answered = dlg;
                    queue.Dequeue()(dlg);
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Opens a fresh edit context, so the result reflects the database and not the loaded
        /// entities. ID and text must both match, so a row that was kept but renamed counts as not
        /// stored.
        /// </summary>
        private bool Stored(Unit unit)
        {
            using (var db = _data.GetNewEditContext(true, false))
                return db.Units.Any(u => u.UnitID == unit.UnitID && u.UnitString == unit.UnitString);
        }

        [Fact]
        public void UnitAddedInTheDialogIsStoredAndDeletedAgain()
        {
            // Uses a new project so its unit list starts empty, which the later Assert.Empty
            // relies on.
            var project = new Project { Name = "Units", ProjectType = ProjectTypes.Project };
            _data.AddEntityToDb(project);
            _data.LoadProject(project.ProjectID);
            // Takes the instance held by the loaded data, because the dialog's selection is
            // compared to it by reference.
            project = _data.CurrentProject;
            Globals.TheInstance.GridView_FontSize = Properties.QuickCalcSettings.Default.GridView_FontSize;

            using (var dlg = new EntityEditDlg_Unit(_data, project))
            {
                dlg.Show();
                Answer(() => Click(dlg, "btNewEntity"), input => { input.Controls.Find("tbValue", true).Single().Text = "m2"; Click(input, "btOK"); });
                var unit = project.Units.Single(u => u.UnitString == "m2");
                Assert.Same(unit, dlg.SelectedEntity);
                Assert.True(Stored(unit));

                Answer(() => Click(dlg, "btDeleteElementGroup"), question => Click(question, "radMessageBoxButtonYes"));
                Assert.Empty(project.Units);
                Assert.False(Stored(unit));
            }
        }
    }
}
