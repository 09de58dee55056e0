/*
 * Lets the user choose where the database lives: a server connection string built through a
 * connection dialog, or a local .mdf file picked or named through file dialogs. The constructor
 * loads the saved choice and the recent-entries list from the settings, and the two radio handlers
 * switch which group of controls is enabled. Picking a recent entry routes it to the server or
 * file field. OK compares the fields with the saved settings to set DBChanged, writes them back,
 * puts the current entry at the head of the recent list and saves.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Microsoft.Data.ConnectionUI;


namespace QuickCalc
{
    public partial class DBSelectionDlg : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Set to true by OK only when the mode, connection string or file path differs from the
        /// saved settings; nothing here resets it to false.
        /// </summary>
        public bool DBChanged;
        /// <summary>
        /// Set to true when a new file is named in the save dialog or a connection is built in the
        /// SQL setup dialog; picking an existing file or a recent entry leaves it unchanged.
        /// </summary>
        public bool NewDBChosen;
        /// <summary>
        /// Stays true until the constructor finishes, so selection events raised while the recent
        /// list is bound are ignored and cannot overwrite the loaded fields.
        /// </summary>
        bool _isInitializing = true;

        //-----------------------------------------------------------------------------------------------------------------------
        public DBSelectionDlg()
        {
            InitializeComponent();

            //Allocate default list if necessary
            if (Properties.QuickCalcSettings.Default.PrevConnStrings == null)
                Properties.QuickCalcSettings.Default.PrevConnStrings = new System.Collections.Specialized.StringCollection();

            // Binds to the same settings collection that OK later inserts into and trims.
            ddPrevDBs.DataSource = Properties.QuickCalcSettings.Default.PrevConnStrings;
            // Both radios are set from one flag; a radio that becomes checked runs its toggle
            // handler, which enables the matching controls.
            rbDBinFile.IsChecked = Properties.QuickCalcSettings.Default.DBinFile;
            rbDBinServer.IsChecked = !Properties.QuickCalcSettings.Default.DBinFile;
            tbConnString.Text = Properties.QuickCalcSettings.Default.DbConnectionString;
            tbDBPath.Text = Properties.QuickCalcSettings.Default.DBFilePath;
            btCancel.Click += BtCancel_Click;

            _isInitializing = false;
        }

        //------------------------------------------------------------------------------------------------------------------------
        private void BtCancel_Click(object sender, EventArgs e)
        {

        }
        //---------------------------------------------------------------------------------------------------------------------
        private void rbDBinFile_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // A checked file radio means file mode.
            EnableModeControls(rbDBinFile.IsChecked);
        }

        // Each radio's handler passes its own state, so the order of the two toggle events
        // does not matter.
        private void EnableModeControls(bool inFile)
        {
            tbConnString.Enabled = !inFile;
            btSetupSQL.Enabled = !inFile;
            tbDBPath.Enabled = inFile;
            btChooseDBFile.Enabled = inFile;
            btNewDBFile.Enabled = inFile;
        }

        //---------------------------------------------------------------------------------------------------------------------
        private void rbDBinServer_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // Inverted because a checked server radio means not file mode.
            EnableModeControls(!rbDBinServer.IsChecked);
        }

        //---------------------------------------------------------------------------------------------------------------------
        private void btChooseDBFile_Click(object sender, EventArgs e)
        {
            // Picks an existing .mdf; unlike the new-file button, this does not set NewDBChosen.
            OpenFileDialog saveFileDialog = new OpenFileDialog();
            saveFileDialog.DefaultExt = ".mdf";
            saveFileDialog.Filter = "SQL|*.mdf";
            saveFileDialog.AddExtension = true;
            try
            {
                // An unusable saved path makes GetDirectoryName throw; the empty catch keeps the
                // dialog's default folder.
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(Properties.QuickCalcSettings.Default.DBFilePath);
            }
            catch { }

            saveFileDialog.ValidateNames = false;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                tbDBPath.Text = saveFileDialog.FileName;
            }
        }

        //---------------------------------------------------------------------------------------------------------------------
        private void btNewDBFile_Click(object sender, EventArgs e)
        {
            // A save dialog is used only to name the new file; this method records the path and
            // creates nothing.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = ".mdf";
            saveFileDialog.Filter = "SQL|*.mdf";
            saveFileDialog.AddExtension = true;
            try
            {
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(Properties.QuickCalcSettings.Default.DBFilePath);
            }
            catch { }

            saveFileDialog.ValidateNames = false;
            
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                tbDBPath.Text = saveFileDialog.FileName;
                NewDBChosen = true;
            }
        }

        //---------------------------------------------------------------------------------------------------------------------
        private void btSetupSQL_Click(object sender, EventArgs e)
        {
            using (DataConnectionDialog dialog = new DataConnectionDialog())
            {
                // Both server and file data sources are offered.
                dialog.DataSources.Add(DataSource.SqlDataSource);
                dialog.DataSources.Add(DataSource.SqlFileDataSource);

                if (DataConnectionDialog.Show(dialog, this) == DialogResult.OK)
                {
                    // The built string is rewritten with MARS on and a 30-second connect timeout
                    // before it is shown.
                    SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(dialog.ConnectionString);
                    sb.MultipleActiveResultSets = true;
                    sb.ConnectTimeout = 30;
                    tbConnString.Text = sb.ConnectionString;
                    NewDBChosen = true;
                }
            }
        }

        //---------------------------------------------------------------------------------------------------------------------
        private void ddPrevDBs_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (_isInitializing)
                return;

            // Entries are plain strings: one containing "data source" in any case is treated as a
            // server connection string, anything else as a file path. For example "Data
            // Source=.;Initial Catalog=Calc" goes to the server field, while "C:\db\calc.mdf" goes
            // to the path field.
            string connString = ddPrevDBs.SelectedItem.DataBoundItem as string;
            //contains a datasource
            if (connString.ToLower().Contains("data source"))
            {
                // Checking the radio also switches the enabled controls through its toggle
                // handler.
                rbDBinServer.IsChecked = true;
                tbConnString.Text = connString;
            }
            else
            {
                rbDBinFile.IsChecked = true;
                tbDBPath.Text = connString;
            }
        }

        //---------------------------------------------------------------------------------------------------------------------
        private void btOK_Click(object sender, EventArgs e)
        {
            // For example, with the mode unchanged and only the file path edited, the first check
            // fails and the second sets DBChanged.
            if (QuickCalc.Properties.QuickCalcSettings.Default.DBinFile != rbDBinFile.IsChecked)
                DBChanged = true;
            else if (QuickCalc.Properties.QuickCalcSettings.Default.DbConnectionString != tbConnString.Text ||
                QuickCalc.Properties.QuickCalcSettings.Default.DBFilePath != tbDBPath.Text)
                DBChanged = true;            

            QuickCalc.Properties.QuickCalcSettings.Default.DBinFile = rbDBinFile.IsChecked;
            QuickCalc.Properties.QuickCalcSettings.Default.DbConnectionString = tbConnString.Text;
            QuickCalc.Properties.QuickCalcSettings.Default.DBFilePath = tbDBPath.Text;

            //Add to our list of previously used databases
            string newItem = "";
            // Only the field of the active mode is recorded in the recent list.
            if (rbDBinFile.IsChecked)
                newItem = tbDBPath.Text;
            else
                newItem = tbConnString.Text;

            // The match is exact and case-sensitive, and an entry already in the list keeps its
            // place. With five entries, inserting at index 0 makes six, and the trim below drops
            // the oldest at index 5.
            if (!Properties.QuickCalcSettings.Default.PrevConnStrings.Contains(newItem))
                Properties.QuickCalcSettings.Default.PrevConnStrings.Insert(0,newItem);

            //Trim the list to 5 entries
            if (Properties.QuickCalcSettings.Default.PrevConnStrings.Count > 5)
                Properties.QuickCalcSettings.Default.PrevConnStrings.RemoveAt(5);

            // Persists the mode, both fields and the recent list together.
            QuickCalc.Properties.QuickCalcSettings.Default.Save();
        }
    }    
}
