/*
 * Imports legacy ABK data from an MDB file into the QuickCalc database, creating one Project
 * entity for each source project, for the preset and for each catalogue. ImportEverythingFromMDB
 * walks the source and passes each loaded ABKData set to ImportProject or ImportCatalogue. Those
 * methods create the Project, and ImportData then fills it in a fixed order: lookup tables from
 * VAPRKW, then images, descriptions, positions and elements. Later steps find earlier rows by key
 * in the database, so that order matters. The shared state is the _Data context, the current
 * _WorkProject and its ID, and an optional progress dialog. ReopenDB saves and replaces the
 * context between steps and every 250 positions, and it re-finds _WorkProject each time.
 */
using QCDatabase;
using QCDatabase.Entities;
using QCLegacy;
using QCLegacy.QuickCalcABKDB;
using QuickCalc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using DetailType = QCLegacy.LegacyGlobals.DetailType;
using Description = QCDatabase.Entities.Description;
using Element = QCDatabase.Entities.Element;
using Position = QCDatabase.Entities.Position;
using Project = QCDatabase.Entities.Project;

namespace QCDBIO
{
    /// <summary>
    /// Each ImportProject or ImportCatalogue call replaces _WorkProject and _WorkProjectID, so the
    /// single-item helpers below always work against the project started most recently.
    /// </summary>
    public class IOABKDB
    {
        /// <summary>
        /// Number of positions imported between two ReopenDB calls in ImportPositions. For 600 rows
        /// the context is reopened after rows 250 and 500, and once more after the loop for the
        /// last 100.
        /// </summary>
        static int MAXIMPORTCOUNT = 250;

        /// <summary>
        /// Current context. ReopenDB disposes and replaces it, and the new instance does not track
        /// entities read from the old one, which is why _WorkProject is re-found after every
        /// reopen.
        /// </summary>
        private QCData _Data;
        /// <summary>
        /// Project being filled. Every imported entity is bound to it through SetProject, and
        /// ReopenDB swaps it for the copy loaded by the new context.
        /// </summary>
        private Project _WorkProject;
        /// <summary>
        /// Progress dialog, set only by ImportEverythingFromMDB. The per-table helpers check it for
        /// null, so ImportProject and ImportCatalogue also run without one.
        /// </summary>
        private MultiProgressDlg _pDialog = null;
        /// <summary>
        /// Key of _WorkProject, read right after Projects.Add. ReopenDB loads the project again
        /// with it, and every lookup filters by it, so codes such as position numbers only match
        /// within the current project.
        /// </summary>
        private Guid _WorkProjectID;

        /// <summary>
        /// Opens the context on a new connection built from the global QCConnectionString.
        /// </summary>
        public IOABKDB(string ConnectionString)
        {
            _Data = new QCData(Globals.TheInstance.GetNewDbConnection(Globals.TheInstance.QCConnectionString), true, false, true);
        }

        #region import from abk to Quickcalc92

        /// <summary>
        /// Imports the preset first, then each project, then each catalogue, and advances the
        /// overall progress bar once per item. With 3 projects, 2 catalogues and a preset the total
        /// is 6. If any step throws, the method returns false and closes the dialog. Items
        /// committed before the failure stay in the database, because each step commits through
        /// ReopenDB.
        /// </summary>
        public bool ImportEverythingFromMDB(string fileName)
        {
            try
            {
                Globals.TheInstance.SendTraceMsg("Importing MDB from: " + fileName);
                // CurrentItems lists the projects, the catalogues and the preset of the DB it is
                // given. The null checks below handle a list that is absent.
                CurrentItems curItem = new CurrentItems();
                curItem.DataBase = new QuickCalc.DB(fileName, "");
                int stepTot = 0;
                if (curItem.AllProjects != null) stepTot += curItem.AllProjects.Count;
                if (curItem.AllCatalogues != null) stepTot += curItem.AllCatalogues.Count;
                if (curItem.PresetData != null) stepTot++;
                Globals.TheInstance.SendTraceMsg("Importing a total of " + stepTot.ToString() + " Projects");
                _pDialog = new MultiProgressDlg("Import", "Import Preset", 0, stepTot);
                _pDialog.Show();

                if (curItem.PresetData != null)
                {
                    Globals.TheInstance.SendTraceMsg("Importing PresetProject");
                    ImportProject(curItem.PresetData);
                    Globals.TheInstance.SendTraceMsg("Finished Importing PresetProject");
                    _pDialog.StepTotal();
                }

                if (curItem.AllProjects != null)
                {
                    foreach (ABKData.VAPRRow aProject in curItem.AllProjects)
                    {
                        Globals.TheInstance.SendTraceMsg("Importing Project " + aProject.PROJNR);
                        _pDialog.SetTotalMessage(aProject.PROJNR);
                        // LoadProjectData refills curItem.ProjectData for this project number, so
                        // the same property holds a different project on each pass.
                        curItem.LoadProjectData(aProject.PROJNR, "", null, false);
                        ImportProject(curItem.ProjectData);
                        Globals.TheInstance.SendTraceMsg("Finished Importing Project " + aProject.PROJNR);
                        _pDialog.StepTotal();
                    }
                }
                if (curItem.AllCatalogues != null)
                {
                    foreach (ABKData.ELEKATRow anElekat in curItem.AllCatalogues)
                    {
                        Globals.TheInstance.SendTraceMsg("Importing Catalogue " + anElekat.ELEKAT_KURZ);
                        _pDialog.SetTotalMessage(anElekat.ELEKAT_KURZ);
                        // A catalogue loads two data sets. CatalogueData supplies images,
                        // descriptions and elements, while CatalogueBaseData supplies the
                        // positions (see ImportData).
                        curItem.LoadCatalogueData(anElekat.ELEKAT_ID, false);
                        ImportCatalogue(curItem.CatalogueData, curItem.CatalogueBaseData);
                        Globals.TheInstance.SendTraceMsg("Finished Importing Catalogue " + anElekat.ELEKAT_KURZ);
                        _pDialog.StepTotal();
                    }
                }
                _pDialog.Close();
                return true;
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, "Error importing MDB", true);
                // The dialog is still null if the failure happened before it was created.
                if (_pDialog != null)
                    _pDialog.Close();
                return false;
            }
        }

