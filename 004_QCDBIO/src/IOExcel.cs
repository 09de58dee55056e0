/*
 * Imports a legacy binary Excel workbook into a newly created Project, as either a catalogue or a
 * project. ExcelDataReader reads the whole workbook into a DataSet, and fixed sheet and column
 * positions are then mapped onto entities. Each public entry point creates and saves the Project
 * first, loads the workbook, and then runs the sheet importers in a fixed order, because later
 * sheets look up rows added by earlier ones. All state lives in static fields shared by every
 * method: the context, the project, its id, the workbook and the progress dialog. ReopenDB saves
 * and replaces the context between stages.
 */
using QCDatabase;
using QCDatabase.Entities;
using ExcelDataReader;
using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using QuickCalc;

namespace QCDBIO
{
    public class IOExcel
    {
        /// <summary>
        /// The current context. ReopenDB disposes and replaces it, so every method reads the field
        /// afresh rather than keeping its own reference.
        /// </summary>
        static QCData _Data;
        static string _ConnectionString;
        /// <summary>
        /// Belongs to whichever context is current. ReopenDB reloads it by _WorkProjectID after
        /// each swap.
        /// </summary>
        static Project _WorkProject;
        static Guid _WorkProjectID;
        /// <summary>
        /// Holds one DataTable per worksheet, looked up by sheet name. Every cell is then addressed
        /// by row and column index, not by header.
        /// </summary>
        static DataSet _ExcelDataSet;
        static MultiProgressDlg _PDlg;

        /// <summary>
        /// Commits everything added so far, then starts a fresh context and reloads the project by
        /// id. The importers call this after each stage, and every 251 positions, so tracked
        /// entities don't pile up. SaveChanges must run before Dispose, or the pending entities are
        /// lost.
        /// </summary>
        private static void ReopenDB()
        {
            var connection = Globals.TheInstance.GetNewDbConnection(_ConnectionString);
            _Data.SaveChanges();
            _Data.Dispose();
            _Data = new QCData(connection, false, false, true);
            // With automatic change detection off, each Add avoids scanning every tracked entity,
            // which keeps bulk inserts fast. It also means property changes made after an Add are
            // not detected automatically.
            _Data.Configuration.AutoDetectChangesEnabled = false;
            // Passing true forces the initializer to run on this new context even though it
            // already ran on an earlier one.
            _Data.Database.Initialize(true);
            _WorkProject = _Data.Projects.Find(_WorkProjectID);
        }

        /// <summary>
        /// Creates the first context and the new Project row. Only a project gets default
        /// attributes; both kinds get default categories. SaveChanges runs before ProjectID is
        /// read, and every later lookup and every ReopenDB relies on that id.
        /// </summary>
        static void InitializeProject(bool isProject)
        {
            var connection = Globals.TheInstance.GetNewDbConnection(_ConnectionString);
            _Data = new QCData(connection, true, false, true);

            _WorkProject = new Project();
            _Data.Projects.Add(_WorkProject);
            if (isProject)
            {
                _WorkProject.InitializeDefaultAttributes("", "QuickCalc", "");
                _WorkProject.ProjectType = ProjectTypes.Project;
            }
            else
                _WorkProject.ProjectType = ProjectTypes.Catalogue;
            _WorkProject.InitializeDefaultCategories("", "QuickCalc", "");
            _Data.SaveChanges();
            _WorkProjectID = _WorkProject.ProjectID;
        }

        /// <summary>
        /// The file is opened read-only, and CreateBinaryReader parses the old binary workbook
        /// format. The stream is closed once AsDataSet has copied everything into memory. Any
        /// exception is logged and turns into false, which makes the callers return Guid.Empty.
        /// </summary>
        static bool InitializeExcelDB(string fileName)
        {
            try
            {
                IExcelDataReader excelReader;
                using (FileStream exelStream = File.Open(fileName, FileMode.Open, FileAccess.Read))
                {
                    excelReader = ExcelReaderFactory.CreateBinaryReader(exelStream);
                    _ExcelDataSet = excelReader.AsDataSet(false);
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, "Error opening Excelfile: " + fileName, true);
                return false;
            }
        }

