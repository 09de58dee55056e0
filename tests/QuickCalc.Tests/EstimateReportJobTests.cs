/*
 * Runs the main window's estimate list, constraints, notes, check list, report preview, print
 * settings, variables, conditions, filters, and import and export paths through a MainFormFixture.
 * Private handlers are invoked by name and each dialog that opens is answered. Tests that need
 * data first add an element with one linked position through AddElementWithPosition. Each dialog
 * is handled by WithDialog or AnswerAll, which pair an action on the opened form with the action
 * that opens it. Results are then read back through a new edit context, and settings or window
 * state a test changes are restored in finally blocks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QCDatabase.Entities;
using QuickCalc.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Xunit;
using static QuickCalc.Tests.MainFormFixture;

namespace QuickCalc.Tests
{
    /// <summary>The estimate, its side windows, the reports and the exports, as the main window opens them.</summary>
    [Collection("MainForm")]
    public class EstimateReportJobTests : IClassFixture<MainFormFixture>
    {
        /// <summary>
        /// The fixture gives the tests named handler calls (Call), named field reads (Field) and
        /// the loaded data (Data). xUnit hands this class one fixture instance, so all its tests
        /// work on the same window and see state left by earlier tests.
        /// </summary>
        private readonly MainFormFixture _main;

        /// <summary>
        /// xUnit injects the class fixture here. The "MainForm" collection keeps these tests from
        /// running in parallel with other classes in that collection.
        /// </summary>
        public EstimateReportJobTests(MainFormFixture main) => _main = main;

        /// <summary>A click on a button of the backstage, which is not on screen.</summary>
        private void ClickInSettings(string button) =>
            typeof(SettingsCtrl).GetMethod(button + "_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(_main.Field<SettingsCtrl>("QCSettings"), new object[] { null, EventArgs.Empty });

        /// <summary>Closes the message boxes the action shows and returns their captions.</summary>
        private static string MessagesOf(Action action)
        {
            // Each closed box appends its caption and a semicolon. Boxes titled A and B give
            // "A;B;", and no box leaves the string empty. A result of Title_Info + ";" therefore
            // means exactly one box with that caption.
            string captions = "";
            // The handler closes each box as it is handed over, so the action that raised it can
            // continue.
            AnswerAll<RadMessageBoxForm>(box =>
            {
                captions += box.Text + ";";
                box.Close();
            }, action);
            return captions;
        }

        /// <summary>An element with one position (without building step) in the window's project.</summary>
        private Element AddElementWithPosition(string number)
        {
            // The new rows go into the window's current project, so every test adds to the same
            // loaded project.
            var data = _main.Data;
            var project = data.CurrentProject;
            // The names carry the passed number, so "0201" gives an element "Wall 0201" and a
            // position "Brick 0201" that tests can find again by number. The element is stored
            // with factor 2.
            var element = new Element(project) { NameColumn = "Wall " + number, Factor = 2 };
            // Element, position and link are each tied to the current project before they are
            // stored.
            element.SetProject(project);
            data.AddEntityToDb(element);
            var position = new Position { PositionNumber = number, Name = "Brick " + number };
            position.SetProject(project);
            data.AddEntityToDb(position);
            // The link is built only after the element and the position are stored, and is given
            // both of them before it is stored in turn. Its own factor is 3.
            var link = new ElementHasPosition { Factor = 3 };
            link.SetProject(project);
            link.SetElement(element);
            link.SetPosition(position);
            data.AddEntityToDb(link);
            // The project is reloaded and the element is looked up by ElementID in the reloaded
            // lists. Callers therefore get the instance the project and its grids hold, not the
            // object built above.
            data.LoadProject(project.ProjectID);
            return data.CurrentProject.Elements.Single(e => e.ElementID == element.ElementID);
        }

        [Fact]
        public void EstimateListsThePositionsAndLeadsToTheirElements()
        {
            // Number 0201 is added so the estimate has a known position to list and select.
            var element = AddElementWithPosition("0201");
            // The modal setting is saved and forced on, so the estimate dialog opens modally
            // inside WithDialog. The finally block puts the old value back for later tests.
            bool modal = QuickCalcSettings.Default.LVDialogOpenModal;
            QuickCalcSettings.Default.LVDialogOpenModal = true;
            try
            {
                // listed is filled inside the dialog handler and checked only after the dialog has
                // gone.
                string listed = null;
                MainFormFixture.WithDialog<LVDlg>(dlg =>
                {
                    var list = Find<RadGridView>(dlg, "gvLV");
                    // The position numbers of all rows are joined with "|", so the later Contains
                    // checks that 0201 is among them.
                    listed = string.Join("|", list.Rows.Select(r => r.Cells["LBPosNumber"].Value));
                    // the position's elements, one of them picked by a double click: it is selected in the main window
                    list.CurrentRow = list.Rows.First(r => (string)r.Cells["LBPosNumber"].Value == "0201");
                    // btEstimatesShowPositionInfo opens the element details list for the current
                    // row. Its private double-click handler is then invoked with null sender and
                    // args, standing in for a double click on the current element.
                    MainFormFixture.WithDialog<ElementDetailsListDlg>(details =>
                        typeof(ElementDetailsListDlg).GetMethod("GvElements_CellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(details, new object[] { null, null }),
                        () => Click(dlg, "btEstimatesShowPositionInfo"));
                    // The estimate is closed only if it is still visible after the double click.
                    if (dlg.Visible) dlg.Close();
                }, () => _main.Call("btOpenEstimate_Click", null, null));

                // Any listed text containing "0201" passes, since the numbers are joined into one
                // string.
                Assert.Contains("0201", listed);
                // Every position of the project must have a building step row once the estimate
                // has opened, including the new one, which was stored without one.
                Assert.All(_main.Data.CurrentProject.Positions, p => Assert.NotNull(p.BuildingStepRow));
                // Assert.Same compares instances, so the main grid's current item must be the
                // exact element returned by AddElementWithPosition.
                Assert.Same(element, _main.Field<RadGridView>("gvProjectElements").CurrentRow.DataBoundItem);
            }
            finally
            {
                QuickCalcSettings.Default.LVDialogOpenModal = modal;
            }
        }

        [Fact]
        public void ConstraintsSwitchedOnInTheDialogShowInTheWindow()
        {
            // The ribbon check box is read before the dialog opens and cleared in finally, so
            // later tests start with constraints off in the window.
            var active = _main.Field<RadCheckBoxElement>("cbProjectContraintsActive");
            try
            {
                MainFormFixture.WithDialog<ConstraintsDlg>(dlg =>
                {
                    // Switching the box on and confirming with OK is the only change made in the
                    // dialog.
                    Find<RadCheckBox>(dlg, "cbConstraintsActive").Checked = true;
                    Click(dlg, "btOK");
                }, () => _main.Call("btPrjConstraintsRibbonBar_Click", null, null));

                // The window's check box must follow the dialog.
                Assert.True(active.Checked);
                // The project is found by ID in a new edit context, so ConstraintsActive is
                // checked as stored, not as cached on the loaded project.
                using (var db = _main.Data.GetNewEditContext(true, false))
                    Assert.True(db.Projects.Find(_main.Data.CurrentProject.ProjectID).ConstraintsActive);
            }
            finally
            {
                active.Checked = false;
            }
        }

        [Fact]
        public void NotesAndCheckListWindowsToggle()
        {
            // The first call of each handler opens its window.
            _main.Call("btOpenNotes_Click", null, null);
            _main.Call("btOpenCheckList_Click", null, null);
            // Both windows are read from the main window's private fields, so the same instances
            // can be checked after the second calls.
            var notes = _main.Field<NotesDlg>("_noteDialog");
            var checkList = _main.Field<CheckListDlg>("_chkListDlg");
            Assert.True(notes.Visible);
            Assert.True(checkList.Visible);

            // btAdd adds a check list item to the current project.
            Click(checkList, "btAdd");
            // The new item's Subject must equal the check list window's Text.
            Assert.Contains(_main.Data.CurrentProject.CheckListItems, c => c.Subject == checkList.Text);

            // Calling the same handlers again hides both windows, as the Visible asserts check.
            _main.Call("btOpenNotes_Click", null, null);
            _main.Call("btOpenCheckList_Click", null, null);
            Assert.False(notes.Visible);
            Assert.False(checkList.Visible);
        }

        [Fact]
        public void CheckListDeleteRemovesTheSelectedItem()
        {
            // The check list is opened by its toggle handler; the call after the delete hides it
            // again.
            _main.Call("btOpenCheckList_Click", null, null);
            var checkList = _main.Field<CheckListDlg>("_chkListDlg");
            var grid = Find<RadGridView>(checkList, "gvCheckList");
            // Three items are added. After each add, the ID is taken from the grid's current row,
            // which holds the new item.
            var added = Enumerable.Range(0, 3).Select(i =>
            {
                Click(checkList, "btAdd");
                return ((CheckListItem)grid.CurrentRow.DataBoundItem).CheckListItemID;
            }).ToList();

            // The first of the three is made current, so the delete acts on it.
            grid.CurrentRow = grid.Rows.Single(r => ((CheckListItem)r.DataBoundItem).CheckListItemID == added[0]);
            // The confirmation box is answered with its Yes button.
            AnswerAll<RadMessageBoxForm>(box => Click(box, "radMessageBoxButtonYes"), () => Click(checkList, "btDelete"));
            _main.Call("btOpenCheckList_Click", null, null);

            // Both sides are sorted because the query returns rows in no fixed order. Of the three
            // IDs only added[1] and added[2] may still be stored.
            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Equal(added.Skip(1).OrderBy(id => id), db.CheckListItems.Where(c => added.Contains(c.CheckListItemID)).Select(c => c.CheckListItemID).ToList().OrderBy(id => id));
            // The grid itself must no longer list the deleted item.
            Assert.DoesNotContain(grid.Rows, r => ((CheckListItem)r.DataBoundItem).CheckListItemID == added[0]);
        }

        [Fact]
        public void ReportPreviewTakesWatermarkAndStyles()
        {
            // The stored watermark definition is saved, because the editor changes it; finally
            // puts it back.
            string watermark = QuickCalcSettings.Default.WatermarkDefinition;
            string text = null, styleID = null;
            // text, styleID and mark are captured inside the nested dialogs and asserted after all
            // of them have closed.
            Telerik.Reporting.TextWatermark mark = null;
            try
            {
                MainFormFixture.WithDialog<PreviewDlg>(dlg =>
                {
                    // The overview report is loaded and refreshed before the viewer text is read,
                    // which must contain the project name.
                    dlg.LoadReport("Project_Overview.trdx");
                    Click(dlg, "btRefreshReport");
                    text = dlg.qcReportViewer.Text;

                    MainFormFixture.WithDialog<WatermarkEditDlg>(edit =>
                    {
                        // A text watermark "DRAFT" is chosen in the editor and confirmed with OK.
                        Find<RadRadioButton>(edit, "rbText").IsChecked = true;
                        Find<RadTextBoxControl>(edit, "tbText").Text = "DRAFT";
                        Click(edit, "btOK");
                    }, () => Click(dlg, "btEditWatermark"));
                    // Checking cbWatermark applies the watermark to the active report. Single then
                    // demands exactly one TextWatermark in its page settings.
                    Find<RadCheckBox>(dlg, "cbWatermark").Checked = true;
                    mark = dlg.ActiveReport.Report.PageSettings.Watermarks.OfType<Telerik.Reporting.TextWatermark>().Single();

                    MainFormFixture.WithDialog<PrintSettingsDlg>(styles =>
                    {
                        // The first style in the list is picked, and its ID is kept so it can be
                        // found in the database later.
                        var list = Find<RadListControl>(styles, "ddStyles");
                        list.SelectedIndex = 0;
                        styleID = ((PrintStyle)list.SelectedItem.DataBoundItem).PrintStyleID;
                        // The colour is set to Navy. After OK, the stored StyleString of that
                        // style must parse back to Navy through StringToReportStyle.
                        Find<RadColorBox>(styles, "cbColor").Value = System.Drawing.Color.Navy;
                        Click(styles, "btOK");
                    }, () => Click(dlg, "btPrintStyles"));
                    dlg.Close();
                }, () => _main.Call("btOpenReports_Click", null, null));
            }
            finally
            {
                // Restored even when a dialog step throws.
                QuickCalcSettings.Default.WatermarkDefinition = watermark;
            }

            Assert.Contains(_main.Data.CurrentProject.Name, text);
            Assert.Equal("DRAFT", mark.Text);
            // AsEnumerable moves the match on PrintStyleID into memory before Single is applied.
            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Equal(System.Drawing.Color.Navy, QCReportHelper.StringToReportStyle(db.PrintStyles.AsEnumerable().Single(p => p.PrintStyleID == styleID).StyleString).Color);
        }

        /// <summary>The watermark editor opens without a preview when the stored picture is a file that is no image.</summary>
        [Fact]
        public void WatermarkEditorOpensWhenItsPictureIsNoImage()
        {
            // GetTempFileName creates an empty file, which then gets plain text, so the path
            // points at an existing file that is not an image.
            string watermark = QuickCalcSettings.Default.WatermarkDefinition, file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(file, "not an image");
            try
            {
                // The current definition is rebuilt with text off and the picture path set to that
                // file, then written back as XML. The editor built next starts from it.
                QuickCalcSettings.Default.WatermarkDefinition = new WaterMark(watermark) { UseText = false, PicturePath = file }.SaveToXML();
                // The editor is only constructed, never shown. The path box must show the file,
                // and no picture may be loaded into pbPicture.
                using (var edit = new WatermarkEditDlg())
                {
                    Assert.Equal(file, Find<RadTextBoxControl>(edit, "tbPicturePath").Text);
                    Assert.Null(Find<PictureBox>(edit, "pbPicture").Image);
                }
            }
            finally
            {
                // The setting is restored and the temporary file deleted whether or not the
                // asserts passed.
                QuickCalcSettings.Default.WatermarkDefinition = watermark;
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void PrintAttributesAreStoredWithTheProject()
        {
            // The print attributes dialog is opened from the backstage by reflection, through
            // ClickInSettings.
            MainFormFixture.WithDialog<PrintAttributesDlg>(dlg =>
            {
                var grid = Find<RadGridView>(dlg, "gvParameters");
                // The first parameter row of type String is made current, so the typed value goes
                // to that parameter.
                grid.CurrentRow = grid.Rows.First(r => ((PrintParameter)r.DataBoundItem).ParameterType == ProjectAttributeType.String);
                Find<RadTextBox>(dlg, "edValueString").Text = "Jane Roe";
                // Closing the dialog is the only step after typing. The stored value is then
                // checked among the current project's parameters.
                dlg.Close();
            }, () => ClickInSettings("btOpenPrintAttributes"));

            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Contains(db.PrintParameters.Where(p => p.ProjectID == _main.Data.CurrentProject.ProjectID), p => p.Value == "Jane Roe");
        }

        [Fact]
        public void PrintStylesOpenFromTheSettings()
        {
            // -1 stays if the handler never runs, which no item count can equal.
            int listed = -1;
            MainFormFixture.WithDialog<PrintSettingsDlg>(dlg =>
            {
                listed = Find<RadListControl>(dlg, "ddStyles").Items.Count;
                dlg.Close();
            }, () => ClickInSettings("btOpenPrintStyles"));

            // The list must show as many styles as the data holds.
            Assert.Equal(_main.Data.PrintStyles.Count, listed);
        }

        [Fact]
        public void ValueFormulaRelationRecalculatesThePrices()
        {
            // The new element's only link gives the position to change.
            var position = AddElementWithPosition("0601").ElementPositions.Single().Position;
            // The factor string "2*5" evaluates to 10 while PriceOther is set to 1, so a
            // recalculation from the string shows up as a stored 10.
            position.PriceOtherFactorString = "2*5";
            position.PriceOther = 1;
            _main.Data.UpdateEntityInDb(position);

            // Confirming the relation dialog with OK starts the recalculation.
            MainFormFixture.WithDialog<CalcStringValueRelationDlg>(dlg => Click(dlg, "btOK"),
                () => _main.Call("btChangeValueCalcStringRelationShip_Click", null, null));

            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Equal(10, db.Positions.Where(p => p.ProjectID == position.ProjectID).AsEnumerable().Single(p => p.PositionID == position.PositionID).PriceOther);
        }

        [Fact]
        public void ConditionAddedToAnElementPositionIsStored()
        {
            // Element variable H with value 3 is added for position 0701.
            var link = EditConditions("0701", new Variable { VariableName = "H", Value = 3 }, (dlg, variable) =>
            {
                // The first variable of the dropdown is added as a condition. UseConditions on the
                // link must then be stored true.
                Find<RadDropDownList>(dlg, "ddVariable").SelectedIndex = 0;
                Click(dlg, "btAddCondition");
            });

            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.True(db.ElementPositions.Where(ep => ep.ProjectID == link.ProjectID).AsEnumerable().Single(ep => ep.ElementHasPositionID == link.ElementHasPositionID).UseConditions);
        }

        /// <summary>A condition on a variable whose formula has an equals sign in its comment is stored as written.</summary>
        [Fact]
        public void ConditionOnAVariableWithAnEqualsSignInItsFormulaIsStored()
        {
            // as a double click on the variable adds it
            var link = EditConditions("0702", new Variable { VariableName = "H", Value = 3, ValueString = "3 [H = 3 m]" },
                (dlg, variable) => Find<QCDatabase.Controls.VarConditionsCtrl>(dlg, "varCondCtrl").AddCondition(variable));

            // The stored Conditions must end with "|3 [H = 3 m]|H". The value string is kept
            // whole, including its equals sign, and is followed by the variable name.
            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.EndsWith("|3 [H = 3 m]|H", db.ElementPositions.Where(ep => ep.ProjectID == link.ProjectID).AsEnumerable().Single(ep => ep.ElementHasPositionID == link.ElementHasPositionID).Conditions);
        }

        /// <summary>With no project loaded, the estimate and its constraints don't open.</summary>
        [Fact]
        public void EstimateAndConstraintsStayClosedWithoutAProject()
        {
            // The ID is kept so that finally can load the project again, since the other tests
            // need a loaded project.
            var id = _main.Data.CurrentProject.ProjectID;
            _main.Data.UnloadCurrentProject();
            try
            {
                // The filter passes only LVDlg and ConstraintsDlg forms to the close handler. Both
                // handlers run while no project is loaded.
                AnswerAll<Form>(f => f.Close(), () =>
                {
                    _main.Call("btOpenEstimate_Click", null, null);
                    _main.Call("btConstrainEstimate_Click", null, null);
                }, f => f is LVDlg || f is ConstraintsDlg);
            }
            finally
            {
                // Reloading restores the state the other tests expect.
                _main.Data.LoadProject(id);
            }
        }

        /// <summary>Selecting a yes/no condition shows its value and stores nothing.</summary>
        [Fact]
        public void SelectingAYesNoConditionChangesNothing()
        {
            // -1 means the handler never ran. It is set to 0 only right before counting starts.
            int changes = -1;
            // A yes/no element variable that is on is added for position 0703.
            EditConditions("0703", new Variable { VariableName = "Lift", IsBooleanVariable = true, ValueBoolean = true }, (dlg, variable) =>
            {
                var conditions = Find<QCDatabase.Controls.VarConditionsCtrl>(dlg, "varCondCtrl");
                // Adding the condition makes its row the grid's current row, which is saved for
                // re-selection below.
                conditions.AddCondition(variable);
                var grid = Find<RadGridView>(conditions, "gvConditions");
                var row = grid.CurrentRow;
                // The selection is cleared and the radio buttons set to false. Re-selecting the
                // row must then set them back from the variable's true value.
                grid.ClearSelection();
                Find<RadRadioButton>(conditions, "rbBooleanFalse").IsChecked = true;
                Find<RadRadioButton>(conditions, "rbBooleanTrue").IsChecked = false;
                changes = 0;
                // Only data changes raised between subscribing and unsubscribing are counted. That
                // span holds just the row re-selection.
                QCDatabase.QCCurrentData.DataChanged count = (s, e) => changes++;
                _main.Data.OnDataChanged += count;
                grid.CurrentRow = row;
                _main.Data.OnDataChanged -= count;
                // The true button must show the value again, while changes stays 0.
                Assert.True(Find<RadRadioButton>(conditions, "rbBooleanTrue").IsChecked);
            });

            Assert.Equal(0, changes);
        }

        // A new element with one position and the element variable, the element chosen elsewhere and its
        // position clicked in the element's positions; the conditions dialog of the position's property
        // grid, where add runs before it is closed. Gives the element's position.
        private ElementHasPosition EditConditions(string positionNumber, Variable variable, Action<QCDatabase.Dialogs.VarConditionsDlg, Variable> add)
        {
            // The variable is tied to the project and to the element, added to the project's
            // in-memory list and stored. RefreshVariableList then makes the element list it.
            var element = AddElementWithPosition(positionNumber);
            variable.SetProject(_main.Data.CurrentProject);
            variable.SetParentItem(element);
            _main.Data.CurrentProject.Variables.Add(variable);
            _main.Data.AddEntityToDb(variable);
            element.RefreshVariableList();
            var link = element.ElementPositions.Single();
            // The selection request makes the element current in the main window, so its positions
            // fill gvProjectElementPositions.
            _main.Call("OnExternalSelectionRequest", null, new QCDatabase.QCSelectionEventArgs(new System.Collections.Generic.List<QCDatabase.QCDbItem> { element }));
            var positions = _main.Field<RadGridView>("gvProjectElementPositions");
            // The grid is focused and its row for the link made current. Its SelectionChanged
            // handler is then invoked directly, so the properties control shows the link.
            positions.Focus();
            positions.CurrentRow = positions.Rows.Single(r => r.DataBoundItem == link);
            _main.Call("gvProjectElementPositions_SelectionChanged", positions, EventArgs.Empty);
            var grid = Find<RadPropertyGrid>(_main.Field<ElementCtrl>("elePropCtrl"), "pgElement");
            // The Conditions property is put into edit mode, and BeginEdit must succeed.
            grid.SelectedGridItem = grid.Items["Conditions"];
            Assert.True(grid.BeginEdit());
            // The editor's button named "defaultButton" is found under the third child of the
            // editor element. That path depends on the property grid's editor layout.
            var select = ((RadElement)grid.ActiveEditor.EditorElement).Children[2].Children.OfType<RadButtonElement>().Single(b => b.Name == "defaultButton");

            // Clicking that button opens the conditions dialog. add runs in it before btClose
            // closes it.
            MainFormFixture.WithDialog<QCDatabase.Dialogs.VarConditionsDlg>(dlg =>
            {
                add(dlg, variable);
                Click(dlg, "btClose");
            }, () => select.PerformClick());
            // The link is returned so callers can look it up by project and ElementHasPositionID.
            return link;
        }

        [Fact]
        public void FilterShowsOnlyTheElementsPositions()
        {
            // Position 0301 is the one the filter must show.
            var element = AddElementWithPosition("0301");
            var grid = _main.Field<RadGridView>("gvProjectElements");
            // The command reads the element grid from the Tag of the menu item it gets as sender.
            var item = new RadMenuItem { Tag = grid };
            // Only the new element's row stays selected, so the filter is built from its single
            // position.
            foreach (var row in grid.Rows)
                row.IsSelected = row.DataBoundItem == element;

            _main.Call("cmd_FilterElementPositionsInPositionTable", item, null);

            // The catalogue grid must hold exactly one composite filter with one descriptor, and
            // its value must be the number 0301.
            var filter = (CompositeFilterDescriptor)_main.Field<RadGridView>("gvCataloguePositions").FilterDescriptors.Single();
            Assert.Equal("0301", filter.FilterDescriptors.Cast<FilterDescriptor>().Single().Value);
        }
    
        [Fact]
        public void ExcelExportOfTheEstimateIsRefusedInTheDemo()
        {
            AddElementWithPosition("0801");
            // The estimate opens here without WithDialog and is read from the lvDlg field. finally
            // only hides it.
            _main.Call("btOpenEstimate_Click", null, null);
            var lv = _main.Field<LVDlg>("lvDlg");
            try
            {
                Assert.True(lv.Visible);
                // The export click must show exactly one box titled Title_Info, and no file dialog
                // may be left open afterwards.
                string shown = MessagesOf(() => Click(lv, "btExportLV"));

                Assert.Equal(Resources.Title_Info + ";", shown);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FileDialog || f.GetType().Name.Contains("FileDialog"));
            }
            finally
            {
                lv.Hide();
            }
        }

        [Fact]
        public void ProjectExportIsRefusedInTheDemo()
        {
            string shown = null;
            MainFormFixture.WithDialog<ProjectManagementDlg>(dlg =>
            {
                // The project export must also end with exactly one Title_Info box, caught while
                // the project dialog is open.
                shown = MessagesOf(() => Click(dlg, "btExport"));
                dlg.Close();
            }, () => _main.Call("btManagePrjCat_Click", null, null));

            Assert.Equal(Resources.Title_Info + ";", shown);
        }

        [Fact]
        public void VariableAddedInTheDialogBelongsToTheProject()
        {
            // A random six-character hex suffix keeps the name unique between runs, because the
            // check finds the variable by name.
            string name = "V" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The queue hands out the inputs in opening order: the new name first, then "Height".
            var inputs = new System.Collections.Generic.Queue<string>(new[] { name, "Height" });
            // Three nested layers: the variables dialog opens, and its private btAddVar menu item
            // is clicked by reflection. The calculation dialog and the two input dialogs that
            // follow are answered by the outer handlers.
            AnswerAll<InputDialog>(input =>
            {
                Find<Control>(input, "tbValue").Text = inputs.Dequeue();
                Click(input, "btOK");
            }, () => AnswerAll<CalcMassDlg>(calc =>
            {
                // The value formula "2*3" must be stored as Value 6.
                Find<Control>(calc, "tbCalcString").Text = "2*3";
                ((IButtonControl)Find<Control>(calc, "btOK")).PerformClick();
            }, () => MainFormFixture.WithDialog<VariablesDlg>(dlg =>
            {
                var vars = Find<VarMgmtCtrl>(dlg, "varCtrl");
                ((RadMenuItem)typeof(VarMgmtCtrl).GetField("btAddVar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(vars)).PerformClick();
                Click(dlg, "btClose");
            }, () => _main.Call("btEditVariables_Click", null, null))));

            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Equal(6, db.Variables.Where(v => v.ProjectID == _main.Data.CurrentProject.ProjectID).AsEnumerable().Single(v => v.VariableName == name).Value);
        }

        /// <summary>A project yes/no variable switched off in the variables window stores 0, and the elements whose formula uses it are recalculated.</summary>
        [Fact]
        public void ProjectYesNoVariableSwitchedOffStoresZeroAndRecalculatesItsElements()
        {
            // Position 1001 gives the element whose factor formula is tested.
            var element = AddElementWithPosition("1001");
            var project = _main.Data.CurrentProject;
            // One suffix names both variables, for example N1a2b3c and B1a2b3c, so the database
            // lookups by name match only this run.
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 6), number = "N" + suffix, flag = "B" + suffix;
            // A number variable with value 5 and a yes/no variable that is on with Value 1 are
            // added at project level.
            foreach (var variable in new[] { new Variable { VariableName = number, Value = 5, ValueString = "5" }, new Variable { VariableName = flag, IsBooleanVariable = true, ValueBoolean = true, Value = 1, ValueString = "1" } })
            {
                variable.SetProject(project);
                variable.SetParentItem(project);
                project.Variables.Add(variable);
                _main.Data.AddEntityToDb(variable);
            }
            // The factor "2*{flag}" gives 2 while the flag is on. Once it is off, the stored
            // factor must be 2*0 = 0.
            element.FactorString = "2*{" + flag + "}";
            element.CalculateFactor();

            MainFormFixture.WithDialog<VariablesDlg>(dlg =>
            {
                var vars = Find<VarMgmtCtrl>(dlg, "varCtrl");
                // a number variable chosen first fills the value box
                vars.SelectVar(number);
                // EditCurrentVariable acts on the last selected variable, the flag. The asserts
                // expect it stored off with Value 0.
                vars.SelectVar(flag);
                vars.EditCurrentVariable();
                Click(dlg, "btClose");
            }, () => _main.Call("btEditVariables_Click", null, null));

            using (var db = _main.Data.GetNewEditContext(true, false))
            {
                Assert.Equal(0, db.Variables.Where(v => v.ProjectID == project.ProjectID).AsEnumerable().Single(v => v.VariableName == flag).Value);
                Assert.Equal(0, db.Elements.Where(e => e.ProjectID == project.ProjectID).AsEnumerable().Single(e => e.ElementID == element.ElementID).Factor);
            }
        }

        /// <summary>An element's yes/no variable switched on switches the others of its category off, to the value 0.</summary>
        [Fact]
        public void ElementYesNoVariableSwitchedOnSwitchesTheOthersOfItsCategoryOff()
        {
            // Position 1101 gives the element that owns both variables.
            var element = AddElementWithPosition("1101");
            // Two yes/no variables share category "Roof": Flat is off and Pitched is on.
            foreach (var (name, on) in new[] { ("Flat", false), ("Pitched", true) })
            {
                var variable = new Variable { VariableName = name, Category = "Roof", IsBooleanVariable = true, ValueBoolean = on, Value = on ? 1 : 0 };
                variable.SetProject(_main.Data.CurrentProject);
                variable.SetParentItem(element);
                _main.Data.CurrentProject.Variables.Add(variable);
                _main.Data.AddEntityToDb(variable);
            }
            element.RefreshVariableList();

            // The dialog is built for this element and shown. The end of the using block disposes
            // it.
            using (var dlg = new VariablesDlg(element, _main.Data, element.Name))
            {
                dlg.Show();
                var vars = Find<VarMgmtCtrl>(dlg, "varCtrl");
                vars.SelectVar("Flat");
                // Editing Flat switches it on, and the confirmation box is answered Yes.
                AnswerAll<RadMessageBoxForm>(box => Click(box, "radMessageBoxButtonYes"), () => vars.EditCurrentVariable());
            }

            using (var db = _main.Data.GetNewEditContext(true, false))
            {
                // Pitched is found by its parent element ID as well as by name. It must then be
                // stored off with Value 0.
                var pitched = db.Variables.Where(v => v.ProjectID == element.ProjectID).AsEnumerable().Single(v => v.ParentID == element.ElementID && v.VariableName == "Pitched");
                Assert.False(pitched.ValueBoolean);
                Assert.Equal(0, pitched.Value);
            }
        }

        /// <summary>The estimate scrolled to its end refreshes after most of its positions were switched off.</summary>
        [Fact]
        public void EstimateScrolledToItsEndRefreshesAfterItsPositionsWereSwitchedOff()
        {
            // i.ToString("00") gives "1200" to "1224". That is 25 rows, enough for the list to
            // need a vertical scrollbar, as the Maximum check below requires.
            var numbers = Enumerable.Range(0, 25).Select(i => "12" + i.ToString("00")).ToList();
            numbers.ForEach(n => AddElementWithPosition(n));
            _main.Call("btOpenEstimate_Click", null, null);
            var lv = _main.Field<LVDlg>("lvDlg");
            try
            {
                var list = Find<RadGridView>(lv, "gvLV");
                Assert.True(list.TableElement.VScrollBar.Maximum > 0);
                // The list is scrolled to its end before its rows shrink.
                list.TableElement.VScrollBar.Value = list.TableElement.VScrollBar.Maximum;
                // all but the first switched off
                var links = _main.Data.CurrentProject.ElementPositions.Where(ep => numbers.Skip(1).Contains(ep.Position.PositionNumber)).ToList();
                // All 24 links are marked inactive in memory and written in one batch.
                links.ForEach(ep => ep.IsInActive = true);
                _main.Data.UpdateEntitiesInDb(links);

                // After refresh, only numbers[0], "1200", may remain among this test's numbers.
                // Rows of other tests' positions are ignored by the Contains filter.
                Click(lv, "btRefresh");

                Assert.Equal(new[] { numbers[0] }, list.Rows.Select(r => (string)r.Cells["LBPosNumber"].Value).Where(numbers.Contains));
            }
            finally
            {
                // closed, not only hidden: the closed window no longer follows the project's changes
                lv.Close();
            }
        }

        [Fact]
        public void ElementChosenElsewhereShowsInThePropertiesWindow()
        {
            // Position 0401 gives the element chosen from outside the main window.
            var element = AddElementWithPosition("0401");

            _main.Call("OnExternalSelectionRequest", null, new QCDatabase.QCSelectionEventArgs(new System.Collections.Generic.List<QCDatabase.QCDbItem> { element }));

            // The properties control must hold exactly this element.
            Assert.Equal(new[] { element }, _main.Field<ElementCtrl>("elePropCtrl").CurrentItems);
        }

        [Fact]
        public void UnusedElementVariableIsRemoved()
        {
            var element = AddElementWithPosition("0501");
            var link = element.ElementPositions.Single();
            // The link's formula uses {L} only, so of the two variables added below, only U is
            // unused.
            link.FactorString = "{L}*3";
            _main.Data.UpdateEntityInDb(link);
            foreach (string name in new[] { "L", "U" })
            {
                var variable = new Variable { VariableName = name, Value = 1 };
                variable.SetProject(_main.Data.CurrentProject);
                variable.SetParentItem(element);
                _main.Data.CurrentProject.Variables.Add(variable);
                _main.Data.AddEntityToDb(variable);
            }
            element.RefreshVariableList();
            var grid = _main.Field<RadGridView>("gvProjectElements");
            // Only the new element's row stays selected, so the command acts on its variables
            // alone.
            foreach (var row in grid.Rows)
                row.IsSelected = row.DataBoundItem == element;

            // The box result is set to Yes rather than clicked, and the grid travels in the menu
            // item's Tag.
            AnswerAll<RadMessageBoxForm>(box => box.DialogResult = DialogResult.Yes,
                () => _main.Call("cmd_RemoveUnusedElementVariables", new RadMenuItem { Tag = grid }, null));

            // Only L may remain among the element's variables.
            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Equal(new[] { "L" }, db.Variables.Where(v => v.ProjectID == element.ProjectID).AsEnumerable().Where(v => v.ParentID == element.ElementID).Select(v => v.VariableName));
        }
    
        [Fact]
        public void ProjectFileIsImportedUnderANewName()
        {
            // The current project is exported to a temporary .qpz file, and the export must report
            // success.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".qpz");
            Assert.True(QCDBIO.IOXML.ExportProjectToXML(_main.Data.CurrentProject, file, _main.Data.ConnectionString));
            // The new name includes a GUID, so Single below matches only this import.
            string name = "Imported " + Guid.NewGuid();

            MainFormFixture.WithDialog<ProjectManagementDlg>(dlg =>
            {
                // ChooseFile is given the exported path for the file choice that btImport raises.
                // The input dialog gets the new name, and any message box gets OK as its result.
                AnswerAll<RadMessageBoxForm>(box => box.DialogResult = DialogResult.OK,
                    () => AnswerAll<InputDialog>(input =>
                    {
                        Find<Control>(input, "tbValue").Text = name;
                        Click(input, "btOK");
                    }, () => ChooseFile(file, () => Click(dlg, "btImport"))));
                dlg.Close();
            }, () => _main.Call("btManagePrjCat_Click", null, null));

            // Exactly one stored project may carry the new name.
            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Single(db.Projects.Where(p => p.Name == name));
        }

        [Fact]
        public void RevuPasteIsNotOfferedInTheDemo()
        {
            // null stays if the dialog never opened, and Assert.False on a bool? rejects null.
            bool? offered = null;
            MainFormFixture.WithDialog<CalcMassDlg>(dlg =>
            {
                // The paste button's Visible flag is read while the dialog is open.
                offered = Find<Control>(dlg, "btPasteExternal").Visible;
                dlg.Close();
            }, () => _main.Call("miProjectElementValueMultiplicator_Click", null, null));

            Assert.False(offered);
        }
    
        [Fact]
        public void ExportedElementIsImportedIntoTheCatalogue()
        {
            var element = AddElementWithPosition("0901");
            // A GUID in the name lets the catalogue lookup match only this element.
            element.NameColumn = "Wall " + Guid.NewGuid();
            _main.Data.UpdateEntityInDb(element);
            var grid = _main.Field<RadGridView>("gvProjectElements");
            // Only the new element's row stays selected for the export.
            foreach (var row in grid.Rows)
                row.IsSelected = row.DataBoundItem == element;
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".qce");

            // ChooseFile gives the .qce path to the export, and any message box is closed.
            AnswerAll<RadMessageBoxForm>(box => box.Close(),
                () => ChooseFile(file, () => _main.Call("miProjectElementExport_Click", null, null)));
            // The catalogue import reads the same file through ChooseFile, and btStartImport runs
            // the import.
            MainFormFixture.WithDialog<ImportElementDlg>(dlg =>
            {
                Click(dlg, "btStartImport");
                dlg.Close();
            }, () => ChooseFile(file, () => _main.Call("btCatalogueImportElements_Click", null, null)));

            // The element must appear exactly once in the current catalogue project.
            using (var db = _main.Data.GetNewEditContext(true, false))
                Assert.Single(db.Elements.Where(e => e.ProjectID == _main.Data.CurrentCatalogue.ProjectID && e.NameColumn == element.NameColumn));
        }
    
        /// <summary>The project list left scrolled to its end opens again, though it reaches less far before it is shown.</summary>
        [Fact]
        public void ProjectListOpensAgainAfterItWasScrolledToItsEnd()
        {
            // The project list is scrolled to its end and closed on its first opening.
            MainFormFixture.WithDialog<ProjectManagementDlg>(dlg =>
            {
                var scroll = Find<RadGridView>(dlg, "gvProjects").TableElement.VScrollBar;
                scroll.Value = scroll.Maximum;
                dlg.Close();
            }, () => _main.Call("btManagePrjCat_Click", null, null));
            bool opened = false;

            MainFormFixture.WithDialog<ProjectManagementDlg>(dlg =>
            {
                // opened is set only if the second opening reaches the dialog handler.
                opened = true;
                dlg.Close();
            }, () => _main.Call("btManagePrjCat_Click", null, null));

            Assert.True(opened);
        }
    }
}
