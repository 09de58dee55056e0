/*
 * Drives the ribbon commands for projects, catalogues and their master data on the shared main
 * form. Each command is reached through a handler called by name, and WithDialog and AnswerAll
 * take the dialogs it opens. Results are checked through a fresh edit context from Db, so the
 * tests see what was written rather than the entities in memory. Names carry a new GUID or the
 * running _names counter, so they stay unique across tests that share the one database. Tests that
 * switch the loaded project or catalogue, a setting or the window's toggles restore them in
 * finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;
using static QuickCalc.Tests.MainFormFixture;

namespace QuickCalc.Tests
{
    /// <summary>Projects, catalogues and their master data, from the main window's ribbon.</summary>
    [Collection("MainForm")]
    public class ProjectJobTests : IClassFixture<MainFormFixture>
    {
        private readonly MainFormFixture _main;
        /// <summary>
        /// Static so that the numbering runs on across all tests of the class, for example N1, N2,
        /// R3, and every name given differs.
        /// </summary>
        private static int _names;

        public ProjectJobTests(MainFormFixture main) => _main = main;

        // Gives a name where the dialog proposes none and confirms.
        private static void Input(InputDialog input)
        {
            // Only an empty proposal is replaced; a name that the dialog proposes is kept.
            if (input.Value == "")
                Find<RadTextBox>(input, "tbValue").Text = "N" + ++_names;
            Click(input, "btOK");
        }

        /// <summary>
        /// Each call opens a new context, which the caller disposes.
        /// </summary>
        private QCData Db() => _main.Data.GetNewEditContext(true, false);

        private static int Count(IEnumerable<Project> projects, string name) => projects.Count(p => p.Name == name);

        [Fact]
        public void ManagesProjectsAndPresets()
        {
            string name = _main.Data.CurrentProject.Name, copy = "Copy " + Guid.NewGuid(), preset = "Preset " + Guid.NewGuid(), fromPreset = "From " + Guid.NewGuid();
            MainFormFixture.WithDialog<ProjectManagementDlg>(dlg =>
            {
                var grid = Find<RadGridView>(dlg, "gvProjects");
                // The search text is the name from its ninth character, a space, then the name's
                // first seven characters, so words must match out of order; the name needs at
                // least eight characters.
                Find<RadTextBox>(dlg, "tbSearch").Text = name.Substring(8) + " " + name.Substring(0, 7);
                Assert.Equal(name, ((Project)grid.ChildRows.Single().DataBoundItem).Name);
                Click(dlg, "btClearSearch");

                // The duplicate dialog is answered with the copy's name, and the copy becomes the
                // selected project.
                MainFormFixture.WithDialog<ProjectDuplicatDlg>(d => { d.tbName.Text = copy; Click(d, "btOK"); }, () => Click(dlg, "btDuplicate"));
                Assert.Equal(copy, dlg.SelectedProject.Name);
                // Saving as a preset leaves a project of type Preset selected.
                AnswerAll<InputDialog>(i => { Find<RadTextBox>(i, "tbValue").Text = preset; Click(i, "btOK"); }, () => Click(dlg, "btSaveAsPreset"));
                Assert.Equal(ProjectTypes.Preset, dlg.SelectedProject.ProjectType);
                // A new project made from the preset becomes the selected project.
                AnswerAll<InputDialog>(i => { Find<RadTextBox>(i, "tbValue").Text = fromPreset; Click(i, "btOK"); }, () => Click(dlg, "btNewFromPreset"));
                Assert.Equal(fromPreset, dlg.SelectedProject.Name);

                // The first message box of the delete, asking whether to delete, gets Yes and
                // every later box gets No, so fromPreset is deleted without an export.
                int box = 0;
                AnswerAll<RadMessageBoxForm>(m => Click(m, box++ == 0 ? "radMessageBoxButtonYes" : "radMessageBoxButtonNo"), () => Click(dlg, "btDelete"));
                Click(dlg, "btClose");
            }, () => _main.Call("btManagePrjCat_Click", null, null));

            using (var db = Db())
            {
                Assert.Equal(1, Count(db.Projects.Where(p => p.ProjectType == ProjectTypes.Project), copy));
                Assert.Equal(1, Count(db.Projects.Where(p => p.ProjectType == ProjectTypes.Preset), preset));
                // The copy and the preset must each be stored once, and the project made from the
                // preset must be gone.
                Assert.Equal(0, Count(db.Projects, fromPreset));
            }
        }

        [Fact]
        public void LoadingAProjectOrCatalogueRebindsTheWindow()
        {
            // The IDs of the loaded project and catalogue are kept so the finally block can reload
            // them.
            Guid project = _main.Data.CurrentProject.ProjectID, catalogue = _main.Data.CurrentCatalogue.ProjectID;
            var otherProject = new Project { Name = "Other " + Guid.NewGuid(), ProjectType = ProjectTypes.Project };
            var otherCatalogue = new Project { Name = "Other " + Guid.NewGuid(), ProjectType = ProjectTypes.Catalogue };
            _main.Data.AddEntityToDb(otherProject);
            _main.Data.AddEntityToDb(otherCatalogue);
            try
            {
                MainFormFixture.WithDialog<ProjectManagementDlg>(dlg =>
                {
                    dlg.SelectedProject = otherProject;
                    Click(dlg, "btLoad");
                    // The list is switched to catalogues before the second project is selected and
                    // loaded.
                    Find<RadDropDownList>(dlg, "ddProjectTypeSelect").SelectedIndex = (int)ProjectTypes.Catalogue;
                    dlg.SelectedProject = otherCatalogue;
                    Click(dlg, "btLoad");
                    Click(dlg, "btClose");
                }, () => _main.Call("btManagePrjCat_Click", null, null));

                Assert.Equal(otherProject.ProjectID, _main.Data.CurrentProject.ProjectID);
                Assert.Same(_main.Data.CurrentProject.Elements, _main.Field<RadGridView>("gvProjectElements").DataSource);
                // Loading also saves the project's ID as the last used project in the settings.
                Assert.Equal(otherProject.ProjectID.ToString(), QuickCalcSettings.Default.LastUsedProject);
                Assert.Equal(otherCatalogue.ProjectID, _main.Data.CurrentCatalogue.ProjectID);
                Assert.Same(_main.Data.CurrentCatalogue.Positions, _main.Field<RadGridView>("gvCataloguePositions").DataSource);
            }
            finally
            {
                // Reloading the original project and catalogue rebinds the grids, which the last
                // assertion checks.
                _main.Data.LoadProject(project);
                _main.Data.LoadCatalogue(catalogue);
            }
            Assert.Same(_main.Data.CurrentProject.Elements, _main.Field<RadGridView>("gvProjectElements").DataSource);
        }

        [Fact]
        public void ProjectPropertiesAndAttributesAreStored()
        {
            var project = _main.Data.CurrentProject;
            // An empty string attribute is added and stored so the attributes dialog lists it.
            var attribute = project.AddAttribute("Client " + Guid.NewGuid(), "", ProjectAttributeType.String);
            _main.Data.AddEntityToDb(attribute);
            string longName = "Long " + Guid.NewGuid(), value = "Value " + Guid.NewGuid();

            EditInProjectProperties(dlg =>
            {
                var tb = Find<RadTextBox>(dlg, "tbLongName");
                // The box takes focus before its text is set, as it would when a user types into
                // it.
                tb.Focus();
                tb.Text = longName;
            }, attribute, details => Find<RadTextBox>(details, "edAttrValueString").Text = value);

            using (var db = Db())
            {
                Assert.Equal(longName, db.Projects.Single(p => p.ProjectID == project.ProjectID).LongName);
                Assert.Equal(value, db.ProjectAttributes.Single(a => a.ProjectAttributeID == attribute.ProjectAttributeID).ValueString);
            }
        }

        [Fact]
        public void DateAttributeWithNoDateTakesAPickedDate()
        {
            var project = _main.Data.CurrentProject;
            // as a new project's DeliveryDate: a date attribute with no value yet
            var attribute = project.AddAttribute("DeliveryDate " + Guid.NewGuid(), "", ProjectAttributeType.DateTime);
            _main.Data.AddEntityToDb(attribute);
            var date = new DateTime(2026, 5, 1);

            EditInProjectProperties(dlg => { }, attribute, details =>
            {
                var editor = Find<RadDateTimePicker>(details, "edAttrValueDateTime");
                // An attribute with no value yet shows DateTime.MinValue in its editor.
                Assert.Equal(DateTime.MinValue, editor.Value);
                // The inner Windows Forms picker is set, as when a date is picked by hand.
                editor.Controls.OfType<DateTimePicker>().Single().Value = date;
            });

            using (var db = Db())
                Assert.Equal(date, DateTime.Parse(db.ProjectAttributes.Single(a => a.ProjectAttributeID == attribute.ProjectAttributeID).Value));
        }

        /// <summary>A selection attribute shown after another one shows its stored value as the chosen item, and both keep their values.</summary>
        [Fact]
        public void SelectionAttributeShowsItsStoredChoice()
        {
            // first is the row selected when the dialog opens; moving on to attribute afterwards
            // is the case under test.
            var first = _main.Data.CurrentProject.AddAttribute("Alcove " + Guid.NewGuid(), "A", ProjectAttributeType.Selection, "A|B");
            var attribute = _main.Data.CurrentProject.AddAttribute("Bay " + Guid.NewGuid(), "B", ProjectAttributeType.Selection, "A|B");
            _main.Data.AddEntityToDb(first);
            _main.Data.AddEntityToDb(attribute);
            string chosen = null;

            EditInProjectProperties(dlg => { }, first, details =>
            {
                var grid = Find<RadGridView>(details, "gvPrjAttributes");
                grid.CurrentRow = grid.Rows.Single(r => r.DataBoundItem == attribute);
                // The null check leaves chosen null when nothing is selected, which fails the
                // assertion below.
                chosen = Find<RadDropDownList>(details, "edAttrValueSelection").SelectedItem?.Text;
            });

            Assert.Equal("B", chosen);
            using (var db = Db())
            {
                // Switching rows must change neither stored value.
                Assert.Equal("A", db.ProjectAttributes.Single(a => a.ProjectAttributeID == first.ProjectAttributeID).Value);
                Assert.Equal("B", db.ProjectAttributes.Single(a => a.ProjectAttributeID == attribute.ProjectAttributeID).Value);
            }
        }

        /// <summary>
        /// The project properties from the ribbon, where <paramref name="edit"/> runs, then their
        /// attributes dialog with the attribute selected, where <paramref name="editAttribute"/>
        /// runs; OK in both.
        /// </summary>
        private void EditInProjectProperties(Action<ProjectDlg> edit, ProjectAttribute attribute, Action<ProjectAdditionalDetailDlg> editAttribute)
        {
            // The properties dialog runs edit, then opens the attributes dialog through
            // btAttributes, where the attribute's row is made current before editAttribute runs.
            // After the inner dialog is confirmed, focus moves to OK and the properties dialog is
            // confirmed too.
            MainFormFixture.WithDialog<ProjectDlg>(dlg =>
            {
                edit(dlg);
                MainFormFixture.WithDialog<ProjectAdditionalDetailDlg>(details =>
                {
                    var grid = Find<RadGridView>(details, "gvPrjAttributes");
                    grid.CurrentRow = grid.Rows.Single(r => r.DataBoundItem == attribute);
                    editAttribute(details);
                    Click(details, "btOK");
                }, () => Click(dlg, "btAttributes"));
                Find<RadButton>(dlg, "btOK").Focus();
                Click(dlg, "btOK");
            }, () => _main.Call("BtProjectProperties_Click", null, null));
        }

        [Fact]
        public void ProjectPropertiesCancelledLeaveTheProject()
        {
            var project = _main.Data.CurrentProject;
            // The stored name and the status bar text are taken before the dialog opens.
            string name = project.Name, status = _main.Field<RadLabelElement>("lStatusCurrentProject").Text;

            MainFormFixture.WithDialog<ProjectDlg>(dlg =>
            {
                var tb = Find<RadTextBox>(dlg, "tbName");
                tb.Focus();
                tb.Text = "Renamed " + Guid.NewGuid();
                Find<RadButton>(dlg, "btCancel").Focus();
                Click(dlg, "btCancel");
            }, () => _main.Call("BtProjectProperties_Click", null, null));

            using (var db = Db())
                Assert.Equal(name, db.Projects.Single(p => p.ProjectID == project.ProjectID).Name);
            // Cancel must leave both the stored name and the status bar text unchanged.
            Assert.Equal(status, _main.Field<RadLabelElement>("lStatusCurrentProject").Text);
        }

        [Fact]
        public void CataloguePropertiesAreStored()
        {
            string description = "Description " + Guid.NewGuid();
            MainFormFixture.WithDialog<RootCatalogueDlg>(dlg =>
            {
                var tb = Find<RadTextBox>(dlg, "tbDescription");
                tb.Focus();
                tb.Text = description;
                Find<RadButton>(dlg, "btOK").Focus();
                Click(dlg, "btOK");
            }, () => _main.Call("btRootCatalogueProperties_Click", null, null));

            // The catalogue's ID is read after the dialog closes and is then looked up in the
            // database.
            var id = _main.Data.CurrentCatalogue.ProjectID;
            using (var db = Db())
                Assert.Equal(description, db.Projects.Single(p => p.ProjectID == id).Description);
        }

        [Fact]
        public void DiscountAndConstraintsAreStoredAndShown()
        {
            var project = _main.Data.CurrentProject;
            // The form is activated before its ribbon text box takes focus.
            _main.Form.Activate();
            var discount = _main.Field<RadTextBoxElement>("tbProjectDiscountValue");
            discount.Focus();
            // "-10" typed into the box must be stored as a Discount of -10.
            discount.Text = "-10";
            // Each click toggles its check box on; the finally block clicks both again to turn
            // them off.
            Click(_main.Field<RadCheckBoxElement>("cbShowPriceTotalWithDiscount"));
            Click(_main.Field<RadCheckBoxElement>("cbProjectContraintsActive"));
            try
            {
                using (var db = Db())
                {
                    var stored = db.Projects.Single(p => p.ProjectID == project.ProjectID);
                    Assert.Equal(-10, stored.Discount);
                    Assert.True(stored.UseDiscount);
                    Assert.True(stored.ConstraintsActive);
                }
                Assert.Equal(Resources.Status_ConstraintsActive, _main.Field<RadLabelElement>("lConstraintsActive").Text);
                // The total shows the project sum with additions and discount, formatted N2 and
                // followed by the short currency unit.
                Assert.Equal(project.ProjectSumInclAddWithDiscount.ToString("N2") + " " + project.CurrencyUnitShort, _main.Field<RadTextBoxElement>("tbSumPriceTotal").Text);
            }
            finally
            {
                Click(_main.Field<RadCheckBoxElement>("cbShowPriceTotalWithDiscount"));
                Click(_main.Field<RadCheckBoxElement>("cbProjectContraintsActive"));
            }
            // After the second clicks, both constraints and discount are off again on the project.
            Assert.False(project.ConstraintsActive || project.UseDiscount);
        }

        // Opens a master data editor with its ribbon handler, adds two entries, renames and
        // deletes the second and closes it.
        private void Adds<T>(string handler, Project project, Func<QCData, Guid, int> stored) where T : Form
        {
            // Two entries are added, one is renamed, then one is deleted, so the stored count
            // rises by one, for example from 4 to 5.
            int count;
            using (var db = Db())
                count = stored(db, project.ProjectID);
            MainFormFixture.WithDialog<T>(dlg =>
            {
                // Input names each new entry when the name dialog proposes none.
                AnswerAll<InputDialog>(Input, () => Click(dlg, "btNewEntity"));
                AnswerAll<InputDialog>(Input, () => Click(dlg, "btNewEntity"));
                AnswerAll<InputDialog>(i => { Find<RadTextBox>(i, "tbValue").Text = "R" + ++_names; Click(i, "btOK"); }, () => Click(dlg, "btRenameElementGroup"));
                // The deletion is confirmed with Yes.
                AnswerAll<RadMessageBoxForm>(m => Click(m, "radMessageBoxButtonYes"), () => Click(dlg, "btDeleteElementGroup"));
                Click(dlg, "btClose");
            }, () => _main.Call(handler, null, null));
            // Closing must leave no editor of this type open.
            Assert.False(Application.OpenForms.OfType<T>().Any());
            using (var db = Db())
                Assert.Equal(count + 1, stored(db, project.ProjectID));
        }

        private Project Catalogue => _main.Data.CurrentCatalogue;
        private Project Project => _main.Data.CurrentProject;

        [Fact]
        public void AdditionsAreEdited()
        {
            // Each editor is run once for the catalogue and once for the project, with the count
            // taken by that project's ID.
            Adds<EntityEditDlg_Addition>("btEditAdditionsRoot_Click", Catalogue, (db, id) => db.Additions.Count(x => x.ProjectID == id));
            Adds<EntityEditDlg_Addition>("btEditAdditionsProject_Click", Project, (db, id) => db.Additions.Count(x => x.ProjectID == id));
        }

        [Fact]
        public void BuildingStepsAreEdited()
        {
            Adds<EntityEditDlg_BuildingStep>("btEditBuildingstepsRoot_Click", Catalogue, (db, id) => db.BuildingSteps.Count(x => x.ProjectID == id));
            Adds<EntityEditDlg_BuildingStep>("btEditBuildingstepsProject_Click", Project, (db, id) => db.BuildingSteps.Count(x => x.ProjectID == id));
        }

        [Fact]
        public void LBGroupsAreEdited()
        {
            Adds<EntityEditDlg_LBGroup>("btEditLBGroupsRoot_Click", Catalogue, (db, id) => db.LBGroups.Count(x => x.ProjectID == id));
            Adds<EntityEditDlg_LBGroup>("btEditLBGroupsProject_Click", Project, (db, id) => db.LBGroups.Count(x => x.ProjectID == id));
        }

        [Fact]
        public void UnitsAreEdited()
        {
            Adds<EntityEditDlg_Unit>("btEditUnitsCatalogue_Click", Catalogue, (db, id) => db.Units.Count(x => x.ProjectID == id));
            Adds<EntityEditDlg_Unit>("btEditUnitsProject_Click", Project, (db, id) => db.Units.Count(x => x.ProjectID == id));
        }

        [Fact]
        public void PositionClassificationsAreEdited()
        {
            Adds<EntityEditDlg_PositionClassification>("btEditClassificationsCatalogue_Click", Catalogue, (db, id) => db.PositionClassifications.Count(x => x.ProjectID == id));
            Adds<EntityEditDlg_PositionClassification>("rbEditClassificationsProject_Click", Project, (db, id) => db.PositionClassifications.Count(x => x.ProjectID == id));
        }

        [Fact]
        public void FlagsAreEdited()
        {
            // Flags are edited in the catalogue only.
            Adds<EntityEditDlg_Flag>("btEditFlagsCatalogue_Click", Catalogue, (db, id) => db.Flags.Count(x => x.ProjectID == id));
        }

        [Fact]
        public void PriceGroupsAreEdited()
        {
            Adds<EntityEditDlg_PriceGroup>("btEditPriceGroupsCatalogue_Click", Catalogue, (db, id) => db.PriceGroups.Count(x => x.ProjectID == id));
            Adds<EntityEditDlg_PriceGroup>("btEditPriceGroupsProject_Click", Project, (db, id) => db.PriceGroups.Count(x => x.ProjectID == id));
        }

        [Fact]
        public void ProductGroupsAreEdited()
        {
            Adds<EntityEditDlg_ProductGroup>("btEditProductGroupsCatalogue_Click", Catalogue, (db, id) => db.ProductGroups.Count(x => x.ProjectID == id));
            Adds<EntityEditDlg_ProductGroup>("btEditProductGroupsProject_Click", Project, (db, id) => db.ProductGroups.Count(x => x.ProjectID == id));
        }

        [Fact]
        public void ElementGroupsAreEdited()
        {
            // Element groups are edited in the project only.
            Adds<EntityEditDlg_ElementGroup>("btEditGroupsProject_Click", Project, (db, id) => db.ElementGroups.Count(x => x.ProjectID == id));
        }

        [Fact]
        public void CopyKeepsTheAmountsAsTextWhenItSetsThemToZero()
        {
            var project = new Project { Name = "Amounts " + Guid.NewGuid(), ProjectType = ProjectTypes.Project };
            _main.Data.AddEntityToDb(project);
            // Factor is set with FactorString, so the source element holds 2 both as text and as
            // value.
            var element = new Element(project) { NameColumn = "Wall", FactorString = "2", Factor = 2 };
            element.SetProject(project);
            _main.Data.AddEntityToDb(element);
            string copy = "Copy " + Guid.NewGuid();

            MainFormFixture.WithDialog<ProjectManagementDlg>(dlg =>
            {
                dlg.SelectedProject = project;
                MainFormFixture.WithDialog<ProjectDuplicatDlg>(d =>
                {
                    d.tbName.Text = copy;
                    // With both boxes checked, the copy's factor is 0 and its old formula is kept
                    // in brackets, so 2 becomes "0 [2]".
                    d.cbCopyElementsSetZero.Checked = d.cbCopyElementsKeepAmountAsText.Checked = true;
                    Click(d, "btOK");
                }, () => Click(dlg, "btDuplicate"));
                Click(dlg, "btClose");
            }, () => _main.Call("btManagePrjCat_Click", null, null));

            using (var db = Db())
            {
                var id = db.Projects.Single(p => p.Name == copy).ProjectID;
                var copied = db.Elements.Single(e => e.ProjectID == id);
                Assert.Equal(0, copied.Factor);
                Assert.Equal("0 [2]", copied.FactorString);
            }
        }

        [Fact]
        public void DeletingTheLoadedProjectEmptiesTheWindow()
        {
            var before = _main.Data.CurrentProject.ProjectID;
            var project = new Project { Name = "Loaded " + Guid.NewGuid(), ProjectType = ProjectTypes.Project };
            _main.Data.AddEntityToDb(project);
            // The project is loaded first so that deleting it removes the current project.
            _main.Data.LoadProject(project.ProjectID);
            try
            {
                MainFormFixture.WithDialog<ProjectManagementDlg>(dlg =>
                {
                    int box = 0;
                    // The first box confirms the delete with Yes; every later box gets No.
                    AnswerAll<RadMessageBoxForm>(m => Click(m, box++ == 0 ? "radMessageBoxButtonYes" : "radMessageBoxButtonNo"), () => Click(dlg, "btDelete"));
                    Assert.Null(_main.Data.CurrentProject);
                    // With no project loaded, the project grid has no data source.
                    Assert.Null(_main.Field<RadGridView>("gvProjectElements").DataSource);
                    // no project is loaded: Cancel on the warning closes the list all the same
                    AnswerAll<RadMessageBoxForm>(m => Click(m, "radMessageBoxButtonCancel"), () => Click(dlg, "btClose"));
                }, () => _main.Call("btManagePrjCat_Click", null, null));
                using (var db = Db())
                    Assert.False(db.Projects.Any(p => p.ProjectID == project.ProjectID));
            }
            finally
            {
                // The project loaded before the test is reloaded whatever the outcome.
                _main.Data.LoadProject(before);
            }
        }

        /// <summary>Deleting with a backup first keeps the project when the backup is refused (the demo refuses every export).</summary>
        [Fact]
        public void ProjectIsKeptWhenItsBackupIsRefused()
        {
            var project = new Project { Name = "Keep " + Guid.NewGuid(), ProjectType = ProjectTypes.Project };
            _main.Data.AddEntityToDb(project);

            MainFormFixture.WithDialog<ProjectManagementDlg>(dlg =>
            {
                dlg.SelectedProject = project;
                // really delete: Yes; export first: Yes; the demo's refusal: OK
                var answers = new[] { "radMessageBoxButtonYes", "radMessageBoxButtonYes", "radMessageBoxButtonOK" };
                int box = 0;
                // Each message box takes the next answer in the list, in the order they appear.
                AnswerAll<RadMessageBoxForm>(m => Click(m, answers[box++]), () => Click(dlg, "btDelete"));
                Click(dlg, "btClose");
            }, () => _main.Call("btManagePrjCat_Click", null, null));

            using (var db = Db())
                Assert.True(db.Projects.Any(p => p.ProjectID == project.ProjectID));
        }

        [Fact]
        public void ClassificationsGoFromTheCatalogueToTheProjectByFile()
        {
            var classification = new PositionClassification { SortString = "99", ShortText = "Exported " + Guid.NewGuid() };
            classification.SetProject(Catalogue);
            Catalogue.PositionClassifications.Add(classification);
            _main.Data.AddEntityToDb(classification);
            // A new GUID in the temp path gives the export file a name that no earlier run used.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".qcpc");

            MainFormFixture.WithDialog<EntityEditDlg_PositionClassification>(dlg =>
            {
                // The catalogue's classification editor exports to the chosen file.
                ChooseFile(file, () => Click(dlg, "btExport"));
                Click(dlg, "btClose");
            }, () => _main.Call("btEditClassificationsCatalogue_Click", null, null));
            MainFormFixture.WithDialog<EntityEditDlg_PositionClassification>(dlg =>
            {
                // The project's editor imports the same file; Yes confirms the import.
                AnswerAll<RadMessageBoxForm>(m => Click(m, "radMessageBoxButtonYes"), () => ChooseFile(file, () => Click(dlg, "btImport")));
                Click(dlg, "btClose");
            }, () => _main.Call("rbEditClassificationsProject_Click", null, null));

            using (var db = Db())
                Assert.Equal(Project.ProjectID, db.PositionClassifications.Single(c => c.ShortText == classification.ShortText && c.ProjectID != Catalogue.ProjectID).ProjectID);
        }

        [Fact]
        public void ProjectTakesTheCatalogueLBGroupsAndGivesThemAPriceGroup()
        {
            var group = new LBGroup { LBGroupID = "77", LongName = "Catalogue " + Guid.NewGuid() };
            group.SetProject(Catalogue);
            Catalogue.LBGroups.Add(group);
            _main.Data.AddEntityToDb(group);

            // Price groups are switched on so the LB group editor offers a price group, and they
            // are switched off again in finally.
            QuickCalcSettings.Default.App_UsePriceGroups = true;
            try
            {
                MainFormFixture.WithDialog<EntityEditDlg_LBGroup>(dlg =>
                {
                    // Copying from the catalogue is confirmed with Yes, which brings group 77 into
                    // the project.
                    AnswerAll<RadMessageBoxForm>(m => Click(m, "radMessageBoxButtonYes"), () => Click(dlg, "btCopyFromCatalogue"));
                    var grid = Find<RadGridView>(dlg, "gvEntity");
                    grid.CurrentRow = grid.Rows.Single(r => ((LBGroup)r.DataBoundItem).LBGroupID == "77");
                    var priceGroups = Find<RadDropDownList>(dlg, "ddPriceGroup");
                    priceGroups.Focus();
                    // The last price group in the list is chosen for the copied group.
                    priceGroups.SelectedIndex = priceGroups.Items.Count - 1;
                    Click(dlg, "btClose");
                }, () => _main.Call("btEditLBGroupsProject_Click", null, null));
            }
            finally
            {
                QuickCalcSettings.Default.App_UsePriceGroups = false;
            }

            var copy = Project.LBGroups.Single(l => l.LBGroupID == "77");
            Assert.Equal(group.LongName, copy.LongName);
            Assert.NotNull(copy.PriceGroup);
            using (var db = Db())
                Assert.Equal(copy.PriceGroup.PriceGroupID, db.LBGroups.Single(l => l.ProjectID == copy.ProjectID && l.LBGroupID == "77").PriceGroup_PriceGroupID);
        }
    }
}
