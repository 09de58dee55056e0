using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using QCLegacy.QuickCalcABKDB;
using QuickCalc.Properties;
using ABKDBExtensions = QuickCalcABKDBExtensions.ABKDBExtensions;


namespace QuickCalc
{
    #region ABKDB Update

    /// <summary>
    /// Upgrades an existing database in place after a version change. Every step is gated on
    /// _oldVersion, so rows are only touched when the database came from a build older than the
    /// threshold of that step.
    /// </summary>
    public class DBUpdate

    {
        #region Fields (4)

        private readonly Version _oldVersion;
        private QuickCalcABKDB.ABKDBConnect _baseDB;
        private ABKData _abk;
        private DB _db;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Table data is not loaded here. With doUpdateNow false the caller has to run DoUpdate,
        /// DoRootUpdate or DoProjectUpdate, and each of these fills the tables it needs before
        /// working on them.
        /// </summary>
        public DBUpdate(DB db, Version oldVersion, bool doUpdateNow = false)
        {
            _abk = new ABKData();

            _db = db;
            _baseDB = db.ABKDataBase;
            _oldVersion = oldVersion;
            if (doUpdateNow)
            {
                DoUpdate();
            }
        }

        #endregion Constructors

        #region Methods (12)

        // Private Methods (9) 