        /// <summary>
        /// Commits pending changes, disposes the context and opens a fresh one with automatic
        /// change detection off. It then loads _WorkProject again by _WorkProjectID, so later code
        /// works on an entity that the new context tracks. Dropping the old context also clears all
        /// its tracked entities, which keeps the tracker small during large imports. Callers that
        /// change existing entities afterwards must turn detection back on, as ImportProject does.
        /// </summary>
        private void ReopenDB()
        {
            var cnn = Globals.TheInstance.GetNewDbConnection(Globals.TheInstance.QCConnectionString);

            _Data.SaveChanges();
            _Data.Dispose();
            _Data = new QCData(cnn, false, false, true);
            _Data.Configuration.AutoDetectChangesEnabled = false;
            // Passing true forces the database initializer to run for this new context.
            _Data.Database.Initialize(true);
            _WorkProject = _Data.Projects.Find(_WorkProjectID);
        }

        /// <summary>
        /// Creates a Project from the first VAPR row and fills it; a null data set is ignored. VAPR
        /// must hold at least one row, because row 0 is read unconditionally. The project is
        /// committed by ReopenDB before attributes and categories are added, so those land on the
        /// re-found, tracked instance.
        /// </summary>
        public void ImportProject(ABKData _WorkProjectData)
        {
            if (_WorkProjectData == null) return;
            // Rows typed "R" with NICHTPROD "X" are not imported at all.
            if (_WorkProjectData.VAPR[0].TYP == "R" && _WorkProjectData.VAPR[0].NICHTPROD == "X")
                return;

            _WorkProject = new Project();
            _WorkProject.Name = _WorkProjectData.VAPR[0].PROJNR;
            _WorkProject.ProjectType = ProjectTypes.Project;
            // An empty TYP together with NICHTPROD "X" marks the preset. Every other row stays an
            // ordinary project.
            if (_WorkProjectData.VAPR[0].TYP == "" && _WorkProjectData.VAPR[0].NICHTPROD == "X")
                _WorkProject.ProjectType = ProjectTypes.Preset;
            _WorkProject.Description = _WorkProjectData.VAPR[0].BEZ;
            _Data.Projects.Add(_WorkProject);
            _WorkProjectID = _WorkProject.ProjectID;

            ReopenDB();
            // ReopenDB left change detection off. Turning it on lets the next save pick up the
            // attribute, category, BML and VAT changes made to the re-found project.
            _Data.Configuration.AutoDetectChangesEnabled = true;
            _WorkProject.InitializeDefaultAttributes("", "QuickCalc", "");
            _WorkProject.InitializeDefaultCategories("", "QuickCalc", "");
            ImportProjectGeneralData(_WorkProjectData.VAPR[0]);

            // BML and VAT come only from the first KEVERSION row, and they stay unset when that
            // table is empty.
            if (_WorkProjectData.KEVERSION.Count > 0)
            {
                _WorkProject.BML = _WorkProjectData.KEVERSION[0].BML;
                _WorkProject.VAT = _WorkProjectData.KEVERSION[0].USTPROZ;
            }

            // Commits the project settings before the bulk import starts.
            ReopenDB();
            ImportData(_WorkProjectData, null, false);
        }

        /// <summary>
        /// Creates a catalogue Project named after the first ELEKAT row and imports catalogueData
        /// into it, taking the positions from catalogueBaseData. Unlike ImportProject, it adds no
        /// default attributes or categories and no MEMO1 project data.
        /// </summary>
        public void ImportCatalogue(ABKData catalogueData, ABKData catalogueBaseData)
        {
            _WorkProject = new Project();
            _WorkProject.Name = catalogueData.ELEKAT[0].ELEKAT_KURZ;
            _WorkProject.ProjectType = ProjectTypes.Catalogue;
            _WorkProject.Description = catalogueData.ELEKAT[0].ELEKAT_LANG;
            _Data.Projects.Add(_WorkProject);
            _WorkProjectID = _WorkProject.ProjectID;

            // These values are set before ReopenDB, so they are saved together with the new
            // project.
            if (catalogueData.KEVERSION.Count > 0)
            {
                _WorkProject.BML = catalogueData.KEVERSION[0].BML;
                _WorkProject.VAT = catalogueData.KEVERSION[0].USTPROZ;
            }

            ReopenDB();
            ImportData(catalogueData, catalogueBaseData, true);
        }

        /// <summary>
        /// Runs the table imports in dependency order. General data comes first, because positions
        /// and elements look up units, additions, building steps, groups and categories. Images
        /// come before descriptions, because descriptions link images by GRAFIKID. Descriptions and
        /// positions come before elements, because elements link to both. For catalogues only the
        /// positions come from baseData.
        /// </summary>
        private void ImportData(ABKData mainData, ABKData baseData, bool isCatalogue)
        {
            ImportGeneralData(mainData);

            if (isCatalogue)
            {
                ImportDescriptionImages(true, mainData);
                ImportDescriptions(true, mainData);
                ImportPositions(true, baseData);
                ImportElements(true, mainData);
            }
            else
            {
                ImportDescriptionImages(false, mainData);
                ImportDescriptions(false, mainData);
                ImportPositions(false, mainData);
                ImportElements(false, mainData);
            }
            // Final commit for the project; each helper above also ends with its own ReopenDB.
            ReopenDB();
        }

        //textbaustein bilder
        private void ImportDescriptionImages(bool catalogue, ABKData abkData)
        {
            if (catalogue)
            {
                if (_pDialog != null) _pDialog.ResetSingle(_WorkProject.Name + " - Importing DescriptionImages", abkData.ELETBBILD.Count);
                foreach (ABKData.ELETBBILDRow row in abkData.ELETBBILD)
                {
                    ImportSingleImage(row);
                    if (_pDialog != null) _pDialog.StepSingle();
                }
            }
            else
            {
                if (_pDialog != null) _pDialog.ResetSingle(_WorkProject.Name + " - Importing DescriptionImages", abkData.KELETBBILD.Count);
                foreach (ABKData.KELETBBILDRow aRow in abkData.KELETBBILD)
                {
                    ImportSingleImage(aRow);
                    if (_pDialog != null) _pDialog.StepSingle();
                }
            }
            // Commits the images so that ImportSingleDescription can find them with Images.Find.
            ReopenDB();
        }

