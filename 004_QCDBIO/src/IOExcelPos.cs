/*
 * Imports positions from a spreadsheet into a project. The constructor reads every sheet of the
 * workbook into a DataSet. The caller then picks one sheet through SelectedTable, maps import
 * fields to its 1-based column numbers with SetAssociations, and calls ImportPositions.
 * ImportPositions walks the rows, finds the position for each row's number (or creates it when
 * allowed), and hands the row to ImportSinglePosition, which copies each mapped cell onto the
 * position and reports whether anything changed. Results come out through the NewPositions,
 * ChangedPositions and ErrorPositions lists, through the three log events via UpdateLog, and
 * through the two progress events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExcelDataReader;
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc;
using Telerik.WinControls;


namespace QCDBIO
{
    /// <summary>
    /// Reads an .xls or .xlsx workbook and maps columns of one chosen sheet onto positions of the
    /// current project.
    /// </summary>
    public class IOExcelPos
    {
        /// <summary>
        /// Fields a sheet column can be mapped to. Price-related fields come in groups of ten: the
        /// base value ends in 0, its calculation string in 1 and its addition in 2, e.g. Price3 =
        /// 60, Price3CalcString = 61, Price3Add = 62. The field map is a SortedDictionary keyed by
        /// this enum, so ImportSinglePosition handles fields in this numeric order and a value
        /// column is always applied before its calculation string.
        /// </summary>
        public enum ImportFields
        {
            PosNumber = 0,
            ShortText = 1,
            LongText = 2,
            Unit = 3,
            AdditionalText = 4,
            BuildingStep = 5,
            Wages = 10,
            WagesCalcString = 11,
            WagesAdd = 12,
            Other = 20,
            OtherCalcString = 21,
            OtherAdd = 22,
            Hours = 30,
            HoursCalcString = 31,
            HoursAdd = 32,
            Price1 = 40,
            Price1CalcString = 41,
            Price1Add = 42,
            Price2 = 50,
            Price2CalcString = 51,
            Price2Add = 52,
            Price3 = 60,
            Price3CalcString = 61,
            Price3Add = 62,
            Price4 = 70,
            Price4CalcString = 71,
            Price4Add = 72,
            Price5 = 80,
            Price5CalcString = 81,
            Price5Add = 82,
            Price6 = 90,
            Price6CalcString = 91,
            Price6Add = 92
        }

        /// <summary>
        /// Data context that supplies the current catalogue and receives the AddEntityToDb and
        /// UpdateEntityInDb calls made during an import.
        /// </summary>
        private QCCurrentData _CurData;
        /// <summary>
        /// All sheets of the workbook, one DataTable per sheet, read once in the constructor.
        /// </summary>
        private DataSet _ExcelSource;
        /// <summary>
        /// Maps each import field to a 1-based column number of SelectedTable; readers subtract one
        /// to index the row. It is null until SetAssociations runs, so that call must come before
        /// ImportPositions.
        /// </summary>
        private SortedDictionary<ImportFields, int> _FieldAssociation;

        /// <summary>
        /// Rebuilds the map from scratch, discarding any earlier mapping. The key of each pair is
        /// the column number and its string is not used. Entries with a negative number are left
        /// out, e.g. {ShortText: (2, "Text"), Unit: (-1, "")} yields only ShortText → 2. A number
        /// of 0 is kept here but is skipped by ImportSinglePosition. The source keys are unique, so
        /// Add cannot meet a duplicate.
        /// </summary>
        public void SetAssociations(Dictionary<ImportFields, KeyValuePair<int, string>> ass)
        {
            _FieldAssociation = new SortedDictionary<ImportFields, int>();
            foreach (var v in ass)
            {
                if (v.Value.Key >= 0)
                {
                    _FieldAssociation.Add(v.Key, v.Value.Key);
                }
            }
        }

        /// <summary>
        /// The sheet to import, expected to be one of Tables. While it is null, ImportPositions
        /// returns false and ColumnsInSelectedTable returns null.
        /// </summary>
        public DataTable SelectedTable { get; set; }

        /// <summary>
        /// Flag set on positions that an import creates; when null, new positions get no flag.
        /// </summary>
        public Flag NewPositionFlag { get; set; }

        /// <summary>
        /// Flag set on existing positions whose values an import changed; when null, no flag is
        /// set.
        /// </summary>
        public Flag ChangedPositionFlag { get; set; }

        /// <summary>
        /// Price group whose price set on each position becomes EditPriceSet during an import. When
        /// null, ImportSinglePosition clears EditPriceSet instead of choosing a set.
        /// </summary>
        public PriceGroup TargetPriceGroup { get; set; }

        /// <summary>
        /// Opens the file for reading and loads every sheet at once, so a missing or unreadable
        /// file throws here before any field is set. The three result lists start empty.
        /// ImportPositions never resets them, so they collect the results of every import run on
        /// this instance.
        /// </summary>
        public IOExcelPos(QCCurrentData curData, string fileName)
        {
            var stream = File.Open(fileName, FileMode.Open, FileAccess.Read);
            //1. Reading an Excel file ('97-2003 format *.xls or *.xlsx)
            IExcelDataReader excelReader = ExcelReaderFactory.CreateReader(stream);
            //3. DataSet - The result of each spreadsheet will be created in the result.Tables
            _ExcelSource = excelReader.AsDataSet(true);
            _CurData = curData;

            this.NewPositions = new List<string>();
            this.ChangedPositions = new List<string>();
            this.ErrorPositions = new List<string>();
        }


        /// <summary>
        /// Builds a new list over the loaded sheets on each read, or returns null when nothing was
        /// loaded. The entries are the DataSet's own DataTable objects cast in place, so any of
        /// them can be assigned to SelectedTable.
        /// </summary>
        public List<DataTable> Tables
        {
            get
            {
                //Datensätze auslesen
                if (_ExcelSource == null)
                {
                    return null;
                }
                var tables = new List<System.Data.DataTable>();
                foreach (var table in _ExcelSource.Tables)
                {
                    tables.Add((DataTable)table);
                }
                return tables;
            }
        }

        /// <summary>
        /// Numbers the columns of SelectedTable from 1, e.g. columns "Nr", "Text", "Unit" give {1:
        /// "Nr", 2: "Text", 3: "Unit"}. This numbering matches the field map, whose numbers are
        /// decreased by one before a row is indexed, so column 1 reads row[0]. Each read builds a
        /// new dictionary.
        /// </summary>
        public Dictionary<int, string> ColumnsInSelectedTable
        {
            get
            {
                if (SelectedTable == null)
                {
                    return null;
                }
                var cis = new Dictionary<int, string>();
                for (int i = 0; i < SelectedTable.Columns.Count; i++)
                {
                    cis.Add(i + 1, SelectedTable.Columns[i].ColumnName);
                }

                return cis;
            }
        }
        /// <summary>
        /// Raised through UpdateLog with code 0 for each newly created position.
        /// </summary>
        public event LogEvent OnImportLogUpdate;

        /// <summary>
        /// Raised through UpdateLog with code 1 for each existing position that an import changed.
        /// </summary>
        public event LogEvent OnUpdateLogUpdate;

        /// <summary>
        /// Raised through UpdateLog with code 2 for rows whose position is missing while new
        /// positions are not allowed, whose short text did not match, or whose fields could not be
        /// applied.
        /// </summary>
        public event LogEvent OnFailedLogUpdate;

        /// <summary>
        /// Raised once per import with a resource title and the row count of SelectedTable, blank
        /// rows included.
        /// </summary>
        public event InitProgress OnInitProgress;

        /// <summary>
        /// Raised with null arguments at the start of every row, also for rows skipped later, so
        /// unless Cancel ends the import the steps add up to the count given to OnInitProgress.
        /// </summary>
        public event StepProgress OnStepProgress;


        /// <summary>
        /// Routes a message to one of the three log events by code: 0 new, 1 changed, 2 failed. Any
        /// other code, or a code whose event has no handler, drops the message silently.
        /// </summary>
        public void UpdateLog(int LogType, string text)
        {
            switch (LogType)
            {
                case 0:
                    if (OnImportLogUpdate != null) OnImportLogUpdate(this, new MyEventArgs(text));
                    break;

                case 1:
                    if (OnUpdateLogUpdate != null) OnUpdateLogUpdate(this, new MyEventArgs(text));
                    break;

                case 2:
                    if (OnFailedLogUpdate != null) OnFailedLogUpdate(this, new MyEventArgs(text));
                    break;
            }
        }

        /// <summary>
        /// Upper-cased position numbers of the rows that created a position, filled by
        /// ImportPositions.
        /// </summary>
        public List<string> NewPositions;
        /// <summary>
        /// Upper-cased numbers of existing positions whose values changed.
        /// </summary>
        public List<string> ChangedPositions;
        /// <summary>
        /// Numbers of rows whose short text did not match or whose fields failed. A row skipped
        /// because its position is missing is only logged, not listed here.
        /// </summary>
        public List<string> ErrorPositions;

        /// <summary>
        /// Imports every row of the selected sheet that has a position number into the target
        /// project (the current catalogue when null). A row updates the position with its number,
        /// after asking when askOverwrite is set and only when its short text matches when
        /// checkShortText is set; a row without a position creates one only when importNew is set.
        /// New and changed positions get their flag when one is set. Returns false when no position number column
        /// is mapped or the import stops on an error.
        /// </summary>
        public bool ImportPositions(bool askOverwrite, bool checkShortText, bool importNew, Project targetProject)
        {
            // A null target falls back to the current catalogue of the data context.
            if (targetProject == null)
                targetProject = _CurData.CurrentCatalogue;
            // Without a sheet or a position number column, no row can be matched to a position.
            if (SelectedTable == null || !_FieldAssociation.ContainsKey(ImportFields.PosNumber))
                return false;

            // Any exception in the loop is logged and ends the import with false. Rows handled
            // before it have already been passed to UpdateEntityInDb.
            try
            {
                OnInitProgress?.Invoke(this, new InitProgressArgs(QuickCalc.Properties.Resources.Title_Positions, SelectedTable.Rows.Count));
                foreach (DataRow row in SelectedTable.Rows)
                {
                    OnStepProgress?.Invoke(this, null);
                    // The cell is read through its 1-based column number and upper-cased, e.g.
                    // "a12" becomes "A12". An empty cell holds DBNull, whose text is empty, so the
                    // blank check below skips the row.
                    var posNumber = row[_FieldAssociation[ImportFields.PosNumber] - 1].ToString().ToUpper();
                    if (string.IsNullOrWhiteSpace(posNumber))
                        continue;

                    // Matching ignores case, so an existing "a12" is found for "A12".
                    // ImportSinglePosition then stores the upper-cased number and counts that as a
                    // change.
                    var position = targetProject.Positions.FirstOrDefault(p => string.Equals(p.PositionNumber, posNumber, StringComparison.OrdinalIgnoreCase));
                    bool isNew = position == null;
                    if (isNew)
                    {
                        // A missing position with importNew off goes to the failed log only, not
                        // to ErrorPositions.
                        if (!importNew)
                        {
                            UpdateLog(2, posNumber + ": " + QuickCalc.Properties.Resources.Text_PositionNotFoundInProject);
                            continue;
                        }
                        // The position is stored first, so a price set made for it refers to an
                        // existing row.
                        position = new Position();
                        position.SetProject(targetProject);
                        position.PositionNumber = posNumber;
                        targetProject.Positions.Add(position);
                        _CurData.AddEntityToDb(position);
                    }
                    else
                    {
                        // The check compares the stored name with the cell exactly, case and
                        // whitespace included. It applies only when a short text column is mapped.
                        if (checkShortText && _FieldAssociation.ContainsKey(ImportFields.ShortText)
                            && position.Name != row[_FieldAssociation[ImportFields.ShortText] - 1].ToString())
                        {
                            ErrorPositions.Add(posNumber);
                            UpdateLog(2, posNumber + " " + position.Name);
                            continue;
                        }
                        // Yes goes on to import the row, No skips only this row, and Cancel leaves
                        // the loop, so ImportPositions still returns true for the rows handled so
                        // far.
                        if (askOverwrite)
                        {
                            var answer = RadMessageBox.Show(posNumber + " " + position.Name + Environment.NewLine + QuickCalc.Properties.Resources.Text_OverwriteExistingEntries,
                                QuickCalc.Properties.Resources.Title_Position, MessageBoxButtons.YesNoCancel, RadMessageIcon.Question);
                            if (answer == DialogResult.Cancel)
                                break;
                            if (answer == DialogResult.No)
                                continue;
                        }
                    }

                    bool isChanged;
                    // When a field fails, values already copied onto the position stay on the
                    // object, but the row counts as an error and UpdateEntityInDb is not called
                    // for it.
                    if (!ImportSinglePosition(row, position, out isChanged))
                    {
                        ErrorPositions.Add(posNumber);
                        UpdateLog(2, posNumber + " " + position.Name);
                        continue;
                    }
                    // A created position is reported as new even if no mapped field changed it;
                    // isChanged matters only for existing positions.
                    if (isNew)
                    {
                        if (NewPositionFlag != null)
                            position.SetFlag(NewPositionFlag);
                        NewPositions.Add(posNumber);
                        UpdateLog(0, posNumber + " " + position.Name);
                    }
                    else if (isChanged)
                    {
                        if (ChangedPositionFlag != null)
                            position.SetFlag(ChangedPositionFlag);
                        ChangedPositions.Add(posNumber);
                        UpdateLog(1, posNumber + " " + position.Name);
                    }
                    // The edit price set, which ImportSinglePosition set or cleared for this row,
                    // is written along with the position.
                    if (isNew || isChanged)
                    {
                        _CurData.UpdateEntityInDb(position);
                        if (position.EditPriceSet != null)
                            _CurData.UpdateEntityInDb(position.EditPriceSet);
                    }
                }
                // Reached after the last row or after Cancel in the overwrite prompt.
                return true;
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, "Error importing positions", true);
                return false;
            }
        }


        /// <summary>
        /// Copies each mapped cell of one row onto the position and sets isChanged when a value
        /// differs from the stored one. Returns false as soon as a calculation string cannot be
        /// evaluated; fields handled before that point stay changed on the position. The map is
        /// sorted, so fields are visited in enum order.
        /// </summary>
        private bool ImportSinglePosition(DataRow row, Position targetElePos, out bool isChanged)
        {
            isChanged = false;
            if (TargetPriceGroup != null)
            {
                // The edit set is the position's set of the target group, looked up by both group
                // ID and project ID.
                targetElePos.EditPriceSet = targetElePos.PositionsPrices.FirstOrDefault(p => p.PriceGroup_PriceGroupID == TargetPriceGroup.PriceGroupID && p.PriceGroup_ProjectID == TargetPriceGroup.ProjectID);
                // A position without a set for the target group gets a new one. It is linked to
                // the project, the position and the group, and added to both collections before it
                // goes to AddEntityToDb. Creating the set does not by itself set isChanged.
                if (targetElePos.EditPriceSet == null)
                {
                    var newPriceSet = new PriceSet();
                    newPriceSet.SetProject(targetElePos.Project);
                    newPriceSet.SetPosition(targetElePos);
                    newPriceSet.SetPriceGroup(TargetPriceGroup);
                    targetElePos.PositionsPrices.Add(newPriceSet);
                    targetElePos.Project.PriceSets.Add(newPriceSet);
                    targetElePos.EditPriceSet = newPriceSet;
                    _CurData.AddEntityToDb(newPriceSet);
                }
            }
            else
            {
                // Without a target group, EditPriceSet is cleared so that a set chosen for an
                // earlier import does not carry over.
                targetElePos.EditPriceSet = null;
            }
            foreach (var f in _FieldAssociation)
            {
                // Only columns numbered 1 or higher are read, so a mapped number of 0 is skipped.
                if (f.Value > 0 && row[f.Value - 1] != null)
                {
                    var sCellText = row[f.Value - 1].ToString();
                    // Every cell is also parsed as a number in the current culture. Text that does
                    // not parse, including the empty text of an empty cell, gives NaN, which the
                    // numeric cases below treat as "leave unchanged".
                    double dCellValue = double.NaN;
                    if (!double.TryParse(sCellText, out dCellValue))
                    {
                        dCellValue = double.NaN;
                    }
                    switch (f.Key)
                    {
                        #region Positionsdaten
                        case ImportFields.PosNumber:
                            // Stores the number upper-cased. For a position that matched ignoring
                            // case, e.g. stored "a12" against cell "A12", the number is rewritten
                            // here and counts as a change.
                            if (targetElePos.PositionNumber != sCellText.ToUpper())
                            {
                                targetElePos.PositionNumber = sCellText.ToUpper();
                                isChanged = true;
                            }
                            break;

                        case ImportFields.ShortText:
                            // Text fields are taken as they are, so an empty cell replaces a
                            // stored name with an empty string.
                            if (targetElePos.Name != sCellText)
                            {
                                targetElePos.Name = sCellText;
                                isChanged = true;
                            }
                            break;

                        case ImportFields.LongText:
                            // Same exact comparison as the short text; an empty cell empties the
                            // description.
                            if (targetElePos.Description != sCellText)
                            {
                                targetElePos.Description = sCellText;
                                isChanged = true;
                            }
                            break;

                        case ImportFields.AdditionalText:
                            // The additional text follows the same rule as the other text fields.
                            if (targetElePos.AdditionalText != sCellText)
                            {
                                targetElePos.AdditionalText = sCellText;
                                isChanged = true;
                            }
                            break;

                        case ImportFields.Unit:
                            // Units are compared ignoring case, so cell "M2" against a stored "m2"
                            // is no change. A differing unit is replaced by the result of
                            // FindOrInsertUnit on the position's project.
                            if (targetElePos.Unit.ToLower() != sCellText.ToLower())
                            {
                                targetElePos.SetUnit(targetElePos.Project.FindOrInsertUnit(sCellText, _CurData));
                                isChanged = true;
                            }
                            break;

                        case ImportFields.BuildingStep:
                            // Building steps follow the same case-insensitive rule as units,
                            // through FindOrInsertBuildingStep.
                            if (targetElePos.BuildingStep.ToLower() != sCellText.ToLower())
                            {
                                targetElePos.SetBuildingStep(targetElePos.Project.FindOrInsertBuildingStep(sCellText,_CurData));
                                isChanged = true;
                            }
                     break;
                        #endregion

                        #region Loehne
                        case ImportFields.Wages:

                            // A numeric cell that differs from the stored wages replaces them.
                            // When no calculation string column is mapped, the raw cell text also
                            // becomes the factor string, e.g. cell "42" gives PriceWages 42 and
                            // PriceWagesFactorString "42". An equal value leaves both untouched.
                            if (!double.IsNaN(dCellValue) && targetElePos.PriceWages != dCellValue)
                            {
                                targetElePos.PriceWages = dCellValue;
                                if (!_FieldAssociation.ContainsKey(ImportFields.WagesCalcString))
                                {
                                    targetElePos.PriceWagesFactorString = sCellText;
                                }
                                isChanged = true;
                            }
                            break;

                        case ImportFields.WagesCalcString:
                            // Blank strings are ignored. The string is stored before it is
                            // evaluated. Only when no wages column is mapped does RpnCalc.Evaluate
                            // produce the value, and an evaluation error fails the whole row after
                            // the string has already changed. When both columns are mapped, the
                            // value column was handled first and keeps its number.
                            if (!string.IsNullOrWhiteSpace(sCellText) && targetElePos.PriceWagesFactorString != sCellText)
                            {
                                targetElePos.PriceWagesFactorString = sCellText;
                                isChanged = true;
                                if (!_FieldAssociation.ContainsKey(ImportFields.Wages))
                                {
                                    try
                                    {
                                        targetElePos.PriceWages = RpnCalc.Evaluate(sCellText);
                                    }
                                    catch
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;

                        case ImportFields.WagesAdd:
                            if (sCellText == null)
                            {
                                return false;
                            }
                            // The addition is replaced when none is set or its AdditionID differs
                            // from the cell text, compared exactly. The new one comes from
                            // FindOrInsertAddition on the project.
                            if (targetElePos.AddWagesRow == null || targetElePos.AddWagesRow.AdditionID != sCellText)
                            {
                                targetElePos.SetAddWages(targetElePos.Project.FindOrInsertAddition(sCellText, _CurData));
                                isChanged = true;
                            }
                            break;
                        #endregion

                        #region Sonstiges
                        case ImportFields.Other:

                            // Same rules as wages, applied to PriceOther and its factor string.
                            // Other (20) sorts before OtherCalcString (21), so the number from
                            // this column wins when both are mapped.
                            if (!double.IsNaN(dCellValue) && targetElePos.PriceOther != dCellValue)
                            {
                                targetElePos.PriceOther = dCellValue;
                                if (!_FieldAssociation.ContainsKey(ImportFields.OtherCalcString))
                                {
                                    targetElePos.PriceOtherFactorString = sCellText;
                                }
                                isChanged = true;
                            }
                            break;

                        case ImportFields.OtherCalcString:
                            // The expression is evaluated only when the Other column is unmapped;
                            // a failing expression aborts the row.
                            if (!string.IsNullOrWhiteSpace(sCellText) && targetElePos.PriceOtherFactorString != sCellText)
                            {
                                targetElePos.PriceOtherFactorString = sCellText;
                                isChanged = true;
                                if (!_FieldAssociation.ContainsKey(ImportFields.Other))
                                {
                                    try
                                    {
                                        targetElePos.PriceOther = RpnCalc.Evaluate(sCellText);
                                    }
                                    catch
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;

                        case ImportFields.OtherAdd:
                            if (sCellText == null)
                            {
                                return false;
                            }
                            // Replaces the other-cost addition when its ID differs from the cell
                            // text.
                            if (targetElePos.AddOtherRow == null || targetElePos.AddOtherRow.AdditionID != sCellText)
                            {
                                targetElePos.SetAddOther(targetElePos.Project.FindOrInsertAddition(sCellText, _CurData));
                                isChanged = true;
                            }
                            break;
                        #endregion

                        #region Stunden
                        case ImportFields.Hours:

                            // Hours are stored in WageAvarage with the same value and factor
                            // string rules as wages.
                            if (!double.IsNaN(dCellValue) && targetElePos.WageAvarage != dCellValue)
                            {
                                targetElePos.WageAvarage = dCellValue;
                                if (!_FieldAssociation.ContainsKey(ImportFields.HoursCalcString))
                                {
                                    targetElePos.WageAvarageFactorString = sCellText;
                                }
                                isChanged = true;
                            }
                            break;

                        case ImportFields.HoursCalcString:
                            // The hours expression sets WageAvarageFactorString and, only without
                            // an Hours column, WageAvarage from RpnCalc.Evaluate.
                            if (!string.IsNullOrWhiteSpace(sCellText) && targetElePos.WageAvarageFactorString != sCellText)
                            {
                                targetElePos.WageAvarageFactorString = sCellText;
                                isChanged = true;

                                if (!_FieldAssociation.ContainsKey(ImportFields.Hours))
                                {
                                    try
                                    {
                                        targetElePos.WageAvarage = RpnCalc.Evaluate(sCellText);
                                    }
                                    catch
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;

                        case ImportFields.HoursAdd:
                            if (sCellText == null)
                            {
                                return false;
                            }
                            // The hours addition is swapped through SetAddWageAverage when its ID
                            // differs from the cell.
                            if (targetElePos.AddWageAvarageRow == null || targetElePos.AddWageAvarageRow.AdditionID != sCellText)
                            {
                                targetElePos.SetAddWageAverage(targetElePos.Project.FindOrInsertAddition(sCellText, _CurData));
                                isChanged = true;
                            }
                            break;
                        #endregion

                        #region Preisart I
                        case ImportFields.Price1:

                            // Price type I: a parsed number differing from Price1 replaces it.
                            // Without a Price1CalcString column, the cell text becomes the factor
                            // string too.
                            if (!double.IsNaN(dCellValue) && targetElePos.Price1 != dCellValue)
                            {
                                targetElePos.Price1 = dCellValue;
                                if (!_FieldAssociation.ContainsKey(ImportFields.Price1CalcString))
                                {
                                    targetElePos.Price1FactorString = sCellText;
                                }
                                isChanged = true;
                            }
                            break;

                        case ImportFields.Price1CalcString:
                            // A non-blank expression differing from Price1FactorString is stored;
                            // Price1 is computed from it only when no Price1 column is mapped.
                            if (!string.IsNullOrWhiteSpace(sCellText) && targetElePos.Price1FactorString != sCellText)
                            {
                                targetElePos.Price1FactorString = sCellText;
                                isChanged = true;
                                if (!_FieldAssociation.ContainsKey(ImportFields.Price1))
                                {
                                    try
                                    {
                                        targetElePos.Price1 = RpnCalc.Evaluate(sCellText);
                                    }
                                    catch
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;

                        case ImportFields.Price1Add:
                            if (sCellText == null)
                            {
                                return false;
                            }
                            // The first price addition is replaced through SetAdd1 when Add1Row is
                            // missing or has another ID.
                            if (targetElePos.Add1Row == null || targetElePos.Add1Row.AdditionID != sCellText)
                            {
                                targetElePos.SetAdd1(targetElePos.Project.FindOrInsertAddition(sCellText, _CurData));
                                isChanged = true;
                            }
                            break;
                        #endregion

                        #region Preisart II
                        case ImportFields.Price2:

                            // Price type II uses the same value rule on Price2 and
                            // Price2FactorString.
                            if (!double.IsNaN(dCellValue) && targetElePos.Price2 != dCellValue)
                            {
                                targetElePos.Price2 = dCellValue;
                                if (!_FieldAssociation.ContainsKey(ImportFields.Price2CalcString))
                                {
                                    targetElePos.Price2FactorString = sCellText;
                                }
                                isChanged = true;
                            }
                            break;

                        case ImportFields.Price2CalcString:
                            // As for price type I; an expression that RpnCalc.Evaluate rejects
                            // makes ImportSinglePosition return false.
                            if (!string.IsNullOrWhiteSpace(sCellText) && targetElePos.Price2FactorString != sCellText)
                            {
                                targetElePos.Price2FactorString = sCellText;
                                isChanged = true;
                                if (!_FieldAssociation.ContainsKey(ImportFields.Price2))
                                {
                                    try
                                    {
                                        targetElePos.Price2 = RpnCalc.Evaluate(sCellText);
                                    }
                                    catch
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;

                        case ImportFields.Price2Add:
                            if (sCellText == null)
                            {
                                return false;
                            }
                            // Add2Row is compared by AdditionID and replaced through SetAdd2.
                            if (targetElePos.Add2Row == null || targetElePos.Add2Row.AdditionID != sCellText)
                            {
                                targetElePos.SetAdd2(targetElePos.Project.FindOrInsertAddition(sCellText, _CurData));
                                isChanged = true;
                            }
                            break;
                        #endregion

                        #region Preisart III
                        case ImportFields.Price3:

                            // Price type III: a non-numeric cell (NaN) leaves Price3 as it is.
                            if (!double.IsNaN(dCellValue) && targetElePos.Price3 != dCellValue)
                            {
                                targetElePos.Price3 = dCellValue;
                                if (!_FieldAssociation.ContainsKey(ImportFields.Price3CalcString))
                                {
                                    targetElePos.Price3FactorString = sCellText;
                                }
                                isChanged = true;

                            }
                            break;

                        case ImportFields.Price3CalcString:
                            // The Price3 expression is evaluated only when the Price3 column is
                            // unmapped.
                            if (!string.IsNullOrWhiteSpace(sCellText) && targetElePos.Price3FactorString != sCellText)
                            {
                                targetElePos.Price3FactorString = sCellText;
                                isChanged = true;
                                if (!_FieldAssociation.ContainsKey(ImportFields.Price3))
                                {
                                    try
                                    {
                                        targetElePos.Price3 = RpnCalc.Evaluate(sCellText);
                                    }
                                    catch
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;

                        case ImportFields.Price3Add:
                            if (sCellText == null)
                            {
                                return false;
                            }
                            // Add3Row is replaced through SetAdd3 when its ID differs from the
                            // cell.
                            if (targetElePos.Add3Row == null || targetElePos.Add3Row.AdditionID != sCellText)
                            {
                                targetElePos.SetAdd3(targetElePos.Project.FindOrInsertAddition(sCellText, _CurData));
                                isChanged = true;
                            }
                            break;
                        #endregion

                        #region Preisart IV
                        case ImportFields.Price4:

                            // Price type IV follows the same value and factor string rule on
                            // Price4.
                            if (!double.IsNaN(dCellValue) && targetElePos.Price4 != dCellValue)
                            {
                                targetElePos.Price4 = dCellValue;
                                if (!_FieldAssociation.ContainsKey(ImportFields.Price4CalcString))
                                {
                                    targetElePos.Price4FactorString = sCellText;
                                }
                                isChanged = true;
                            }
                            break;

                        case ImportFields.Price4CalcString:
                            // The Price4FactorString is set before evaluation, so it stays changed
                            // even if the expression fails.
                            if (!string.IsNullOrWhiteSpace(sCellText) && targetElePos.Price4FactorString != sCellText)
                            {
                                targetElePos.Price4FactorString = sCellText;
                                isChanged = true;

                                if (!_FieldAssociation.ContainsKey(ImportFields.Price4))
                                {
                                    try
                                    {
                                        targetElePos.Price4 = RpnCalc.Evaluate(sCellText);
                                    }
                                    catch
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;

                        case ImportFields.Price4Add:
                            if (sCellText == null)
                            {
                                return false;
                            }
                            // The fourth addition is compared and replaced like the others,
                            // through SetAdd4.
                            if (targetElePos.Add4Row == null || targetElePos.Add4Row.AdditionID != sCellText)
                            {
                                targetElePos.SetAdd4(targetElePos.Project.FindOrInsertAddition(sCellText, _CurData));
                                isChanged = true;
                            }
                            break;
                        #endregion

                        #region Preisart V

                        case ImportFields.Price5:

                            // Price type V: an equal number leaves Price5 and its factor string
                            // untouched.
                            if (!double.IsNaN(dCellValue) && targetElePos.Price5 != dCellValue)
                            {
                                targetElePos.Price5 = dCellValue;
                                if (!_FieldAssociation.ContainsKey(ImportFields.Price5CalcString))
                                {
                                    targetElePos.Price5FactorString = sCellText;
                                }
                                isChanged = true;
                            }
                            break;

                        case ImportFields.Price5CalcString:
                            // Blank cells never clear Price5FactorString; only a differing,
                            // non-blank expression replaces it.
                            if (!string.IsNullOrWhiteSpace(sCellText) && targetElePos.Price5FactorString != sCellText)
                            {
                                targetElePos.Price5FactorString = sCellText;
                                isChanged = true;

                                if (!_FieldAssociation.ContainsKey(ImportFields.Price5))
                                {
                                    try
                                    {
                                        targetElePos.Price5 = RpnCalc.Evaluate(sCellText);
                                    }
                                    catch
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;

                        case ImportFields.Price5Add:
                            if (sCellText == null)
                            {
                                return false;
                            }
                            // Add5Row is replaced through SetAdd5 when absent or different.
                            if (targetElePos.Add5Row == null || targetElePos.Add5Row.AdditionID != sCellText)
                            {
                                targetElePos.SetAdd5(targetElePos.Project.FindOrInsertAddition(sCellText, _CurData));
                                isChanged = true;
                            }
                            break;
                        #endregion

                        #region Preisart VI
                        case ImportFields.Price6:

                            // Price type VI, the last group (90–92), uses the same value rule on
                            // Price6.
                            if (!double.IsNaN(dCellValue) && targetElePos.Price6 != dCellValue)
                            {
                                targetElePos.Price6 = dCellValue;
                                if (!_FieldAssociation.ContainsKey(ImportFields.Price6CalcString))
                                {
                                    targetElePos.Price6FactorString = sCellText;
                                }
                                isChanged = true;
                            }
                            break;

                        case ImportFields.Price6CalcString:
                            // The Price6 expression is computed with RpnCalc.Evaluate only without
                            // a Price6 column; a failure aborts the row.
                            if (!string.IsNullOrWhiteSpace(sCellText) && targetElePos.Price6FactorString != sCellText)
                            {
                                targetElePos.Price6FactorString = sCellText;
                                isChanged = true;

                                if (!_FieldAssociation.ContainsKey(ImportFields.Price6))
                                {
                                    try
                                    {
                                        targetElePos.Price6 = RpnCalc.Evaluate(sCellText);
                                    }
                                    catch
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;

                        case ImportFields.Price6Add:
                            if (sCellText == null)
                            {
                                return false;
                            }
                            // The sixth addition is replaced through SetAdd6 when its ID differs
                            // from the cell text.
                            if (targetElePos.Add6Row == null || targetElePos.Add6Row.AdditionID != sCellText)
                            {
                                targetElePos.SetAdd6(targetElePos.Project.FindOrInsertAddition(sCellText, _CurData));
                                isChanged = true;
                            }
                            break;
                            #endregion

                    }
                }
            }

            // Reached when every mapped field was applied or left as it was.
            return true;
        }
    }

    /// <summary>
    /// Carries the message text of a log event raised through UpdateLog; GetInfo returns it
    /// unchanged.
    /// </summary>
    public class MyEventArgs : EventArgs
    {
        string EventInfo;

        public MyEventArgs(string text)
        {
            EventInfo = text;
        }

        public string GetInfo()
        {
            return EventInfo;
        }
    }

    /// <summary>
    /// Arguments of OnInitProgress: a title and the maximum step count, which ImportPositions sets
    /// to the row count of the sheet.
    /// </summary>
    public class InitProgressArgs : EventArgs
    {
        public string Text { get; private set; }

        public int MaxValue { get; private set; }

        public InitProgressArgs(string text, int maxValue)
        {
            this.Text = text;
            this.MaxValue = maxValue;
        }
    }
}