        private void FillDataCatalogue(string catID = null)
        {
            // Child tables are cleared before their parents and filled again parent first. Under
            // the dataset's relations this keeps a fill from failing on rows whose parent is not
            // loaded yet.
            _abk.ELETBBILD.Clear();
            _abk.ELETB.Clear();
            _abk.ELEHIER.Clear();
            _abk.ELEPOS.Clear();
            _abk.ELEMENTE.Clear();
            _abk.ELEKAT.Clear();

            // ReSharper disable once EmptyGeneralCatchClause
            try
            {
                // A null catID loads every catalogue. Otherwise only the rows that belong to that
                // catalogue are loaded.
                if (catID == null)
                {
                    _baseDB.ABKTableAdapters.ELEKATTableAdapter.Fill(_abk.ELEKAT);
                    _baseDB.ABKTableAdapters.ELEMENTETableAdapter.Fill(_abk.ELEMENTE);
                    _baseDB.ABKTableAdapters.ELEPOSTableAdapter.Fill(_abk.ELEPOS);
                    _baseDB.ABKTableAdapters.ELEHIERTableAdapter.Fill(_abk.ELEHIER);
                    _baseDB.ABKTableAdapters.ELETBTableAdapter.Fill(_abk.ELETB);
                    _baseDB.ABKTableAdapters.ELETBBILDTableAdapter.Fill(_abk.ELETBBILD);
                }
                else
                {
                    _baseDB.ABKTableAdapters.ELEKATTableAdapter.FillByCatalogueID(_abk.ELEKAT, catID);
                    _baseDB.ABKTableAdapters.ELEMENTETableAdapter.FillByRootElementCatalogue(_abk.ELEMENTE, catID);
                    _baseDB.ABKTableAdapters.ELEPOSTableAdapter.FillByCatalogue(_abk.ELEPOS, catID);
                    _baseDB.ABKTableAdapters.ELEHIERTableAdapter.FillByEleKatID(_abk.ELEHIER, catID);
                    _baseDB.ABKTableAdapters.ELETBTableAdapter.FillByCatalogueID(_abk.ELETB, catID);
                    _baseDB.ABKTableAdapters.ELETBBILDTableAdapter.FillByCatalogue(_abk.ELETBBILD, catID);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A null prjID loads every project. Otherwise rows are filtered by prjID, and VAPR, VAPRKW
        /// and KEVERSION are filtered by avanr as well.
        /// </summary>
        private void FillDataProject(string prjID = null, string avanr = "")
        {
            #region project right

            // KEVERSION is left out of this clear, so on repeated calls its rows are filled on top
            // of the rows still held from the previous fill.
            _abk.KELETBBILD.Clear();
            _abk.KELETB.Clear();
            _abk.KELEPOS.Clear();
            _abk.KELEMENTE.Clear();
            _abk.VAPRKW.Clear();
            _abk.VAPR.Clear();

            // Unlike FillDataCatalogue, this method has no try/catch, so a failing fill throws out
            // to the caller.
            if (prjID == null)
            {
                _baseDB.ABKTableAdapters.VAPRTableAdapter.Fill(_abk.VAPR);
                _baseDB.ABKTableAdapters.VAPRKWTableAdapter.Fill(_abk.VAPRKW);
                _baseDB.ABKTableAdapters.KEVERSIONTableAdapter.Fill(_abk.KEVERSION);
                _baseDB.ABKTableAdapters.KELEMENTETableAdapter.Fill(_abk.KELEMENTE);
                _baseDB.ABKTableAdapters.KELEPOSTableAdapter.Fill(_abk.KELEPOS);
                _baseDB.ABKTableAdapters.KELETBTableAdapter.Fill(_abk.KELETB);
                _baseDB.ABKTableAdapters.KELETBBILDTableAdapter.Fill(_abk.KELETBBILD);
            }
            else
            {

                _baseDB.ABKTableAdapters.VAPRTableAdapter.FillByProject(_abk.VAPR, prjID, avanr);
                _baseDB.ABKTableAdapters.VAPRKWTableAdapter.FillByProject(_abk.VAPRKW, prjID, avanr);
                _baseDB.ABKTableAdapters.KEVERSIONTableAdapter.FillByProject(_abk.KEVERSION, prjID, avanr);
                _baseDB.ABKTableAdapters.KELEMENTETableAdapter.FillByProject(_abk.KELEMENTE, prjID);
                _baseDB.ABKTableAdapters.KELEPOSTableAdapter.FillByProjectNumber(_abk.KELEPOS, prjID);
                _baseDB.ABKTableAdapters.KELETBTableAdapter.FillByProjectNumber(_abk.KELETB, prjID);
                _baseDB.ABKTableAdapters.KELETBBILDTableAdapter.FillByProjectNumber(_abk.KELETBBILD, prjID);

                #endregion
            }
        }

        /// <summary>
        /// The tables are reloaded before each group of steps, so every step starts from freshly
        /// loaded data and not from rows an earlier step changed in memory. Because of the
        /// &amp;&amp; chaining, once any step returns false the later steps are skipped, though the
        /// reloads still run.
        /// </summary>
        public bool DoUpdate()
        {
            bool result = true;

            #region RootCatalog tables

            FillDataCatalogue();
            FillDataProject();
            result = result && UpdateCataloguesTable();
            result = result && UpdateProjectsTable();

            FillDataCatalogue();
            FillDataProject();
            result = result && UpdateProjectVersionsTable();
            result = result && UpdateProjectVariablesTable();

            FillDataCatalogue();
            FillDataProject();
            result = result && UpdateElementPositionsTables();

            FillDataCatalogue();
            FillDataProject();
            result = result && UpdateElementsTables();

            #endregion

            return result;
        }

        /// <summary>
        /// The catalogue ID is passed as both the project ID and the AVANR filter, so only the
        /// project rows stored under that catalogue ID are processed together with the catalogue's
        /// root rows. UpdateCataloguesTable is not run here.
        /// </summary>
        public bool DoRootUpdate(string catID)
        {
            bool result = true;

            FillDataCatalogue(catID);
            // Both arguments are catID on purpose. Project-side tables are looked up by the
            // catalogue ID used as project number and version.
            FillDataProject(catID, catID);
            result = result && UpdateProjectsTable();

            FillDataCatalogue(catID);
            FillDataProject(catID, catID);
            result = result && UpdateProjectVersionsTable();
            result = result && UpdateProjectVariablesTable();

            FillDataCatalogue(catID);
            FillDataProject(catID, catID);
            result = result && UpdateElementPositionsTables(true, false, catID);

            FillDataCatalogue(catID);
            FillDataProject(catID, catID);
            result = result && UpdateElementsTables(true, false, catID);

            return result;
        }

        /// <summary>
        /// Only the project tables are loaded. The element steps are called with doRoot false, so
        /// the catalogue (root) tables stay untouched.
        /// </summary>
        public bool DoProjectUpdate(string prjID)
        {
            bool result = true;

            FillDataProject(prjID);
            result = result && UpdateProjectsTable();

            FillDataProject(prjID);
            result = result && UpdateProjectVersionsTable();
            result = result && UpdateProjectVariablesTable();

            FillDataProject(prjID);
            result = result && UpdateElementPositionsTables(false, true, null, prjID);

            FillDataProject(prjID);
            result = result && UpdateElementsTables(false, true, null, prjID);

            return result;
        }

        /// <summary>
        /// This step currently only writes a trace message and always returns true.
        /// </summary>
        private bool UpdateCataloguesTable()
        {
            Globals.TheInstance.SendTraceMsg("(DB) Update Tables - Catalogues");

            bool result = true;

            return result;
        }

        /// <summary>
        /// Handles ELE_NR to ELE_INDEX, moves ELE_ZUSATZ addon keys into columns and recalculates
        /// prices, for root elements (ELEMENTE) and project elements (KELEMENTE). catID and prjID
        /// are not read. Filtering already happened when the tables were filled.
        /// </summary>
        private bool UpdateElementsTables(bool doRoot = true, bool doPrj = true, string catID = null, string prjID = null)
        {
            Globals.TheInstance.SendTraceMsg("(DB) Update Tables - ElementPositions");

            bool result = true;

            #region Update ELEMENTE.ZUSATZ 2016-07-21

            // Runs only for databases older than 9.3.85. Any version from 9.3.85 up skips this
            // whole migration.
            if (_oldVersion < new Version(9, 3, 85))
            {
                // Dictionary keywords and the datatable col's they shall be written to (see ABKData.xsd)
                // These elements will be removed from the Dictionary of the ZUSATZ column.
                SimpleDictionary keywordAndColumnnames = new SimpleDictionary
                {
                    {"FactorString", "ELE_MECALC"},
                    {"IsOptional", "ELE_OPTIONAL"},
                    {"IsLocked", "ELE_GESPERRT"},
                    {"DocumentationNeedsUpdate", "ELE_TB_UPDATE"},
                    {"GroupNumber", "ELE_GRUPPE"},
                    {"Category", "ELE_KATEGORIE"}
                };

                // doRoot and doPrj decide whether the catalogue table, the project table or both
                // are processed.
                if (doRoot)
                {
                    #region Process root elements

                    ABKData.ELEMENTEDataTable tblRoot = _abk.ELEMENTE;

                    // Create a progress dialog that can be used to show the current processing progress.
                    var progressDlg = new ProgressDlg(Resources.Text_Update + " " + Resources.Title_RootElements, tblRoot.Rows.Count, 0);
                    progressDlg.Show();

                    foreach (ABKData.ELEMENTERow rootElement in tblRoot.Rows)
                    {
                        progressDlg.Step();

                        // Set new column ELE_INDEX: Swap from string ELE_NR to int ELE_INDEX
                        if (!rootElement.IsELE_NRNull())
                        {
                            // A non-numeric ELE_NR leaves eleNrAsInt at 0, so ELE_INDEX becomes 0.
                            // For example "12" gives 12, while "12a" or "" gives 0.
                            int eleNrAsInt = 0;
                            // ReSharper disable once InconsistentNaming
                            bool _ = int.TryParse(rootElement.ELE_NR, out eleNrAsInt);
                            rootElement.ELE_INDEX = eleNrAsInt;
                        }

                        // The whole block is skipped when ELE_ZUSATZ is null, so the addon keys of
                        // such rows are never moved into columns.
                        if (!rootElement.IsELE_ZUSATZNull())
                        {
                            SimpleDictionary elementAddon = new SimpleDictionary();
                            elementAddon.FromXml(rootElement.ELE_ZUSATZ.ToString());

                            // The keys that were moved are removed from elementAddon. Only keys
                            // without a target column, or not present in the map, come back in
                            // leftToStore.
                            SimpleDictionary leftToStore = MoveDictionaryFieldsToColumns(rootElement, elementAddon, keywordAndColumnnames);

                            // When every key was moved, an empty string is stored instead of the
                            // XML of an empty dictionary.
                            if (leftToStore.Count == 0)
                            {
                                rootElement.ELE_ZUSATZ = "";
                            }
                            else
                            {
                                rootElement.ELE_ZUSATZ = leftToStore.ToXml();
                            }
                        }

                        // Create/update price columns
                        ABKDBExtensions.UpdatePriceColumns(rootElement, _baseDB);
                    }

                    // Close progress dialog
                    progressDlg.Close();

                    #endregion
                }

                if (doPrj)
                {
                    #region Process project elements

                    ABKData.KELEMENTEDataTable tblPrj = _abk.KELEMENTE;

                    // Create progress dialog
                    var progressDlg = new ProgressDlg(Resources.Text_Update + " " + Resources.Title_ProjectElements, tblPrj.Count, 0);
                    progressDlg.Show();

                    // Changes are only made to the in-memory rows. This method does not call a
                    // table adapter Update for ELEMENTE or KELEMENTE.
                    foreach (ABKData.KELEMENTERow prjElement in tblPrj.Rows)
                    {
                        progressDlg.Step();

                        SimpleDictionary eleemntAddon = new SimpleDictionary();

                        // Set new column ELE_INDEX: Swap from string ELE_NR to int ELE_INDEX
                        if (!prjElement.IsELE_NRNull())
                        {
                            // TryParse sets eleNrAsInt to 0 on failure, so a project element with
                            // non-numeric ELE_NR ends up with index 0, just like a root element.
                            int eleNrAsInt;
                            // ReSharper disable once InconsistentNaming
                            bool _ = int.TryParse(prjElement.ELE_NR, out eleNrAsInt);
                            prjElement.ELE_INDEX = eleNrAsInt;
                        }

                        if (!prjElement.IsELE_ZUSATZNull())
                        {
                            SimpleDictionary elementAddon = new SimpleDictionary();
                            elementAddon.FromXml(prjElement.ELE_ZUSATZ.ToString());

                            SimpleDictionary leftToStore = MoveDictionaryFieldsToColumns(prjElement, elementAddon, keywordAndColumnnames);

                            if (leftToStore.Count == 0)
                            {
                                prjElement.ELE_ZUSATZ = "";
                            }
                            else
                            {
                                prjElement.ELE_ZUSATZ = leftToStore.ToXml();
                            }
                        }

                        // Set Vesion number empty
                        prjElement["AVANR"] = "";

                        // Create/update price columns
                        ABKDBExtensions.UpdatePriceColumns(prjElement, _baseDB);
                    }

                    // Close progress dialog
                    progressDlg.Close();

                    #endregion
                }
            }

            #endregion

            return result;
        }

        /// <summary>
        /// Two independent gates: the addon migration runs for databases older than 9.3.84, the
        /// price-only pass for those older than 9.3.87. Anything older than 9.3.84 goes through
        /// both, so its prices are calculated twice.
        /// </summary>
        private bool UpdateElementPositionsTables(bool doRoot = true, bool doPrj = true, string catID = null, string prjID = null)
        {
            Globals.TheInstance.SendTraceMsg("(DB) Update Tables - ElementPositions");
            bool result = true;

            #region Update ELEMENTEPOS.POS_ZUSATZ 2016-07-15

            // Runs only for databases older than 9.3.84.
            if (_oldVersion < new Version(9, 3, 84))
            {
                // Dictionary keywords and the datatable col's they shall be written to (see ABKData.xsd)
                // These elements will be removed from the Dictionary of the POS_ZUSATZ column.
                SimpleDictionary keywordAndColumnnames = new SimpleDictionary
                    {
                        { "FactorString", "POS_MECALC"},
                        { "PriceTotal", "POS_MINPREIS"},
                        { "PriceTotalProject", "POS_MINPREIS_PROJEKT"},
                        { "BuildingStepString", "POS_BAUSTUFE_LANG"},
                        { "SortIndex", "POS_INDEX"},
                        { "WageAvarageFactorString", "POS_CALC_LO"},
                        { "WagesText", "POS_MIN_TXTFLO"},
                        { "PriceWagesFactorString", "POS_CALC_FLO"},
                        { "OtherText", "POS_MIN_TXTSO"},
                        { "PriceOtherFactorString", "POS_CALC_SO"},
                        { "Price1", "POS_MIN_FLO1"},
                        { "Price1FactorString", "POS_CALC_FLO1"},
                        { "Text1", "POS_MIN_TXTFLO1"},
                        { "Add1", "POS_KGRP_FLO1"},
                        { "Price2", "POS_MIN_FLO2"},
                        { "Price2FactorString", "POS_CALC_FLO2"},
                        { "Text2", "POS_MIN_TXTFLO2"},
                        { "Add2", "POS_KGRP_FLO2"},
                        { "Price3", "POS_MIN_SO1"},
                        { "Price3FactorString", "POS_CALC_SO1"},
                        { "Text3", "POS_MIN_TXTSO1"},
                        { "Add3", "POS_KGRP_SO1"},
                        { "Price4", "POS_MIN_SO2"},
                        { "Price4FactorString", "POS_CALC_SO2"},
                        { "Text4", "POS_MIN_TXTSO2"},
                        { "Add4", "POS_KGRP_SO2"},
                        { "Price5", "POS_MIN_SO3"},
                        { "Price5FactorString", "POS_CALC_SO3"},
                        { "Text5", "POS_MIN_TXTSO3"},
                        { "Add5", "POS_KGRP_SO3"},
                        { "Price6", "POS_MIN_SO4"},
                        { "Price6FactorString", "POS_CALC_SO4"},
                        { "Text6", "POS_MIN_TXTSO4"},
                        { "Add6", "POS_KGRP_SO4"}
                    };

                if (doRoot)
                {
                    #region Process root element positions

                    ABKData.ELEPOSDataTable tblRoot = _abk.ELEPOS;

                    // Create a progress dialog that can be used to show the current processing progress.
                    var progressDlg = new ProgressDlg(Resources.Text_Update + " " + Resources.Title_Position, tblRoot.Count, 0);
                    progressDlg.Show();

                    foreach (DataRow rootEpos in tblRoot.Rows)
                    {
                        progressDlg.Step();

                        // Update element addons
                        // =====================
                        SimpleDictionary posAddon = new SimpleDictionary(); // a dictionary to store the content of POS_ZUSATZ
                        // Unlike the element path, the remaining dictionary is always written back
                        // as XML, even when it is empty.
                        if (!rootEpos.IsNull("POS_ZUSATZ"))
                        {
                            // Load addon content to Dictionary
                            posAddon.FromXml(rootEpos["POS_ZUSATZ"].ToString()); // load all addons to posAddon

                            // Store the addon content to columns and store left SimppleDictionary back to addon.
                            rootEpos["POS_ZUSATZ"] = MoveDictionaryFieldsToColumns(rootEpos, posAddon, keywordAndColumnnames).ToXml();
                        }

                        // Update price columns
                        // ====================
                        ABKDBExtensions.UpdateCompletePriceColumn((rootEpos as ABKData.ELEPOSRow), _baseDB, null, false);
                    }


                    // Close progress dialog
                    progressDlg.Close();

                    #endregion
                }

                if (doPrj)
                {
                    #region Process project element positions

                    ABKData.KELEPOSDataTable tblPrj = _abk.KELEPOS;

                    // Create a progress dialog that can be used to show the current processing progress.
                    var progressDlg = new ProgressDlg(Resources.Text_Update + " " + Resources.Title_Position, tblPrj.Count, 0);
                    progressDlg.Show();

                    // ReSharper disable once InconsistentNaming
                    int _ = 0;
                    foreach (DataRow kepos in tblPrj.Rows)
                    {
                        _++;
                        progressDlg.Step();

                        // Update element addons
                        // =====================
                        SimpleDictionary posAddon = new SimpleDictionary(); // a dictionary to store the content of POS_ZUSATZ
                        if (!kepos.IsNull("POS_ZUSATZ"))
                        {
                            // Load addon content to Dictionary
                            posAddon.FromXml(kepos["POS_ZUSATZ"].ToString()); // load all addons to posAddon

                            // Store the addon content to columns and store left SimppleDictionary back to addon.
                            kepos["POS_ZUSATZ"] = MoveDictionaryFieldsToColumns(kepos, posAddon, keywordAndColumnnames).ToXml();
                        }

                        // Set Vesion number empty
                        kepos["AVANR"] = "";

                        // Update price columns
                        // ====================
                        ABKDBExtensions.UpdateCompletePriceColumn((kepos as ABKData.KELEPOSRow), _baseDB, false, true);
                    }

                    // Close progress dialog
                    progressDlg.Close();

                    #endregion
                }
            }

            #region Update KEPOS light

            // Recalculates prices only, without touching POS_ZUSATZ, for databases older than
            // 9.3.87.
            if (_oldVersion < new Version(9, 3, 87))
            {
                if (doRoot)
                {
                    #region Process root element positions

                    ABKData.ELEPOSDataTable tblRoot = _abk.ELEPOS;

                    // Create a progress dialog that can be used to show the current processing progress.
                    var progressDlg = new ProgressDlg(Resources.Text_Update + " " + Resources.Title_Position, tblRoot.Count, 0);
                    progressDlg.Show();

                    foreach (DataRow rootEpos in tblRoot.Rows)
                    {
                        progressDlg.Step();

                        // Update price columns
                        // ====================
                        ABKDBExtensions.UpdateCompletePriceColumn((rootEpos as ABKData.ELEPOSRow), _baseDB, null, false);
                    }


                    // Close progress dialog
                    progressDlg.Close();

                    #endregion
                }

                if (doPrj)
                {
                    #region Process project element positions

                    ABKData.KELEPOSDataTable tblPrj = _abk.KELEPOS;

                    // Create a progress dialog that can be used to show the current processing progress.
                    var progressDlg = new ProgressDlg(Resources.Text_Update + " " + Resources.Title_Position, tblPrj.Count, 0);
                    progressDlg.Show();

                    // ReSharper disable once InconsistentNaming
                    int _ = 0;
                    foreach (DataRow kepos in tblPrj.Rows)
                    {
                        _++;
                        progressDlg.Step();

                        // Update price columns
                        // ====================
                        ABKDBExtensions.UpdateCompletePriceColumn((kepos as ABKData.KELEPOSRow), _baseDB, false, true);
                    }

                    // Close progress dialog
                    progressDlg.Close();

                    #endregion
                }
            }

            #endregion

            #endregion

            return result;
        }

        /// <summary>
        /// Moves the restriction settings from MEMO1 into EINSCHR_AKTIV and EINSCHR, and clears
        /// AVANR, for every loaded project. Runs only for databases older than 9.3.86.
        /// </summary>
        private bool UpdateProjectsTable()
        {
            Globals.TheInstance.SendTraceMsg("(DB) Update Tables - Projects");

            bool result = true;

            #region Variofelder

            if (_oldVersion < new Version(9, 3, 86))
            {
                // Dictionary keywords and the datatable col's they shall be written to (see ABKData.xsd)
                // These elements will be removed from the Dictionary of the ZUSATZ column.
                SimpleDictionary keywordAndColumnnames = new SimpleDictionary
                    {
                        {"ConstraintsActive", "EINSCHR_AKTIV"},
                        {"ConstraintsString", "EINSCHR"}
                    };

                            ABKData.VAPRDataTable tblRoot = _abk.VAPR;

                            // Create a progress dialog that can be used to show the current processing progress.
                            var progressDlg = new ProgressDlg(Resources.Text_Update + " " + Resources.Title_NewProject, tblRoot.Count, 0);
                            progressDlg.Show();

                            foreach (DataRow prjProject in tblRoot.Rows)
                            {
                                progressDlg.Step();
                                SimpleDictionary projAddon = new SimpleDictionary(); // a dictionary to store the content of MEMO1
                                if (!prjProject.IsNull("MEMO1"))
                                {
                                    // Load addon content to Dictionary
                                    projAddon.FromXml(prjProject["MEMO1"].ToString()); // load all addons to projAddon

                                    // Store the addon content to columns and store left SimppleDictionary back to addon.
                                    prjProject["MEMO1"] = MoveDictionaryFieldsToColumns(prjProject, projAddon, keywordAndColumnnames).ToXml();
                                }

                                // Set Vesion number empty
                                prjProject["AVANR"] = "";

                                // Each project row is written to the database straight away, one
                                // at a time. The rows already saved stay saved if a later row
                                // fails.
                                _db.ABKDataBase.ABKTableAdapters.VAPRTableAdapter.Update(prjProject);
                            }

                            // Close progress dialog
                            progressDlg.Close();

            }

            #endregion

            return result;
        }

        /// <summary>
        /// Clears AVANR on every loaded project version and saves each row right away. Runs only
        /// for databases older than 9.3.86.
        /// </summary>
        private bool UpdateProjectVersionsTable()
        {
            Globals.TheInstance.SendTraceMsg("(DB) Update Tables - ProjectVersions");

            bool result = true;

            #region Variantenverwaltung

            if (_oldVersion < new Version(9, 3, 86))
            {

                ABKData.KEVERSIONDataTable tblRoot = _abk.KEVERSION;

                // Create a progress dialog that can be used to show the current processing progress.
                var progressDlg = new ProgressDlg(Resources.Text_Update + " " + Resources.Title_NewProject, tblRoot.Count, 0);
                progressDlg.Show();

                foreach (DataRow prjVersion in tblRoot.Rows)
                {
                    progressDlg.Step();

                    // Set Vesion number empty
                    prjVersion["AVANR"] = "";

                    _db.ABKDataBase.ABKTableAdapters.KEVERSIONTableAdapter.Update(prjVersion);
                }

                // Close progress dialog
                progressDlg.Close();

            }

            #endregion

            return result;
        }

        /// <summary>
        /// Moves the addon keys of the variables into columns, clears AVANR, saves each variable,
        /// and then adds an ART "90" row for every ART "98" row. Runs only for databases older than
        /// 9.3.86.
        /// </summary>
        private bool UpdateProjectVariablesTable()
        {
            Globals.TheInstance.SendTraceMsg("(DB) Update Tables - ProjectVariables");

            bool result = true;

            #region Compress ART 98

            if (_oldVersion < new Version(9, 3, 86))
            {
                // Dictionary keywords and the datatable col's they shall be written to (see ABKData.xsd)
                // These elements will be removed from the Dictionary of the ZUSATZ column.
                SimpleDictionary keywordAndColumnnames = new SimpleDictionary
                {
                    {"CalcString", "MEISTCALC"},
                    {"LBPosNumber", "LBPOSNUMMER"}
                };

                // Each addon text is written to the column one number higher. For example Text
                // goes to TEXT1 and Text3 goes to TEXT4.
                keywordAndColumnnames["Text"] = "TEXT1";
                keywordAndColumnnames["Text1"] = "TEXT2";
                keywordAndColumnnames["Text2"] = "TEXT3";
                keywordAndColumnnames["Text3"] = "TEXT4";

                ABKData.VAPRKWDataTable tblRoot = _abk.VAPRKW;

                // Create a progress dialog that can be used to show the current processing progress.
                var progressDlg = new ProgressDlg(Resources.Text_Update + " " + Resources.Title_Variable, tblRoot.Count, 0);
                progressDlg.Show();

                foreach (ABKData.VAPRKWRow prjVariable in tblRoot.Rows)
                {
                    progressDlg.Step();

                    SimpleDictionary pvAddon = new SimpleDictionary();
                    if (!prjVariable.IsNull("ZUSATZ"))
                    {
                        // Load addon content to Dictionary
                        pvAddon.FromXml(prjVariable["ZUSATZ"].ToString()); // load all addons to pvAddon

                        // Store the addon content to columns and store left SimppleDictionary back to addon.
                        prjVariable["ZUSATZ"] = MoveDictionaryFieldsToColumns(prjVariable, pvAddon, keywordAndColumnnames).ToXml();
                    }

                    // Set Vesion number empty
                    prjVariable["AVANR"] = "";

                    // AVANR has already been cleared and saved at this point, so the new rows
                    // created further down copy an empty AVANR.
                    _db.ABKDataBase.ABKTableAdapters.VAPRKWTableAdapter.Update(prjVariable);
                }

                // We store the LB groups in a parent group. For doing that we need to create a new variable group, that has
                // to be set as parent for all former LB groups... (Former LV groups have no parent.)
                // Find LB groups
                int lbGroups = tblRoot.Where(r => r.ART == "98").Count();
                if (lbGroups > 0)    // Only in this case we do something
                {
                    // Duplicate the datatable to be able to iterate through generated table while adding rows to the original.
                    DataTable pvArt98 = tblRoot.Where(r => r.ART == "98").CopyToDataTable();
                    foreach (DataRow prjVariable in pvArt98.Rows)
                    {
                        // Addd a new row to _abk.VAPRKW
                        ABKData.VAPRKWRow newRow = _abk.VAPRKW.NewVAPRKWRow();
                        newRow.PROJNR   = prjVariable["PROJNR"].ToString();
                        newRow.AVANR    = prjVariable["AVANR"].ToString();
                        newRow.ART      = "90";
                        // The new group row takes the KWID and KWBEZ of the ART 98 row it is built
                        // from, so each former LB group gets one parent row.
                        newRow.KWID     = prjVariable["KWID"].ToString();
                        newRow.KWGRUPPE = QCLegacy.LegacyGlobals.DetailType.LBGroup.ToString();
                        newRow.KWBEZ    = prjVariable["KWBEZ"].ToString();
                        _abk.VAPRKW.AddVAPRKWRow(newRow);
                        // Each new row is inserted at once. Running this step again on the same
                        // data adds a second set of rows.
                        _db.ABKDataBase.ABKTableAdapters.VAPRKWTableAdapter.Update(newRow);
                    }
                }


                // Close progress dialog
                progressDlg.Close();

            }

            #endregion

            return result;
        }

        /// <summary>
        /// Removes an entry from a DictionaryList and copies its content to another column.
        /// </summary>
        /// <param name="row">Datatable row to used as target</param>
        /// <param name="addons">DictionaryList of addons</param>
        /// <param name="fieldReplacements">Stringpairs to be checked: keyword key and target column's name</param>
        /// <returns>The addons that were not moved to a column</returns>
        private SimpleDictionary MoveDictionaryFieldsToColumns(DataRow row, SimpleDictionary addons, SimpleDictionary fieldReplacements)
        {
            // ReSharper disable once InconsistentNaming
            // ReSharper disable once ForeachCanBePartlyConvertedToQueryUsingAnotherGetEnumerator
            foreach (KeyValuePair<string, string> entry in fieldReplacements)
            // for each fiels to be replaced do 
            {
                #region Check condititions for removal

                // ReSharper disable once InconsistentNaming
                try
                {
                    // Keys that are missing, and target columns that do not exist, are skipped
                    // quietly. Any exception raised while checking also counts as a skip.
                    if (!addons.ContainsKey(entry.Key) || !row.Table.Columns.Contains(entry.Value))
                    {
                        continue;
                    }
                    if (addons[entry.Key] == null || row.Table.Columns[entry.Value] == null)
                    {
                        continue;
                    }
                }
                catch
                {
                    continue;
                }

                #endregion

                #region Write content to columns

                // The text value is converted to the column's type. Parse uses the current culture
                // and throws on a malformed value. That exception is not caught here, so it stops
                // the whole update loop.
                if (row.Table.Columns[entry.Value].DataType == Type.GetType("System.Double"))
                {
                    row[entry.Value] = Double.Parse(addons[entry.Key]);
                }
                else if (row.Table.Columns[entry.Value].DataType == Type.GetType("System.Int32"))
                {
                    row[entry.Value] = Int32.Parse(addons[entry.Key]);
                }
                else if (row.Table.Columns[entry.Value].DataType == Type.GetType("System.Boolean"))
                {
                    row[entry.Value] = Boolean.Parse(addons[entry.Key]);
                }
                else if (row.Table.Columns[entry.Value].DataType == Type.GetType("System.DateTime"))
                {
                    row[entry.Value] = DateTime.Parse(addons[entry.Key]);
                }
                else
                {
                    row[entry.Value] = addons[entry.Key];
                }

                #endregion

                // Remove addon from DictionaryList
                addons.Remove(entry.Key);
            }
            return addons;
        }

        #endregion Methods
    }

    #endregion
}