        /// <summary>
        /// Imports description rows from ELETB or KELETB. Rows whose TBNR is "#RESERVED#" are
        /// skipped here; ImportSingleElement uses them only to attach their images to the element
        /// that owns them.
        /// </summary>
        private void ImportDescriptions(bool catalogue, ABKData abkData)
        {
            if (catalogue)
            {
                if (_pDialog != null) _pDialog.ResetSingle(_WorkProject.Name + " - Importing Descriptions", abkData.ELETB.Count);
                foreach (ABKData.ELETBRow row in abkData.ELETB)
                {
                    if (row["TBNR"].ToString() != "#RESERVED#")
                        ImportSingleDescription(row);
                    if (_pDialog != null) _pDialog.StepSingle();
                }
            }
            else
            {
                if (_pDialog != null) _pDialog.ResetSingle(_WorkProject.Name + " - Importing Descriptions", abkData.KELETB.Count);
                foreach (ABKData.KELETBRow aRow in abkData.KELETB)
                {
                    if (aRow["TBNR"].ToString() != "#RESERVED#")
                        ImportSingleDescription(aRow);
                    if (_pDialog != null) _pDialog.StepSingle();
                }
            }
            ReopenDB();
        }

        /// <summary>
        /// Imports position rows from ELEPOS or KELEPOS and reopens the context every
        /// MAXIMPORTCOUNT rows. A position number already present in the project is not imported
        /// twice, because ImportSinglePosition then returns the existing entity unchanged.
        /// </summary>
        private void ImportPositions(bool catalogue, ABKData abkData)
        {
            // Commits anything still pending before the batched loop starts, so the first reopen
            // does not carry earlier work.
            _Data.SaveChanges();

            if (catalogue)
            {
                if (_pDialog != null) _pDialog.ResetSingle(_WorkProject.Name + " - Importing Positions", abkData.ELEPOS.Count);
                int counter = 0;
                foreach (ABKData.ELEPOSRow aRow in abkData.ELEPOS)
                {
                    ImportSinglePosition(aRow);
                    if (_pDialog != null) _pDialog.StepSingle();
                    counter++;

                    // The counter restarts after each reopen, so with the limit at 250 a reopen
                    // follows rows 250, 500, 750 and so on. The rows left over are committed by
                    // the ReopenDB after the loop.
                    if (counter == MAXIMPORTCOUNT)
                    {
                        counter = 0;
                        ReopenDB();
                    }
                }
            }
            else
            {
                if (_pDialog != null) _pDialog.ResetSingle(_WorkProject.Name + " - Importing Positions", abkData.KELEPOS.Count);
                int counter = 0;
                foreach (ABKData.KELEPOSRow aRow in abkData.KELEPOS)
                {
                    ImportSinglePosition(aRow);
                    counter++;
                    if (counter == MAXIMPORTCOUNT)
                    {
                        counter = 0;
                        ReopenDB();
                    }
                    if (_pDialog != null) _pDialog.StepSingle();
                }
            }
            ReopenDB();
        }

        /// <summary>
        /// Imports each element row from ELEMENTE or KELEMENTE. Each call also creates the
        /// element's position, description and image links, so positions and descriptions must
        /// already be committed.
        /// </summary>
        private void ImportElements(bool catalogue, ABKData abkData)
        {
            if (catalogue)
            {
                if (_pDialog != null) _pDialog.ResetSingle(_WorkProject.Name + " - Importing Elements", abkData.ELEMENTE.Count);
                foreach (ABKData.ELEMENTERow row in abkData.ELEMENTE)
                {
                    ImportSingleElement(row);
                    if (_pDialog != null) _pDialog.StepSingle();
                }
            }
            else
            {
                if (_pDialog != null) _pDialog.ResetSingle(_WorkProject.Name + " - Importing Elements", abkData.KELEMENTE.Count);
                foreach (ABKData.KELEMENTERow row in abkData.KELEMENTE)
                {
                    ImportSingleElement(row);
                    if (_pDialog != null) _pDialog.StepSingle();
                }
            }
            ReopenDB();
        }

