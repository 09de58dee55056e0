/*
 * Opens every form and user control whose type has an embedded .resources entry in the main
 * program's assembly, to check that each one builds and shows. A shared database fixture supplies
 * the data object. LoadProjects fills it with a catalogue and a project holding one element on one
 * position, which the factories in Made read, several of them through Single. Make picks a factory
 * or the parameterless constructor, and Host puts user controls in a form. The test gathers every
 * failure into one assertion message, so one broken form doesn't hide the others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OfficeOpenXml;
using QCDatabase;
using QCDatabase.Controls;
using QCDatabase.Dialogs;
using QCDatabase.Entities;
using QCExternals;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    /// <summary>Every form and user control with a .resx opens from its resources.</summary>
    public class FormsTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// The fixture's data object, shared by the tests of this class; LoadProjects writes its
        /// catalogue and project into it.
        /// </summary>
        private readonly QCCurrentData _data;

        public FormsTests(DatabaseFixture fixture) => _data = fixture.Data;

        /// <summary>The forms and controls whose resources the build holds.</summary>
        public static IEnumerable<Type> Types =>
            typeof(QuickCalcMainForm).Assembly.GetTypes()
                .Where(t => typeof(Control).IsAssignableFrom(t) && t.Assembly.GetManifestResourceInfo(t.FullName + ".resources") != null)
                .OrderBy(t => t.Name);

        // the arguments the program passes to the forms that take some; the variable controls open
        // in the dialogs that hold them
        private static readonly Dictionary<Type, Func<QCCurrentData, Control>> Made = new Dictionary<Type, Func<QCCurrentData, Control>>
        {
            [typeof(CategorySearchDlg)] = d => new CategorySearchDlg(d.CurrentCatalogue),
            [typeof(ConstraintsDlg)] = d => new ConstraintsDlg(d),
            [typeof(DescriptionEditDlg)] = d => new DescriptionEditDlg(d),
            [typeof(ElementAttributesDlg)] = d => new ElementAttributesDlg(d.CurrentProject.Elements.Single()),
            [typeof(EntityEditDlg_Addition)] = d => new EntityEditDlg_Addition(d, d.CurrentProject),
            [typeof(EntityEditDlg_BuildingStep)] = d => new EntityEditDlg_BuildingStep(d, d.CurrentProject),
            [typeof(EntityEditDlg_ElementGroup)] = d => new EntityEditDlg_ElementGroup(d, d.CurrentProject),
            [typeof(EntityEditDlg_Flag)] = d => new EntityEditDlg_Flag(d, d.CurrentProject),
            [typeof(EntityEditDlg_LBGroup)] = d => new EntityEditDlg_LBGroup(d, d.CurrentProject),
            [typeof(EntityEditDlg_PositionClassification)] = d => new EntityEditDlg_PositionClassification(d, d.CurrentProject),
            [typeof(EntityEditDlg_PriceGroup)] = d => new EntityEditDlg_PriceGroup(d, d.CurrentProject),
            [typeof(EntityEditDlg_ProductGroup)] = d => new EntityEditDlg_ProductGroup(d, d.CurrentProject),
            [typeof(EntityEditDlg_Unit)] = d => new EntityEditDlg_Unit(d, d.CurrentProject),
            [typeof(FactorChangePercentDlg)] = d => new FactorChangePercentDlg("2", d.CurrentProject, false),
            [typeof(ImageDlg)] = d => new ImageDlg(d, d.CurrentProject, d.CurrentProject.ProjectImages, false),
            [typeof(ImportElementDlg)] = d => new ImportElementDlg(d),
            [typeof(ImportPositionsDlg)] = d => new ImportPositionsDlg(d, Workbook()),
            [typeof(LVDlg)] = d => new LVDlg(d),
            [typeof(NotesDlg)] = d => new NotesDlg(d, null),
            [typeof(PositionRowDlg)] = d => new PositionRowDlg(d, false),
            [typeof(PreviewDlg)] = d => new PreviewDlg(d, false),
            [typeof(PrintSettingsDlg)] = d => new PrintSettingsDlg(d),
            [typeof(ProjectAdditionalDetailDlg)] = d => new ProjectAdditionalDetailDlg(d.CurrentProject, false),
            [typeof(ProjectManagementDlg)] = d => new ProjectManagementDlg(d, ProjectTypes.Project),
            [typeof(RevuPasteDlg)] = d => new RevuPasteDlg(new List<RevuValue> { new RevuValue("Area", 12.5, "m2") }, "m2"),
            [typeof(SelectTextVariableCtrl)] = d => new SelectTextVariableDlg(d, d.CurrentProject.Elements.Single()),
            [typeof(RootCatalogueDlg)] = d => new RootCatalogueDlg(d.CurrentCatalogue),
            [typeof(TextEditDlg)] = d => new TextEditDlg("Wall", Globals.TheInstance.RootThemeColor),
            [typeof(VarConditionsCtrl)] = d => new VarConditionsDlg(d.CurrentProject.ElementPositions.Single(), d),
            [typeof(VarConditionsDlg)] = d => new VarConditionsDlg(d.CurrentProject.ElementPositions.Single(), d),
            [typeof(VariablesDlg)] = d => new VariablesDlg(d.CurrentProject, d, ""),
            [typeof(VarMgmtCtrl)] = d => new VariablesDlg(d.CurrentProject, d, ""),
            [typeof(WaitDlg)] = d => new WaitDlg("Wait", "Loading"),
        };

        /// <summary>A form or control of the type, made as the program makes it.</summary>
        public static Control Make(Type type, QCCurrentData data) =>
            Made.TryGetValue(type, out var make) ? make(data) : (Control)Activator.CreateInstance(type);

        /// <summary>A catalogue and a project with an element on a position, loaded as current.</summary>
        public static void LoadProjects(QCCurrentData data)
        {
            // Each entity is added to the database before the ones that refer to it, and the Load
            // calls at the end read the rows back by ProjectID.
            var catalogue = new Project { Name = "Catalogue", ProjectType = ProjectTypes.Catalogue };
            data.AddEntityToDb(catalogue);
            var project = new Project { Name = "Forms", ProjectType = ProjectTypes.Project };
            data.AddEntityToDb(project);
            var position = new Position { PositionNumber = "0101", Name = "Brick" };
            position.SetProject(project);
            data.AddEntityToDb(position);
            // The element gets the project both in its constructor and through SetProject, the
            // same pairing the position and link use for their project.
            var element = new Element(project) { NameColumn = "Wall" };
            element.SetProject(project);
            data.AddEntityToDb(element);
            // This link is the project's only element-position row, so the Single calls on
            // ElementPositions and Elements in Made find exactly one.
            var link = new ElementHasPosition();
            link.SetProject(project);
            link.SetElement(element);
            link.SetPosition(position);
            data.AddEntityToDb(link);
            // Loading both makes them CurrentCatalogue and CurrentProject, which most factories in
            // Made pass to their forms.
            data.LoadCatalogue(catalogue.ProjectID);
            data.LoadProject(project.ProjectID);
            // Gives the current project its default price group before any dialog reads the
            // project's price groups.
            data.CurrentProject.CheckOrAddDefaultPriceGroup(data);
            // No main window runs in this test, so Globals gets a bare ribbon form and the saved
            // grid font size for the forms that read them.
            Globals.TheInstance.QCMainForm = new RadRibbonForm();
            Globals.TheInstance.GridView_FontSize = Properties.QuickCalcSettings.Default.GridView_FontSize;
        }

        /// <summary>
        /// Writes a one-sheet workbook with a single "Nr" header cell to a new temp .xlsx path and
        /// returns that path for ImportPositionsDlg; the GUID name keeps separate runs from sharing
        /// a file.
        /// </summary>
        private static string Workbook()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            // Save writes the package to the FileInfo it was opened with; the using block then
            // releases the file before the dialog opens it.
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                package.Workbook.Worksheets.Add("Positions").Cells["A1"].Value = "Nr";
                package.Save();
            }
            return file;
        }

        /// <summary>A form as it is; a user control in a form of its own size.</summary>
        public static Form Host(Control control)
        {
            // A form is shown as it is, so its own designed size and layout stay untouched.
            if (control is Form form) return form;
            // ClientSize is copied before docking, so the host keeps the control's designed size,
            // and Fill then stretches the control over it.
            var host = new Form { ClientSize = control.Size, Text = control.GetType().Name };
            control.Dock = DockStyle.Fill;
            host.Controls.Add(control);
            return host;
        }

        [Fact]
        public void EveryFormOpensFromItsResources()
        {
            // The projects must be loaded before the loop, because Make reads CurrentProject and
            // CurrentCatalogue.
            LoadProjects(_data);
            var failed = new List<string>();
            // Types is ordered by name, so the forms open in the same order on every run.
            foreach (var type in Types)
            {
                // Each type gets its own try, so a throwing constructor or Load handler is
                // recorded and the loop goes on.
                try
                {
                    Form form;
                    // A Windows Forms timer ticks only while a message loop runs; the modal
                    // chooser's own loop inside the constructor is what lets this tick close it.
                    using (var timer = new Timer { Interval = 1000 })
                    {
                        // closes the file chooser ImportElementDlg opens in its constructor, once it has read its folder
                        timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal)?.Close();
                        // The timer must start before Make, because the constructor that opens the
                        // chooser does not return until the chooser closes.
                        timer.Start();
                        // The timer is disposed as soon as construction ends, so it cannot close
                        // anything during the Show below.
                        form = Host(Make(type, _data));
                    }
                    using (form)
                    {
                        // Show raises Load and the first layout, where most resource errors
                        // surface, and DoEvents runs the queued paint and load messages before
                        // Close.
                        form.Show();
                        Application.DoEvents();
                        form.Close();
                    }
                }
                catch (Exception ex)
                {
                    // The exception's full text, with its stack trace, is kept for the assertion
                    // message.
                    failed.Add(type.Name + ": " + ex);
                }
            }
            // The assertion message lists every failed type, one per line.
            Assert.True(failed.Count == 0, string.Join(Environment.NewLine, failed));
        }
    }
}