        /// <summary>
        /// Runs the catalogue stages in order. Categories and building steps are only added here;
        /// they reach the database at the ReopenDB inside ImportPCAdditions. Positions must be
        /// saved before elements, which find them by querying the database.
        /// </summary>
        public static Guid ImportPCCatalogue(string fileName,
                                             string connectionString)
        {
            _ConnectionString = connectionString;
            InitializeProject(false);
            if (!InitializeExcelDB(fileName))
                return Guid.Empty;

            // Only the file name without folder or extension is used, for example
            // "C:\data\Walls.xls" becomes "Walls". It is persisted by the first save in ReopenDB.
            _WorkProject.Name = Path.GetFileNameWithoutExtension(fileName);

            _PDlg = new MultiProgressDlg("Import", "PowerCalc Catalogue", 100, 5);
            _PDlg.Show();
            ImportPCCatalogueCategories();
            _PDlg.StepTotal();
            ImportPCCatalogueBuildingSteps();
            _PDlg.StepTotal();
            ImportPCAdditions("diverses", 9);
            _PDlg.StepTotal();
            ImportPCDescriptions();
            _PDlg.StepTotal();
            ImportPCPositions("pos");
            _PDlg.StepTotal();
            ImportPCElements("Elemente", false);
            _PDlg.StepTotal();
            _PDlg.Close();
            return _WorkProjectID;
        }

        /// <summary>
        /// Every row of the sheet becomes one BuildingStep and one LBGroup, both with the id from
        /// column 0 and the text from column 1. There is no stop at blank rows, so each row is
        /// imported.
        /// </summary>
        static bool ImportPCCatalogueBuildingSteps()
        {
            try
            {
                var table = _ExcelDataSet.Tables["lv_obergRuppen"];
                _PDlg.ResetSingle(QuickCalc.Properties.Resources.Title_BuildingStep, table.Rows.Count);

                foreach (DataRow row in table.Rows)
                {
                    var step = new BuildingStep();
                    step.SetProject(_WorkProject);
                    step.LongText = row[1].ToString();
                    step.BuildingStepID = row[0].ToString();
                    _Data.BuildingSteps.Add(step);

                    var group = new LBGroup();
                    group.SetProject(_WorkProject);
                    group.LongName = row[1].ToString();
                    group.LBGroupID = row[0].ToString();
                    _Data.LBGroups.Add(group);
                    _PDlg.StepSingle();
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, "Error importing BuildingSteps", true);
                return false;
            }
        }

        /// <summary>
        /// Column 5 of the "diverses" sheet holds the category list. The same sheet also feeds
        /// ImportPCAdditions from column 9 onwards. Reading stops at the first empty cell, so any
        /// entries after a gap are ignored.
        /// </summary>
        static bool ImportPCCatalogueCategories()
        {
            try
            {
                var table = _ExcelDataSet.Tables["diverses"];
                _PDlg.ResetSingle(QuickCalc.Properties.Resources.Title_Category, table.Rows.Count);

                int sortIndex = 0;
                foreach (DataRow row in table.Rows)
                {
                    if (string.IsNullOrEmpty(row[5].ToString()))
                        break;
                    sortIndex++;
                    var category = new ElementCategory();
                    category.SetProject(_WorkProject);
                    // ImportPCElements later matches catalogue elements to categories by comparing
                    // this Description with their column 0 text.
                    category.Description = row[5].ToString();
                    _Data.ElementCategories.Add(category);
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, "Error importing BuildingSteps", true);
                return false;
            }
        }
        /// <summary>
        /// Runs the project stages in order. ImportPCProjectGeneralData also creates the element
        /// groups that ImportPCElements finds by id.
        /// </summary>
        public static Guid ImportPCProject(string fileName,
                                           string connectionString)
        {
            _ConnectionString = connectionString;
            InitializeProject(true);
            if (!InitializeExcelDB(fileName))
                return Guid.Empty;

            _PDlg = new MultiProgressDlg("Import", "PowerCalc Project", 100, 5);
            _PDlg.Show();
            ImportPCProjectGeneralData();
            _PDlg.StepTotal();
            ImportPCAdditions("Zuschläge", 0);
            _PDlg.StepTotal();
            ImportPCDescriptions();
            _PDlg.StepTotal();
            ImportPCPositions("Preise");
            _PDlg.StepTotal();
            ImportPCElements("Obj.Element", true);
            _PDlg.StepTotal();
            _PDlg.Close();
            return _WorkProjectID;
        }

