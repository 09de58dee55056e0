/*
 * Verifies that the info control reports an available update after a check against a local server.
 * The UpdateServer setting points at localhost on the port from QC_UPDATEPORT, or 54380 if it is
 * unset. The update check runs on the shared instance, and then the control is hosted in a shown
 * form and its labels and button are looked up by name.
 */
using System;
using System.Windows.Forms;
using QuickCalc.Properties;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    public class UpdateTests
    {
        [Fact]
        public void InfoPageShowsTheNewerBuildThatTheUpdateServerPublishes()
        {
            // the update-server stand-in that test.sh runs on this machine
            QuickCalcSettings.Default["UpdateServer"] = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("QC_UPDATEPORT") ?? "54380");
            var updateInfo = Globals.TheInstance.QCUpdateInfo;
            // Runs before the InfoCtrl is built, so the fetched versions already exist when the
            // control is created.
            updateInfo.CheckForUpdates();

            using (var form = new Form())
            {
                var info = new InfoCtrl();
                form.Controls.Add(info);
                form.Show();

                // Requires the served build to be newer than the local one. The status,
                // description and download checks below depend on that.
                Assert.True(updateInfo.RemoteVersion > updateInfo.LocalVersion);
                Assert.Equal(updateInfo.RemoteVersion.ToString(), MainFormFixture.Find<RadLabel>(info, "lRemoteVersion").Text);
                Assert.NotEmpty(MainFormFixture.Find<RadLabel>(info, "lUpdateDescription").Text);
                Assert.True(MainFormFixture.Find<RadButton>(info, "btDownload").Enabled);
                Assert.Equal(Resources.Text_UpdateAvailableToInstall, MainFormFixture.Find<RadLabel>(info, "lUpdateStatus").Text);
            }
        }
    }
}