        /// <summary>
        /// Copies project details stored as XML in the MEMO1 column into project attributes. A null
        /// MEMO1 leaves the dictionary empty, and each key missing from the XML simply adds
        /// nothing.
        /// </summary>
        private void ImportProjectGeneralData(ABKData.VAPRRow ProjectRow)
        {
            SimpleDictionary aDictionary = new SimpleDictionary();
            if (!ProjectRow.IsMEMO1Null()) aDictionary.FromXml(ProjectRow.MEMO1);
            if (aDictionary.ContainsKey("Client"))
                _WorkProject.AddAttribute("Client", aDictionary["Client"]);
            if (aDictionary.ContainsKey("Architect"))
                _WorkProject.AddAttribute("Architect", aDictionary["Architect"]);
            if (aDictionary.ContainsKey("OfferNumber"))
                _WorkProject.AddAttribute("OfferNumber", aDictionary["OfferNumber"]);
            if (aDictionary.ContainsKey("BuildingDuration"))
                _WorkProject.AddAttribute("BuildingDuration", aDictionary["BuildingDuration"]);

            // A date is added only when it parses. On failure TryParse leaves MinValue, which the
            // greater-than check rejects, so unreadable text adds no attribute.
            if (aDictionary.ContainsKey("DeliveryDate"))
            {
                DateTime delivery = DateTime.MinValue;
                DateTime.TryParse(aDictionary["DeliveryDate"], out delivery);
                if (delivery > DateTime.MinValue)
                    _WorkProject.AddAttribute("DeliveryDate", delivery);
            }
            if (aDictionary.ContainsKey("BuildingStartDate"))
            {
                DateTime start = DateTime.MinValue;
                DateTime.TryParse(aDictionary["BuildingStartDate"], out start);
                if (start > DateTime.MinValue)
                    _WorkProject.AddAttribute("BuildingStartDate", start);
            }

            // Alcove is stored as a selection attribute whose allowed choices are the
            // pipe-separated options in the last argument.
            if (aDictionary.ContainsKey("Alcove"))
                _WorkProject.AddAttribute("Alcove", aDictionary["Alcove"], ProjectAttributeType.Selection, "Kein Laubengang|offener Laubengang|verglaster Laubengang");
            if (aDictionary.ContainsKey("Facade"))
                _WorkProject.AddAttribute("Facade", aDictionary["Facade"]);
            if (aDictionary.ContainsKey("Roofing"))
                _WorkProject.AddAttribute("Roofing", aDictionary["Roofing"]);
            if (aDictionary.ContainsKey("Heating"))
                _WorkProject.AddAttribute("Heating", aDictionary["Heating"]);
            if (aDictionary.ContainsKey("InnerWalls"))
                _WorkProject.AddAttribute("InnerWalls", aDictionary["InnerWalls"]);
            if (aDictionary.ContainsKey("InnerPlaster"))
                _WorkProject.AddAttribute("InnerPlaster", aDictionary["InnerPlaster"]);
            if (aDictionary.ContainsKey("RoofConstruction"))
                _WorkProject.AddAttribute("RoofConstruction", aDictionary["RoofConstruction"]);
            if (aDictionary.ContainsKey("Foundation"))
                _WorkProject.AddAttribute("Foundation", aDictionary["Foundation"]);
            if (aDictionary.ContainsKey("CellarWalls"))
                _WorkProject.AddAttribute("CellarWalls", aDictionary["CellarWalls"]);
            if (aDictionary.ContainsKey("Slabs"))
                _WorkProject.AddAttribute("Slabs", aDictionary["Slabs"]);
            if (aDictionary.ContainsKey("OuterWalls"))
                _WorkProject.AddAttribute("OuterWalls", aDictionary["OuterWalls"]);
            if (aDictionary.ContainsKey("Windows"))
                _WorkProject.AddAttribute("Windows", aDictionary["Windows"]);
            if (aDictionary.ContainsKey("AdditionalText"))
                _WorkProject.AddAttribute("AdditionalText", aDictionary["AdditionalText"]);
            if (aDictionary.ContainsKey("BuildingInspection"))
                _WorkProject.AddAttribute("BuildingInspection", aDictionary["BuildingInspection"]);
            if (aDictionary.ContainsKey("Structural"))
                _WorkProject.AddAttribute("Structural", aDictionary["Structural"]);
            if (aDictionary.ContainsKey("BuildingPhysics"))
                _WorkProject.AddAttribute("BuildingPhysics", aDictionary["BuildingPhysics"]);
            if (aDictionary.ContainsKey("PartnerCompany"))
                _WorkProject.AddAttribute("PartnerCompany", aDictionary["PartnerCompany"]);

            // bool.Parse accepts only true or false text, ignoring case and surrounding white
            // space. Any other value throws; the exception leaves this method and ImportProject
            // and ends up in the catch of ImportEverythingFromMDB.
            if (aDictionary.ContainsKey("GreenRoof"))
                _WorkProject.AddAttribute("GreenRoof", bool.Parse(aDictionary["GreenRoof"]));
            if (aDictionary.ContainsKey("MechGarageVent"))
                _WorkProject.AddAttribute("MechGarageVent", bool.Parse(aDictionary["MechGarageVent"]));
            if (aDictionary.ContainsKey("FireAlarmSystem"))
                _WorkProject.AddAttribute("FireAlarmSystem", bool.Parse(aDictionary["FireAlarmSystem"]));
            if (aDictionary.ContainsKey("DryRisingDuct"))
                _WorkProject.AddAttribute("DryRisingDuct", bool.Parse(aDictionary["DryRisingDuct"]));
            if (aDictionary.ContainsKey("Sprinkler"))
                _WorkProject.AddAttribute("Sprinkler", bool.Parse(aDictionary["Sprinkler"]));
        }

        #endregion
        #region Import Single Items ---------------------------------------------------------------------------------