        /// <summary>
        /// The "Objekt_Daten" sheet has a fixed layout: one field per row, with the value in column
        /// 1. Rows 0 to 49 must exist, because they are indexed without a count check; only rows 65
        /// and 66 are optional.
        /// </summary>
        static bool ImportPCProjectGeneralData()
        {
            _PDlg.ResetSingle("General Data", 5);
            var table = _ExcelDataSet.Tables["Objekt_Daten"];
            _WorkProject.Name = table.Rows[0][1].ToString();
            double val = 0;
            // A cell that doesn't parse leaves val at 0 instead of failing. double.TryParse also
            // follows the current culture's decimal separator.
            double.TryParse(table.Rows[1][1].ToString(), out val);
            _WorkProject.BML = val;
            _WorkProject.AddAttribute("Client", table.Rows[2][1].ToString());
            _WorkProject.AddAttribute("Architect", table.Rows[3][1].ToString());
            val = 0;
            double.TryParse(table.Rows[4][1].ToString(), out val);
            // Date cells are read as OLE Automation serial numbers. An empty or unparsable cell
            // gives 0, which FromOADate turns into its base date rather than an error.
            _WorkProject.AddAttribute("DeliveryDate", DateTime.FromOADate(val));
            _WorkProject.AddAttribute("OfferNumber", table.Rows[5][1].ToString());
            val = 0;
            double.TryParse(table.Rows[6][1].ToString(), out val);
            _WorkProject.AddAttribute("BuildingStartDate", DateTime.FromOADate(val));
            val = 0;
            double.TryParse(table.Rows[7][1].ToString(), out val);
            _WorkProject.PriceBase = DateTime.FromOADate(val);
            _WorkProject.AddAttribute("BuildingDuration", table.Rows[8][1].ToString());
            _WorkProject.LongName = table.Rows[17][1].ToString();
            _WorkProject.AddAttribute("BuildingInspection", table.Rows[28][1].ToString());
            _WorkProject.AddAttribute("Structural", table.Rows[29][1].ToString());
            _WorkProject.AddAttribute("BuildingPhysics", table.Rows[30][1].ToString());
            _WorkProject.AddAttribute("PartnerCompany", table.Rows[31][1].ToString());

            _PDlg.StepSingle();
            bool bVal = false;
            // bool.TryParse only accepts "True" or "False", in any casing. Any other text,
            // including "1" or "x", leaves bVal false.
            bool.TryParse(table.Rows[32][1].ToString(), out bVal);
            _WorkProject.AddAttribute("GreenRoof", bVal);
            bVal = false;
            bool.TryParse(table.Rows[33][1].ToString(), out bVal);
            _WorkProject.AddAttribute("MechGarageVent", bVal);
            bVal = false;
            bool.TryParse(table.Rows[34][1].ToString(), out bVal);
            _WorkProject.AddAttribute("FireAlarmSystem", bVal);
            bVal = false;
            bool.TryParse(table.Rows[35][1].ToString(), out bVal);
            _WorkProject.AddAttribute("DryRisingDuct", bVal);
            bVal = false;
            bool.TryParse(table.Rows[36][1].ToString(), out bVal);
            _WorkProject.AddAttribute("Sprinkler", bVal);

            _WorkProject.AddAttribute("AdditionalText", table.Rows[37][1].ToString());

            _WorkProject.AddAttribute("Alcove", table.Rows[38][1].ToString());
            _WorkProject.AddAttribute("Facade", table.Rows[39][1].ToString());
            _WorkProject.AddAttribute("Roofing", table.Rows[40][1].ToString());
            _WorkProject.AddAttribute("Heating", table.Rows[41][1].ToString());
            _WorkProject.AddAttribute("InnerWalls", table.Rows[42][1].ToString());
            _WorkProject.AddAttribute("InnerPlaster", table.Rows[43][1].ToString());
            _WorkProject.AddAttribute("RoofConstruction", table.Rows[44][1].ToString());
            _WorkProject.AddAttribute("Foundation", table.Rows[45][1].ToString());
            _WorkProject.AddAttribute("CellarWalls", table.Rows[46][1].ToString());
            _WorkProject.AddAttribute("Slabs", table.Rows[47][1].ToString());
            _WorkProject.AddAttribute("OuterWalls", table.Rows[48][1].ToString());
            _WorkProject.AddAttribute("Windows", table.Rows[49][1].ToString());

            val = 0;
            // These rows are read only when the sheet is long enough. Without them, VAT and
            // Description keep their defaults.
            if (table.Rows.Count > 65)
            {
                double.TryParse(table.Rows[65][1].ToString(), out val);
                _WorkProject.VAT = val;
            }
            if (table.Rows.Count > 66)
            {
                _WorkProject.Description = table.Rows[66][0].ToString();
            }

            _PDlg.StepSingle();

            // Fixed row-to-name pairs. Each row supplies a number in column 1 and its original
            // text in column 2.
            ImportPCProjectSysVariable("NFL", table.Rows[9]);
            ImportPCProjectSysVariable("BGFL", table.Rows[10]);
            ImportPCProjectSysVariable("UBR", table.Rows[12]);
            ImportPCProjectSysVariable("WHG", table.Rows[13]);
            ImportPCProjectSysVariable("STPL", table.Rows[14]);
            ImportPCProjectSysVariable("GS", table.Rows[15]);
            ImportPCProjectSysVariable("STG", table.Rows[16]);

            ImportPCProjectSysVariable("GRST", table.Rows[22]);
            ImportPCProjectSysVariable("GARAG", table.Rows[23]);
            ImportPCProjectSysVariable("KGFL", table.Rows[24]);
            ImportPCProjectSysVariable("BEBFL", table.Rows[25]);
            ImportPCProjectSysVariable("AWFL", table.Rows[26]);
            ImportPCProjectSysVariable("FLDACH", table.Rows[27]);
            _Data.SaveChanges();

            _PDlg.StepSingle();
            // Rows 50 through 63 hold user variables. ImportPCProjectVariable skips any row whose
            // name cell in column 3 is blank.
            for (int i = 50; i < 64; i++)
                ImportPCProjectVariable(table.Rows[i]);
            _Data.SaveChanges();

            _PDlg.StepSingle();
            // Element groups sit in columns 4 and 5 of the same sheet, starting at row 0. Reading
            // stops at the first blank id.
            foreach (DataRow row in table.Rows)
            {
                if (string.IsNullOrWhiteSpace(row[4].ToString()))
                    break;
                var group = new ElementGroup();
                group.SetProject(_WorkProject);
                group.ElementGroupID = row[4].ToString(); ;
                group.Description = row[5].ToString();
                _Data.ElementGroups.Add(group);
            }
            // The groups must be saved here, because ImportPCElements finds them by key on a later
            // context.
            _Data.SaveChanges();

            _PDlg.StepSingle();
            ReopenDB();
            _PDlg.StepSingle();
            return true;
        }

