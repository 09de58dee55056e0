/*
 * Downloads a build description file from the update server and reads the newest version, download
 * location, description and MD5 from its LastBuild section. RemoteVersion starts this check the
 * first time it is read, and IsUpdateAvailable compares that version with the running program's
 * version and the activation's version limits. Beta builds see the internal channel only when the
 * beta-updates setting is also on.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Data.ConnectionUI;
using System.Data.OleDb;
using QuickCalc;

namespace ElbeVan
{
    public class UpdateInfo
    {
        public string remoteFileLocation;
        public string remoteFileInfo;
        public string remoteFileMD5;
        System.Version _RemoteVersion;
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
         string key, string def, System.Text.StringBuilder retVal,
         int size, string filePath);

        private string updateFileName
        {
            get
            {
                // Both conditions must hold for the Internal3.0 file; otherwise the Release3.0
                // file on the same server is used.
                if (Globals.TheInstance.Activation.VersionType == QCActivation.QuickCalcVersions.BetaVersion &&
                    Properties.ElbeVanSettings.Default.App_ShowBetaUpdates)
                {
                    return QuickCalc.Properties.QuickCalcSettings.Default.UpdateServer + "/fileadmin/Download/Internal3.0/build.inf";
                }
                else
                {
                    return QuickCalc.Properties.QuickCalcSettings.Default.UpdateServer + "/fileadmin/Download/Release3.0/build.inf";
                }
            }
        }

        public UpdateInfo()
        {
        }

        public System.Version LocalVersion
        {
            get
            {
                return Globals.TheInstance.ProgramVersion;
            }
        }

        /// <summary>
        /// Gets the Version of the updateFile
        /// </summary>
        public System.Version RemoteVersion
        {
            get
            {
                // CheckForUpdates always sets _RemoteVersion, even when it fails, so the download
                // runs at most once unless CheckForUpdates is called again directly.
                if (_RemoteVersion == null)
                {
                    CheckForUpdates();
                }

                return _RemoteVersion;
            }
        }

        /// <summary>
        /// Is update available ?
        /// </summary>
        public bool IsUpdateAvailable
        {
            get
            {
                return (RemoteVersion.CompareTo(LocalVersion) > 0
                        && (    Globals.TheInstance.Activation.MaxAllowedVersionLocal.CompareTo(RemoteVersion) > 0
                             || Globals.TheInstance.Activation.MaxAllowedVersion == new System.Version(0, 0, 0, 0) ));
            }
        }

        public void CheckForUpdates()
        {
            _RemoteVersion = new System.Version(0, 0, 0, 0);
            remoteFileInfo = "";
            remoteFileLocation = "";
            try
            {
                string tempName = System.IO.Path.GetTempFileName();
                WebClientTO wc = new WebClientTO();
                wc.TimeOut = 10000;
                wc.DownloadFile(updateFileName, tempName);

                System.Text.StringBuilder sb = new System.Text.StringBuilder(255);
                // A missing key returns the empty default, and new Version("") throws, which ends
                // the try block and leaves the later fields unread.
                GetPrivateProfileString("LastBuild", "Version", "",
                     sb, 255, tempName);
                _RemoteVersion = new System.Version(sb.ToString());

                sb = new System.Text.StringBuilder(255);
                GetPrivateProfileString("LastBuild", "Download", "",
                    sb, 255, tempName);
                remoteFileLocation = sb.ToString();

                sb = new System.Text.StringBuilder(255);
                GetPrivateProfileString("LastBuild", "Description", "",
                    sb, 255, tempName);
                remoteFileInfo = sb.ToString();

                sb = new System.Text.StringBuilder(255);
                GetPrivateProfileString("LastBuild", "MD5", "",
                    sb, 255, tempName);
                remoteFileMD5 = sb.ToString();
            }
            catch
            {
            }
        }
    }
}