        /// <summary>
        /// Returns the project's position with the row's POS_NR in upper case, creating it if none
        /// exists. Pending entities in Local are searched first, so a number repeated before the
        /// next save is still found; then the database is searched. An existing position is
        /// returned untouched unless reread is true, in which case the row overwrites its fields.
        /// Any exception, such as a column whose type differs from the cast, is logged and gives
        /// null, and the caller's loop goes on.
        /// </summary>
        private Position ImportSinglePosition(DataRow positionRow, bool reread = false)
        {
            try
            {
                Position newPosition = null;
                var posNr = positionRow["POS_NR"].ToString().ToUpper();
                // When the project's Positions navigation is null, no lookup is made and a new
                // position is always created.
                if (_WorkProject.Positions != null)
                    newPosition = _Data.Positions.Local.FirstOrDefault(p => p.PositionNumber == posNr && p.ProjectID == _WorkProjectID)
                        ?? _Data.Positions.FirstOrDefault(p => p.PositionNumber == posNr && p.ProjectID == _WorkProjectID);
                if (newPosition == null)
                    newPosition = new Position();
                else if (!reread) return newPosition;

                // Here POS_NR is cast to string, so a null number throws and the row is logged and
                // skipped.
                newPosition.PositionNumber = ((string)positionRow["POS_NR"]).ToUpper();
                newPosition.SetProject(_WorkProject);
                if (!positionRow.IsNull("POS_KURZ")) newPosition.Name = (string)positionRow["POS_KURZ"];
                if (!positionRow.IsNull("POS_LANGTEXT")) newPosition.Description = (string)positionRow["POS_LANGTEXT"];
                if (!positionRow.IsNull("POS_LBKENN")) newPosition.LBNumber = positionRow["POS_LBKENN"].ToString();
                // Units are matched by their text and are created on first use through GetUnit.
                if (!positionRow.IsNull("POS_EH")) newPosition.SetUnit(GetUnit(positionRow["POS_EH"].ToString()));
                if (!positionRow.IsNull("POS_PDKENN")) newPosition.FromCompany = positionRow["POS_PDKENN"].ToString();
                if (!positionRow.IsNull("POS_ANMERKUNG")) newPosition.Note = positionRow["POS_ANMERKUNG"].ToString();
                // Building steps and additions are found by their code plus the project ID. A code
                // with no match passes null to the setter.
                if (!positionRow.IsNull("POS_BAUSTUFE"))
                    newPosition.SetBuildingStep(_Data.BuildingSteps.Find(positionRow["POS_BAUSTUFE"].ToString(), _WorkProjectID));
                if (!positionRow.IsNull("POS_PREISBASIS")) newPosition.BaseDate = (DateTime)positionRow["POS_PREISBASIS"];
                // The numeric columns are cast directly, so they must hold exactly int, double or
                // DateTime values.
                if (!positionRow.IsNull("POS_INDEX")) newPosition.SortIndex = (int)positionRow["POS_INDEX"];
                if (!positionRow.IsNull("POS_MENGE")) newPosition.Factor = (double)positionRow["POS_MENGE"];
                if (!positionRow.IsNull("POS_MECALC")) newPosition.FactorString = positionRow["POS_MECALC"].ToString();
                // Each wage and price field follows one pattern: the numeric column, its formula
                // string, an addition found by key with the project ID, and, for all but this
                // first one, a text column.
                if (!positionRow.IsNull("POS_MIN_LO")) newPosition.WageAvarage = (double)positionRow["POS_MIN_LO"];
                if (!positionRow.IsNull("POS_CALC_LO")) newPosition.WageAvarageFactorString = positionRow["POS_CALC_LO"].ToString();
                if (!positionRow.IsNull("POS_KGRP_LO")) newPosition.SetAddWageAverage(_Data.Additions.Find(positionRow["POS_KGRP_LO"].ToString(), _WorkProjectID));
                if (!positionRow.IsNull("POS_MIN_FLO")) newPosition.PriceWages = (double)positionRow["POS_MIN_FLO"];
                if (!positionRow.IsNull("POS_CALC_FLO")) newPosition.PriceWagesFactorString = positionRow["POS_CALC_FLO"].ToString();
                if (!positionRow.IsNull("POS_KGRP_FLO")) newPosition.SetAddWages(_Data.Additions.Find(positionRow["POS_KGRP_FLO"].ToString(), _WorkProjectID));
                if (!positionRow.IsNull("POS_MIN_TXTFLO")) newPosition.WagesText = positionRow["POS_MIN_TXTFLO"].ToString();
                if (!positionRow.IsNull("POS_MIN_SO")) newPosition.PriceOther = (double)positionRow["POS_MIN_SO"];
                if (!positionRow.IsNull("POS_CALC_SO")) newPosition.PriceOtherFactorString = positionRow["POS_CALC_SO"].ToString();
                if (!positionRow.IsNull("POS_KGRP_SO")) newPosition.SetAddOther(_Data.Additions.Find(positionRow["POS_KGRP_SO"].ToString(), _WorkProjectID));
                if (!positionRow.IsNull("POS_MIN_TXTSO")) newPosition.OtherText = positionRow["POS_MIN_TXTSO"].ToString();
                if (!positionRow.IsNull("POS_MIN_FLO1")) newPosition.Price1 = (double)positionRow["POS_MIN_FLO1"];
                if (!positionRow.IsNull("POS_CALC_FLO1")) newPosition.Price1FactorString = positionRow["POS_CALC_FLO1"].ToString();
                if (!positionRow.IsNull("POS_KGRP_FLO1")) newPosition.SetAdd1(_Data.Additions.Find(positionRow["POS_KGRP_FLO1"].ToString(), _WorkProjectID));
                if (!positionRow.IsNull("POS_MIN_TXTFLO1")) newPosition.Text1 = positionRow["POS_MIN_TXTFLO1"].ToString();
                if (!positionRow.IsNull("POS_MIN_FLO2")) newPosition.Price2 = (double)positionRow["POS_MIN_FLO2"];
                if (!positionRow.IsNull("POS_CALC_FLO2")) newPosition.Price2FactorString = positionRow["POS_CALC_FLO2"].ToString();
                if (!positionRow.IsNull("POS_KGRP_FLO2")) newPosition.SetAdd2(_Data.Additions.Find(positionRow["POS_KGRP_FLO2"].ToString(), _WorkProjectID));
                if (!positionRow.IsNull("POS_MIN_TXTFLO2")) newPosition.Text2 = positionRow["POS_MIN_TXTFLO2"].ToString();
                if (!positionRow.IsNull("POS_MIN_SO1")) newPosition.Price3 = (double)positionRow["POS_MIN_SO1"];
                if (!positionRow.IsNull("POS_CALC_SO1")) newPosition.Price3FactorString = positionRow["POS_CALC_SO1"].ToString();
                if (!positionRow.IsNull("POS_KGRP_SO1")) newPosition.SetAdd3(_Data.Additions.Find(positionRow["POS_KGRP_SO1"].ToString(), _WorkProjectID));
                if (!positionRow.IsNull("POS_MIN_TXTSO1")) newPosition.Text3 = positionRow["POS_MIN_TXTSO1"].ToString();
                if (!positionRow.IsNull("POS_MIN_SO2")) newPosition.Price4 = (double)positionRow["POS_MIN_SO2"];
                if (!positionRow.IsNull("POS_CALC_SO2")) newPosition.Price4FactorString = positionRow["POS_CALC_SO2"].ToString();
                if (!positionRow.IsNull("POS_KGRP_SO2")) newPosition.SetAdd4(_Data.Additions.Find(positionRow["POS_KGRP_SO2"].ToString(), _WorkProjectID));
                if (!positionRow.IsNull("POS_MIN_TXTSO2")) newPosition.Text4 = positionRow["POS_MIN_TXTSO2"].ToString();
                if (!positionRow.IsNull("POS_MIN_SO3")) newPosition.Price5 = (double)positionRow["POS_MIN_SO3"];
                if (!positionRow.IsNull("POS_CALC_SO3")) newPosition.Price5FactorString = positionRow["POS_CALC_SO3"].ToString();
                if (!positionRow.IsNull("POS_KGRP_SO3")) newPosition.SetAdd5(_Data.Additions.Find(positionRow["POS_KGRP_SO3"].ToString(), _WorkProjectID));
                if (!positionRow.IsNull("POS_MIN_TXTSO3")) newPosition.Text5 = positionRow["POS_MIN_TXTSO3"].ToString();
                if (!positionRow.IsNull("POS_MIN_SO4")) newPosition.Price6 = (double)positionRow["POS_MIN_SO4"];
                if (!positionRow.IsNull("POS_CALC_SO4")) newPosition.Price6FactorString = positionRow["POS_CALC_SO4"].ToString();
                if (!positionRow.IsNull("POS_KGRP_SO4")) newPosition.SetAdd6(_Data.Additions.Find(positionRow["POS_KGRP_SO4"].ToString(), _WorkProjectID));
                if (!positionRow.IsNull("POS_MIN_TXTSO4")) newPosition.Text6 = positionRow["POS_MIN_TXTSO4"].ToString();

                _Data.Positions.Add(newPosition);
                return newPosition;
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, $"DBImport - Error importing position {positionRow["POS_NR"]}", true);
                return null;
            }
        }

        /// <summary>
        /// Creates a new element from the row and links it to its child position rows and
        /// description rows. Position links find positions by upper-cased POS_NR in the database,
        /// and description links use Descriptions.Find, so both tables must already be saved.
        /// Unlike positions, elements are not matched against existing ones; each successful call
        /// adds a new element. Errors are logged with ELE_KURZ and give null.
        /// </summary>
        private Element ImportSingleElement(DataRow row)
        {
            try
            {
                Element ele = new Element();
                ele.SetProject(_WorkProject);
                if (!row.IsNull("ELE_INDEX")) ele.SortIndex = (int)row["ELE_INDEX"]; else ele.SortIndex = 0;
                if (!row.IsNull("ELE_KURZ")) ele.NameColumn = (string)row["ELE_KURZ"]; else ele.NameColumn = "";
                if (!row.IsNull("ELE_LANG")) ele.LongTextColumn = (string)row["ELE_LANG"]; else ele.LongTextColumn = "";
                if (!row.IsNull("ELE_NOTIZ")) ele.NoteColumn = (string)row["ELE_NOTIZ"];
                // Missing values get defaults. When ELE_MECALC is null, the formula text is the
                // factor printed in the current culture, so 2.5 becomes "2.5" or "2,5".
                if (!row.IsNull("ELE_FAKTOR")) ele.Factor = (double)row["ELE_FAKTOR"]; else ele.Factor = 0.0;
                if (!row.IsNull("ELE_MECALC")) ele.FactorString = (string)row["ELE_MECALC"];
                else ele.FactorString = ele.Factor.ToString();
                // Categories get no key from VAPRKW, so the category is matched by its description
                // text. The first match wins, and no match gives null.
                if (!row.IsNull("ELE_KATEGORIE"))
                {
                    var cat = (string)row["ELE_KATEGORIE"];
                    ele.SetCategory(_Data.ElementCategories.Where(c => c.Description == cat && c.ProjectID == _WorkProjectID).FirstOrDefault());
                }
                if (!row.IsNull("ELE_GRUPPE"))
                    ele.SetElementGroup(_Data.ElementGroups.Find(row["ELE_GRUPPE"].ToString(), _WorkProjectID));
                if (!row.IsNull("ELE_EH")) ele.SetUnit(GetUnit((string)row["ELE_EH"]));
                if (!row.IsNull("ELE_OPTIONAL")) ele.IsOptional = (bool)row["ELE_OPTIONAL"];
                if (!row.IsNull("ELE_GESPERRT")) ele.IsLocked = (bool)row["ELE_GESPERRT"];
                if (!row.IsNull("ELE_TB_UPDATE")) ele.DocumentationNeedsUpdate = (bool)row["ELE_TB_UPDATE"];

                _Data.Elements.Add(ele);

                // The child rows come from the typed dataset relation: ELEPOS for catalogue
                // elements and KELEPOS for project elements. The quantity, formula and order on
                // each link are taken from that child row.
                List<DataRow> posRows = new List<DataRow>();
                if (row is ABKData.ELEMENTERow)
                    posRows.AddRange((row as ABKData.ELEMENTERow).GetELEPOSRows());
                else
                    posRows.AddRange((row as ABKData.KELEMENTERow).GetKELEPOSRows());

                foreach (DataRow posRow in posRows)
                {
                    var ehp = new ElementHasPosition();
                    ehp.SetProject(_WorkProject);
                    if (!posRow.IsNull("POS_MENGE")) ehp.Factor = (double)posRow["POS_MENGE"]; else ehp.Factor = 0.0;
                    if (!posRow.IsNull("POS_MECALC")) ehp.FactorString = (string)posRow["POS_MECALC"];
                    else ehp.FactorString = ehp.Factor.ToString();
                    if (!posRow.IsNull("POS_INDEX")) ehp.SortIndex = (int)posRow["POS_INDEX"]; else ehp.SortIndex = 0;
                    var posNr = ((string)posRow["POS_NR"]).ToUpper();
                    // The query goes to the database rather than Local, which works because
                    // ImportPositions ended with ReopenDB. A POS_NR with no saved position links
                    // null.
                    ehp.SetPosition(_Data.Positions.FirstOrDefault(p => p.PositionNumber == posNr && p.ProjectID == _WorkProjectID));
                    ehp.SetElement(ele);
                    _Data.ElementPositions.Add(ehp);
                }

                List<DataRow> eleDescRows = new List<DataRow>();
                if (row is ABKData.ELEMENTERow)
                    eleDescRows.AddRange((row as ABKData.ELEMENTERow).GetELETBRows());
                else
                    eleDescRows.AddRange((row as ABKData.KELEMENTERow).GetKELETBRows());

                foreach (DataRow descRow in eleDescRows)
                {
                    // A "#RESERVED#" description row is not linked as text. Its image rows become
                    // element images numbered 0, 1, 2 in row order, and ImportSingleImage reuses
                    // an image that is already stored.
                    if (descRow["TBNR"].ToString() == "#RESERVED#")
                    {
                        List<DataRow> eleDescImageRows = new List<DataRow>();
                        if (descRow is ABKData.ELETBRow)
                            eleDescImageRows.AddRange((descRow as ABKData.ELETBRow).GetELETBBILDRows());
                        else
                            eleDescImageRows.AddRange((descRow as ABKData.KELETBRow).GetKELETBBILDRows());

                        int counter = 0;
                        foreach (DataRow eleDescImageRow in eleDescImageRows)
                        {
                            ElementHasImage ehi = new ElementHasImage();
                            ehi.SetProject(_WorkProject);
                            ehi.SortIndex = counter;
                            ehi.SetElement(ele);
                            ehi.SetImage(ImportSingleImage(eleDescImageRow));
                            _Data.ElementImages.Add(ehi);
                            counter++;
                        }
                    }
                    else
                    {
                        // An ordinary row links the element to the description with that TBNR,
                        // which ImportDescriptions has already saved.
                        ItemHasDescription ihd = new ItemHasDescription();
                        ihd.SetProject(_WorkProject);
                        ihd.SetDescription(_Data.Descriptions.Find((string)descRow["TBNR"], _WorkProjectID));
                        ihd.SetParent(ele);
                        _Data.ItemDescriptions.Add(ihd);
                    }
                }
                return ele;
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, $"DBImport - Error importing element {row["ELE_KURZ"]}", true);
                return null;
            }
        }

        /// <summary>
        /// Returns the project's description with the row's TBNR, creating it if none exists; an
        /// existing one is returned unchanged unless reread is true. The description is saved
        /// before its images are linked. Each image link is then saved on its own, numbered from 0
        /// in child-row order. Errors are logged and give null.
        /// </summary>
        private Description ImportSingleDescription(DataRow row, bool reread = false)
        {
            try
            {
                Description newTb = null;
                if (_WorkProject.Descriptions != null)
                    newTb = _Data.Descriptions.Find((string)row["TBNR"], _WorkProjectID);
                if (newTb == null)
                    newTb = new Description();
                else if (!reread) return newTb;

                newTb.SetProject(_WorkProject);
                // A null TBNR gets a new Guid, written as text, as its ID.
                if (!row.IsNull("TBNR")) newTb.DescriptionID = (string)row["TBNR"]; else newTb.DescriptionID = Guid.NewGuid().ToString();
                if (!row.IsNull("TBTITEL")) newTb.Name = (string)row["TBTITEL"]; else newTb.Name = "";
                if (!row.IsNull("TBLANGTEXT")) newTb.LongText = (string)row["TBLANGTEXT"]; else newTb.LongText = "";
                if (!row.IsNull("TBBAUSTUFE"))
                    newTb.SetBuildingStep(_Data.BuildingSteps.Find((string)row["TBBAUSTUFE"], _WorkProjectID));
                else
                    newTb.SetBuildingStep(null);
                if (!row.IsNull("TBMATCH")) newTb.MatchText = (string)row["TBMATCH"]; else newTb.MatchText = "";
                // Print is true when TBTITELPRT is null, empty or white space, and false for any
                // other text, so "X" gives false.
                if (!row.IsNull("TBTITELPRT")) newTb.Print = string.IsNullOrWhiteSpace((string)row["TBTITELPRT"]); else newTb.Print = true;
                _Data.Descriptions.Add(newTb);
                _Data.SaveChanges();

                List<DataRow> imageRows = new List<DataRow>();
                if (row is ABKData.ELETBRow)
                    imageRows.AddRange((row as ABKData.ELETBRow).GetELETBBILDRows());
                else
                    imageRows.AddRange((row as ABKData.KELETBRow).GetKELETBBILDRows());

                int counter = 0;
                foreach (DataRow imageRow in imageRows)
                {
                    DescriptionHasImage dhi = new DescriptionHasImage();
                    dhi.SetProject(_WorkProject);
                    dhi.SortIndex = counter;
                    // The image must already exist from ImportDescriptionImages, or Find returns
                    // null. A GRAFIKID that is not a Guid throws and ends the import of this
                    // description.
                    dhi.SetImage(_Data.Images.Find(new Guid(imageRow["GRAFIKID"].ToString()), _WorkProjectID));
                    dhi.SetDescription(newTb);

                    _Data.DescriptionImages.Add(dhi);
                    _Data.SaveChanges();
                    counter++;
                }
                return newTb;
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, $"DBImport - Error importing description {row["TBNR"]}", true);
                return null;
            }

        }

        /// <summary>
        /// Returns the project's image with the row's GRAFIKID, adding and saving it when it is
        /// missing. An existing image is returned as is, so two calls with the same ID store it
        /// once. The GRAF bytes are stored as given, or null when the column is null.
        /// </summary>
        private Image ImportSingleImage(DataRow row)
        {
            try
            {
                Image newIm = new Image();
                newIm = _Data.Images.Find(new Guid(row["GRAFIKID"].ToString()), _WorkProjectID);
                // if Image exists dont reimport
                if (newIm != null) return newIm;

                newIm = new Image();
                newIm.ImageID = new Guid(row["GRAFIKID"].ToString());
                newIm.SetProject(_WorkProject);
                if (!row.IsNull("BEZ")) newIm.Description = (string)row["BEZ"];else newIm.Description = "";
                if (!row.IsNull("FORMAT")) newIm.Format = (string)row["FORMAT"]; else newIm.Format = "";
                if (!row.IsNull("GRAF")) newIm.ImageData = (byte[])row["GRAF"]; else newIm.ImageData = null;

                _Data.Images.Add(newIm);
                _Data.SaveChanges();
                return newIm;
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, $"DBImport - Error importing image {row["GRAFIKID"]}", true);
                return null;
            }
        }

        /// <summary>
        /// Returns the project's unit with exactly this text, creating and saving one when none
        /// exists. The lookup queries the database rather than pending entities, so the immediate
        /// save is what lets a second call with "m2" find the unit the first call made.
        /// </summary>
        private Unit GetUnit(string unitStr)
        {
            Unit unit = _Data.Units.Where(u => u.UnitString == unitStr && u.ProjectID == _WorkProjectID).FirstOrDefault();
            if (unit != null)
                return unit;

            unit = new Unit();
            unit.SetProject(_WorkProject);
            unit.UnitString = unitStr;
            _Data.Units.Add(unit);
            _Data.SaveChanges();

            return unit;
        }
        #endregion

        #region some general table ------------------------------------------
        /// <summary>
        /// Imports the VAPRKW lookup rows one detail type at a time, before any other table,
        /// because positions, descriptions and elements refer to these entries by key.
        /// </summary>
        private void ImportGeneralData(ABKData abkData)
        {
            ImportVAPRKWData(abkData, DetailType.Unit);
            ImportVAPRKWData(abkData, DetailType.ElementGroup);
            ImportVAPRKWData(abkData, DetailType.LBGroup);
            ImportVAPRKWData(abkData, DetailType.Addition);
            ImportVAPRKWData(abkData, DetailType.BuildingStep);
            ImportVAPRKWData(abkData, DetailType.Category);
            ImportVAPRKWData(abkData, DetailType.KGRPName);

            ImportVAPRKWData(abkData, DetailType.TextVariable);
            ImportVAPRKWData(abkData, DetailType.FestText1Name);
            ImportVAPRKWData(abkData, DetailType.FestText2Name);
        }

        /// <summary>
        /// Creates one entity for each VAPRKW row whose ART equals the numeric value of typ written
        /// as decimal text. KWID becomes the entity's key and KWBEZ its text, and each row is saved
        /// right away.
        /// </summary>
        private void ImportVAPRKWData(ABKData abkData, DetailType typ)
        {
            foreach (ABKData.VAPRKWRow vaprkwRow in abkData.VAPRKW.Where(v => v.ART == ((int)typ).ToString()))
            {
                switch (typ)
                {
                    case DetailType.Addition:// Zuschläge
                        Addition addition = new Addition();
                        addition.SetProject(_WorkProject);
                        addition.AdditionID = vaprkwRow.KWID;
                        if (!vaprkwRow.IsKWBEZNull()) addition.Description = vaprkwRow.KWBEZ;
                        // When MENGEISTCALC is null, the value text is the number printed in the
                        // current culture.
                        if (!vaprkwRow.IsMENGEISTNull()) addition.Value = vaprkwRow.MENGEIST;
                        if (!vaprkwRow.IsMENGEISTCALCNull()) addition.ValueString = vaprkwRow.MENGEISTCALC;
                        else addition.ValueString = addition.Value.ToString();
                        _Data.Additions.Add(addition);
                        break;
                    case DetailType.BuildingStep:
                        BuildingStep bs = new BuildingStep();
                        bs.SetProject(_WorkProject);
                        bs.BuildingStepID = vaprkwRow.KWID;
                        if (!vaprkwRow.IsKWBEZNull()) bs.LongText = vaprkwRow.KWBEZ;
                        _Data.BuildingSteps.Add(bs);
                        break;
                    case DetailType.Category:
                        ElementCategory ec = new ElementCategory();
                        ec.SetProject(_WorkProject);
                        if (!vaprkwRow.IsKWBEZNull()) ec.Description = vaprkwRow.KWBEZ;
                        _Data.ElementCategories.Add(ec);
                        break;
                    case DetailType.ElementGroup:
                        ElementGroup eg = new ElementGroup();
                        eg.SetProject(_WorkProject);
                        eg.ElementGroupID = vaprkwRow.KWID;
                        if (!vaprkwRow.IsKWBEZNull()) eg.Description = vaprkwRow.KWBEZ;
                        _Data.ElementGroups.Add(eg);
                        break;
                    case DetailType.LBGroup:
                        LBGroup lbg = new LBGroup();
                        lbg.SetProject(_WorkProject);
                        lbg.LBGroupID = vaprkwRow.KWID;
                        if (!vaprkwRow.IsKWBEZNull()) lbg.LongName = vaprkwRow.KWBEZ;
                        _Data.LBGroups.Add(lbg);
                        break;
                    case DetailType.Unit:
                        // Units go through GetUnit, which returns a unit whose text is already
                        // present, so repeated unit texts in VAPRKW give one unit.
                        Unit unit = GetUnit(vaprkwRow.KWBEZ);
                        break;
                    case DetailType.TextVariable:
                        TextVariable fts1 = new TextVariable();
                        fts1.SetProject(_WorkProject);
                        fts1.TextVariableID = vaprkwRow.KWID;
                        if (!vaprkwRow.IsKWBEZNull()) fts1.Text = vaprkwRow.KWBEZ;
                        _Data.TextVariables.Add(fts1);
                        break;
                    case DetailType.CheckListItem:
                        CheckListItem cliStd = new CheckListItem();
                        cliStd.SetProject(_WorkProject);
                        cliStd.CheckListItemID = Guid.NewGuid();
                        if (!vaprkwRow.IsTEXT2Null()) cliStd.Subject = vaprkwRow.TEXT2;
                        if (!vaprkwRow.IsLBPOSNUMMERNull()) cliStd.SetLBGroup(_Data.LBGroups.Where(l => l.LongName == vaprkwRow.LBPOSNUMMER && l.ProjectID == _WorkProjectID).FirstOrDefault());
                        if (!vaprkwRow.IsTEXT1Null())
                        {
                            // TEXT1 is compared with the localized resource texts for not relevant
                            // and done. Any other text, or none, leaves the item open.
                            if (vaprkwRow.TEXT1 == QuickCalc.Properties.Resources.Text_CheckListItem_NotRelevant)
                                cliStd.Status = CheckListStatus.Irrelevant;
                            else if (vaprkwRow.TEXT1 == QuickCalc.Properties.Resources.Text_CheckListItem_Done)
                                cliStd.Status = CheckListStatus.Closed;
                            else
                                cliStd.Status = CheckListStatus.Open;
                        }
                        else
                            cliStd.Status = CheckListStatus.Open;
                        _Data.CheckListItems.Add(cliStd);
                        break;
                    case DetailType.Note:
                        Note note = new Note();
                        note.SetProject(_WorkProject);
                        note.NoteID = Guid.NewGuid();
                        if (!vaprkwRow.IsKWBEZNull()) note.Subject = vaprkwRow.KWBEZ;
                        // Element groups and LB groups are matched by description and long name.
                        // The first match wins, and no match gives null.
                        if (!vaprkwRow.IsTEXT3Null()) note.SetElementGroup(_Data.ElementGroups.Where(g => g.Description == vaprkwRow.TEXT3 && g.ProjectID == _WorkProjectID).FirstOrDefault());
                        if (!vaprkwRow.IsTEXT1Null()) note.Text = vaprkwRow.TEXT1;
                        if (!vaprkwRow.IsTEXT2Null()) note.CrossReference = vaprkwRow.TEXT2;
                        if (!vaprkwRow.IsLBPOSNUMMERNull()) note.SetLBGroup(_Data.LBGroups.Where(l => l.LongName == vaprkwRow.LBPOSNUMMER && l.ProjectID == _WorkProjectID).FirstOrDefault());
                        _Data.Notes.Add(note);
                        break;
                }
                _Data.SaveChanges();
            }
        }

        /// <summary>
        /// Reads a VAPRKW table from an XML file into a typed table, with DTD processing prohibited
        /// and no XML resolver. Any exception gives null instead of an error.
        /// </summary>
        public static DataTable ImportVAPRKWTable(string fileName)
        {
            try
            {
                DataTable table = new ABKData.VAPRKWDataTable();
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(fileName, settings))
                    table.ReadXml(reader);
                return table;
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