        /// <summary>
        /// Keeps both the parsed number and the original cell text. For example, "abc" stores 0
        /// with ValueString "abc".
        /// </summary>
        static void ImportPCProjectSysVariable(string varName,
                                               DataRow row)
        {
            double val = 0;
            double.TryParse(row[1].ToString(), out val);
            Variable sysVar = _WorkProject.AddSysVariable(varName, val);
            sysVar.ValueString = row[2].ToString();
        }

        /// <summary>
        /// Column layout: 0 description, 1 value, 2 text, 3 name, 4 unit. The unit is created
        /// through AddUnit only when column 4 has text.
        /// </summary>
        static void ImportPCProjectVariable(DataRow row)
        {
            string name = row[3].ToString();
            if (name == null || string.IsNullOrWhiteSpace(name))
                return;
            double val = 0;
            double.TryParse(row[1].ToString(), out val);
            var var = _WorkProject.AddVariable(name, val, false);
            var.Description = row[0].ToString();
            if (!string.IsNullOrWhiteSpace(row[4].ToString()))
                var.SetUnit(_WorkProject.AddUnit(row[4].ToString()));
            var.ValueString = row[2].ToString();
        }

        /// <summary>
        /// For each row, column startCol holds the id, startCol + 1 the description and startCol +
        /// 2 the value. Reading stops at the first blank id. For example, with startCol 9 the value
        /// comes from column 11, and only if the sheet has at least 12 columns; otherwise it is 0.
        /// </summary>
        static bool ImportPCAdditions(string sheetName,
                                      int startCol)
        {
            var table = _ExcelDataSet.Tables[sheetName];
            _PDlg.ResetSingle(QuickCalc.Properties.Resources.Title_Additions, table.Rows.Count);
            foreach (DataRow row in table.Rows)
            {
                if (string.IsNullOrWhiteSpace(row[startCol].ToString()))
                    break;
                var addition = new Addition();
                addition.SetProject(_WorkProject);
                addition.AdditionID = row[startCol].ToString();
                addition.Description = row[startCol + 1].ToString();
                double val = 0;
                if(table.Columns.Count > startCol + 2)
                    double.TryParse(row[startCol + 2].ToString(), out val);
                addition.Value = val;
                // ValueString is the formatted double, not the original cell text.
                addition.ValueString = addition.Value.ToString();
                _Data.Additions.Add(addition);
                _PDlg.StepSingle();
            }
            // Saves the additions, together with anything earlier stages added. Positions then
            // reuse them through FindOrInsertAddition.
            ReopenDB();
            return true;
        }

