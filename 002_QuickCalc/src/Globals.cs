/*
 * Application-wide singleton that other code reaches through TheInstance. On creation it sets up
 * per-user and shared data folders for the current major version and copies in older user files.
 * It also routes Debug and Trace output into a log file that is rotated by size. It builds the
 * database connection string from user settings, checks the schema version stored in the database,
 * and backs up a file database before an upgrade. Reading QCConnectionString sets
 * IsConnectedToSQLServer, and Upgrade_BackupDataBase relies on that flag, so the string must be
 * read first, as CheckDBVersion does. Options are kept as JSON strings in user settings behind
 * lazy caches. Small helper types for autosave options, grid input, web timeouts, drag and drop,
 * and event data follow the class.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ElbeVan;
using Microsoft.Win32;
using Newtonsoft.Json;
using QuickCalc.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Settings = QuickCalc.Properties.QuickCalcSettings;

namespace QuickCalc
{
    /// <summary>
    /// Mixes static members with instance members. The instance members are reached through the
    /// single instance created in the static TheInstance field.
    /// </summary>
    public class Globals
    {
        #region Singleton

        /// <summary>
        /// The schema version this build expects. CheckDBVersion asks for an upgrade when the
        /// Projects table holds a lower value or none, so a database at version 5 prompts and one
        /// at 6 or 7 passes.
        /// </summary>
        public static readonly int DBVersion = 6;
        public static bool RestartRequest = false;
        private QCActivation _Activation;
        private UpdateInfo _QCUpdateInfo;
        #endregion

        /// <summary>
        /// Rebuilt on every read, so a change to the UpdateServer setting takes effect without a
        /// restart.
        /// </summary>
        public static string UpdateInfoRemoteFileInternal => Settings.Default.UpdateServer + "/fileadmin/Download/Internal3.0/build.inf";
        public static string UpdateInfoRemoteFileRelease => Settings.Default.UpdateServer + "/fileadmin/Download/Release3.0/build.inf";
        /// <summary>
        /// Set only by the private constructor. Any access to a static member of Globals runs the
        /// type's static initializers first, and TheInstance is one of them, so this is filled by
        /// the time it can be read.
        /// </summary>
        public static Cursor QCWaitCursor;

        #region Constructors
        /// <summary>
        /// Static field initializers run in source order. This constructor therefore runs before
        /// ReferenceElementValueVarName, _generalSettings and _IPAddress further down are assigned,
        /// so it must not depend on them. Any exception thrown here surfaces as a
        /// TypeInitializationException the first time Globals is touched.
        /// </summary>
        public static readonly Globals TheInstance = new Globals();

        /// <summary>
        /// Work happens in this order: build the wait cursor, make the folders, copy old user files
        /// only on the first run of a major version, rotate the log, and attach the log listener.
        /// Only after that can SendTraceMsg reach the file.
        /// </summary>
        private Globals()
        {
            // Builds the cursor from the raw bytes of the waitcursor resource through user32.
            // Passing false for fIcon asks for a cursor instead of an icon.
            QCWaitCursor = new Cursor(CreateIconFromResource(Resources.waitcursor, (uint)Resources.waitcursor.Length, false, 0x30000));



            const string Branch = "0";      // will become 0, when on Release branch
            // For major version 3 both paths end in "\QuickCalc\3.0\", so each major version gets
            // separate folders. The trailing backslash lets file names such as "Defaults.xml" be
            // appended directly.
            _CommonAppDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PRISATRO\\QuickCalc\\" + ProgramVersion.Major + "." + Branch + "\\";
            _AppDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\PRISATRO\\QuickCalc\\" + ProgramVersion.Major + "." + Branch + "\\";
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(_CommonAppDataDirectory)) Directory.CreateDirectory(_CommonAppDataDirectory);
            // A shared folder without the defaults of new projects gets the ones shipped beside the
            // program.
            if (!File.Exists(_CommonAppDataDirectory + "Defaults.xml"))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Defaults.xml"), _CommonAppDataDirectory + "Defaults.xml");
            // Migration runs only when the per-user folder does not exist yet. Later starts keep
            // whatever the user has there.
            if (!Directory.Exists(_AppDataDirectory))
            {
                Directory.CreateDirectory(_AppDataDirectory);

                // Move files from previous Versions
                var prevPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\PRISATRO\\QuickCalc\\1.0\\";
                // Both config.xml and layout.xml must exist in the old folder, because File.Copy
                // throws when a source is missing and that exception would escape the constructor.
                if (Directory.Exists(prevPath))
                {
                    File.Copy(prevPath + "config.xml", _AppDataDirectory + "config.xml");
                    File.Copy(prevPath + "layout.xml", _AppDataDirectory + "layout.xml");
                }

                prevPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\PRISATRO\\QuickCalc\\2.0\\";
                // Runs after the 1.0 copy and overwrites, so when both old folders exist the 2.0
                // files win. The inequality avoids copying a file onto itself when the current
                // major version is 2.
                if (Directory.Exists(prevPath) && prevPath != _AppDataDirectory)
                {
                    File.Copy(prevPath + "config.xml", _AppDataDirectory + "config.xml", true);
                    File.Copy(prevPath + "layout.xml", _AppDataDirectory + "layout.xml", true);
                }
            }

            // Because _AppDataDirectory already ends in a backslash, the path holds a doubled
            // separator, which Windows file APIs accept.
            _DebugFileName = _AppDataDirectory + "\\QuickCalc.log";
            // The size test uses integer division. 10,999,999 bytes gives 10 and is not rotated,
            // while 11,000,000 bytes gives 11 and is. Only one older generation, ".1", is kept: it
            // is deleted and the current log is renamed onto it.
            if (File.Exists(_DebugFileName))
                if (new FileInfo(_DebugFileName).Length / 1000 / 1000 > 10)       // DebugFile is larger than 10MB, rotate it
                {
                    if (File.Exists(_DebugFileName + ".1"))
                        File.Delete(_DebugFileName + ".1");
                    File.Move(_DebugFileName, _DebugFileName + ".1");
                }
            // Append creates the file if it is missing. FileShare.ReadWrite lets another process
            // open the log at the same time. The stream stays open for the life of the process,
            // held by the listener added below.
            FileStream DebugFileStream = new FileStream(_DebugFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);

            // In .NET Framework, Debug.Listeners and Trace.Listeners are the same collection.
            // Clearing it drops the default debugger listener, and the Trace.WriteLine in
            // SendTraceMsg then writes only to this file.
            Debug.Listeners.Clear();
            Debug.Listeners.Add(new TextWriterTraceListener(DebugFileStream));
            // Flushes after every write, so log lines reach disk even if the process ends
            // abruptly.
            Debug.AutoFlush = true;
            SendTraceMsg("(Globals) Globals Instance created on " + Environment.MachineName);
            SendTraceMsg("(Globals) AppDataPath: " + _AppDataDirectory);
            SendTraceMsg("(Globals) CommonAppDataPath: " + _CommonAppDataDirectory);
        }
        #endregion

        #region Variablen
        public static string ReferenceElementValueVarName = "RefEle";
        private readonly string _AppDataDirectory;
        private readonly string _CommonAppDataDirectory;
        private AutoSaveSettings _autoSaveSettings;
        private readonly string _DebugFileName;
        /// <summary>
        /// Holds the most recent trace or debug text, not only errors, because SendTraceMsg
        /// overwrites it on every call.
        /// </summary>
        private string _LastErrorMessage = "";
        /// <summary>
        /// Lazily filled cache of the name/value pairs stored as JSON in QCGeneralSettingsStore.
        /// GetSetting and SaveSetting share it.
        /// </summary>
        private static Dictionary<string, string> _generalSettings;
        /// <summary>
        /// Caches the public address after the first successful lookup.
        /// </summary>
        private static string _IPAddress = null;
        #endregion

        /// <summary>
        /// The instance stays reachable through TheInstance, so this finalizer can run at most
        /// once, at process end.
        /// </summary>
        ~Globals()
        {
            Settings.Default.Save();
        }

        #region DB-Stuff

        /// <summary>
        /// Has two modes. In file mode it returns a LocalDB string that attaches DBFilePath. In
        /// server mode it returns the stored string, first adding MultipleActiveResultSets if it is
        /// missing. Each read also sets IsConnectedToSQLServer to match the mode.
        /// </summary>
        public string QCConnectionString
        {
            get
            {
                if (Settings.Default.DBinFile)
                {
                    if (string.IsNullOrWhiteSpace(Settings.Default.DBFilePath))
                    {
                        // The demo file in the shared folder becomes the default before the dialog
                        // opens. The dialog is modal, so the builder below reads DBFilePath only
                        // after it closes.
                        Settings.Default.DBFilePath = Path.Combine(_CommonAppDataDirectory, "qcdb_demo.mdf");
                        var dbSelectionForm = new DBSelectionDlg {TopMost = true};
                        dbSelectionForm.ShowDialog();
                    }

                    // Attaches the .mdf file to the per-user MSSQLLocalDB instance using Windows
                    // authentication.
                    var csb = new SqlConnectionStringBuilder
                    {
                        DataSource = @"(LocalDB)\MSSQLLocalDB",
                        AttachDBFilename = Settings.Default.DBFilePath,
                        MultipleActiveResultSets = true,
                        ConnectTimeout = 30,
                        IntegratedSecurity = true
                    };
                    IsConnectedToSQLServer = false;

                    return csb.ConnectionString;
                }

                var cS = Settings.Default.DbConnectionString;
                // The test is a case-insensitive text match. "MultipleActiveResultSets=True"
                // passes, but "MultipleActiveResultSets = true" with spaces does not. In that case
                // the builder rewrites the string into its normalised form, so the next read
                // passes. ConnectTimeout is reset to 30 only on such a rewrite.
                if (!cS.ToLower().Contains("multipleactiveresultsets=true"))
                {
                    var csb = new SqlConnectionStringBuilder(cS)
                    {
                        MultipleActiveResultSets = true,
                        ConnectTimeout = 30
                    };
                    // Saving the rewritten string means the rewrite happens at most once per
                    // stored value.
                    Settings.Default.DbConnectionString = csb.ConnectionString;
                    Settings.Default.Save();
                }

                IsConnectedToSQLServer = true;
                return Settings.Default.DbConnectionString;
            }
        }

        /// <summary>
        /// In file mode this returns the file path. Otherwise it returns "server: database", read
        /// from a connection object that is created and disposed without being opened.
        /// </summary>
        public string QCConnectionDescription
        {
            get
            {
                if (Settings.Default.DBinFile)
                    return Settings.Default.DBFilePath;

                using (var dbConnection = GetNewDbConnection(QCConnectionString))
                {
                    return dbConnection.DataSource + ": " + dbConnection.Database;
                }
            }
        }

        /// <summary>
        /// Any provider other than SqlClient gives null. A SQL Server connection comes from the
        /// ADO.NET provider the DbProviderName setting names. An empty connection string falls
        /// back to QCConnectionString.
        /// </summary>
        public DbConnection GetNewDbConnection(string connectionString = "", string providerName = "System.Data.SqlClient")
        {
            if (string.IsNullOrWhiteSpace(connectionString))
                connectionString = QCConnectionString;
            if (providerName == "System.Data.SqlClient")
            {
                // DbProviderFactories.GetFactory throws ArgumentException when the provider named
                // in DbProviderName is not registered.
                var connection = DbProviderFactories.GetFactory(Settings.Default.DbProviderName).CreateConnection();
                connection.ConnectionString = connectionString;
                return connection;
            }
            return null;
        }
        #endregion

        #region Folder and path stuff
        public string AppDataDirectory
        {
            get { return _AppDataDirectory; }
        }

        public string CommonAppDataDirectory
        {
            get { return _CommonAppDataDirectory; }
        }

        /// <summary>
        /// CommonAppDataDirectory ends in a backslash, so the folder is first created under a path
        /// with a doubled separator. The returned value then has doubles collapsed, for example
        /// "...\3.0\\Backup\" becomes "...\3.0\Backup\". Every read makes sure the folder exists.
        /// </summary>
        public string BackupDirectory
        {
            get
            {
                string BackupDirectory = CommonAppDataDirectory + @"\Backup\";
                if(!Directory.Exists(BackupDirectory))
                    Directory.CreateDirectory(BackupDirectory);
                BackupDirectory = BackupDirectory.Replace(@"\\", @"\");     // Remove double backslash
                return BackupDirectory;
            }
        }

        /// <summary>
        /// Uses the same layout.xml that the constructor migrates and that Upgrade_BackupDataBase
        /// copies to ".bak".
        /// </summary>
        public string LayoutSaveFile
        {
            get { return AppDataDirectory + "\\layout.xml"; }
        }
        #endregion

        public string LastErrorMessage
        {
            get { return _LastErrorMessage; }
        }

        #region Debugging and Trace
        public string DebugFileName => _DebugFileName;

        /// <summary>
        /// Records the text only. Nothing is written to the log file.
        /// </summary>
        public void SendDebugMsg(string message)
        {
            _LastErrorMessage = message;
        }

        public void SendTraceMsg(string message)
        {
            // Trace.WriteLine with a category writes "[TRACE]: " and then the millisecond
            // timestamp and the text.
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ": " + message, "[TRACE]");
            _LastErrorMessage = message;
        }

        public void SendOptionalTraceMsg(string message)
        {
            // Only writes when the DebugMode user setting is on.
            if (Settings.Default.DebugMode)
                SendTraceMsg(message);
        }

        /// <summary>
        /// Builds one text block from a prefix, the message, the stack trace, up to two levels of
        /// inner exception messages, and the target site. It writes the block to the log,
        /// optionally reports it to the update server, and always ends with a modal error box.
        /// LastErrorMessage gets only the prefix. For example, "Save failed" with source "mscorlib"
        /// gives "Save failed (mscorlib): ".
        /// </summary>
        public void LogException(Exception e, string description = "", bool autoSend = true)
        {
            var origDescription = description;
            if (string.IsNullOrWhiteSpace(description))
                description = @"Unknown exception in " + e.Source + @": ";
            else
                description += $" ({e.Source}): ";
            _LastErrorMessage = description;
            description += e.Message;
            if (e.StackTrace != null)
                description += Environment.NewLine + "\tStackTrace: " + e.StackTrace;
            if (e.InnerException != null)
            {
                description += Environment.NewLine + "\tInnerMessage: " + e.InnerException.Message;
                if (e.InnerException.InnerException != null)
                    description += Environment.NewLine + $"\tInnerMessage.InnerMessage: ({e.InnerException.InnerException.Source}) {e.InnerException.InnerException.Message}";
            }
            if (e.TargetSite != null)
                description += Environment.NewLine + "\tTargetSite: " + e.TargetSite;
            SendTraceMsg(description);

            // The report carries the serial number, program version, connection string, caller
            // text and full text as URL-encoded query values, with a 3-second timeout. Failures
            // are swallowed. GetWebResponseString logs its own errors with autoSend false, so a
            // failed report does not start another report.
            if (autoSend)
            {
                // Send Log to qcat Server with key
                try
                {
                    var logConnectionString = new SqlConnectionStringBuilder(QCConnectionString);
                    // Drops the Password key before the connection string is put into the URL.
                    logConnectionString.Remove("Password");
                    var u = new Uri($@"{Settings.Default.UpdateServer}/activation/logexception.php?key={Helpers.EncodeHTML(_Activation.SerialNumber)}&version={Helpers.EncodeHTML(ProgramVersion.ToString())}&constring={Helpers.EncodeHTML(logConnectionString.ConnectionString)}&message={Helpers.EncodeHTML(origDescription)}&exception={Helpers.EncodeHTML(description)}");
                    var res = GetWebResponseString(u, 3000);
                }
                catch (Exception ex)
                {
                    // nothing
                }
            }

            RadMessageBox.Show(description, @"Exception occured", MessageBoxButtons.OK, RadMessageIcon.Error);
        }

        /// <summary>
        /// Opens sql.log in the per-user folder for each line and closes it again. If writing
        /// fails, the error is kept only in LastErrorMessage.
        /// </summary>
        public void LogSQLMessage(string msg)
        {
            try
            {
                using (StreamWriter w = File.AppendText(AppDataDirectory + "sql.log"))
                {
                    w.WriteLine(msg);
                }
            }
            catch (Exception e)
            {
                SendDebugMsg("Could not log sql message: " + msg + Environment.NewLine + e.Message);
            }
        }
        #endregion

        #region Helpers



        public Version ProgramVersion
        {
            get
            {
                // Creates a new Version on each read. Its Major value picks the versioned data
                // folders in the constructor.
                return new Version(Application.ProductVersion);
            }
        }

        /// <summary>
        /// Returns false only when the user declines the upgrade or the backup is not made. If the
        /// database cannot even be opened, the error is logged without a report and true is
        /// returned. Reading QCConnectionString here also sets IsConnectedToSQLServer before
        /// Upgrade_BackupDataBase checks it.
        /// </summary>
        public static bool CheckDBVersion()
        {
            int? FoundDBVersion = null;
            try
            {
                // Pooling=False means closing the connection really closes it instead of returning
                // it to the pool.
                using (var conn = TheInstance.GetNewDbConnection(TheInstance.QCConnectionString + ";Pooling=False"))
                {
                    conn.Open();
                    using (var command = conn.CreateCommand())
                    {
                        // A missing table or column, or a value that GetInt32 cannot read, lands
                        // in the inner catch and leaves the version null. An empty Projects table
                        // also leaves it null, because Read returns false. A null version is
                        // treated as needing an upgrade.
                        command.CommandText = "SELECT TOP(1) DBVersion FROM Projects";
                        try
                        {
                            using (var reader = command.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    FoundDBVersion = reader.GetInt32(0);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // No DBVersionColumn
                            FoundDBVersion = null;
                        }
                    }
                    conn.Close();
                }

                // For example, null or 5 goes to the prompt. 6, or anything higher, returns true.
                if ((!FoundDBVersion.HasValue) || FoundDBVersion < DBVersion)
                {
                    // Database is older, need update
                    // Backup DataBase
                    if (RadMessageBox.Show(QuickCalc.Properties.Resources.Text_DBUpdateNecessary, QuickCalc.Properties.Resources.Title_Warning, MessageBoxButtons.OKCancel, RadMessageIcon.Exclamation) == DialogResult.OK)
                    {
                        if (TheInstance.Upgrade_BackupDataBase(FoundDBVersion))
                        {

                        }
                        else
                            return false;         // Stop because of no backup
                    }
                    else
                        return false;
                }
                return true;
            }
            catch (Exception DBVersionCheckException)
            {
                TheInstance.LogException(DBVersionCheckException, "Could not open DB to check for Version!", false);
                return true;
            }
        }


        /// <summary>
        /// For a server database this only asks the user to confirm, and copies nothing. For a file
        /// database it copies the .mdf file, config.xml and layout.xml, then tells the user where
        /// the database copy went.
        /// </summary>
        public bool Upgrade_BackupDataBase(int? dbVersion)
        {
            if (IsConnectedToSQLServer)
            {
                if (RadMessageBox.Show(Resources.Text_DBUpdate_Server_BackupNecessary, Resources.Title_Warning, MessageBoxButtons.OKCancel, RadMessageIcon.Exclamation) == DialogResult.OK)
                {

                }
                else
                    return false;         // Stop because of no backup
                return true;
            }

            string DataBaseFile = Settings.Default.DBFilePath;
            // E.g. "D:\Data\qcdb.mdf" at version 5 gives "D:\Data\qcdb_Backup_v5.mdf". Without a
            // version, the current date is used in the form yyyy-MM-dd.
            var DBBackupFile = Path.GetDirectoryName(DataBaseFile) + "\\" + Path.GetFileNameWithoutExtension(DataBaseFile) + "_Backup";
            if (dbVersion.HasValue)
                DBBackupFile += "_v" + dbVersion.GetValueOrDefault();
            else
                DBBackupFile += "_" + DateTime.Now.ToString("yyyy-MM-dd");
            DBBackupFile += Path.GetExtension(DataBaseFile);
            // An earlier backup with the same name is kept as a second generation. For example,
            // qcdb_Backup_v5.mdf is renamed to qcdb_Backup_v5.mdf.bak.
            if (File.Exists(DBBackupFile))
            {
                if (File.Exists(DBBackupFile + ".bak"))
                    File.Delete(DBBackupFile + ".bak");
                File.Move(DBBackupFile, DBBackupFile + ".bak");
            }

            // Check if locked
            for (int waitCounter = 0; waitCounter < 3; waitCounter++)
                if (Helpers.IsFileLocked(DataBaseFile))
                    Thread.Sleep(500);

            // The loop above waits at most 3 × 500 ms = 1.5 s and then copies anyway. If the file
            // is still locked, File.Copy throws, and when called from CheckDBVersion that
            // exception goes to its catch, which returns true.
            File.Copy(DataBaseFile, DBBackupFile);

            // Copy Config File backup
            var ConfigFile = AppDataDirectory + "\\config.xml";
            if (File.Exists(ConfigFile + ".bak"))
                File.Delete(ConfigFile + ".bak");
            // config.xml and layout.xml must exist in the per-user folder, or File.Copy throws.
            // Only one ".bak" generation of each is kept.
            File.Copy(ConfigFile, ConfigFile + ".bak");

            // Copy layout file
            var LayoutFile = AppDataDirectory + "\\layout.xml";
            if (File.Exists(LayoutFile + ".bak"))
                File.Delete(LayoutFile + ".bak");
            File.Copy(LayoutFile, LayoutFile + ".bak");

            // Inform User
            RadMessageBox.Show(string.Format(Resources.Text_DBUpdate_File_BackupCreated, Path.GetFileName(DBBackupFile), Path.GetDirectoryName(DBBackupFile)), Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Info);
            return true;
        }

        /// <summary>
        /// Moves a file database that still sits in the 2.0 shared folder into the current shared
        /// folder. The folder test is an exact string match against a path without a trailing
        /// backslash. If the target file already exists, nothing is copied and DBFilePath keeps
        /// pointing at the old file.
        /// </summary>
        public static void CopyFileDatabase()
        {
            // Copy Database file into QCat DataFile if it lies in old QCat directory
            if (Settings.Default.DBinFile)
            {
                var OldDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PRISATRO\\QuickCalc\\2.0";
                var OldDBFile = Settings.Default.DBFilePath;
                if (!string.IsNullOrWhiteSpace(OldDBFile) && Path.GetDirectoryName(OldDBFile) == OldDirectory)
                {
                    TheInstance.SendTraceMsg("DB found in older AppDirectory: " + OldDBFile);
                    var NewDBFile = TheInstance.CommonAppDataDirectory + Path.GetFileName(OldDBFile);

                    if (!File.Exists(NewDBFile))
                    {
                        TheInstance.SendTraceMsg("Copy DB to new AppDirectory: " + NewDBFile);
                        File.Copy(OldDBFile, NewDBFile);
                        TheInstance.SendTraceMsg("Saving new Path to settings file");
                        Settings.Default.DBFilePath = NewDBFile;
                        Settings.Default.Save();
                    }
                }
            }
        }


        /// <summary>
        /// Returns true when the key was used to edit the box. Printable characters and spaces are
        /// appended with the caret moved to the end. Enter ('\r') is left out. Backspace is a
        /// control character, so it fails the first test and is handled by the Keys.Back branch.
        /// Escape clears the box but returns false.
        /// </summary>
        public bool ParseSearchKeys(char key, RadTextBox targetTB)
        {
            if (char.IsLetterOrDigit(key) || char.IsSymbol(key) || char.IsPunctuation(key) || (char.IsWhiteSpace(key) && key != '\r'))
            {
                targetTB.Text += key;
                targetTB.SelectionStart = targetTB.Text.Length;
                targetTB.SelectionLength = 0;
                return true;
            }

            var pressedKey = (Keys)key;
            if (pressedKey == Keys.Back)
            {
                // A length of 1 or 0 ends as "", which avoids calling Remove with a negative index
                // on an empty box.
                if (targetTB.Text.Length > 1)
                    targetTB.Text = targetTB.Text.Remove(targetTB.Text.Length - 1, 1);
                else
                    targetTB.Text = "";
                return true;
            }

            if (pressedKey == Keys.Escape)
            {
                targetTB.Text = "";
                return false;
            }

            return false;
        }

        /// <summary>
        /// Returns "" on any failure. LogException still shows its error box, but with autoSend
        /// false nothing is reported.
        /// </summary>
        public string GetWebResponseString(Uri uri, int timeOut = 3000)
        {
            var wc = new WebClientTO { TimeOut = timeOut };
            try
            {
                var res = wc.DownloadString(uri);
                return res;
            }
            catch (Exception e)
            {
                LogException(e, "Error Downloading from: " + uri.AbsoluteUri, false);
                return "";
            }
        }

        /// <summary>
        /// Unlike GetWebResponseString, a failure here is logged with autoSend on, so it also tries
        /// to report to the update server before returning false.
        /// </summary>
        public bool GetWebFile(Uri uri, string localFileName, int timeOut = 3000)
        {
            var wc = new WebClientTO { TimeOut = timeOut };
            try
            {
                wc.DownloadFile(uri, localFileName);
                return true;
            }
            catch (Exception e)
            {
                LogException(e, "Error Downloading from: " + uri.AbsoluteUri);
                return false;
            }
        }

        public static string IPAddress
        {
            get
            {
                // Looks the address up again while the cached value is null or blank, and keeps
                // the first non-blank result.
                if (string.IsNullOrWhiteSpace(_IPAddress))
                    _IPAddress = Helpers.GetInternetIPAddress().ToString();
                return _IPAddress;
            }
        }

        public static void OpenURL(string url)
        {
            // With the .NET Framework defaults, Process.Start passes the URL to the shell, which
            // opens it in the user's default handler.
            Process.Start(url);
        }

        public static string MakeValidFileName(string name)
        {
            // The pattern has two alternatives. The first is invalid characters followed by dots
            // at the very end. The second is any run of invalid characters. Each match becomes a
            // single "_", and spaces are then replaced too. For example, "a:b?.txt" gives
            // "a_b_.txt", and "my file.." gives "my_file_".
            var invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            var invalidRegStr = string.Format(@"([{0}]*\.+$)|([{0}]+)", invalidChars);
            return Regex.Replace(name, invalidRegStr, "_").Replace(" ", "_");
        }

        public bool IsActivatedWithDemoMessage()
        {
            if (TheInstance.Activation.IsActivated)
                return true;
            // A new topmost form is passed as the owner so the box opens in front of other
            // windows.
            RadMessageBox.Show(new Form { TopMost = true, StartPosition = FormStartPosition.CenterScreen},
                Resources.Text_DemoVersionOperationNotAllowed, Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            return false;
        }

        public static bool IsSQLServerInstalled()
        {
            // Reads the native registry view for the operating system's bitness. The result
            // depends only on whether the instance-names key exists.
            var KeyArc = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, KeyArc))
            {
                if (baseKey.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL") != null)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// True when every space-separated word of needle occurs somewhere in hay,
        /// case-insensitively and in any order. For example, hay "Steel Beam 200" with needle "beam
        /// st" gives true. Double spaces create empty words, and Contains("") is true, so they are
        /// ignored. An empty needle gives true.
        /// </summary>
        public static bool StringsContainedInString(string hay, string needle)
        {
            var searchStrs = needle.ToLower().Split(' ');
            hay = hay.ToLower();

            foreach (var searchString in searchStrs)
            {
                if (!hay.Contains(searchString))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Only text of the form "!value|op|mode!" is converted, and anything else comes back
        /// unchanged. With "!10|%|0!", orgFactorString "1.2" and curValue 1.5, the parts are "10",
        /// "*", "0". The result is "1.5*10 [1.2]" for mode 0, "1.5*10" for mode 1, and "(1.2) * 10"
        /// for mode 2. Any other mode gives "". Every "!" is removed, not only the outer ones.
        /// curValue is formatted with the current culture, so it can appear as "1,5".
        /// </summary>
        public static string GetFactorStringFromFactorPercentageString(string factorPercentageString, string orgFactorString, double curValue)
        {
            if (!factorPercentageString.StartsWith("!") || !factorPercentageString.EndsWith("!"))
                return factorPercentageString;

            var result = "";
            var parts = factorPercentageString.Replace("!", "").Split('|');
            if (parts.Length != 3)
                return factorPercentageString;

            if (parts[1] == "%")
                parts[1] = "*";

            var calculation = $"{curValue}{parts[1]}{parts[0]}";
            if (parts[2] == "0")
                result = $"{calculation} [{orgFactorString}]";
            else if (parts[2] == "1")
                result = calculation;
            else if (parts[2] == "2")
                result = $"({orgFactorString}) {parts[1]} {parts[0]}";

            return result;
        }

        /// <summary>
        /// Left-aligns the text with a 24-pixel left margin and places the image 3 pixels from the
        /// left edge. The control's tooltip is copied onto the inner button element.
        /// </summary>
        public static void SetButtonWithImageFormat(RadButton bt, Image img)
        {
            bt.TextAlignment = ContentAlignment.MiddleLeft;
            bt.ButtonElement.TextElement.TextAlignment = ContentAlignment.MiddleLeft;
            bt.ButtonElement.TextElement.Margin = new Padding(24, 0, 0, 3);
            bt.ButtonElement.ImagePrimitive.Margin = new Padding(3, -2, 0, 0);
            bt.Image = img;
            bt.ButtonElement.ToolTipText = bt.RootElement.ToolTipText;
        }

        /// <summary>
        /// Applies the same left-aligned text and image layout to the action part of a drop-down
        /// button.
        /// </summary>
        public static void SetButtonWithImageFormat(RadDropDownButton bt, Image img)
        {
            bt.DropDownButtonElement.ActionButton.TextAlignment = ContentAlignment.MiddleLeft;
            bt.DropDownButtonElement.ActionButton.TextElement.Margin = new Padding(24, 0, 0, 0);
            bt.DropDownButtonElement.ActionButton.ImagePrimitive.Margin = new Padding(3, 0, 0, 0);
            bt.Image = img;
            bt.DropDownButtonElement.ToolTipText = bt.RootElement.ToolTipText;
        }


        public bool IsFeatureEnabled(QuickCalcFeatures feature)
        {
            // HasFlag is true only when all bits of feature are set. A combined value therefore
            // needs every part enabled, and a zero-valued member is always true.
            return Activation.EnabledFeatures.HasFlag(feature);
        }
        #endregion

        #region DLL-Import
        [DllImport("user32.dll")]
        private static extern IntPtr CreateIconFromResource(byte[] presbits, uint dwResSize, bool fIcon, uint dwVer);
        #endregion

        public Guid CurrentSessionID { get; set; }
        public bool IsClosing = false;
        /// <summary>
        /// Created once from the serial number setting on first access. Later changes to that
        /// setting are not picked up by the cached object.
        /// </summary>
        public QCActivation Activation
        {
            get
            {
                if (_Activation == null)
                {
                    _Activation = new QCActivation(Settings.Default.ActivationSerialNumber);
                }
                return _Activation;
            }
        }

        public UpdateInfo QCUpdateInfo
        {
            get
            {
                if (_QCUpdateInfo == null)
                {
                    _QCUpdateInfo = new UpdateInfo();
                }
                return _QCUpdateInfo;
            }
        }

        /// <summary>
        /// Stays false until QCConnectionString is read for the first time.
        /// </summary>
        public bool IsConnectedToSQLServer { get; private set; }

        public readonly int VisibleDecimalPlaces = 2;
        public float GridView_FontSize;
        public readonly Color RootThemeColor = Color.FromArgb(113, 159, 175);
        public readonly Color ProjectThemeColor = Color.FromArgb(191, 129, 67);

        public RadRibbonForm QCMainForm { get; set; }
        /// <summary>
        /// On first access this parses the stored JSON, falling back to a default object when the
        /// setting is blank or deserializes to null. It then writes the object back and saves at
        /// once, so the stored form always matches the current class. Json.NET runs the default
        /// constructor first, so properties missing from the JSON keep the constructor's defaults.
        /// </summary>
        public AutoSaveSettings QCAutoSaveSettings
        {
            get
            {
                if (_autoSaveSettings == null)
                {
                    if (!string.IsNullOrWhiteSpace(Settings.Default.AutoSaveSettings))
                        _autoSaveSettings = JsonConvert.DeserializeObject<AutoSaveSettings>(Settings.Default.AutoSaveSettings);
                    if(_autoSaveSettings == null)
                        _autoSaveSettings = new AutoSaveSettings();
                    Settings.Default.AutoSaveSettings = JsonConvert.SerializeObject(_autoSaveSettings);
                    Settings.Default.Save();

                }

                return _autoSaveSettings;
            }
        }

        /// <summary>
        /// Returns null for an unknown name. A store that deserializes to null starts as an empty
        /// dictionary.
        /// </summary>
        public static string GetSetting(string settingName)
        {
            if (_generalSettings == null)
            {
                _generalSettings = JsonConvert.DeserializeObject<Dictionary<string, string>>(Settings.Default.QCGeneralSettingsStore);
            }

            if (_generalSettings == null)
            {
                _generalSettings = new Dictionary<string, string>();
            }

            if (_generalSettings.ContainsKey(settingName))
            {
                return _generalSettings[settingName];
            }

            return null;
        }

        /// <summary>
        /// Inserts or overwrites the value, then serializes the whole dictionary and saves the user
        /// settings on every call.
        /// </summary>
        public static void SaveSetting(string settingName, string setting)
        {
            if (_generalSettings == null)
            {
                _generalSettings = JsonConvert.DeserializeObject<Dictionary<string, string>>(Settings.Default.QCGeneralSettingsStore);
            }

            if (_generalSettings == null)
            {
                _generalSettings = new Dictionary<string, string>();
            }

            if (_generalSettings.ContainsKey(settingName))
            {
                _generalSettings[settingName] = setting;
            }
            else
            {
                _generalSettings.Add(settingName, setting);
            }
            Settings.Default.QCGeneralSettingsStore = JsonConvert.SerializeObject(_generalSettings);
            Settings.Default.Save();
        }
    }

    #region HelperClasses
    /// <summary>
    /// Plain options object that is stored as JSON in the AutoSaveSettings user setting. The
    /// constructor supplies the defaults used for missing values.
    /// </summary>
    public class AutoSaveSettings
    {
        public bool SaveAtAppClose { get; set; }
        public int Intervall_Project { get; set; }
        public int Intervall_Catalogue { get; set; }
        public string SaveDirectory { get; set; }
        public bool SubDirectoryPerProject { get; set; }
        public int KeepForWeeks { get; set; }       // Clear Autosave Branch older than x Weeks. 0 = not at all 

        public AutoSaveSettings()
        {
            SaveAtAppClose = false;
            Intervall_Project = 0;
            Intervall_Catalogue = 0;
            // Reading BackupDirectory creates the shared Backup folder if it is missing, so
            // creating this object touches the file system and the Globals singleton.
            SaveDirectory = Globals.TheInstance.BackupDirectory;
            SubDirectoryPerProject = true;
            KeepForWeeks = 0;
        }
    }

    /// <summary>
    /// A left mouse-down on a column header cell returns false without calling the base behavior,
    /// so the grid's own header click handling never sees it. Other buttons and other elements go
    /// through to the base behavior.
    /// </summary>
    public class NoSortingGridBehavior : BaseGridBehavior
    {
        public override bool OnMouseDown(MouseEventArgs e)
        {
            var elementUnderPoint = GridControl.ElementTree.GetElementAtPoint(e.Location);
            if (elementUnderPoint is GridHeaderCellElement && e.Button == MouseButtons.Left)
                return false;

            return base.OnMouseDown(e);
        }
    }

    public class WebClientTO : WebClient
    {
        public int TimeOut { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var result = base.GetWebRequest(address);
            // WebRequest.Timeout is in milliseconds, so the 3000 used by the callers in Globals
            // means three seconds.
            result.Timeout = TimeOut;
            return result;
        }
    }

    /// <summary>
    /// The count is taken once in the constructor. The selected-rows collection is held by
    /// reference.
    /// </summary>
    public class DragDropRows
    {
        public Type DragDropDataType { get; private set; }
        public GridViewSelectedRowsCollection DragDropDataRows { get; private set; }
        public int DragDropDataRowCount { get; private set; }

        public DragDropRows(Type dataType, GridViewSelectedRowsCollection rows)
        {
            DragDropDataType = dataType;
            DragDropDataRows = rows;
            DragDropDataRowCount = rows.Count;
        }
    }

    



    /// <summary>
    /// Any part left out by a constructor defaults to "" for the string and false for the flag.
    /// </summary>
    public class QCGeneralEventArgs : EventArgs
    {
        private readonly string eventString;
        private readonly bool eventBool;

        public QCGeneralEventArgs(string str, bool b)
        {
            eventString = str;
            eventBool = b;
        }

        public QCGeneralEventArgs(bool b)
        {
            eventString = "";
            eventBool = b;
        }

        public QCGeneralEventArgs(string str)
        {
            eventString = str;
            eventBool = false;
        }

        public QCGeneralEventArgs()
        {
            eventString = "";
            eventBool = false;
        }

        public string EventString { get { return eventString; } }
        public bool EventBool { get { return eventBool; } }
    }
    #endregion
}
