using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    /// <summary>
    /// The main window as Program.Main starts it, on the test database, with a catalogue and a
    /// project of its own opened as the last used ones. Tests reach the window's handlers and
    /// fields by name, as its buttons and grids do.
    /// </summary>
    public class MainFormFixture : IDisposable
    {
        public MainFormFixture()
        {
            var port = Environment.GetEnvironmentVariable("QC_PGPORT") ?? "54320";
            QuickCalcSettings.Default.DbConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=QuickCalcTest;User ID=quickcalc;Password=quickcalc;MultipleActiveResultSets=True;Connect Timeout=30";
            var data = new QCCurrentData(QuickCalcSettings.Default.DbConnectionString, "System.Data.SqlClient", true);
            var catalogue = new Project { Name = "Catalogue " + Guid.NewGuid(), ProjectType = ProjectTypes.Catalogue };
            data.AddEntityToDb(catalogue);
            var project = new Project { Name = "Project " + Guid.NewGuid(), ProjectType = ProjectTypes.Project };
            data.AddEntityToDb(project);
            // as the window's first load of each gives them
            catalogue.CheckOrAddDefaultPriceGroup(data);
            project.CheckOrAddDefaultPriceGroup(data);
            QuickCalcSettings.Default.LastUsedRootCatalogue = catalogue.ProjectID.ToString();
            QuickCalcSettings.Default.LastUsedProject = project.ProjectID.ToString();

            Form = new QuickCalcMainForm();
            Form.Show();
            Application.DoEvents();
        }

        public QuickCalcMainForm Form { get; }

        public QCCurrentData Data => Field<QCCurrentData>("_CurData");

        public T Field<T>(string name) =>
            (T)typeof(QuickCalcMainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);

        /// <summary>Runs one of the window's own methods (a click handler takes null, null).</summary>
        public object Call(string name, params object[] args)
        {
            var method = typeof(QuickCalcMainForm).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(Form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Runs the action while a timer answers the first open form of type T that shows up
        /// (a dialog the action opens modally).
        /// </summary>
        public static void WithDialog<T>(Action<T> answer, Action action) where T : Form
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dlg == null) return;
                    timer.Stop();
                    answer(dlg);
                };
                timer.Start();
                action();
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        public static void Click(Control parent, string name) => Find<RadButton>(parent, name).PerformClick();

        /// <summary>A click on a ribbon item, which focuses it first.</summary>
        public static void Click(RadItem item)
        {
            item.Focus();
            item.PerformClick();
        }

        public static IEnumerable<Control> Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>
        /// Runs the action while a timer answers every form of type T that shows up (and that
        /// which takes), each one once, in turn.
        /// </summary>
        public static void AnswerAll<T>(Action<T> answer, Action action, Func<T, bool> which = null) where T : Form
        {
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !answered.Contains(f) && (which == null || which(f)));
                    if (dlg == null) return;
                    answered.Add(dlg);
                    answer(dlg);
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Runs the action while the file dialogs it opens are answered with the file.</summary>
        public static void ChooseFile(string file, Action action) => ChooseFiles(new[] { file }, action);

        /// <summary>Answers the file dialogs that open in turn with these files, the last one for any further.</summary>
        public static void ChooseFiles(string[] files, Action action)
        {
            int chosen = 0;
            AnswerAll<Form>(dlg =>
            {
                // the file name box: the one combo box that takes typing
                Descendants(dlg).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = files[Math.Min(chosen++, files.Length - 1)];
                dlg.AcceptButton.PerformClick();
            }, action, f => !(f is RadForm) && f.AcceptButton is Button);
        }

        /// <summary>
        /// The settings as saved in the file, read into a new instance. The program's finalizers
        /// save the file on their own thread under the settings' save lock, so it is read under
        /// that lock too: a read while they write fails with a sharing violation.
        /// </summary>
        public static QuickCalcSettings SavedSettings()
        {
            lock (typeof(QuickCalcSettings).GetField("_saveLock", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))
            {
                var settings = new QuickCalcSettings();
                // the first read loads every setting
                _ = settings.ConfigVersion;
                return settings;
            }
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }

    [CollectionDefinition("MainForm")]
    public class MainFormCollection { }

    [Collection("MainForm")]
    public class MainFormTests : IClassFixture<MainFormFixture>
    {
        private readonly MainFormFixture _main;

        public MainFormTests(MainFormFixture main) => _main = main;

        [Fact]
        public void StartsOnTheLastUsedCatalogueAndProject()
        {
            Assert.Equal(QuickCalcSettings.Default.LastUsedRootCatalogue, _main.Data.CurrentCatalogue.ProjectID.ToString());
            Assert.Equal(QuickCalcSettings.Default.LastUsedProject, _main.Data.CurrentProject.ProjectID.ToString());
            Assert.True(_main.Form.Visible);
        }
    }
}