        /// <summary>
        /// The sheet is optional: if it is missing, the stage succeeds without importing anything.
        /// Column layout: 0 id, 1 name, 2 long text, 3 building step id, 4 images, 5 match text, 6
        /// print flag. Reading stops at the first empty id.
        /// </summary>
        static bool ImportPCDescriptions()
        {
            var table = _ExcelDataSet.Tables["Beschreibung"];
            if (table == null)
                return true;
            _PDlg.ResetSingle(QuickCalc.Properties.Resources.Title_Additions, table.Rows.Count);
            foreach (DataRow row in table.Rows)
            {
                if (string.IsNullOrEmpty(row[0].ToString()))
                    break;
                if (!row[0].ToString().Equals("Nr")) // Überschriftszeile
                {
                    var desc = new Description();
                    desc.SetProject(_WorkProject);

                    desc.DescriptionID = row[0].ToString();
                    desc.Name = row[1].ToString();
                    desc.LongText = row[2].ToString();
                    desc.MatchText = row[5].ToString();
                    desc.SetBuildingStep(_Data.FindOrInsertBuildingStepByID(_WorkProjectID, row[3].ToString()));
                    bool val = true;
                    // bool.TryParse sets val to false when it fails, so Print is true only when
                    // the cell reads "True".
                    bool.TryParse(row[6].ToString(), out val);
                    desc.Print = val;
                    _Data.Descriptions.Add(desc);
                    if (!string.IsNullOrEmpty(row[4].ToString()))
                    {
                        // Image entries are separated by '\r', and each entry holds a path and a
                        // caption separated by '\n'. For example, "a.png\nFront\rb.jpg\nSide"
                        // gives two images with SortIndex 0 and 1. Entries that don't split into
                        // exactly two parts, or whose file doesn't exist, are skipped without
                        // leaving a gap in SortIndex.
                        string[] imgPaths = row[4].ToString().Split('\r');
                        int sortIndex = 0;
                        foreach(string imgPath in imgPaths)
                        { 
                            if (!string.IsNullOrEmpty(imgPath))
                            {
                                string[] imgAndText = imgPath.Split('\n');
                                if (imgAndText.Length == 2)
                                {
                                    string path = imgAndText[0];
                                    string text = imgAndText[1];
                                    if(File.Exists(path))
                                    {
                                        var image = new Image();
                                        image.SetProject(_WorkProject);
                                        image.Description = text;
                                        // Path.GetExtension keeps the dot, so "a.png" is stored as
                                        // ".PNG".
                                        image.Format = Path.GetExtension(path).ToUpper();
                                        image.ImageData = QuickCalc.Helpers.ToBinary(new System.Drawing.Bitmap(path));
                                        _Data.Images.Add(image);
                                        var dhi = new DescriptionHasImage();
                                        dhi.SetProject(_WorkProject);
                                        dhi.SetDescription(desc);
                                        dhi.SetImage(image);
                                        dhi.SortIndex = sortIndex;
                                        _Data.DescriptionImages.Add(dhi);
                                        sortIndex++;
                                    }
                                }
                            }
                        }
                    }
                    _PDlg.StepSingle();

                }
            }
            ReopenDB();
            return true;
        }

