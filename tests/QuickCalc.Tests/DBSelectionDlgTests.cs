/*
 * Opens the database selection dialog modally, switches it to file mode from a timer tick, types a
 * file path and presses OK, then checks the dialog's result and the saved settings. The settings'
 * mode, path and connection list are restored and saved in finally, whatever the asserts do.
 */
using System.Windows.Forms;
using QuickCalc.Properties;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    public class DBSelectionDlgTests
    {
        [Fact]
        public void DatabaseFileChosenInTheDialogIsStoredInTheSettings()
        {
            var settings = QuickCalcSettings.Default;
            bool inFile = settings.DBinFile;
            string path = settings.DBFilePath;
            // Starting in server mode makes the switch to file mode a real change, so the enabled
            // state of both text boxes can be checked.
            settings.DBinFile = false;
            try
            {
                using (var dlg = new DBSelectionDlg())
                using (var timer = new Timer { Interval = 100 })
                {
                    bool pathEnabled = false, serverEnabled = true;
                    // While the dialog is up: file mode, a file, OK.
                    timer.Tick += (s, e) =>
                    {
                        timer.Stop();
                        ((RadRadioButton)dlg.Controls.Find("rbDBinFile", true)[0]).IsChecked = true;
                        pathEnabled = dlg.Controls.Find("tbDBPath", true)[0].Enabled;
                        serverEnabled = dlg.Controls.Find("tbConnString", true)[0].Enabled;
                        dlg.Controls.Find("tbDBPath", true)[0].Text = "/tmp/quickcalc.mdf";
                        ((RadButton)dlg.Controls.Find("btOK", true)[0]).PerformClick();
                    };
                    timer.Start();

                    Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                    Assert.True(pathEnabled && !serverEnabled);
                    Assert.True(dlg.DBChanged);
                }
                // The settings are read through MainFormFixture.SavedSettings, and the chosen file
                // must head PrevConnStrings.
                var saved = MainFormFixture.SavedSettings();
                Assert.True(saved.DBinFile);
                Assert.Equal("/tmp/quickcalc.mdf", saved.DBFilePath);
                Assert.Equal("/tmp/quickcalc.mdf", saved.PrevConnStrings[0]);
            }
            finally
            {
                settings.DBinFile = inFile;
                settings.DBFilePath = path;
                settings.PrevConnStrings.Remove("/tmp/quickcalc.mdf");
                settings.Save();
            }
        }
    }
}
