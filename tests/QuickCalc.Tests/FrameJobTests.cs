/*
 * Drives the running main window from the fixture through reflection. Each test calls the window's
 * private handlers and reads its private fields by name, then checks grids, tool windows, the
 * status bar, the saved settings file or the database. Modal message boxes and dialogs that a
 * handler opens are answered by timers started before the call, which tick inside the dialog's own
 * message loop. Tests that change settings, layout, language or position edit mode restore them in
 * finally blocks, because the class's tests share one window and QuickCalcSettings.Default is a
 * single shared instance.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QCDatabase.Entities;
using QuickCalc.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Xunit;

namespace QuickCalc.Tests
{
    /// <summary>The main window's frame: start, database, settings, layout, themes, language and menus.</summary>
    [Collection("MainForm")]
    public class FrameJobTests : IClassFixture<MainFormFixture>
    {
        /// <summary>
        /// The fixture creates one window before the first test of the class and disposes it after
        /// the last, so each test sees the state the earlier ones left behind.
        /// </summary>
        private readonly MainFormFixture _main;

        public FrameJobTests(MainFormFixture main) => _main = main;

        /// <summary>
        /// Reads an instance field, private or public, of a control other than the main window,
        /// such as the settings page, looked up on owner's runtime type; if the name is wrong,
        /// GetField returns null and the call throws NullReferenceException.
        /// </summary>
        private static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        /// <summary>
        /// Answers only the first message box that shows up while action runs, because the
        /// fixture's timer stops after one answer; a second box would stay open.
        /// </summary>
        private static void Answer(DialogResult result, Action action) =>
            MainFormFixture.WithDialog<RadMessageBoxForm>(f => f.DialogResult = result, action);

        /// <summary>
        /// Counts a project's element rows straight from the database on a new connection, apart
        /// from the loaded entity lists, so grid row counts can be compared with what is stored.
        /// </summary>
        private int DbElementCount(Project prj)
        {
            using (var conn = Globals.TheInstance.GetNewDbConnection(_main.Data.ConnectionString))
            using (var cmd = conn.CreateCommand())
            {
                conn.Open();
                cmd.CommandText = "SELECT COUNT(*) FROM Elements WHERE ProjectID = @prj";
                var p = cmd.CreateParameter();
                p.ParameterName = "@prj";
                p.Value = prj.ProjectID;
                cmd.Parameters.Add(p);
                // ExecuteScalar returns the count in the provider's integer type, and
                // Convert.ToInt32 accepts either int or long.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Creates an element under prj, adds it to the in-memory Elements list and stores it, so
        /// it is present both in the loaded project and in the database.
        /// </summary>
        private Element AddElement(Project prj, string name)
        {
            // as the window's "new element" command stores one
            var ele = new Element(prj);
            ele.SetProject(prj);
            ele.NameColumn = name;
            prj.Elements.Add(ele);
            _main.Data.AddEntityToDb(ele);
            return ele;
        }

        [Fact]
        public void StartShowsTheDatabaseRowsOfCatalogueAndProject()
        {
            // Each name gets a fresh Guid, so rows left by earlier tests or runs on the same test
            // database can never satisfy these checks.
            AddElement(_main.Data.CurrentCatalogue, "Wall " + Guid.NewGuid());
            AddElement(_main.Data.CurrentCatalogue, "Roof " + Guid.NewGuid());
            AddElement(_main.Data.CurrentProject, "Floor " + Guid.NewGuid());

            // Reloads the last used catalogue and project into the grids the way the start does;
            // DoEvents lets the grids process the rebinding before their rows are counted.
            _main.Call("LoadLastUsedDBEntries");
            Application.DoEvents();

            var catalogue = _main.Field<RadGridView>("gvCatalogueElements");
            var project = _main.Field<RadGridView>("gvProjectElements");
            // The check is at least two, not exactly two, because other tests of this class also
            // add elements to the fixture's catalogue.
            Assert.True(DbElementCount(_main.Data.CurrentCatalogue) >= 2);
            Assert.Equal(DbElementCount(_main.Data.CurrentCatalogue), catalogue.Rows.Count);
            Assert.Equal(DbElementCount(_main.Data.CurrentProject), project.Rows.Count);
            Assert.Contains(catalogue.Rows, r => (r.DataBoundItem as Element)?.Name.StartsWith("Roof ") == true);
        }

        [Fact]
        public void DatabaseWithoutProjectsAsksForTheUpgradeAndCancelStopsTheStart()
        {
            // The connection string is a global setting, so it is restored in finally even when an
            // assertion fails; otherwise every later test would use the other database.
            var connection = QuickCalcSettings.Default.DbConnectionString;
            try
            {
                // a database without the program's tables, as a new one is before its upgrade
                QuickCalcSettings.Default.DbConnectionString = connection.Replace("Initial Catalog=QuickCalcTest", "Initial Catalog=postgres");
                bool ok = true;
                RadMessageBoxForm question = null;
                // CheckDBVersion opens its question modally; the timer records the box and answers
                // Cancel, and the check must then return false.
                MainFormFixture.WithDialog<RadMessageBoxForm>(f => { question = f; f.DialogResult = DialogResult.Cancel; }, () => ok = Globals.CheckDBVersion());
                Assert.False(ok);
                Assert.NotNull(question);
            }
            finally
            {
                QuickCalcSettings.Default.DbConnectionString = connection;
            }
            // Run after the restore, the check on the test database must return true again.
            Assert.True(Globals.CheckDBVersion());
        }

        [Fact]
        public void WithoutActivationTheStatusBarShowsTheDemo()
        {
            // Precondition: the test environment runs without activation, which is the only case
            // in which the demo text is expected.
            Assert.False(Globals.TheInstance.Activation.IsActivated);
            _main.Call("UpdateEverything");
            // StartsWith allows more text to follow the demo watermark in the label.
            Assert.StartsWith(Resources.Text_Watermark_DefaultDemo, _main.Field<RadLabelElement>("lStatusVersionInfo").Text);
        }

        [Fact]
        public void StartFallsBackToTheFirstCatalogueWhenTheLastOneIsGone()
        {
            // Keeps the current catalogue's id in the string form the setting stores, so it can be
            // put back.
            string last = _main.Data.CurrentCatalogue.ProjectID.ToString();
            try
            {
                // A fresh Guid names a catalogue that cannot exist, which forces the fallback.
                QuickCalcSettings.Default.LastUsedRootCatalogue = Guid.NewGuid().ToString();
                // the first as the database gives them now (loading one stores it again)
                var first = _main.Data.GetAllProjects(ProjectTypes.Catalogue).First().ProjectID;
                _main.Call("LoadLastUsedDBEntries");
                Assert.Equal(first, _main.Data.CurrentCatalogue.ProjectID);
            }
            finally
            {
                // Restoring the setting and reloading brings back the fixture's catalogue for
                // later tests; the assertion after the block checks this.
                QuickCalcSettings.Default.LastUsedRootCatalogue = last;
                _main.Call("LoadLastUsedDBEntries");
            }
            Assert.Equal(last, _main.Data.CurrentCatalogue.ProjectID.ToString());
        }

        [Fact]
        public void PropertiesWindowOpensOnceForANewProgramVersion()
        {
            var properties = _main.Field<ToolWindow>("winProperties");
            int old = QuickCalcSettings.Default.ConfigVersion;
            try
            {
                properties.Hide();
                // With a ConfigVersion of 0, the check must show the hidden properties window.
                QuickCalcSettings.Default.ConfigVersion = 0;
                _main.Call("CheckForUpdatedSettings");
                Assert.NotEqual(DockState.Hidden, properties.DockState);

                // Hidden again, the window must stay hidden on a second check, because the first
                // check raised ConfigVersion and saved it to the file, as SavedSettings confirms.
                properties.Hide();
                _main.Call("CheckForUpdatedSettings");
                Assert.Equal(DockState.Hidden, properties.DockState);
                Assert.True(MainFormFixture.SavedSettings().ConfigVersion > 0);
            }
            finally
            {
                // Restores the version and saves, because the check wrote a new one to the
                // settings file.
                QuickCalcSettings.Default.ConfigVersion = old;
                QuickCalcSettings.Default.Save();
                properties.Show();
            }
        }

        [Fact]
        public void AutoSaveSettingsFromTheSettingsPageSaveProjectAndCatalogueOnExit()
        {
            // Works through the settings page's own controls, so their change handlers write the
            // auto-save settings the way user input would.
            var settings = _main.Field<SettingsCtrl>("QCSettings");
            string dir = Path.Combine(Path.GetTempPath(), "qc-autosave-" + Guid.NewGuid());
            var old = Globals.TheInstance.QCAutoSaveSettings.SaveDirectory;
            try
            {
                Get<RadTextBox>(settings, "tbAutoSaveDirectory").Text = dir;
                // Unchecked and then checked, so the box raises a change even if it was already
                // checked.
                Get<RadCheckBox>(settings, "cbSaveOnExit").Checked = false;
                Get<RadCheckBox>(settings, "cbSaveOnExit").Checked = true;
                // The stored settings string must contain the new directory, checked by its last
                // path part.
                Assert.Contains(Path.GetFileName(dir), QuickCalcSettings.Default.AutoSaveSettings);

                // AutoSave, its nested Method enum and DoAutoSave are not public, so they are
                // reached by reflection; Single picks the DoAutoSave overload whose first
                // parameter is the enum.
                var autoSave = typeof(QuickCalcMainForm).Assembly.GetType("QuickCalc.AutoSave");
                var all = Enum.Parse(autoSave.GetNestedType("Method", BindingFlags.NonPublic), "All");
                autoSave.GetMethods(BindingFlags.Static | BindingFlags.NonPublic).Single(m => m.Name == "DoAutoSave" && m.GetParameters()[0].ParameterType.IsEnum)
                    .Invoke(null, new object[] { all, _main.Data, true });

                // Subfolders are searched too; the save must have produced at least one file with
                // each of the two extensions.
                var files = Directory.GetFiles(dir, "AutoSave-*", SearchOption.AllDirectories).Select(Path.GetExtension).ToList();
                Assert.Contains(".qpz", files);
                Assert.Contains(".qsz", files);
            }
            finally
            {
                // old may be null, and in that case the text box gets an empty string instead.
                Get<RadTextBox>(settings, "tbAutoSaveDirectory").Text = old ?? "";
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ExitAsksFirstAndItsSavedLayoutComesBackOnTheNextStart()
        {
            // A close requested by the user and not yet cancelled.
            var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // Answering No to the exit question must cancel the close, which keeps the window open
            // for the rest of the class.
            Answer(DialogResult.No, () => _main.Call("QuickCalcMainForm_FormClosing", null, closing));
            Assert.True(closing.Cancel);

            var dock = _main.Field<RadDock>("dockMain");
            var properties = _main.Field<ToolWindow>("winProperties");
            // Hidden before saving, so the saved layout differs from the default one.
            properties.Hide();
            try
            {
                _main.Call("SaveSettings", false);
                Assert.Equal(_main.Data.CurrentProject.ProjectID.ToString(), MainFormFixture.SavedSettings().LastUsedProject);
                // Shown again, so that only loading the saved layout can hide it.
                properties.Show();
                // as the next start's Load reads it
                dock.LoadFromXml(Globals.TheInstance.LayoutSaveFile);
                Assert.Equal(DockState.Hidden, _main.Field<ToolWindow>("winProperties").DockState);
            }
            finally
            {
                // Resetting the layout brings the properties window back for later tests, whatever
                // the assertions found.
                _main.Call("btResetUILayout_Click", null, null);
            }
        }

        [Fact]
        public void ClosingTheSettingsPageSavesAndAppliesTheSettings()
        {
            var settings = _main.Field<SettingsCtrl>("QCSettings");
            var priceBoxes = Get<RadCheckBox>(settings, "cbShowPriceBoxes");
            bool old = QuickCalcSettings.Default.MainFormShowPriceColums;
            try
            {
                // Flips the setting through the page's checkbox; closing the backstage view is the
                // step that saves it and applies it to the window.
                priceBoxes.Checked = !old;
                _main.Call("BackstageControl_BackstageViewClosed", null, EventArgs.Empty);
                Assert.Equal(!old, _main.Field<Control>("gbRootElementCosts").Visible);
                Assert.Equal(!old, MainFormFixture.SavedSettings().MainFormShowPriceColums);
            }
            finally
            {
                // Puts the checkbox back and closes the view again, so the old value is applied
                // and saved once more.
                priceBoxes.Checked = old;
                _main.Call("BackstageControl_BackstageViewClosed", null, EventArgs.Empty);
            }
        }

        [Fact]
        public void ThemeButtonsLoadAndKeepTheTheme()
        {
            _main.Call("btThemeBlue_Click", null, null);
            // The expected name is read from the window's own theme component rather than written
            // out.
            var blue = _main.Field<Telerik.WinControls.Themes.Office2010BlueTheme>("office2010BlueTheme").ThemeName;
            Assert.Equal(blue, ThemeResolutionService.ApplicationThemeName);
            Assert.Equal(blue, QuickCalcSettings.Default.ApplicationTheme);

            _main.Call("btThemeQC_Click", null, null);
            Assert.Equal("QuickCalcDark", ThemeResolutionService.ApplicationThemeName);
            Assert.Equal("QuickCalcDark", QuickCalcSettings.Default.ApplicationTheme);
            // the window menu lists each tool window once after every theme change
            var menu = _main.Field<RadSplitButtonElement>("btChooseVisibleWindows");
            // Single fails if a theme change added the menu item a second time.
            Assert.Single(menu.Items, i => "winProperties".Equals(i.Tag));
        }

        [Fact]
        public void LanguageIsSavedForTheNextStartWithoutRestartOrNotAtAllOnCancel()
        {
            string old = QuickCalcSettings.Default.ApplicationLanguage;
            try
            {
                // Answering No to the restart question saves the language for the next start
                // without asking for a restart.
                Answer(DialogResult.No, () => _main.Call("btLanguageGreek_Click", null, null));
                Assert.Equal("el-EL", MainFormFixture.SavedSettings().ApplicationLanguage);
                Assert.False(Globals.RestartRequest);

                // Cancel drops the change: the file still holds the language from the step before,
                // and the window stays open.
                Answer(DialogResult.Cancel, () => _main.Call("btLangaugeGerman_Click", null, null));
                Assert.Equal("el-EL", MainFormFixture.SavedSettings().ApplicationLanguage);
                Assert.True(_main.Form.Visible);
            }
            finally
            {
                // Restores and saves the original language, because the first step wrote a new one
                // to the file.
                QuickCalcSettings.Default.ApplicationLanguage = old;
                QuickCalcSettings.Default.Save();
            }
        }

        [Fact]
        public void ResetLayoutBringsBackClosedWindowsAndForgetsSplitSizes()
        {
            var win = _main.Field<ToolWindow>("winRootElements");
            win.Hide();
            // A split size string that is not empty, which the reset must clear.
            QuickCalcSettings.Default.SplitSizes = "{\"x\":\"1\"}";

            _main.Call("btResetUILayout_Click", null, null);

            Assert.NotEqual(DockState.Hidden, _main.Field<ToolWindow>("winRootElements").DockState);
            // The cleared value must reach the saved file, not only the in-memory settings.
            Assert.Equal("", MainFormFixture.SavedSettings().SplitSizes);
        }

        [Fact]
        public void WindowMenuHidesAndShowsAToolWindow()
        {
            var menu = _main.Field<RadSplitButtonElement>("btChooseVisibleWindows");
            // Each menu item carries the name of its tool window field in Tag, and the handler
            // works on the item passed as sender.
            var item = menu.Items.OfType<RadMenuItem>().First(i => "winDescriptionOverview".Equals(i.Tag));
            var win = _main.Field<ToolWindow>("winDescriptionOverview");

            // The first click hides the window and unchecks the item; the second click reverses
            // both, so the window ends in the state it started in.
            _main.Call("winVisibility_Click", item, EventArgs.Empty);
            Assert.Equal(DockState.Hidden, win.DockState);
            Assert.False(item.IsChecked);

            _main.Call("winVisibility_Click", item, EventArgs.Empty);
            Assert.NotEqual(DockState.Hidden, win.DockState);
            Assert.True(item.IsChecked);
        }

        [Fact]
        public void DebugButtonResetsTheCursor()
        {
            _main.Form.Cursor = Cursors.WaitCursor;
            _main.Call("radButtonElement10_Click", null, null);
            Assert.Equal(Cursors.Default, _main.Form.Cursor);
        }

        [Fact]
        public void RemoteSupportButtonStartsTheRemoteSupportProgram()
        {
            // Focuses the ribbon item and clicks it, as a user would.
            MainFormFixture.Click(_main.Field<RadItem>("btStartOnlineSupport"));

            // Mono runs it: its file shows in the command line of the process
            Process started = null;
            // Polls up to 50 times at 100 ms, about five seconds, for a process whose command line
            // names the support program.
            for (int i = 0; i < 50 && started == null; i++, System.Threading.Thread.Sleep(100))
                started = Process.GetProcesses().FirstOrDefault(p => CommandLine(p).Contains("TeamViewerQS_evviVan.exe"));
            Assert.NotNull(started);
            // Killed so that it does not outlive the test.
            started.Kill();
        }

        /// <summary>
        /// Reads a process's command line from the Linux /proc file system, where arguments are
        /// separated by zero bytes, which Contains ignores; a process that ended before the read
        /// gives an empty string, and the search moves on.
        /// </summary>
        private static string CommandLine(Process p)
        {
            try { return File.ReadAllText("/proc/" + p.Id + "/cmdline"); }
            catch (IOException) { return ""; }
        }

        [Fact]
        public void StatusBarLabelTogglesThePositionEditMode()
        {
            var label = _main.Field<RadLabelElement>("lPositionEditMode");
            bool old = _main.Data.PositionEditMode;
            try
            {
                // Clicking the label flips the data's mode and updates the label text.
                _main.Call("lPositionEditMode_Click", null, null);
                Assert.Equal(!old, _main.Data.PositionEditMode);
                // If old was true, the mode is now off, so the inactive text is expected, and the
                // other way round.
                Assert.Equal(old ? Resources.Text_PositionEditMode_Inctive : Resources.Text_PositionEditMode_Active, label.Text);
            }
            finally
            {
                // Setting the property back must also update the label, which the check after the
                // block proves.
                _main.Data.PositionEditMode = old;
            }
            Assert.Equal(old ? Resources.Text_PositionEditMode_Active : Resources.Text_PositionEditMode_Inctive, label.Text);
        }

        /// <summary>
        /// Unlike the fixture's helpers, this answers every visible modal form on each tick with
        /// the same result and keeps running until action returns; prepare runs on each dialog
        /// while it is still open, before its result is set.
        /// </summary>
        private static void AnswerEveryDialog(DialogResult result, Action<Form> prepare, Action action)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a copy first, because setting DialogResult closes a form and
                    // changes OpenForms during the loop.
                    foreach (var dlg in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        prepare(dlg);
                        dlg.DialogResult = result;
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Calls a panel's non-public mouse handler directly with a left-button event, so a drag
        /// runs without a real mouse; the press counts one click, and moves and the release count
        /// none.
        /// </summary>
        private static void Mouse(Control panel, string what, Point at) =>
            panel.GetType().GetMethod(what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.Left, what == "OnMouseDown" ? 1 : 0, at.X, at.Y, 0) });

        [Fact]
        public void CatalogueElementDraggedOntoTheProjectBecomesAProjectElement()
        {
            // the licence page the start opens covers the windows until it is closed
            var backstage = _main.Field<RadRibbonBarBackstageView>("qcBackStage");
            // Hidden so that the grids, not the licence page, lie under the mouse points.
            if (backstage.IsShown) backstage.HidePopup();
            string name = "Door " + Guid.NewGuid();
            // The group id is "D" plus the last digit of the current second; at second 37, for
            // example, it is "D7".
            var group = new ElementGroup { ElementGroupID = "D" + DateTime.Now.Second % 10, Description = "Doors" };
            group.SetProject(_main.Data.CurrentProject);
            _main.Data.AddEntityToDb(group);
            var ele = AddElement(_main.Data.CurrentCatalogue, name);
            // A second catalogue element, selected before the drag, shows that the pressed row is
            // what gets moved, not the earlier selection.
            var selected = AddElement(_main.Data.CurrentCatalogue, "Window " + Guid.NewGuid());
            _main.Call("LoadLastUsedDBEntries");
            Application.DoEvents();

            var source = _main.Field<RadGridView>("gvCatalogueElements");
            var target = _main.Field<RadGridView>("gvProjectElements");
            var row = source.Rows.First(r => (r.DataBoundItem as Element)?.ElementID == ele.ElementID);
            // another element is selected; the press on the dragged one selects it
            source.CurrentRow = source.Rows.First(r => (r.DataBoundItem as Element)?.ElementID == selected.ElementID);
            source.CurrentRow.IsSelected = true;
            // Scrolled into view and laid out, so the row has a visual row element; VisualRows
            // holds only rows on screen.
            source.TableElement.EnsureRowVisible(row);
            Application.DoEvents();
            var rowElement = source.TableElement.VisualRows.First(r => r.RowInfo == row);
            // The panel type is not public, so both panels are found by their type name.
            Control panel = source.Controls.Cast<Control>().First(c => c.GetType().Name == "GridViewPanel");
            Control targetPanel = target.Controls.Cast<Control>().First(c => c.GetType().Name == "GridViewPanel");
            // The press lands 60 pixels into the row, at half its height.
            var from = new Point(rowElement.Bounds.X + 60, rowElement.Bounds.Y + rowElement.Bounds.Height / 2);
            // The drop point is the bottom middle of the target panel, converted through screen
            // coordinates into the source grid's, because every mouse event goes to the source
            // panel.
            var to = source.PointToClient(targetPanel.PointToScreen(new Point(targetPanel.Width / 2, targetPanel.Height - 5)));

            AnswerEveryDialog(DialogResult.OK, dlg =>
            {
                // the user picks the project's group
                if (dlg is QuickCalc.EntityEditDlg_ElementGroup groups)
                    groups.SelectedEntity = _main.Data.CurrentProject.ElementGroups.First(g => g.ElementGroupID == group.ElementGroupID);
            }, () =>
            {
                // Press, a short move, a move onto the target and release, in the order a drag by
                // hand sends them.
                Mouse(panel, "OnMouseDown", from);
                Mouse(panel, "OnMouseMove", new Point(from.X + 20, from.Y + 20));
                Mouse(panel, "OnMouseMove", to);
                Mouse(panel, "OnMouseUp", to);
            });

            // The dragged element must now be in the project and its grid, and the element
            // selected earlier must not be.
            Assert.Contains(_main.Data.CurrentProject.Elements, e => e.Name == name);
            Assert.DoesNotContain(_main.Data.CurrentProject.Elements, e => e.Name == selected.Name);
            Assert.Contains(target.Rows, r => (r.DataBoundItem as Element)?.Name == name);
        }

        [Fact]
        public void F4TakesTheFactorOfThePositionAbove()
        {
            var prj = _main.Data.CurrentProject;
            var ele = AddElement(prj, "Column " + Guid.NewGuid());
            // Two links with factors 2.5 and 7.0; SortIndex is the factor cut to an int, 2 and 7,
            // so the 2.5 link comes first.
            foreach (var factor in new[] { 2.5, 7.0 })
            {
                var position = new Position { PositionNumber = "F4-" + factor, Name = "Concrete" };
                position.SetProject(prj);
                _main.Data.AddEntityToDb(position);
                var link = new ElementHasPosition { Factor = factor, FactorString = factor.ToString(), SortIndex = (int)factor };
                link.SetProject(prj);
                link.SetElement(ele);
                link.SetPosition(position);
                _main.Data.AddEntityToDb(link);
            }
            _main.Call("LoadLastUsedDBEntries");
            var elements = _main.Field<RadGridView>("gvProjectElements");
            // Selecting the element fills the positions grid, and DoEvents lets it rebind.
            elements.CurrentRow = elements.Rows.First(r => (r.DataBoundItem as Element)?.ElementID == ele.ElementID);
            Application.DoEvents();
            var positions = _main.Field<RadGridView>("gvProjectElementPositions");
            Assert.Equal(2, positions.ChildRows.Count);
            // The second row, the link with factor 7.0, is the one F4 changes.
            positions.CurrentRow = positions.ChildRows[1];
            Application.DoEvents();

            _main.Call("gvProjectElementPositions_KeyUp", positions, new KeyEventArgs(Keys.F4));

            var changed = (ElementHasPosition)positions.ChildRows[1].DataBoundItem;
            // After F4 the second link must hold the first link's factor, 2.5.
            Assert.Equal(((ElementHasPosition)positions.ChildRows[0].DataBoundItem).Factor, changed.Factor);
        }

        [Fact]
        public void CatalogueElementGridOpensItsOwnContextMenu()
        {
            var grid = _main.Field<RadGridView>("gvCatalogueElements");
            // A cell of the first column on a row element with no row data, which is enough to
            // raise the event the way the grid does.
            var cell = new GridDataCellElement(grid.Columns[0], new GridDataRowElement(null));
            var e = new ContextMenuOpeningEventArgs(cell, new RadDropDownMenu());

            _main.Call("GvCatalogueElements_ContextMenuOpening", grid, e);

            // The handler must replace the offered menu with the catalogue element menu, with the
            // attributes item enabled.
            Assert.Same(_main.Field<RadContextMenu>("cmCatalogueElements").DropDown, e.ContextMenu);
            Assert.Contains(e.ContextMenu.Items, i => i.Text == _main.Field<RadItem>("miRootElementAttributes").Text && i.Enabled);
        }
    }
}