        static bool ImportPCPositions(string sheetName)
        {
            var table = _ExcelDataSet.Tables[sheetName];
            // The first pass sizes the progress bar. It counts rows up to the first empty column 0
            // and starts at 1, so 3 filled rows give 4.
            int cnt = 1;
            foreach (DataRow row in table.Rows)
            {
                if (string.IsNullOrEmpty(row[0].ToString()))
                    break;
                cnt++;
            }
            _PDlg.ResetSingle(QuickCalc.Properties.Resources.Title_Position, cnt);

            cnt = 0;
            foreach (DataRow row in table.Rows)
            {
                // A header row reading "posnr", in any casing, is skipped wherever it appears. An
                // empty number still ends the sheet.
                if (row[0].ToString().ToLower().Equals("posnr"))
                    continue;
                if (string.IsNullOrEmpty(row[0].ToString()))
                    break;
                var position = new Position();
                position.SetProject(_WorkProject);
                // The number is stored in upper case. ImportPCElements also upper-cases both sides
                // when it matches positions by number.
                position.PositionNumber = row[0].ToString().ToUpper();
                position.LBNumber = "HB-018"; // dummy
                position.Name = row[1].ToString();
                position.SetUnit(_Data.FindOrInsertUnit(_WorkProjectID, row[2].ToString()));
                position.Description = row[3].ToString();
                double val = 0;
                double.TryParse(row[4].ToString(), out val);
                position.PriceWages = val;
                val = 0;
                double.TryParse(row[5].ToString(), out val);
                position.PriceOther = val;
                position.Note = row[8].ToString();
                val = 0;
                double.TryParse(row[9].ToString(), out val);
                position.BaseDate = DateTime.FromOADate(val);
                val = 0;
                double.TryParse(row[10].ToString(), out val);
                position.WageAvarage = val;
                if (!string.IsNullOrWhiteSpace(row[11].ToString()))
                    position.SetAddWages(_Data.FindOrInsertAddition(_WorkProjectID, row[11].ToString()));
                if (!string.IsNullOrWhiteSpace(row[12].ToString()))
                    position.SetAddOther(_Data.FindOrInsertAddition(_WorkProjectID, row[12].ToString()));
                position.SetBuildingStep(_Data.FindOrInsertBuildingStep(_WorkProjectID, row[15].ToString()));
                _Data.Positions.Add(position);
                _PDlg.StepSingle();
                // cnt counts positions added since the last reopen. The context is swapped after
                // every 251st position, so 600 positions trigger reopens after 251 and 502 and
                // then a final one.
                cnt++;
                if (cnt > 250)
                {
                    ReopenDB();
                    cnt = 0;
                }
            }
            ReopenDB();
            return true;
        }

