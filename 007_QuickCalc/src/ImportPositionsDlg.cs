/*
 * Lets the user map the columns of one sheet of a spreadsheet onto import fields, then runs the
 * import through an IOExcelPos instance. The constructor builds that importer and subscribes to
 * its progress and log events. Choosing a sheet rebuilds two shared collections: the columns still
 * free, and one association per import field, all starting unassigned. The assign and remove
 * buttons move column keys between these two collections and rebind both grids. Starting the
 * import hands the associations, flags and price group to the importer. Its events then drive the
 * progress bar and fill three log buffers, which the log button writes to a text file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QCDatabase.Entities;
using QCDBIO;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using QCRadUI;
using Application = System.Windows.Forms.Application;
using Path = System.IO.Path;

namespace QuickCalc
{
    #region Using Directives

    #endregion

    public partial class ImportPositionsDlg : RadForm
    {
        #region Private fields
        /// <summary>
        /// Importer that owns the sheet tables and the selected table, and raises the progress and
        /// log events handled below.
        /// </summary>
        private IOExcelPos _impPos;
        /// <summary>
        /// Maps each import field to its chosen column as (column key, column name); the pair (-1,
        /// "none") marks a field with no column. Rebuilt with every field unassigned whenever the
        /// sheet changes.
        /// </summary>
        private Dictionary<IOExcelPos.ImportFields, KeyValuePair<int, string>> _associations;
        /// <summary>
        /// Columns of the selected sheet not yet assigned, ordered by column key. The assign and
        /// remove handlers keep each column key either here or in one association value, never
        /// both.
        /// </summary>
        private SortedDictionary<int, string> _availableColumns;
        private QCDatabase.QCCurrentData _curData;
        /// <summary>
        /// Set when an import starts; the progress handler measures elapsed and remaining time from
        /// it.
        /// </summary>
        private DateTime _StartTime;
        /// <summary>
        /// Blocks a second start while an import runs, since the progress handlers call
        /// Application.DoEvents and so can process another click mid-import.
        /// </summary>
        private bool _importRunning;
        /// <summary>
        /// Log buffers filled by the importer's log events; they keep growing across imports made
        /// in the same dialog.
        /// </summary>
        private string failedText = "";
        private string updatedText = "";
        private string importedText = "";

        #endregion

        #region c'tor, d'tor
        public ImportPositionsDlg(QCDatabase.QCCurrentData curData, string fileName)
        {
            InitializeComponent();
            FormExtenstions.LoadToolTips(this, false);
            _impPos = new IOExcelPos(curData, fileName);
            _impPos.OnInitProgress += _impPos_OnInitProgress;
            _impPos.OnStepProgress += _impPos_OnStepProgress;
            _impPos.OnImportLogUpdate += _impPos_OnImportLogUpdate;
            _impPos.OnUpdateLogUpdate += _impPos_OnUpdateLogUpdate;
            _impPos.OnFailedLogUpdate += _impPos_OnFailedLogUpdate;
            _curData = curData;
            // The sheet selection runs ddSheets_SelectedIndexChanged, which fills
            // _availableColumns and _associations; both grids stay empty until that happens.
            ddSheets.DataSource = _impPos.Tables;
            ddSheets.DisplayMember = "TableName";
            ddSheets.SelectedIndex = 0;
            ddFlagsNew.Text = "";
            // Each flag dropdown gets its own sorted query, so the two lists are bound to separate
            // sources.
            ddFlagsNew.DataSource = curData.CurrentCatalogue.Flags.OrderBy(f => f.Name);
            ddFlagsNew.DisplayMember = "Name";
            ddFlagsChanged.Text = "";
            ddFlagsChanged.DataSource = curData.CurrentCatalogue.Flags.OrderBy(f => f.Name);
            ddFlagsChanged.DisplayMember = "Name";

            gbPriceGroup.Visible = QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups;
            if (QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups)
            {
                // First entry with a null Value, so selecting it yields a null price group at
                // import time, the same as when price groups are turned off.
                var defPriceGroup = new RadListDataItem(QuickCalc.Properties.Resources.Title_Default);
                defPriceGroup.Value = null;
                ddPriceGroup.Items.Add(defPriceGroup);
                foreach (var pgroup in curData.CurrentCatalogue.PriceGroups.OrderBy(p => p.Name))
                    if (pgroup.PriceGroupID != System.Guid.Empty)
                    {
                        var item = new RadListDataItem(pgroup.Name);
                        item.Value = pgroup;
                        ddPriceGroup.Items.Add(item);
                    }
                ddPriceGroup.SelectedIndex = 0;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Rebuilds the two-column target grid from _associations: column 0 shows the import field
        /// (dictionary Key), column 1 its assigned column (Value). The row with index selIndex
        /// becomes current; if no row has that index, the loop selects none.
        /// </summary>
        private void InitTargetList(int selIndex = 0)
        {
            lvTarget.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            lvTarget.Columns.Clear();

            GridViewDataColumn dgvc = new GridViewTextBoxColumn("Key") { FieldName = "Key" };
            dgvc.MinWidth = dgvc.MaxWidth = 125;
            dgvc.Width = 125;
            lvTarget.Columns.Add(dgvc);
            dgvc = new GridViewTextBoxColumn("Value") { FieldName = "Value" };
            lvTarget.Columns.Add(dgvc);
            // Unbinding first lets the grid reread the same _associations instance after its
            // entries changed.
            lvTarget.DataSource = null;
            lvTarget.DataSource = _associations;
            foreach (GridViewRowInfo dgvr in lvTarget.Rows)
                if (dgvr.Index == selIndex)
                {
                    lvTarget.CurrentRow = dgvr;
                    break;
                }
        }

        private void lvTarget_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Column 1 holds the (column key, name) pair; its text comes from
            // ColumnsInSelectedTable by key, and unassigned fields (key -1) show blank. Any
            // exception from the cast or lookup is swallowed, leaving the cell text unchanged.
            if (e.ColumnIndex == 1)
            {
                try
                {
                    if (((KeyValuePair<int, string>)e.CellElement.Value).Key >= 0)
                        e.CellElement.Text = _impPos.ColumnsInSelectedTable[((KeyValuePair<int, string>)e.CellElement.Value).Key];
                    else
                        e.CellElement.Text = "";
                }
                catch
                {
                }
            }

            // Column 0 holds the enum value, replaced by a localized title. Price1 and Price2 show
            // the wages title numbered 1 and 2, Price3 to Price6 the other-costs title numbered 1
            // to 4; the Add and CalcString variants append a suffix, e.g. Price4Add gives the
            // other-costs title + " 2 " + the addition title. Fields not listed keep their default
            // text.
            if (e.ColumnIndex == 0)
                switch ((IOExcelPos.ImportFields)(object)e.CellElement.Value)
                {
                    case IOExcelPos.ImportFields.PosNumber: e.CellElement.Text = QuickCalc.Properties.Resources.Title_LBPosNumber; break;
                    case IOExcelPos.ImportFields.ShortText: e.CellElement.Text = QuickCalc.Properties.Resources.Title_Name; break;
                    case IOExcelPos.ImportFields.Unit: e.CellElement.Text = QuickCalc.Properties.Resources.Title_Unit; break;
                    case IOExcelPos.ImportFields.BuildingStep: e.CellElement.Text = QuickCalc.Properties.Resources.Title_BuildingStep; break;
                    case IOExcelPos.ImportFields.LongText: e.CellElement.Text = QuickCalc.Properties.Resources.Title_LongText; break;
                    case IOExcelPos.ImportFields.AdditionalText: e.CellElement.Text = QuickCalc.Properties.Resources.Title_AdditionalText; break;
                    case IOExcelPos.ImportFields.Hours: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WageAverage; break;
                    case IOExcelPos.ImportFields.HoursAdd: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WageAverage + " " + QuickCalc.Properties.Resources.Title_Addition; break;
                    case IOExcelPos.ImportFields.HoursCalcString: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WageAverage + " " + QuickCalc.Properties.Resources.Title_CalcString; break;
                    case IOExcelPos.ImportFields.Other: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto; break;
                    case IOExcelPos.ImportFields.OtherAdd: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " " + QuickCalc.Properties.Resources.Title_Addition; break;
                    case IOExcelPos.ImportFields.OtherCalcString: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " " + QuickCalc.Properties.Resources.Title_CalcString; break;
                    case IOExcelPos.ImportFields.Wages: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WagesBrutto; break;
                    case IOExcelPos.ImportFields.WagesAdd: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WagesBrutto + " " + QuickCalc.Properties.Resources.Title_Addition; break;
                    case IOExcelPos.ImportFields.WagesCalcString: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WagesBrutto + " " + QuickCalc.Properties.Resources.Title_CalcString; break;
                    case IOExcelPos.ImportFields.Price1: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WagesBrutto + " 1"; break;
                    case IOExcelPos.ImportFields.Price1Add: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WagesBrutto + " 1 " + QuickCalc.Properties.Resources.Title_Addition; break;
                    case IOExcelPos.ImportFields.Price1CalcString: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WagesBrutto + " 1 " + QuickCalc.Properties.Resources.Title_CalcString; break;
                    case IOExcelPos.ImportFields.Price2: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WagesBrutto + " 2"; break;
                    case IOExcelPos.ImportFields.Price2Add: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WagesBrutto + " 2 " + QuickCalc.Properties.Resources.Title_Addition; break;
                    case IOExcelPos.ImportFields.Price2CalcString: e.CellElement.Text = QuickCalc.Properties.Resources.Title_WagesBrutto + " 2 " + QuickCalc.Properties.Resources.Title_CalcString; break;
                    case IOExcelPos.ImportFields.Price3: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 1"; break;
                    case IOExcelPos.ImportFields.Price3Add: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 1 " + QuickCalc.Properties.Resources.Title_Addition; break;
                    case IOExcelPos.ImportFields.Price3CalcString: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 1 " + QuickCalc.Properties.Resources.Title_CalcString; break;
                    case IOExcelPos.ImportFields.Price4: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 2"; break;
                    case IOExcelPos.ImportFields.Price4Add: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 2 " + QuickCalc.Properties.Resources.Title_Addition; break;
                    case IOExcelPos.ImportFields.Price4CalcString: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 2 " + QuickCalc.Properties.Resources.Title_CalcString; break;
                    case IOExcelPos.ImportFields.Price5: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 3"; break;
                    case IOExcelPos.ImportFields.Price5Add: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 3 " + QuickCalc.Properties.Resources.Title_Addition; break;
                    case IOExcelPos.ImportFields.Price5CalcString: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 3 " + QuickCalc.Properties.Resources.Title_CalcString; break;
                    case IOExcelPos.ImportFields.Price6: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 4"; break;
                    case IOExcelPos.ImportFields.Price6Add: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 4 " + QuickCalc.Properties.Resources.Title_Addition; break;
                    case IOExcelPos.ImportFields.Price6CalcString: e.CellElement.Text = QuickCalc.Properties.Resources.Title_OtherBrutto + " 4 " + QuickCalc.Properties.Resources.Title_CalcString; break;
                }
        }

        /// <summary>
        /// Rebuilds the source grid as one column showing each free column's name (dictionary
        /// Value); the column key is read later from the row's DataBoundItem. Selects the row at
        /// selIndex if one exists.
        /// </summary>
        private void InitSourceList(int selIndex = 0)
        {
            lvSource.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            lvSource.Columns.Clear();

            GridViewDataColumn dgvc = new GridViewTextBoxColumn("Name") { FieldName = "Value" };
            lvSource.Columns.Add(dgvc);
            lvSource.DataSource = null;
            lvSource.DataSource = _availableColumns;
            foreach (GridViewRowInfo dgvr in lvSource.Rows)
                if (dgvr.Index == selIndex)
                {
                    lvSource.CurrentRow = dgvr;
                    break;
                }
        }

        private void _impPos_OnFailedLogUpdate(object source, MyEventArgs e)
        {
            // Each entry is prefixed with a newline, so every buffer starts with an empty line
            // once it has entries.
            failedText += Environment.NewLine + e.GetInfo();
        }

        private void _impPos_OnUpdateLogUpdate(object source, MyEventArgs e)
        {
            updatedText += Environment.NewLine + e.GetInfo();
        }

        private void _impPos_OnImportLogUpdate(object source, MyEventArgs e)
        {
            importedText += Environment.NewLine + e.GetInfo();
        }

        private void _impPos_OnStepProgress(object source, InitProgressArgs e)
        {
            // Pumps pending window messages first because the import runs synchronously inside
            // btStartImport_Click; without this the form would not repaint or react during the
            // import.
            Application.DoEvents();
            if (e != null)
                if (!string.IsNullOrWhiteSpace(e.Text))
                    pbImport.Text = e.Text;
            // Remaining time = elapsed × steps left ÷ steps done, with steps done = Value1 + 1.
            // Example: 30 s elapsed, Value1 = 9, Maximum = 100 gives 30 × 90 ÷ 10 = 270 s, shown
            // as 04:30.
            var ts = TimeSpan.FromTicks(DateTime.Now.Subtract(_StartTime).Ticks * (pbImport.Maximum - (pbImport.Value1 + 1)) / (pbImport.Value1 + 1));
            // Shows elapsed time, percent, current/maximum and remaining time; for the example
            // above: "00:30   9% - 9/100 - 04:30".
            pbImport.Text = string.Format("{4}   {2}% - {0}/{1} - {3}", pbImport.Value1, pbImport.Maximum, pbImport.Value1 * 100 / pbImport.Maximum, ts.ToString(@"mm\:ss"), DateTime.Now.Subtract(_StartTime).ToString(@"mm\:ss"));
            // Value1 stops at Maximum - 1, so step events alone never fill the bar completely.
            if (pbImport.Value1 < pbImport.Maximum - 1)
                pbImport.Value1++;

            pbImport.Refresh();
            Update();
        }

        /// <summary>
        /// Resets the bar to the range 0..MaxValue announced by the importer, then repaints
        /// immediately, since the UI thread is busy importing.
        /// </summary>
        private void _impPos_OnInitProgress(object source, InitProgressArgs e)
        {
            pbImport.Minimum = 0;
            pbImport.Maximum = e.MaxValue;
            pbImport.Text = e.Text;
            pbImport.Value1 = 0;
            pbImport.Refresh();
            Update();
            Application.DoEvents();
        }

        /// <summary>
        /// Stores the new column for the field and returns the column it replaces, or (-1, "none")
        /// if the field was empty, so the caller can return that column to the free list. Every
        /// field has an entry after a sheet change, so the indexer lookup finds it.
        /// </summary>
        private KeyValuePair<int, string> AssignToTarget(IOExcelPos.ImportFields target, KeyValuePair<int, string> source)
        {
            var oldValue = _associations[target];
            _associations[target] = source;
            return oldValue;
        }
        #endregion

        #region Events

        /// <summary>
        /// Example: the Unit field holds column 3 and the user assigns column 5. Column 5 leaves
        /// _availableColumns, Unit becomes (5, name), and column 3 is added back. Nothing happens
        /// unless both grids have a current row.
        /// </summary>
        private void btAssignToTarget_Click(object sender, EventArgs e)
        {
            if (lvSource.CurrentRow == null || lvTarget.CurrentRow == null)
                return;
            _availableColumns.Remove(((KeyValuePair<int, string>)lvSource.CurrentRow.DataBoundItem).Key);
            // The field is recovered by parsing the enum name from the text of cell 0's value.
            var oldCol = AssignToTarget((IOExcelPos.ImportFields)Enum.Parse(typeof(IOExcelPos.ImportFields), lvTarget.CurrentRow.Cells[0].Value.ToString()), (KeyValuePair<int, string>)lvSource.CurrentRow.DataBoundItem);
            if (oldCol.Key >= 0) _availableColumns.Add(oldCol.Key, _impPos.ColumnsInSelectedTable[oldCol.Key]);
            // The source grid has not been rebound yet, so CurrentRow still gives the old row
            // index. That index is reused for the shorter list.
            InitSourceList(lvSource.CurrentRow != null ? lvSource.CurrentRow.Index : 0);
            // Target selection moves one row down, so consecutive fields can be filled in order.
            InitTargetList(lvTarget.CurrentRow != null ? lvTarget.CurrentRow.Index + 1 : 0);
        }

        private void btRemoveFromTarget_Click(object sender, EventArgs e)
        {
            // Only acts when the current field actually has a column (key ≥ 0); otherwise a second
            // Add of the same key would not arise, but there is nothing to return.
            if (lvTarget.CurrentRow == null || ((KeyValuePair<int, string>)lvTarget.CurrentRow.Cells[1].Value).Key < 0)
                return;
            // The column goes back into _availableColumns under its key, with its name looked up
            // from the selected table.
            _availableColumns.Add(((KeyValuePair<int, string>)lvTarget.CurrentRow.Cells[1].Value).Key, _impPos.ColumnsInSelectedTable[((KeyValuePair<int, string>)lvTarget.CurrentRow.Cells[1].Value).Key]);
            _associations[(IOExcelPos.ImportFields)Enum.Parse(typeof(IOExcelPos.ImportFields), lvTarget.CurrentRow.Cells[0].Value.ToString())] = new KeyValuePair<int, string>(-1, "none");
            InitSourceList(lvSource.CurrentRow != null ? lvSource.CurrentRow.Index : 0);
            // Unlike assigning, the target selection stays on the same row.
            InitTargetList(lvTarget.CurrentRow != null ? lvTarget.CurrentRow.Index : 0);
        }

        private void btStartImport_Click(object sender, EventArgs e)
        {
            if (_importRunning)
                return;
            // All import settings are pushed to the importer before ImportPositions runs. A flag
            // is passed only while its checkbox is checked; otherwise null.
            _impPos.SetAssociations(_associations);
            _impPos.NewPositionFlag = cbFlagNew.Checked ? ddFlagsNew.SelectedItem.DataBoundItem as QCDatabase.Entities.Flag : null;
            _impPos.ChangedPositionFlag = cbFlagChanged.Checked ? ddFlagsChanged.SelectedItem.DataBoundItem as QCDatabase.Entities.Flag : null;
            // With price groups on, the "Default" entry's null Value gives null here; with them
            // off, null is passed directly.
            _impPos.TargetPriceGroup = QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups ? ddPriceGroup.SelectedValue as QCDatabase.Entities.PriceGroup : null;

            _StartTime = DateTime.Now;
            btClose.Enabled = false;
            _importRunning = true;

            try
            {
                Cursor = Globals.QCWaitCursor;
                // Runs the whole import synchronously with no project (null); the three checkboxes
                // set overwrite prompting, short-text checking and whether new positions are
                // created.
                if (_impPos.ImportPositions(cbAlwaysAskForOverwrite.Checked, cbCheckShortText.Checked, cbImportNewPos.Checked, (QCDatabase.Entities.Project)null))
                {
                    // After a successful import the current catalogue is reloaded by its project
                    // ID, so the in-memory data includes the imported positions.
                    _curData.LoadCatalogue(_curData.CurrentCatalogue.ProjectID);
                    RadMessageBox.Show(this, String.Format(QuickCalc.Properties.Resources.StringImportFinishedSuccess, QuickCalc.Properties.Resources.Title_Position), QuickCalc.Properties.Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Info);
                }
                else
                    RadMessageBox.Show(this, String.Format(QuickCalc.Properties.Resources.StringImportFinishedError, QuickCalc.Properties.Resources.Title_Position), QuickCalc.Properties.Resources.Title_Error, MessageBoxButtons.OK, RadMessageIcon.Error);

                btViewLog.Enabled = true;
                btClose.Enabled = true;
            }
            finally
            {
                // Runs even if the import throws, so a later click can start again and the cursor
                // is restored.
                _importRunning = false;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Closing is handled by btClose's DialogResult of Abort set in the designer; as the form's
        /// CancelButton it also answers the Esc key.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
        }

        void ddSheets_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Tells the importer which sheet is selected before reading ColumnsInSelectedTable,
            // which depends on that choice.
            if (ddSheets.SelectedItem != null)
                _impPos.SelectedTable = ddSheets.SelectedItem.DataBoundItem as System.Data.DataTable;
            // A new sheet discards any previous mapping: every column becomes free again and every
            // field unassigned.
            _availableColumns = new System.Collections.Generic.SortedDictionary<int, string>();

            if (_impPos != null && _impPos.ColumnsInSelectedTable != null)
                foreach (var kvp in _impPos.ColumnsInSelectedTable)
                {
                    _availableColumns.Add(kvp.Key, kvp.Value);
                }
            _associations = new System.Collections.Generic.Dictionary<IOExcelPos.ImportFields, KeyValuePair<int, string>>();
            // Every enum value gets an entry, so later indexer lookups on _associations find their
            // key.
            foreach (var kvp in Enum.GetValues(typeof(IOExcelPos.ImportFields)))
                _associations.Add((IOExcelPos.ImportFields)kvp, new KeyValuePair<int, string>(-1, "none"));

            InitSourceList(0);
            InitTargetList(0);
        }

        private void btViewLog_Click(object sender, EventArgs e)
        {
            // The current date and time go into the name, and MakeValidFileName is applied to the
            // result, as time strings can contain characters such as ':' that file names may not.
            var filename = Globals.TheInstance.CommonAppDataDirectory + (Globals.MakeValidFileName("Import_" + System.DateTime.Now.ToString() + ".txt"));
            // Writes three sections, New, Update and Failed, each followed by its accumulated log
            // buffer, then opens the file with Process.Start.
            System.IO.File.WriteAllText(filename, "New" + Environment.NewLine + "-----------" + Environment.NewLine + importedText
                                 + Environment.NewLine + Environment.NewLine + "Update" + Environment.NewLine + "-----------" + Environment.NewLine + updatedText
                                 + Environment.NewLine + Environment.NewLine + "Failed" + Environment.NewLine + "-----------" + Environment.NewLine + failedText);
            System.Diagnostics.Process.Start(filename);
        }

        private void cbFlagChanged_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // The changed-position flag list is usable only while its checkbox is checked,
            // matching the null passed to the importer when it is unchecked.
            ddFlagsChanged.Enabled = cbFlagChanged.Checked;
        }

        private void cbFlagNew_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            this.ddFlagsNew.Enabled = this.cbFlagNew.Checked;
        }
        #endregion
    }
}
