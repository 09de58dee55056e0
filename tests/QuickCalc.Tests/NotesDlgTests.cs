/*
 * Tests NotesDlg in two ways. Against a project built in memory, the constructor gives one note
 * three load groups and two linked pictures, and shows the dialog. Against projects stored in the
 * shared test database, the tests use a dialog created with data. There they check that deleting
 * removes the right stored note, and that adding and deleting act on the project passed to the
 * dialog rather than the loaded one. Controls are found by name. A Yes click answers the delete
 * confirmation, and a new edit context reads back what was saved.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    /// <summary>
    /// The notes window on a project in memory: the note's pictures and its load group; and on a
    /// project in the test database: a note's delete.
    /// </summary>
    public class NotesDlgTests : IDisposable, IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own project, note and
        /// dialog.
        /// </summary>
        private readonly Project project = new Project { Name = "Notes" };
        private readonly Note note = new Note { Subject = "Roof", Text = "Check the roof" };
        private readonly NotesDlg dlg;
        private readonly QCCurrentData data;

        public NotesDlgTests(DatabaseFixture database)
        {
            data = database.Data;
            // as the main window sets it on start
            Globals.TheInstance.GridView_FontSize = QuickCalc.Properties.QuickCalcSettings.Default.GridView_FontSize;
            for (int i = 0; i < 3; i++)
            {
                // The group ids are "00", "01" and "02", which is what the load-group test expects
                // as selected values.
                var group = new LBGroup { LBGroupID = "0" + i, LongName = "Group " + i };
                group.SetProject(project);
                project.LBGroups.Add(group);
            }
            note.SetProject(project);
            project.Notes.Add(note);
            for (int i = 0; i < 2; i++)
            {
                var image = new QCDatabase.Entities.Image { Description = "Plan " + i, Format = "png", ImageData = Png() };
                image.SetProject(project);
                project.Images.Add(image);
                // SortIndex is 1 - i, so Plan 0 gets 1 and Plan 1 gets 0. Sorting should therefore
                // show Plan 1 first.
                var link = new NoteHasImage { SortIndex = 1 - i };
                link.SetNote(note);
                link.SetImage(image);
                note.NoteImages.Add(link);
            }
            // This dialog is given no data and works only on the project built above.
            dlg = new NotesDlg(null, project);
            dlg.Show();
            Application.DoEvents();
        }

        public void Dispose() => dlg.Dispose();

        private static byte[] Png()
        {
            using (var bitmap = new Bitmap(40, 30))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Single makes the lookup fail if no control, or more than one control, has that name
        /// anywhere in the dialog.
        /// </summary>
        private T Find<T>(string name) where T : Control => (T)dlg.Controls.Find(name, true).Single();

        [Fact]
        public void NotePicturesShowAsTilesInSortOrder()
        {
            var tiles = Find<RadListView>("lvImages").RootElement.GetChildrenByType(typeof(ImageListSmallVisualItem)).Cast<ImageListSmallVisualItem>();
            Assert.Equal(new[] { "Plan 1", "Plan 0" }, tiles.Select(t => t.textElement.Text));
            // The 40×30 pictures are expected at 75×75 in the tiles, so each tile holds a scaled
            // image of that size.
            Assert.All(tiles, t => Assert.Equal(new Size(75, 75), t.imageElement.Image.Size));
        }

        [Fact]
        public void ChosenLoadGroupGoesToTheNote()
        {
            var groups = Find<RadDropDownList>("ddLG");
            // Picking index 2 should write through at once. The list's value becomes "02", and the
            // note's LBGroupRow becomes that same group object.
            groups.SelectedIndex = 2;
            Assert.Equal("02", groups.SelectedValue);
            Assert.Same(project.LBGroups[2], note.LBGroupRow);
        }

        [Fact]
        public void DeleteRemovesTheSelectedNoteFromTheDatabase()
        {
            var stored = new Project { Name = "Notes " + Guid.NewGuid(), ProjectType = ProjectTypes.Project };
            data.AddEntityToDb(stored);
            foreach (var subject in new[] { "Order bricks", "Ask client about doors" })
            {
                var added = new Note { Subject = subject };
                added.SetProject(stored);
                data.AddEntityToDb(added);
            }
            // The project is loaded as the current one because this dialog is given only the data
            // and shows that project's notes.
            data.LoadProject(stored.ProjectID);
            using (var notes = new NotesDlg(data))
            {
                notes.Show();
                var grid = MainFormFixture.Find<RadGridView>(notes, "gvNotes");
                // The row is picked by subject, so the test does not depend on the order of the
                // grid rows.
                grid.CurrentRow = grid.Rows.Single(r => ((Note)r.DataBoundItem).Subject == "Order bricks");
                // While the delete button runs, every RadMessageBoxForm that opens is answered
                // with its Yes button, so the delete goes ahead.
                MainFormFixture.AnswerAll<RadMessageBoxForm>(box => MainFormFixture.Click(box, "radMessageBoxButtonYes"),
                    () => MainFormFixture.Click(notes, "btDeleteNote"));
            }

            // A new context reads what was actually saved: only the other note should remain.
            using (var db = data.GetNewEditContext(true, false))
                Assert.Equal(new[] { "Ask client about doors" }, db.Notes.Where(n => n.ProjectID == stored.ProjectID).Select(n => n.Subject).ToArray());
        }

        /// <summary>Add and delete work on the project the window shows, not on the project that is open.</summary>
        [Fact]
        public void AddAndDeleteWorkOnTheShownProject()
        {
            var open = new Project { Name = "Notes " + Guid.NewGuid(), ProjectType = ProjectTypes.Project };
            var shown = new Project { Name = "Notes " + Guid.NewGuid(), ProjectType = ProjectTypes.Project };
            data.AddEntityToDb(open);
            data.AddEntityToDb(shown);
            // The open project is loaded as current, while the dialog is handed the other one.
            data.LoadProject(open.ProjectID);
            using (var notes = new NotesDlg(data, shown))
            {
                notes.Show();
                MainFormFixture.Click(notes, "btAddNote");
                Assert.Single(shown.Notes);
                // The new note must land only in the shown project and leave the loaded project's
                // notes empty.
                Assert.Empty(data.CurrentProject.Notes);

                MainFormFixture.AnswerAll<RadMessageBoxForm>(box => MainFormFixture.Click(box, "radMessageBoxButtonYes"),
                    () => MainFormFixture.Click(notes, "btDeleteNote"));
                // Delete with Yes removes the added note from the shown project's collection.
                Assert.Empty(shown.Notes);
            }
        }
    }
}