        /// <summary>
        /// The first pass counts rows up to the first empty column 0, only to size the progress
        /// bar. For a project, column 0 is the element group id; for a catalogue, it is the
        /// category text.
        /// </summary>
        static bool ImportPCElements(string sheetName,
                                     bool isProject)
        {
            var table = _ExcelDataSet.Tables[sheetName];
            int cnt = 1;
            foreach (DataRow row in table.Rows)
            {
                if (string.IsNullOrEmpty(row[0].ToString()))
                    break;
                cnt++;
            }
            _PDlg.ResetSingle(QuickCalc.Properties.Resources.Title_ProjectElements, cnt);

            cnt = 1;
            // The context is new after ReopenDB, so Local is empty until the categories are
            // loaded. Without this Load, the FirstOrDefault on Local below would find nothing.
            if (!isProject)
                _Data.ElementCategories.Load();
            foreach (DataRow row in table.Rows)
            {
                if (string.IsNullOrEmpty(row[0].ToString()))
                    break;
                // Element
                var element = new Element();
                element.SetProject(_WorkProject);
                element.SortIndex = cnt;
                double val = 0;
                if (isProject)
                {
                    // Looks up the group by its composite key of id and project, as created in
                    // ImportPCProjectGeneralData. If the group is not found, this yields null.
                    element.SetElementGroup(_Data.ElementGroups.Find(row[0].ToString(),
                                            _WorkProjectID));
                    element.NameColumn = row[1].ToString();
                    double.TryParse(row[2].ToString(), out val);
                    element.Factor = val;
                    element.FactorString = row[3].ToString();
                    element.NoteColumn = row[4].ToString();
                    element.SetUnit(_Data.FindOrInsertUnit(_WorkProjectID, row[5].ToString()));
                    bool optional = false;
                    // Column 251 carries the optional flag. Anything other than "True" leaves the
                    // element non-optional.
                    bool.TryParse(row[251].ToString(), out optional);
                    element.IsOptional = optional;
                }
                else
                {
                    // Matches on the exact Description text in memory. If no category matches,
                    // this yields null.
                    element.SetCategory(_Data.ElementCategories.Local.FirstOrDefault(c => c.ProjectID == _WorkProjectID &&
                                                                         c.Description == row[0].ToString()));
                    element.NameColumn = element.NameColumn = row[1].ToString();
                    element.NoteColumn = row[2].ToString();
                    element.SetUnit(_Data.FindOrInsertUnit(_WorkProjectID, row[3].ToString()));
                }
                _Data.Elements.Add(element);

                // ElementPosition
                int col = 6;
                // Linked positions follow as triples of cells, starting at column 6 for projects
                // or column 4 for catalogues. Each triple holds the number first and the factor
                // two cells later. For example, a project row with positions at columns 6, 9 and
                // 12 reads its factors from columns 8, 11 and 14. The loop ends at the first empty
                // number cell.
                if (!isProject)
                    col = 4;
                int posSortIndex = 1;
                while (row[col] != null && !string.IsNullOrEmpty(row[col].ToString()))
                {
                    var posNumber = row[col].ToString().ToUpper();
                    // This queries the database, so it only finds positions that ImportPCPositions
                    // has already saved through ReopenDB.
                    Position pos = _Data.Positions.FirstOrDefault(p => p.PositionNumber.ToUpper() == posNumber &&
                                                          p.ProjectID == _WorkProjectID);
                    if (pos != null)
                    {
                        var ep = new ElementHasPosition();
                        ep.SetProject(_WorkProject);
                        ep.SetPosition(pos);
                        ep.SetElement(element);
                        val = 0;
                        double.TryParse(row[col + 2].ToString(), out val);
                        ep.Factor = val;
                        ep.SortIndex = posSortIndex;
                        _Data.ElementPositions.Add(ep);
                    }
                    else
                        Globals.TheInstance.SendTraceMsg(String.Format("Error importing Position {0} into Element {1}, BasePosition not found",
                                                                       posNumber, element.Name));
                    // posSortIndex also advances for positions that were not found, so missing
                    // ones leave gaps in the order.
                    col += 3;
                    posSortIndex++;
                }

                // Itemdescriptions
                int descCol = 253;
                // The linked description ids are in column 253 for projects or column 251 for
                // catalogues, separated by '-'. For example, "D1-D4" creates two links, and
                // unknown ids are skipped.
                if (!isProject)
                    descCol = 251;
                if (!string.IsNullOrEmpty(row[descCol].ToString()))
                {
                    var descIDs = row[descCol].ToString().Split('-');
                    foreach (var descID in descIDs)
                    {
                        if (!string.IsNullOrEmpty(descID))
                        {
                            var desc = _Data.Descriptions.Find(descID, _WorkProjectID);
                            if (desc != null)
                            {
                                var itemDesc = new ItemHasDescription();
                                itemDesc.SetProject(_WorkProject);
                                itemDesc.SetDescription(desc);
                                itemDesc.SetParent(element);
                                _Data.ItemDescriptions.Add(itemDesc);
                            }
                        }
                    }
                }
                _PDlg.StepSingle();
            }
            // Everything added for elements, position links and description links is saved only
            // here, in one commit at the end.
            ReopenDB();
            return true;
        }
    }
}
