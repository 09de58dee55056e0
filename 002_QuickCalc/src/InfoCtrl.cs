using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

using Telerik.WinControls;

namespace QuickCalc {
    /// <summary>
    /// The backstage page of the program's updates: the installed and the newest version, the
    /// newest version's description, and its download.
    /// </summary>
    public partial class InfoCtrl : UserControl {
        public InfoCtrl() {
            InitializeComponent();
        }

        /// <summary>
        /// The page is loaded when it is first shown. Reading RemoteVersion asks the update server
        /// unless the check at start already has.
        /// </summary>
        private void InfoCtrl_Load(object sender, EventArgs e) {
            var updateInfo = Globals.TheInstance.QCUpdateInfo;
            this.lLocalVersion.Text = updateInfo.LocalVersion.ToString();
            this.lRemoteVersion.Text = updateInfo.RemoteVersion.ToString();
            this.lUpdateDescription.Text = updateInfo.remoteFileInfo;
            this.btDownload.Enabled = updateInfo.IsUpdateAvailable;
            if (updateInfo.IsUpdateAvailable)
                this.lUpdateStatus.Text = Properties.Resources.Text_UpdateAvailableToInstall;
            else if (updateInfo.RemoteVersion == new Version(0, 0, 0, 0))
                // the check failed: CheckForUpdates leaves the version at zero
                this.lUpdateStatus.Text = Properties.Resources.Title_Error;
        }

        /// <summary>
        /// Downloads the update into the temp folder and starts it once its MD5 matches the one
        /// the update server names.
        /// </summary>
        private void btDownload_Click(object sender, EventArgs e) {
            var updateInfo = Globals.TheInstance.QCUpdateInfo;
            var uri = new Uri(updateInfo.remoteFileLocation);
            var fileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(uri.LocalPath));
            if (!Globals.TheInstance.GetWebFile(uri, fileName))
                return;

            string md5;
            using (var hash = MD5.Create())
            using (var file = File.OpenRead(fileName))
                md5 = BitConverter.ToString(hash.ComputeHash(file)).Replace("-", "");
            if (!md5.Equals(updateInfo.remoteFileMD5, StringComparison.OrdinalIgnoreCase)) {
                File.Delete(fileName);
                this.lUpdateStatus.Text = Properties.Resources.Title_Error;
                return;
            }

            RadMessageBox.Show(Properties.Resources.Text_TerminateBeforeUpdate, Properties.Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Info);
            Process.Start(fileName);
        }
    }
}
