/*
 * Wraps one ABKDBConnect connection to an ABK data file and gives the rest of QuickCalc typed
 * access to two families of data: projects (details, versions, elements, element positions,
 * descriptions and description images) and element catalogues (root elements, hierarchy rows,
 * positions, descriptions and images). The constructor opens the connection and, when the schema
 * version moved forward, runs DBUpdate against this same instance. Most entities follow one
 * pattern: a Get…Row method looks up a typed dataset row by its composite key, a Save…Row method
 * writes it back, CreateNew… asks the connection to add the key and then reads the row back or
 * wraps it in a domain object, and Duplicate…/Delete… pass the full key chain to the connection.
 * List methods rethrow OleDbException as DBException and return null after a debug message for any
 * other error, so callers must handle both.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.IO.Compression;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using QCLegacy;
using QCLegacy.QuickCalcABKDB;

namespace QuickCalc {
    /// <summary>
    /// Every domain object built here receives this instance (or a parent that holds it), so later
    /// reads and writes of that object come back through these methods and the single connection
    /// held in _abkDB.
    /// </summary>
    public class DB {
        /// <summary>
        /// Shared by every data method; assigned in the constructor and replaced by ConnectToDB, so
        /// any method called before construction finishes would see the new connection.
        /// </summary>
        private QuickCalcABKDB.ABKDBConnect _abkDB;
        /// <summary>
        /// Captured once from IsConnected during construction and readonly afterwards; replacing
        /// the connection through ConnectToDB does not change it. Callers should check it before
        /// using any data method, because the constructor only traces a failed connection.
        /// </summary>
        public readonly bool DBStatusOK;
        string _dbFile;
        string _dbPassword;

        #region public members
        /// <summary>
        /// Gives callers direct access to the connection and its table adapters for work that this
        /// class does not wrap.
        /// </summary>
        public QuickCalcABKDB.ABKDBConnect ABKDataBase {
            get { return _abkDB; }
        }

        /// <summary>
        /// Taken from the connection right after it opens; the private setter is only used by the
        /// constructor in this class.
        /// </summary>
        public bool DBIsUpdated { get; private set; } = false;

        /// <summary>
        /// Order matters: the connection is created first, its status and update flag are copied,
        /// and only then is DBUpdate constructed with this, because DBUpdate works through this
        /// instance and needs _abkDB in place.
        /// </summary>
        public DB(string dbFile, string password) {
            _dbFile = dbFile;
            _dbPassword = password;
            _abkDB = new QuickCalcABKDB.ABKDBConnect(dbFile, password);
            DBStatusOK = _abkDB.IsConnected;
            DBIsUpdated = _abkDB.DBIsUpdated;

            if (DBStatusOK) {
                Globals.TheInstance.SendTraceMsg("(DB) DBStatus OK");
                // Table updates run when either the connection reports an update or the stored
                // pre-update version is lower than the current one; for example a file at 1.2
                // opened by a build at 1.3 gives 1.2 < 1.3 and runs DoUpdate starting from 1.2.
                if (DBIsUpdated || _abkDB.DBVersionBeforeUpdate < _abkDB.GetDBVersion()) {
                    Globals.TheInstance.SendTraceMsg("(DB) DB was Updated From " + _abkDB.DBVersionBeforeUpdate + " to " + _abkDB.GetDBVersion());
                    Globals.TheInstance.SendTraceMsg("(DB) Update Tables");
                    // The version passed is the one before the update, so DBUpdate can apply every
                    // step between that version and the current one.
                    DBUpdate dbUpdate = new DBUpdate(this, _abkDB.DBVersionBeforeUpdate, false);
                    dbUpdate.DoUpdate();
                }
            } else {
                Globals.TheInstance.SendTraceMsg("(DB) DBStatus FAILED");
            }
        }

        ~DB() {
        }

        /// <summary>
        /// Delegates content refreshing entirely to the connection; nothing in this class is
        /// reloaded afterwards.
        /// </summary>
        public void UpdateDBContent() {
            _abkDB.UpdateContent();
        }

        /// <summary>
        /// Returns the connection's own success flag unchanged.
        /// </summary>
        public bool CompactDB() {
            return _abkDB.CompactDB();
        }

        /// <summary>
        /// Connect to ABK Data File or create a new ABK Data file from the template
        /// </summary>
        private bool ConnectToDB(string dbFile, string password) {
            // Replaces the shared connection; DBStatusOK and DBIsUpdated keep the values read at
            // construction.
            _abkDB = new QuickCalcABKDB.ABKDBConnect(dbFile, password);
            return _abkDB != null;
        }
        #endregion


        #region Preset Project
        /// <summary>
        /// Project number under which the preset project is stored; the doubled backslash is a C#
        /// escape, so the stored key holds a single backslash.
        /// </summary>
        const string _PresetProjectNr = "VORLAGEN\\QuickCalc";
        /// <summary>
        /// AVA number that, together with _PresetProjectNr, forms the composite key of the preset
        /// project.
        /// </summary>
        const string _PresetProjectAVA = "QC\\VORLAGE";
        /// <summary>
        /// Null until CreatePresetProject runs; PresetProject and CreateNewProject read it
        /// afterwards.
        /// </summary>
        Project _PresetProject;
        /// <summary>
        /// With overwrite false the method returns straight after loading the preset when one is
        /// already stored. Otherwise it deletes any stored preset, rebuilds it and seeds the
        /// standard variables.
        /// </summary>
        public void CreatePresetProject(Project template = null, bool overwrite = false, bool dupVersions = true) {
            // IsNewDataRow is the marker used below: false means a stored project with this key
            // was found, true means the object was prepared without a stored row.
            _PresetProject = new Project(this, _PresetProjectNr, _PresetProjectAVA);
            // The fast path: a stored preset exists and overwrite is false, so nothing is rebuilt
            // and the standard variables are not re-seeded.
            if ((_PresetProject != null) && !_PresetProject.IsNewDataRow && !overwrite) {
                return;
            }

            // Reached with overwrite true or with no stored preset; the delete is sent to the
            // connection in both cases before the preset is recreated.
            if (_PresetProject != null) {
                DeleteProject(_PresetProject);
            }
            // Without a template the preset starts empty; with one, the template is copied under
            // the preset key and dupVersions decides whether its versions come along.
            if (template == null) {
                _PresetProject = new Project(this, _PresetProjectNr, _PresetProjectAVA);
            } else {
                _PresetProject = template.Duplicate(_PresetProjectNr, _PresetProjectAVA, true, dupVersions);
            }
            if (_PresetProject != null) {
                // Only a trace for the case where no stored preset existed; the fields below are
                // set either way.
                if(_PresetProject.IsNewDataRow) { Globals.TheInstance.SendTraceMsg("Preset Project not found - creating"); }
                // Flags the preset with "X" in NonProductive before it is committed.
                _PresetProject.NonProductive = "X";
                // CommitData(true) writes the preset row so that AddStandardVariables can attach
                // detail rows to it.
                _PresetProject.CommitData(true);
            }
            // Runs after every rebuild; because AddDetail is called with overwrite false here,
            // variables that came from a template keep their values and only missing ones are
            // created.
            AddStandardVariables();
        }

        /// <summary>
        /// Null until CreatePresetProject has run; CreateNewProject with duplicatePreset true
        /// depends on it.
        /// </summary>
        public Project PresetProject {
            get { return _PresetProject; }
        }
        /// <summary>
        /// Seeds thirteen variables into the preset project, each with value 0.0, the text of
        /// DetailType.Variable as group, locked, and overwrite false so existing entries are left
        /// as they are.
        /// </summary>
        private void AddStandardVariables() {
            AddDetail(LegacyGlobals.DetailType.Variable, "NFL", 0.0, "Wohnnutzfläche", "m²",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "BGFL", 0.0, "Bruttogeschoßfläche", "m²",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "UBR", 0.0, "Umb. Raum Gesamt", "m²",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "WHG", 0.0, "Anzahl Wohnungen", "ST",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "STPL", 0.0, "Anzahl Stellplätze", "ST",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "GS", 0.0, "Anzahl Geschoße", "ST",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "STG", 0.0, "Anzahl Hauptstiegen", "ST",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "GRST", 0.0, "Grundstücksfläche", "m²",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "GARAG", 0.0, "Garagenfläche", "m²",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "KGFL", 0.0, "Garage/Keller Nebenräume", "m²",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "BEBFL", 0.0, "Bebaute Fläche", "m²",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "AWFL", 0.0, "Außenwandfläche", "m²",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
            AddDetail(LegacyGlobals.DetailType.Variable, "FLDACH", 0.0, "Begrünte Dachflächen", "m²",
                LegacyGlobals.DetailType.Variable.ToString(), true, false);
        }

        /// <summary>
        /// Writes one detail row of the preset project; it needs _PresetProject to be set, so it is
        /// only valid after CreatePresetProject has built the preset.
        /// </summary>
        private void AddDetail(LegacyGlobals.DetailType dType, string varName, double varValue = 0.0, string varLongName = "", string varUnit = "1",
            string varGroup = "", bool varLocked = false, bool overwrite = true) {
            // The detail key uses the enum's integer value as text for the type column and the
            // variable name as ID, so each name exists once per type in the preset.
            ProjectDetail varDict = new ProjectDetail(_PresetProject, ((int)dType).ToString(), varName);
            // With overwrite false only a row that did not exist yet is filled; an existing row
            // keeps whatever value, unit and lock a user stored.
            if (overwrite || varDict.IsNewDataRow) {
                varDict.IsValue = varValue;
                varDict.Unit = varUnit;
                varDict.Description =varLongName;
                varDict.Group = varGroup;
                varDict.IsLocked = varLocked;
                // CommitData persists the row; nothing is written when the condition above skips
                // the block.
                varDict.CommitData();
            }
        }
        #endregion







        #region Projects

        /// <summary>
        /// Filled by GetProjects; the internal setter lets other classes in the assembly replace
        /// the list.
        /// </summary>
        public List<Project> Projects { get; internal set; }

        /// <summary>
        /// Rebuilds Projects from scratch on every call from the rows GetProjectRows returns, so
        /// only projects whose KMUSE is "x" in any case appear.
        /// </summary>
        public void GetProjects() {
            Projects = new List<Project>();
            foreach (ABKData.VAPRRow row in GetProjectRows()) {
                Project p = null;
                try {
                    // The lookup only sees projects added earlier in this same loop; a second row
                    // with the same number and AVA number re-reads the existing object instead of
                    // adding a duplicate. Any exception from the lookup is swallowed and treated
                    // as not found.
                    p = Projects.FirstOrDefault(x => x.ProjectNumber == row.PROJNR && x.AvaNumber == row.AVANR);
                } catch { }
                if (p != null) {
                    p.ReadData();
                } else {
                    Projects.Add(new Project(this, row));
                }
            }
            
        }

        /// <summary>
        /// Get Project Row from DataBase as ProjectDataRow
        /// </summary>
        /// <param name="prjNumber"></param>
        /// <param name="avaNumber"></param>
        /// <returns></returns>
        internal ABKData.VAPRRow GetProjectRow(string prjNumber, string avaNumber) {
            // Loads the whole project table and looks up the composite key with the generated
            // FindBy method, which yields null when no row matches.
            return _abkDB.ProjectTableAdapter.GetData().FindByPROJNRAVANR(prjNumber, avaNumber);
        }

        /// <summary>
        /// Save data to Project.
        /// If Row is Added it is inserted into DB otherwise updated
        /// </summary>
        /// <param name="prjRow"></param>
        /// <returns></returns>
        internal bool SaveProjectRow(ABKData.VAPRRow prjRow) {
            // A null row is reported as failure without touching the adapter.
            if(prjRow == null) { return false; }
            // The adapter decides insert or update from the row state and returns how many rows it
            // wrote; only exactly one counts as success, so an unchanged row that writes nothing
            // returns false.
            return _abkDB.ProjectTableAdapter.Update(prjRow) == 1;
        }

        /// <summary>
        /// return list of all ProjectDataRows
        /// </summary>
        /// <returns></returns>
        public List<ABKData.VAPRRow> GetProjectRows() {
            // The null check must come first because reading a typed column that holds DBNull
            // throws; rows with KMUSE null or anything other than "x" or "X" are left out.
            List<ABKData.VAPRRow> ret = new List<ABKData.VAPRRow>();
            foreach (ABKData.VAPRRow prjRow in _abkDB.ProjectTableAdapter.GetData()) {
                if(!prjRow.IsKMUSENull() && prjRow.KMUSE.ToLower() == "x") {
                    ret.Add(prjRow);
                }
            }
            return ret;
        }

        /// <summary>
        /// Same KMUSE filter as GetProjectRows, but each row becomes a new Project object, so
        /// repeated calls give distinct instances, unlike the cached Projects list.
        /// </summary>
        public List<Project> GetProjectList() {
            List<Project> ret = new List<Project>();
            foreach (ABKData.VAPRRow prjRow in _abkDB.ProjectTableAdapter.GetData()) {
                if (!prjRow.IsKMUSENull() && prjRow.KMUSE.ToLower() == "x") {
                    ret.Add(new Project(this, prjRow));
                }
            }
            return ret;
        }

        /// <summary>
        /// The connection adds the key, then the row is read back through GetProjectRow so the
        /// caller gets the stored row; null with a debug message when the add fails.
        /// </summary>
        public ABKData.VAPRRow CreateNewProjectRow(string prjNumber, string avaNumber) {
            if (_abkDB.AddProject(prjNumber, avaNumber)) {
                return GetProjectRow(prjNumber, avaNumber);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new ProjectRow");
                return null;
            }
        }

        /// <summary>
        /// With duplicatePreset true the new project is a full copy of the preset, versions
        /// included; any exception, including the one from a PresetProject that was never created,
        /// is caught and turned into null.
        /// </summary>
        public Project CreateNewProject(string prjNumber, string avaNumber, bool duplicatePreset = true) {
            if (duplicatePreset) {
                try {
                    return PresetProject.Duplicate(prjNumber, avaNumber, true, true);
                } catch {
                    Globals.TheInstance.SendDebugMsg("Error Creating new ProjectRow");
                    return null;
                }
            } else {
                // Without the preset only an empty project row is added and then loaded into a new
                // Project object.
                if (_abkDB.AddProject(prjNumber, avaNumber)) {
                    return new Project(this, prjNumber, avaNumber);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Creating new ProjectRow");
                    return null;
                }
            }
        }

        /// <summary>
        /// Deletes by the project's number and AVA number only; what else goes with it is decided
        /// by the connection.
        /// </summary>
        public bool DeleteProject(Project prj) {
            return _abkDB.DeleteProject(prj.ProjectNumber, prj.AvaNumber);
        }

        /// <summary>
        /// When no new AVA number is given the source's is reused, so only the project number
        /// changes; for example copying project "A"/"1" to "B" yields "B"/"1".
        /// </summary>
        public Project DuplicateProject(Project prj, string newPrjNumber, string newAvaNumber = null) {
            if (newAvaNumber == null) { newAvaNumber = prj.AvaNumber; }
            if (_abkDB.DuplicateProject(prj.ProjectNumber, prj.AvaNumber, newPrjNumber, newAvaNumber)) {
                return new Project(this, newPrjNumber, newAvaNumber);
            } else {
                Globals.TheInstance.SendDebugMsg("Error duplicating ProjectRow");
                return null;
            }
        }

        public bool ExportProject(Project prj, string fileName) {
            // An existing file is removed first so the export always writes a fresh file; the
            // removal happens even when the export then fails.
            if(File.Exists(fileName)) {
                File.Delete(fileName);
            }
            return _abkDB.ExportProject(prj.ProjectNumber, prj.AvaNumber, fileName);
        }

        public bool ImportProject(string fileName, string newPrjNumber, string newAvaNumber) {
            // Placeholder only; ImportProject replaces it through its out parameter with the
            // version of the imported file.
            Version sourceVersion = new Version();
            bool ret = _abkDB.ImportProject(newPrjNumber, newAvaNumber, fileName, out sourceVersion);
            // The imported data is migrated from its own source version, and DoProjectUpdate is
            // limited to the newly imported project number; it runs even when the import returned
            // false.
            DBUpdate dbUpdate = new DBUpdate(this, sourceVersion, false);
            dbUpdate.DoProjectUpdate(newPrjNumber);
            return ret;
        }

        #endregion

        #region NEW ProjectDetails

        /// <summary>
        /// GetDataByKey returns the matching rows; when there is none, indexing [0] throws and the
        /// catch turns that, like any other error, into null.
        /// </summary>
        internal ABKData.VAPRKWRow GetProjectDetailRow(Project prj, string art, string kwID) {
            try {
                return _abkDB.ProjectDetailTableAdapter.GetDataByKey(prj.ProjectNumber, prj.AvaNumber, art, kwID)[0];
            } catch {
                return null;
            }
        }
        /// <summary>
        /// Project detail rows are saved through the connection rather than directly through the
        /// adapter as project rows are, so its rules for the row state apply.
        /// </summary>
        internal bool SaveProjectDetailRow(ABKData.VAPRKWRow prjDetailRow) {
            return _abkDB.UpdateProjectDetail(prjDetailRow);
        }

        /// <summary>
        /// Each detail row is wrapped in a ProjectDetail tied to prj. An OleDbException is rethrown
        /// as DBException carrying only the message; any other error yields null, so callers must
        /// handle both outcomes.
        /// </summary>
        public List<ProjectDetail> GetProjectDetailList(Project prj) {
            try {
                List<ProjectDetail> ret = new List<ProjectDetail>();
                foreach (ABKData.VAPRKWRow row in _abkDB.ProjectDetailTableAdapter.GetDataByProject(prj.ProjectNumber, prj.AvaNumber)) {
                    ret.Add(new ProjectDetail(prj, row));
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting ProjectDetailList: " + e.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the raw detail row after adding it, read back through GetProjectDetailRow;
        /// CreateNewProjectDetail below returns the wrapped object instead.
        /// </summary>
        public ABKData.VAPRKWRow CreateNewProjectDetailRow(Project prj, string art, string kwID) {
            if (_abkDB.AddProjectDetail(prj.ProjectNumber, prj.AvaNumber, art, kwID)) {
                return GetProjectDetailRow(prj, art, kwID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new ProjectDetailRow");
                return null;
            }
        }
        /// <summary>
        /// Same add as CreateNewProjectDetailRow, but the result is a ProjectDetail that loads its
        /// row by key itself.
        /// </summary>
        public ProjectDetail CreateNewProjectDetail(Project prj, string art, string kwID) {
            if (_abkDB.AddProjectDetail(prj.ProjectNumber, prj.AvaNumber, art, kwID)) {
                return new ProjectDetail(prj, art, kwID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new ProjectDetailRow");
                return null;
            }
        }
        /// <summary>
        /// At least one of newID and newProject must be given, since copying onto the same key is
        /// refused with null; the missing one defaults to the source, and the detail type is always
        /// kept. For example only newProject given copies the detail under its old ID into that
        /// project.
        /// </summary>
        public ProjectDetail DuplicateProjectDetail(ProjectDetail detail, string newID = null, Project newProject = null) {
            if (newID == null && newProject == null) { return null; }
            if (newProject == null) { newProject = detail.Project; }
            if (newID == null) { newID = detail.ID; }
            if (_abkDB.DuplicateProjectDetail(detail.Project.ProjectNumber, detail.Project.AvaNumber, detail.Type, detail.ID,
                    newProject.ProjectNumber, newProject.AvaNumber, newID)) {
                return new ProjectDetail(newProject, detail.Type, newID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Duplicating ProjectDetailRow");
                return null;
            }
        }

        /// <summary>
        /// Deletes through the row held inside the detail object, not by key.
        /// </summary>
        public bool DeleteProjectDetail(ProjectDetail prjDetail) {
            return _abkDB.DeleteProjectDetail(prjDetail._ProjectDetailRow);
        }

        /// <summary>
        /// Removes every detail of one type from the project in a single connection call.
        /// </summary>
        public bool DeleteAllProjectDetailsByType(Project prj, string art) {
            return _abkDB.DeleteProjectDetailsByType(prj.ProjectNumber, prj.AvaNumber, art);
        }

        #endregion



        #region ProjectVersions
        internal ABKData.KEVERSIONRow GetProjectVersionRow(Project prj, string version) {
            // Loads the whole version table and finds the row by project number, AVA number and
            // version name; null when no row matches.
            return _abkDB.ProjectVersionTableAdapter.GetData().FindByPROJNRAVANRKEVERSION(prj.ProjectNumber, prj.AvaNumber, version);
        }

        /// <summary>
        /// Version rows are saved through the connection, which decides how the row state is
        /// written.
        /// </summary>
        internal bool SaveProjectVersionRow(ABKData.KEVERSIONRow prjVersionRow) {
            return _abkDB.UpdateProjectVersion(prjVersionRow);
        }


        /// <summary>
        /// Returns the raw version rows of one project; exceptions are handled as in
        /// GetProjectDetailList.
        /// </summary>
        public List<ABKData.KEVERSIONRow> GetProjectVersionRows(Project prj) {
            try {
                List<ABKData.KEVERSIONRow> ret = new List<ABKData.KEVERSIONRow>();
                foreach (ABKData.KEVERSIONRow row in _abkDB.ProjectVersionTableAdapter.GetDataByProject(prj.ProjectNumber, prj.AvaNumber)) {
                    ret.Add(row);
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting ProjectDetailList: " + e.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Builds a BindingSource for UI binding; each row becomes a ProjectVersion tied to prj,
        /// and the first object added fixes the item type of the source.
        /// </summary>
        public BindingSource GetProjectVersionList(Project prj) {
            try {
                BindingSource ret = new BindingSource();
                foreach (ABKData.KEVERSIONRow row in _abkDB.ProjectVersionTableAdapter.GetDataByProject(prj.ProjectNumber, prj.AvaNumber)) {
                    ret.Add(new ProjectVersion(prj, row));
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting ProjectDetailList: " + e.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Adds the version key and returns an object that loads its row itself; null with a debug
        /// message when the add fails.
        /// </summary>
        public ProjectVersion CreateNewProjectVersion(Project prj, string version) {
            if (_abkDB.AddProjectVersion(prj.ProjectNumber, prj.AvaNumber, version)) {
                return new ProjectVersion(prj, version);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new ProjectVersionRow");
                return null;
            }
        }
        /// <summary>
        /// Same add as CreateNewProjectVersion but returns the stored row read back by key.
        /// </summary>
        public ABKData.KEVERSIONRow CreateNewProjectVersionRow(Project prj, string version) {
            if (_abkDB.AddProjectVersion(prj.ProjectNumber, prj.AvaNumber, version)) {
                return GetProjectVersionRow(prj, version);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new ProjectVersionRow");
                return null;
            }
        }
        /// <summary>
        /// Follows the same rule as DuplicateProjectDetail: with neither a new name nor a new
        /// project nothing is copied and null is returned; the missing argument defaults to the
        /// source's value.
        /// </summary>
        public ProjectVersion DuplicateProjectVersion(ProjectVersion version, string newName = null, Project newProject = null) {
            if (newName == null && newProject == null) { return null; }
            if (newProject == null) { newProject = version.Project; }
            if (newName == null) { newName = version.Name; }
            if (_abkDB.DuplicateProjectVersion(version.Project.ProjectNumber, version.Project.AvaNumber, version.Name,
                    newProject.ProjectNumber, newProject.AvaNumber, newName)) {
                return new ProjectVersion(newProject, newName);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Duplicating ProjectVersionRow");
                return null;
            }
        }
        public bool DeleteProjectVersion(ProjectVersion version) {
            // Deletes through the row held by the version object.
            return _abkDB.DeleteProjectVersion(version._ProjectVersionRow);
        }

        
        #endregion


        /// <summary>
        /// Unpacks the version's project number, AVA number and name into the key-based overload
        /// below.
        /// </summary>
        internal ABKData.KELEMENTERow GetProjectElementRow(ProjectVersion prjVersion, string eleTyp, double eleID) {
            return GetProjectElementRow(prjVersion.Project.ProjectNumber, prjVersion.Project.AvaNumber, prjVersion.Name, eleTyp, eleID);
        }
        /// <summary>
        /// Only the rows of the one element are queried, then FindBy picks the exact key; the query
        /// takes the ID as decimal while FindBy takes it as double, so both conversions of the same
        /// ID must match.
        /// </summary>
        internal ABKData.KELEMENTERow GetProjectElementRow(string prjNumber, string avaNumber, string prjVersionName, string eleTyp, double eleID) {
            return _abkDB.ProjectElementTableAdapter.GetDataByElement(
                prjNumber, avaNumber, prjVersionName, eleTyp, (decimal)eleID).FindByPROJNRAVANRKEVERSIONELE_TYPELE_ID(
                prjNumber, avaNumber, prjVersionName, eleTyp, eleID);
        }

        /// <summary>
        /// Adds the element key and reads the row back; null with a debug message when the add
        /// fails.
        /// </summary>
        internal ABKData.KELEMENTERow CreateNewProjectElementRow(string prjNumber, string avaNumber, string prjVersionName, string eleTyp, double eleID) {
            if (_abkDB.AddProjectElement(prjNumber, avaNumber, prjVersionName, eleTyp, eleID)) {
                return GetProjectElementRow(prjNumber, avaNumber, prjVersionName, eleTyp, eleID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new ProjectElementRow");
                return null;
            }
        }
        /// <summary>
        /// Element rows are saved through the connection.
        /// </summary>
        internal bool SaveProjectElementRow(ABKData.KELEMENTERow prjElementRow) {
            return _abkDB.UpdateProjectElement(prjElementRow);
        }

        /// <summary>
        /// Rows with element type "B" are skipped here, while GetProjectElementList below keeps
        /// them, so the two methods can return different counts for the same version.
        /// </summary>
        public List<ABKData.KELEMENTERow> GetProjectElementRows(ProjectVersion prjVersion) {
            List<ABKData.KELEMENTERow> ret = new List<ABKData.KELEMENTERow>();
            foreach (ABKData.KELEMENTERow row in _abkDB.ProjectElementTableAdapter.GetDataByProjectVersion(
                prjVersion.Project.ProjectNumber, prjVersion.Project.AvaNumber, prjVersion.Name)) {
                    if(row.ELE_TYP != "B") {
                        ret.Add(row);
                    }
            }
            return ret;
        }

        /// <summary>
        /// Wraps every element row of the version, type "B" included, in a ProjectElement;
        /// exceptions are handled as in the other list methods.
        /// </summary>
        public List<ProjectElement> GetProjectElementList(ProjectVersion prjVersion) {
            try {
                List<ProjectElement> ret = new List<ProjectElement>();
                foreach (ABKData.KELEMENTERow row in _abkDB.ProjectElementTableAdapter.GetDataByProjectVersion(
                        prjVersion.Project.ProjectNumber, prjVersion.Project.AvaNumber, prjVersion.Name)) {
                    ret.Add(new ProjectElement(prjVersion, row));
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting ProjectDetailList: " + e.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// A negative ID (the default -1) means the next free one: the highest ID of that type in
        /// this version plus 1, for example last ID 7 gives 8. Non-negative IDs are used as given.
        /// </summary>
        public ProjectElement CreateNewProjectElement(ProjectVersion prjVersion, string eleTyp, double eleID = -1) {
            if (eleID < 0) {
                eleID = _abkDB.GetLastProjectElementID(prjVersion.Project.ProjectNumber, prjVersion.Project.AvaNumber,
                    prjVersion.Name, eleTyp) + 1;
            }

            if (_abkDB.AddProjectElement(prjVersion.Project.ProjectNumber, prjVersion.Project.AvaNumber, prjVersion.Name,
                    eleTyp, eleID)) {
                // The returned object is keyed by the ID actually used, so the caller learns the
                // generated ID from it.
                return new ProjectElement(prjVersion, eleTyp, eleID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new ProjectElementRow");
                return null;
            }
        }

        /// <summary>
        /// Three cases pick the new ID: no ID and no target version takes the next free ID of the
        /// source version (last 7 gives 8), no ID with a target version keeps the source ID, and an
        /// explicit non-negative ID is used as given.
        /// </summary>
        public ProjectElement DuplicateProjectElement(ProjectElement element, double newEleID = -1, ProjectVersion newPrjVersion = null) {
            if(newEleID < 0 && newPrjVersion == null) {
                 newEleID = _abkDB.GetLastProjectElementID(element.ProjectVersion.Project.ProjectNumber, element.ProjectVersion.Project.AvaNumber,
                    element.ProjectVersion.Name, element.ElementTyp) + 1;
            } else if (newEleID < 0 && newPrjVersion != null) {
                newEleID = element.ElementID;
            }
            // These stay null when no target version is given; the connection then receives null
            // target keys and the copy stays in the source version, as the object built below
            // assumes.
            string newPrjNr = null;
            string newAVANr = null;
            string newPrjVersionName = null;
            if (newPrjVersion != null) {
                newPrjNr = newPrjVersion.Project.ProjectNumber;
                newAVANr = newPrjVersion.Project.AvaNumber;
                newPrjVersionName = newPrjVersion.Name;
            }
            if (_abkDB.DuplicateProjectElement(element.ProjectVersion.Project.ProjectNumber, element.ProjectVersion.Project.AvaNumber,
                    element.ProjectVersion.Name, element.ElementTyp, element.ElementID, newEleID, newPrjNr, newAVANr, newPrjVersionName)) {
                // The returned element is attached to the version the copy was made into.
                if (newPrjVersion == null) {
                    return new ProjectElement(element.ProjectVersion, element.ElementTyp, newEleID);
                } else {
                    return new ProjectElement(newPrjVersion, element.ElementTyp, newEleID);
                }
            } else {
                Globals.TheInstance.SendDebugMsg("Error Duplicating ProjectElementRow");
                return null;
            }
        }
        public bool DeleteProjectElement(ProjectElement element) {
            // Deletes by the full element key: project number, AVA number, version name, type and
            // ID.
            return _abkDB.DeleteProjectElement(element.ProjectVersion.Project.ProjectNumber, element.ProjectVersion.Project.AvaNumber,
                element.ProjectVersion.Name, element.ElementTyp, element.ElementID);
        }

        /// <summary>
        /// return the last used ElementID in Project with ProjectVersion.
        /// </summary>
        /// <param name="prjVersion"></param>
        /// <param name="eleTyp"></param>
        /// <returns></returns>
        public double GetMaxProjectElementID(ProjectVersion prjVersion, string eleTyp = "F") {
            // Returns the highest ID for the type, "F" by default, without adding 1;
            // CreateNewProjectElement adds 1 to the same connection call to pick a new ID.
            return _abkDB.GetLastProjectElementID(prjVersion.Project.ProjectNumber, prjVersion.Project.AvaNumber,
                prjVersion.Name, eleTyp);
        }


        #region ProjectElementPositions
        internal ABKData.KELEPOSRow GetProjectElementPositionRow(ProjectElement prjElement, double posRecID) {
            // Unpacks the element's key chain into the key-based overload below.
            return GetProjectElementPositionRow(prjElement.ProjectVersion.Project.ProjectNumber, prjElement.ProjectVersion.Project.AvaNumber,
                prjElement.ProjectVersion.Name, prjElement.ElementTyp, prjElement.ElementID, posRecID);
        }
        internal ABKData.KELEPOSRow GetProjectElementPositionRow(string prjNumber, string avaNumber, string prjVersionName, string eleTyp, double eleID,
                double posRecID)
        {
            // Queries only the positions of one element, then FindBy selects the position by its
            // record ID; null when it is not among them.
            return _abkDB.ProjectElementPositionTableAdapter.GetDataByProjectElement(
                prjNumber, avaNumber, prjVersionName, eleTyp, (decimal)eleID).FindByPROJNRAVANRKEVERSIONELE_TYPELE_IDPOS_RECID(
                    prjNumber, avaNumber, prjVersionName, eleTyp, eleID, posRecID);
        }

        /// <summary>
        /// Adds the position key under the element and reads the row back; null with a debug
        /// message when the add fails.
        /// </summary>
        public ABKData.KELEPOSRow CreateNewProjectElementPositionRow(ProjectElement element, double elePosID) {
            if (_abkDB.AddProjectElementPosition(element.ProjectVersion.Project.ProjectNumber, element.ProjectVersion.Project.AvaNumber,
                    element.ProjectVersion.Name, element.ElementTyp, element.ElementID, elePosID)) {
                return GetProjectElementPositionRow(element, elePosID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new ProjectElementPositionRow");
                return null;
            }
        }
        internal bool SaveProjectElementPositionRow(ABKData.KELEPOSRow prjElementPositionRow) {
            // Element position rows are saved through the connection.
            return _abkDB.UpdateProjectElementPosition(prjElementPositionRow);
        }

        /// <summary>
        /// The list is typed to the Position base so project and root positions can be handled
        /// alike; each row becomes a ProjectElementPosition bound to prjElement.
        /// </summary>
        public List<Position> GetProjectElementPositionList(ProjectElement prjElement) {
            try {
                List<Position> ret = new List<Position>();
                foreach (ABKData.KELEPOSRow row in _abkDB.ProjectElementPositionTableAdapter.GetDataByProjectElement(prjElement.ProjectVersion.Project.ProjectNumber,
                        prjElement.ProjectVersion.Project.AvaNumber, prjElement.ProjectVersion.Name,
                        prjElement.ElementTyp, Convert.ToDecimal(prjElement.ElementID))) {
                    ret.Add(new ProjectElementPosition(prjElement, row));
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting ProjectElementPositionList: " + e.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// Same query as GetProjectElementPositionList but returns the raw rows.
        /// </summary>
        public List<ABKData.KELEPOSRow> GetProjectElementPositionRows(ProjectElement prjElement) {
            try {
                List<ABKData.KELEPOSRow> ret = new List<ABKData.KELEPOSRow>();
                foreach (ABKData.KELEPOSRow row in _abkDB.ProjectElementPositionTableAdapter.GetDataByProjectElement(prjElement.ProjectVersion.Project.ProjectNumber,
                        prjElement.ProjectVersion.Project.AvaNumber, prjElement.ProjectVersion.Name,
                        prjElement.ElementTyp, Convert.ToDecimal(prjElement.ElementID))) {
                    ret.Add(row);
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting ProjectElementPositionList: " + e.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// The object is built with false as its third argument after the connection added the row.
        /// </summary>
        public ProjectElementPosition CreateNewProjectElementPosition(ProjectElement prjElement, double posRecID) {
            if (_abkDB.AddProjectElementPosition(prjElement.ProjectVersion.Project.ProjectNumber, prjElement.ProjectVersion.Project.AvaNumber,
                    prjElement.ProjectVersion.Name, prjElement.ElementTyp, prjElement.ElementID, posRecID)) {
                return new ProjectElementPosition(prjElement, posRecID, false);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new ProjectElementPositionRow");
                return null;
            }
        }

        /// <summary>
        /// ParentElement must be a ProjectElement, since the casts throw otherwise. Without
        /// newParent the null target keys and -1 target ID tell the connection to copy within the
        /// same element under newElePosID; with newParent the position is copied into that element.
        /// Both calls pass false as the last flag.
        /// </summary>
        public ProjectElementPosition DuplicateProjectElementPosition(ProjectElementPosition position, double newElePosID, ProjectElement newParent = null) {
            if (newParent == null) {
                if(_abkDB.DuplicateProjectElementPosition(((ProjectElement)position.ParentElement).ProjectVersion.Project.ProjectNumber, ((ProjectElement)position.ParentElement).ProjectVersion.Project.AvaNumber,
                    ((ProjectElement)position.ParentElement).ProjectVersion.Name, position.ParentElement.ElementTyp, position.ParentElement.ElementID, position.RecID,
                    newElePosID, null, null, null, null, -1, false)) {
                    return new ProjectElementPosition((ProjectElement)position.ParentElement, newElePosID, false);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating ProjectElementPositionRow");
                    return null;
                }
            } else {
                if (_abkDB.DuplicateProjectElementPosition(((ProjectElement)position.ParentElement).ProjectVersion.Project.ProjectNumber, ((ProjectElement)position.ParentElement).ProjectVersion.Project.AvaNumber,
                    ((ProjectElement)position.ParentElement).ProjectVersion.Name, position.ParentElement.ElementTyp, position.ParentElement.ElementID, position.RecID,
                    newElePosID, newParent.ProjectVersion.Project.ProjectNumber, newParent.ProjectVersion.Project.AvaNumber,
                    newParent.ProjectVersion.Name, newParent.ElementTyp, newParent.ElementID, false)) {
                    return new ProjectElementPosition(newParent, newElePosID, false);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating ProjectElementPositionRow");
                    return null;
                }
            }
        }
        // deletes and copies
        public bool CopyProjectElementPositionValues(ProjectElementPosition source, ProjectElementPosition target) {
            // The same connection call as the duplicate methods, but with the target's record ID
            // and parent spelled out and the last flag true; only the success flag is returned and
            // no new object is built.
            return _abkDB.DuplicateProjectElementPosition(((ProjectElement)source.ParentElement).ProjectVersion.Project.ProjectNumber, ((ProjectElement)source.ParentElement).ProjectVersion.Project.AvaNumber,
                ((ProjectElement)source.ParentElement).ProjectVersion.Name, source.ParentElement.ElementTyp, source.ParentElement.ElementID, source.RecID,
                target.RecID, ((ProjectElement)target.ParentElement).ProjectVersion.Project.ProjectNumber, ((ProjectElement)target.ParentElement).ProjectVersion.Project.AvaNumber,
                ((ProjectElement)target.ParentElement).ProjectVersion.Name, target.ParentElement.ElementTyp, target.ParentElement.ElementID, true);
        }

        public bool DeleteProjectElementPosition(ProjectElementPosition pos) {
            // Deletes by the parent element's full key plus the position's record ID.
            return _abkDB.DeleteProjectElementPosition(((ProjectElement)pos.ParentElement).ProjectVersion.Project.ProjectNumber, ((ProjectElement)pos.ParentElement).ProjectVersion.Project.AvaNumber,
                ((ProjectElement)pos.ParentElement).ProjectVersion.Name, pos.ParentElement.ElementTyp, pos.ParentElement.ElementID, pos.RecID);
        }

        public double GetLastProjectElementPositionRecID(ProjectElement element) {
            // Returns the highest position record ID of the element as reported by the connection;
            // callers add their own step when picking a new one.
            return _abkDB.GetLastProjectElementPositionRecID(element.ProjectVersion.Project.ProjectNumber, element.ProjectVersion.Project.AvaNumber,
                element.ProjectVersion.Name, element.ElementTyp, element.ElementID);
        }
        #endregion



        #region ProjectElementDescriptions
        internal ABKData.KELETBRow GetProjectElementDescriptionRow(ProjectElement element, string descID) {
            // Unpacks the element's key chain into the key-based overload below.
            return GetProjectElementDescriptionRow(element.ProjectVersion.Project.ProjectNumber, element.ProjectVersion.Project.AvaNumber,
                element.ProjectVersion.Name, element.ElementTyp, element.ElementID, descID);
        }
        internal ABKData.KELETBRow GetProjectElementDescriptionRow(string prjNumber, string avaNumber, string prjVersionName,
                string eleTyp, double eleID, string descID) {
            // Loads the descriptions of one element, then FindBy picks the one with the
            // description ID; null when absent.
            return _abkDB.ProjectElementDescriptionTableAdapter.GetDataByProjectElement(
                prjNumber, avaNumber, prjVersionName, eleTyp, (decimal)eleID).FindByPROJNRAVANRKEVERSIONELE_TYPELE_IDTBNR(
                    prjNumber, avaNumber, prjVersionName, eleTyp, eleID, descID);
        }
        internal bool SaveProjectElementDescriptionRow(ABKData.KELETBRow eleDescRow) {
            // Null rows are refused before the adapter is called.
            if (eleDescRow == null) { return false; }
            // Written directly through the adapter; true only when exactly one row was affected.
            return _abkDB.ProjectElementDescriptionTableAdapter.Update(eleDescRow) == 1;
        }

        /// <summary>
        /// Adds the description key and reads the row back; null with a debug message when the add
        /// fails.
        /// </summary>
        public ABKData.KELETBRow CreateNewProjectElementDescriptionRow(ProjectElement element, string descID) {
            if (_abkDB.AddProjectElementDescription(element.ProjectVersion.Project.ProjectNumber, element.ProjectVersion.Project.AvaNumber,
                    element.ProjectVersion.Name, element.ElementTyp, element.ElementID, descID)) {
                return GetProjectElementDescriptionRow(element, descID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new ProjectElementDescriptionRow");
                return null;
            }
        }

        /// <summary>
        /// The parameter named position is the description to copy. Without newParent the null
        /// target keys and -1 target ID make a copy under newDescID in the same element; otherwise
        /// the copy goes into newParent.
        /// </summary>
        public ProjectElementDescription DuplicateProjectElementDescription(ProjectElementDescription position, string newDescID, ProjectElement newParent = null) {
            if (newParent == null) {
                if (_abkDB.DuplicateProjectElementDescription(((ProjectElement)position.ParentElement).ProjectVersion.Project.ProjectNumber, ((ProjectElement)position.ParentElement).ProjectVersion.Project.AvaNumber,
                    ((ProjectElement)position.ParentElement).ProjectVersion.Name, position.ParentElement.ElementTyp, position.ParentElement.ElementID, position.DescriptionID,
                    newDescID, null, null, null, null, -1)) {
                    return new ProjectElementDescription((ProjectElement)position.ParentElement, newDescID);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating ProjectElementDescriptionRow");
                    return null;
                }
            } else {
                if (_abkDB.DuplicateProjectElementDescription(((ProjectElement)position.ParentElement).ProjectVersion.Project.ProjectNumber, ((ProjectElement)position.ParentElement).ProjectVersion.Project.AvaNumber,
                    ((ProjectElement)position.ParentElement).ProjectVersion.Name, position.ParentElement.ElementTyp, position.ParentElement.ElementID, position.DescriptionID,
                    newDescID, newParent.ProjectVersion.Project.ProjectNumber, newParent.ProjectVersion.Project.AvaNumber,
                    newParent.ProjectVersion.Name, newParent.ElementTyp, newParent.ElementID)) {
                    return new ProjectElementDescription(newParent, newDescID);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating ProjectElemenDescriptionRow");
                    return null;
                }
            }
            
        }

        /// <summary>
        /// Each row becomes a ProjectElementDescription bound to element; the list is typed to the
        /// Description base.
        /// </summary>
        public List<Description> GetProjectElementDescriptionList(ProjectElement element) {
            try {
                List<Description> ret = new List<Description>();
                foreach (ABKData.KELETBRow row in _abkDB.ProjectElementDescriptionTableAdapter.GetDataByProjectElement(element.ProjectVersion.Project.ProjectNumber,
                        element.ProjectVersion.Project.AvaNumber, element.ProjectVersion.Name,
                        element.ElementTyp, (decimal)element.ElementID)) {
                    ret.Add(new ProjectElementDescription(element, row));
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting RootElementDescriptionList: " + e.Message);
                    return null;
                }
            }
        }

        public bool DeleteProjectElementDescription(ProjectElementDescription desc) {
            // Deletes by the parent element's full key plus the description ID.
            return _abkDB.DeleteProjectElementDescription(((ProjectElement)desc.ParentElement).ProjectVersion.Project.ProjectNumber, ((ProjectElement)desc.ParentElement).ProjectVersion.Project.AvaNumber,
                    ((ProjectElement)desc.ParentElement).ProjectVersion.Name, desc.ParentElement.ElementTyp, desc.ParentElement.ElementID, desc.DescriptionID);
        }

        #endregion

        #region ProjectElementDescriptionImages
        internal ABKData.KELETBBILDRow GetProjectElementDescriptionImageRow(ProjectElementDescription eleDesc, string imgID)
        {
            // The description's parent must be a ProjectElement; its key chain plus the
            // description ID and image ID locate the row.
            return GetProjectElementDescriptionImageRow(((ProjectElement)eleDesc.ParentElement).ProjectVersion.Project.ProjectNumber, ((ProjectElement)eleDesc.ParentElement).ProjectVersion.Project.AvaNumber,
                ((ProjectElement)eleDesc.ParentElement).ProjectVersion.Name, eleDesc.ParentElement.ElementTyp, eleDesc.ParentElement.ElementID, eleDesc.DescriptionID, imgID);
        }
        internal ABKData.KELETBBILDRow GetProjectElementDescriptionImageRow(string prjNumber, string avaNumber, string prjVersionName, string eleTyp,
                double eleID, string descID, string imgID)
        {
            // Loads the images of one description, then FindBy picks the image by its ID; null
            // when absent.
            return _abkDB.ProjectElementDescriptionImageTableAdapter.GetDataByProjectElementDescription(
                prjNumber, avaNumber, prjVersionName, eleTyp, (decimal)eleID, descID).FindByPROJNRAVANRKEVERSIONELE_TYPELE_IDTBNRGRAFIKID(
                    prjNumber, avaNumber, prjVersionName, eleTyp, eleID, descID, imgID);
        }

        /// <summary>
        /// The element type and ID come from the description's _ElementTyp and _ElementID fields,
        /// while the project part of the key comes from its parent element, so both must refer to
        /// the same element.
        /// </summary>
        public List<ProjectElementDescriptionImage> GetProjectElementDescriptionImageList(ProjectElementDescription desc) {
            try {
                List<ProjectElementDescriptionImage> ret = new List<ProjectElementDescriptionImage>();
                foreach (ABKData.KELETBBILDRow row in _abkDB.ProjectElementDescriptionImageTableAdapter.GetDataByProjectElementDescription(((ProjectElement)desc.ParentElement).ProjectVersion.Project.ProjectNumber,
                        ((ProjectElement)desc.ParentElement).ProjectVersion.Project.AvaNumber,
                        ((ProjectElement)desc.ParentElement).ProjectVersion.Name, desc._ElementTyp, (decimal)desc._ElementID, desc.DescriptionID)) {
                    ret.Add(new ProjectElementDescriptionImage(desc, row));
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting RootElementDescriptionImageList: " + e.Message);
                    return null;
                }
            }
        }
        internal bool SaveProjectElementDescriptionImageRow(ABKData.KELETBBILDRow imgRow) {
            // Null rows are refused before the adapter is called.
            if (imgRow == null) { return false; }
            // Written directly through the adapter; true only when exactly one row was affected.
            return _abkDB.ProjectElementDescriptionImageTableAdapter.Update(imgRow) == 1;
        }

        /// <summary>
        /// Adds the image key under the description and reads it back; null with a debug message
        /// when the add fails.
        /// </summary>
        public ABKData.KELETBBILDRow CreateNewProjectElementDescriptionImageRow(ProjectElementDescription eleDesc, string imgID) {
            if (_abkDB.AddProjectElementDescriptionImage(((ProjectElement)eleDesc.ParentElement).ProjectVersion.Project.ProjectNumber, ((ProjectElement)eleDesc.ParentElement).ProjectVersion.Project.AvaNumber,
                    ((ProjectElement)eleDesc.ParentElement).ProjectVersion.Name, eleDesc.ParentElement.ElementTyp, eleDesc.ParentElement.ElementID, eleDesc.DescriptionID, imgID)) {
                return GetProjectElementDescriptionImageRow(eleDesc, imgID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new ProjectElementDescriptionImageRow");
                return null;
            }
        }

        /// <summary>
        /// Both the image's parent description and that description's parent element are cast to
        /// project types. Without newParent the null and -1 target arguments keep the copy in the
        /// same description under newImgID; otherwise it goes into newParent's description.
        /// </summary>
        public ProjectElementDescriptionImage DuplicateProjectElementDescriptionImage(ProjectElementDescriptionImage img, string newImgID, ProjectElementDescription newParent= null) {
            if (newParent == null) {
                if (_abkDB.DuplicateProjectElementDescriptionImage(((ProjectElement)((ProjectElementDescription)img.ParentDescription).ParentElement).ProjectVersion.Project.ProjectNumber,
                        ((ProjectElement)((ProjectElementDescription)img.ParentDescription).ParentElement).ProjectVersion.Project.AvaNumber,
                        ((ProjectElement)((ProjectElementDescription)img.ParentDescription).ParentElement).ProjectVersion.Name, ((ProjectElementDescription)img.ParentDescription).ParentElement.ElementTyp,
                        ((ProjectElementDescription)img.ParentDescription).ParentElement.ElementID, ((ProjectElementDescription)img.ParentDescription).DescriptionID,
                        img.ImageID, newImgID, null, null, null, null, -1, null)) {
                    return new ProjectElementDescriptionImage((ProjectElementDescription)img.ParentDescription, newImgID);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating ProjectElementDescriptionImageRow");
                    return null;
                }
            } else {
                if (_abkDB.DuplicateProjectElementDescriptionImage(((ProjectElement)((ProjectElementDescription)img.ParentDescription).ParentElement).ProjectVersion.Project.ProjectNumber,
                        ((ProjectElement)((ProjectElementDescription)img.ParentDescription).ParentElement).ProjectVersion.Project.AvaNumber,
                        ((ProjectElement)((ProjectElementDescription)img.ParentDescription).ParentElement).ProjectVersion.Name, ((ProjectElementDescription)img.ParentDescription).ParentElement.ElementTyp,
                        ((ProjectElementDescription)img.ParentDescription).ParentElement.ElementID, ((ProjectElementDescription)img.ParentDescription).DescriptionID,
                        img.ImageID, newImgID, ((ProjectElement)newParent.ParentElement).ProjectVersion.Project.ProjectNumber,
                        ((ProjectElement)newParent.ParentElement).ProjectVersion.Project.AvaNumber,
                        ((ProjectElement)newParent.ParentElement).ProjectVersion.Name, ((ProjectElement)newParent.ParentElement).ElementTyp, ((ProjectElement)newParent.ParentElement).ElementID, newParent.DescriptionID)) {
                    return new ProjectElementDescriptionImage(newParent, newImgID);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating ProjectElemenDescriptionImageRow");
                    return null;
                }
            }
        }

        public bool DeleteProjectElementDescriptionImage(ProjectElementDescriptionImage img) {
            // Deletes by the full key chain; the description part uses the _DescriptionID field of
            // the parent description.
            return _abkDB.DeleteProjectElementDescriptionImage(((ProjectElement)img.ParentDescription.ParentElement).ProjectVersion.Project.ProjectNumber,
                    ((ProjectElement)img.ParentDescription.ParentElement).ProjectVersion.Project.AvaNumber,
                    ((ProjectElement)img.ParentDescription.ParentElement).ProjectVersion.Name, img.ParentDescription.ParentElement.ElementTyp,
                    img.ParentDescription.ParentElement.ElementID, img.ParentDescription._DescriptionID, 
                    img.ImageID);

        }


        #endregion



        #region RootElementCatalogue
        public List<RootElementCatalogue> Catalogues { get; internal set; }



        /// <summary>
        /// Save Catalogue to a .bko file
        /// </summary>
        /// <param name="cat">Catalogue Dataset</param>
        /// <param name="fileName">filename to save</param>
        /// <returns></returns>
        public bool ExportCatalogue(ABKData.ELEKATRow cat, string fileName) {
            // Any existing file is removed first so the export always writes a fresh file; the
            // removal happens even if the export fails.
            if (File.Exists(fileName)) {
                File.Delete(fileName);
            }
            return _abkDB.ExportCatalogue(cat.ELEKAT_ID, fileName);
        }

        /// <summary>
        /// Load a Catalogue form a .bko file
        /// </summary>
        /// <param name="fileName">source file</param>
        /// <returns></returns>
        public bool ImportCatalogue(string fileName, string catID, string newCatName = null) {
            // Placeholder only; replaced by the version read from the imported file.
            Version sourceVersion = new Version();
            bool ret = _abkDB.ImportCatalogue(catID, fileName, out sourceVersion, newCatName);
            // Migrates the imported data from its source version. Both root data and project data
            // are updated with catID, because the code treats a catalogue ID also as a project
            // number, as DeleteRootElementCatalogue does; both run even when the import returned
            // false.
            DBUpdate dbUpdate = new DBUpdate(this, sourceVersion, false);
            dbUpdate.DoRootUpdate(catID);
            dbUpdate.DoProjectUpdate(catID);
            return ret;
        }

        internal ABKData.ELEKATRow GetRootElementCatalogueRow(string eleCatID) {
            // Loads the whole catalogue table and finds the row by catalogue ID; null when no row
            // matches.
            return _abkDB.RootElementCatalogueTableAdapter.GetData().FindByELEKAT_ID(eleCatID);
        }

        internal bool SaveRootElementCatalogueRow(ABKData.ELEKATRow eleCatRow) {
            // Unlike most save methods, the adapter's affected row count is not checked: any
            // non-null row that did not throw returns true.
            if (eleCatRow == null) { return false; }
            _abkDB.RootElementCatalogueTableAdapter.Update(eleCatRow);
            return true;
        }
        /// <summary>
        /// Get a List of ABKDatabase.ELERows
        /// </summary>
        /// <returns></returns>
        public List<ABKData.ELEKATRow> GetRootElementCatalogueRows() {
            // Returns every catalogue row without filtering.
            List<ABKData.ELEKATRow> ret = new List<ABKData.ELEKATRow>();
            foreach (ABKData.ELEKATRow cat in _abkDB.RootElementCatalogueTableAdapter.GetData()) {
                ret.Add(cat);
            }
            return ret;
        }

        /// <summary>
        /// Adds the catalogue ID and reads the row back; null with a debug message when the add
        /// fails.
        /// </summary>
        public ABKData.ELEKATRow CreateNewRootElementCatalogueRow(string eleCatID) {
            if (_abkDB.AddRootElementCatalogue(eleCatID)) {
                return GetRootElementCatalogueRow(eleCatID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new RootElementCatalogueRow");
                return null;
            }
        }

        /// <summary>
        /// delete ABKDataLibrary.ELERow and all its subrows
        /// </summary>
        /// <param name="eleCat"></param>
        public bool DeleteRootElementCatalogue(ABKData.ELEKATRow eleCat) {
            // Only after the catalogue itself is deleted is the project keyed by the catalogue ID
            // with an empty AVA number removed; that second result is not checked and true is
            // returned.
            if (_abkDB.DeleteRootElementCatalogue(eleCat.ELEKAT_ID)) {
                _abkDB.DeleteProject(eleCat.ELEKAT_ID, "");
                return true;
            }
            return false;
        }
        #endregion

        #region RootElements
        internal ABKData.ELEMENTERow GetRootElementRow(RootElementCatalogue eleCat, string eleTyp, double eleID) {
            // Unpacks the catalogue ID into the key-based overload below.
            return GetRootElementRow(eleCat.ID, eleTyp, eleID);
        }
        internal ABKData.ELEMENTERow GetRootElementRow(string eleCatID, string eleTyp, double eleID) {
            // Searches the connection's in-memory root element table directly, without a query, so
            // only rows already loaded there can be found.
            return _abkDB.RootElementTable.FindByELEKAT_IDELE_TYPELE_ID(eleCatID, eleTyp, eleID);
        }

        /// <summary>
        /// A negative ID means the next free ID of that type in the catalogue, for example last 12
        /// gives 13, except for type "B", whose ID is passed on unchanged even when negative.
        /// </summary>
        public ABKData.ELEMENTERow CreateNewRootElemenRow(RootElementCatalogue eleCat, string eleTyp, double eleID) {
            if((eleID<0) && (eleTyp != "B") ) {
                eleID = _abkDB.GetLastRootElementID(eleCat.ID, eleTyp) + 1;
            }
            if (_abkDB.AddRootElement(eleCat.ID, eleTyp, eleID, true)) {
                return GetRootElementRow(eleCat.ID, eleTyp, eleID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new RootElementRow");
                return null;
            }
        }

        /// <summary>
        /// Defaults: the target catalogue is the source's own, and a negative ID becomes the next
        /// free ID of that type in the target catalogue, for example last 12 gives 13.
        /// </summary>
        public RootElement DuplicateRootElement(RootElement element, double newEleID = -1, RootElementCatalogue newCatalogue = null) {
            if((newCatalogue == null)) {
                newCatalogue = element.RootElementCatalogue;
            }
            if (newEleID < 0) {
                newEleID = _abkDB.GetLastRootElementID(newCatalogue.ID, element.ElementTyp) + 1;
            }
            if (_abkDB.DuplicateRootElement(element.RootElementCatalogue.ID, element.ElementTyp, element.ElementID, newEleID, newCatalogue.ID)) {
                // The object is built with the element's _ElementTyp field and the ID actually
                // used, and false as its last argument.
                return new RootElement(newCatalogue, element._ElementTyp, newEleID, false);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Duplicating RootElementRow");
                return null;
            }
        }

        /// <summary>
        /// The root element's ID is kept when it is free in the target version; if it is already
        /// used, the next free ID of that type is taken, for example ID 5 taken and last 9 gives
        /// 10.
        /// </summary>
        public ProjectElement DuplicateRootElementIntoProject (RootElement element, ProjectVersion version) {
            double eleID = element.ElementID;
            if (_abkDB.ProjectElementExists(version.Project.ProjectNumber, version.Project.AvaNumber, version.Name, element.ElementTyp, element.ElementID)) {
                eleID = _abkDB.GetLastProjectElementID(version.Project.ProjectNumber, version.Project.AvaNumber, version.Name, element.ElementTyp) + 1;
            }
            if (_abkDB.DuplicateRootElementIntoProject(element.RootElementCatalogue.ID, element.ElementTyp, element.ElementID, 
                    version.Project.ProjectNumber, version.Project.AvaNumber, version.Name, eleID)) {
                return new ProjectElement(version, element.ElementTyp, eleID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Duplicating RootElementRow into Project");
                return null;
            }
        }
        /// <summary>
        /// Save Data. If row is added it is inserted in DataSet
        /// </summary>
        /// <param name="eleRow"></param>
        /// <returns></returns>
        public bool SaveRootElementRow(ABKData.ELEMENTERow eleRow, bool recursive = false) {
            // A null row is refused. With recursive true the positions are saved after the
            // element, then each description followed by its images; only the element row's result
            // decides the return value, child results are ignored.
            if(eleRow == null) { return false; }
            int ret = _abkDB.RootElementTableAdapter.Update(eleRow);
            if (recursive) {
                foreach (ABKData.ELEPOSRow posRow in eleRow.GetELEPOSRows()) {
                    _abkDB.RootElementPositionTableAdapter.Update(posRow);
                }
                foreach (ABKData.ELETBRow descRow in eleRow.GetELETBRows()) {
                    _abkDB.RootElementDescriptionTableAdapter.Update(descRow);
                    foreach (ABKData.ELETBBILDRow imgRow in descRow.GetELETBBILDRows()) {
                        _abkDB.RootElementDescriptionImageTableAdapter.Update(imgRow);
                    }
                }
            }
            return (ret == 1);
        }

        
        /// <summary>
        /// Return a List of all Rows in ELEMENTE.dbf table
        /// </summary>
        /// <param name="eleCat">Catalog to read from</param>
        /// <returns></returns>
        public List<ABKData.ELEMENTERow> GetRootElementRows(RootElementCatalogue eleCat) {
            // Keeps only rows whose type is not "B" and whose ELE_USED is exactly "X"; this
            // comparison is case-sensitive, unlike the KMUSE check on projects.
            try {
                List<ABKData.ELEMENTERow> ret = new List<ABKData.ELEMENTERow>();
                foreach (ABKData.ELEMENTERow row in _abkDB.RootElementTableAdapter.GetDataByRootElementCatalogue(eleCat.ID)) {
                     if(row.ELE_TYP != "B" && row.ELE_USED == "X") {
                        ret.Add(row);
                    }
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting ProjectDetailList: " + e.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// Get a list of all RootElements
        /// </summary>
        /// <returns></returns>
        public BindingSource GetRootElementList(RootElementCatalogue eleCat) {
            // Same filter as GetRootElementRows, but each row becomes a RootElement inside a
            // BindingSource for binding.
            try {
                BindingSource ret = new BindingSource();
                foreach (ABKData.ELEMENTERow row in _abkDB.RootElementTableAdapter.GetDataByRootElementCatalogue(eleCat.ID)) {
                    if (row.ELE_TYP != "B" && row.ELE_USED == "X") {
                        ret.Add(new RootElement(eleCat, row));
                    }
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting ProjectDetailList: " + e.Message);
                    return null;
                }
            }
        }
        
        public bool DeleteRootElement(RootElement element) {
            // Deletes by catalogue ID, element type and element ID.
            return _abkDB.DeleteRootElement(element.RootElementCatalogue.ID, element.ElementTyp, element.ElementID);
        }

        #endregion

        #region RootElementHierarchy
        internal ABKData.ELEHIERRow GetRootElementHierarchyRow(string eleCatID, double hierarchyID) {
            try {
                // An empty result makes [0] throw, and the catch turns that and any other error
                // into null; if several rows share the ID only the first is returned.
                return _abkDB.RootElementHierarchyTableAdapter.GetDataByEleHierID(eleCatID, (decimal)hierarchyID)[0];
            } catch {
                return null;
            }
        }
        internal bool SaveRootElementHierarchyRow(ABKData.ELEHIERRow hierarchyRow) {
            // A null row is refused before the adapter is called.
            if(hierarchyRow == null) { return false; }
            // The affected row count is not checked; any non-null row that did not throw returns
            // true.
            _abkDB.RootElementHierarchyTableAdapter.Update(hierarchyRow);
            return true;
        }
        public ABKData.ELEHIERRow CreateNewRootElementHierarchyRow(RootElementCatalogue cat, double hierarchyID) {
            // Adds the hierarchy ID to the catalogue and reads the row back; null with a debug
            // message when the add fails.
            if(_abkDB.AddRootElementHierarchy(cat.ID, hierarchyID)) {
                return GetRootElementHierarchyRow(cat.ID, hierarchyID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new RootElementHierarchyRow");
                return null;
            }
        }

        /// <summary>
        /// Get a List of all RootElementHierarchy Rows in the Catalogue
        /// </summary>
        /// <param name="eleCat"></param>
        /// <returns></returns>
        public BindingSource GetRootElementHierarchyList(RootElementCatalogue eleCat) {
            // Wraps every hierarchy row of the catalogue and hands the list to a new BindingSource
            // as its DataSource.
            try {
                List<RootElementHierarchy> ret = new List<RootElementHierarchy>();
                foreach (ABKData.ELEHIERRow row in _abkDB.RootElementHierarchyTableAdapter.GetDataByEleKatID(eleCat.ID)) {
                    ret.Add(new RootElementHierarchy(eleCat, row));
                }
                return (new BindingSource() { DataSource = ret });
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting RootElementHierarchyList: " + e.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// Same as GetRootElementHierarchyList but limited to rows with the given hierarchy ID,
        /// which may be more than one.
        /// </summary>
        public BindingSource GetRootElementHierarchyListByID(RootElementCatalogue eleCat, double id) {
            try {
                List<RootElementHierarchy> ret = new List<RootElementHierarchy>();
                foreach (ABKData.ELEHIERRow row in _abkDB.RootElementHierarchyTableAdapter.GetDataByEleHierID(eleCat.ID, (decimal)id)) {
                    ret.Add(new RootElementHierarchy(eleCat, row));
                }
                return (new BindingSource() { DataSource = ret });
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting RootElementHierarchyList: " + e.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Get a List of all Hierarchyrows that have a certainParentID
        /// </summary>
        /// <param name="eleCat"></param>
        /// <param name="parentID"></param>
        /// <returns></returns>
        public List<RootElementHierarchy> GetRootElementHierarchyListByParentID(RootElementCatalogue eleCat, double parentID) {
            // Returns a plain list rather than a BindingSource, holding the rows whose parent ID
            // matches.
            try {
                List<RootElementHierarchy> ret = new List<RootElementHierarchy>();
                foreach (ABKData.ELEHIERRow row in _abkDB.RootElementHierarchyTableAdapter.GetDataByParentID(eleCat.ID, (decimal)parentID)) {
                    ret.Add(new RootElementHierarchy(eleCat, row));
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting RootElementHierarchyList: " + e.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// The query takes element ID, type and catalogue ID in that order, which differs from the
        /// key order used elsewhere in this class.
        /// </summary>
        public BindingSource GetRootElementHierarchyListByRootElement(RootElement element) {
            try {
                List<RootElementHierarchy> ret = new List<RootElementHierarchy>();
                foreach (ABKData.ELEHIERRow row in _abkDB.RootElementHierarchyTableAdapter.GetDataByEleID((decimal)element.ElementID, 
                        element.ElementTyp, element.RootElementCatalogue.ID)) {
                    ret.Add(new RootElementHierarchy(element.RootElementCatalogue, row));
                }
                return (new BindingSource() { DataSource = ret });
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting RootElementHierarchyList: " + e.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// return the last used ElementID in RootElemenCatalogue with ConstID.
        /// </summary>
        /// <param name="eleCat"></param>
        /// <returns></returns>
        public double GetLastRootElementHierarchyID(RootElementCatalogue eleCat) {
            // Returns the highest hierarchy ID of the catalogue as reported by the connection;
            // callers add their own step for a new ID.
            return _abkDB.GetLastRootElementHierarchyID(eleCat.ID);
        }
        #endregion


        #region RootElementPositions
        internal ABKData.ELEPOSRow GetRootElementPositionRow(RootElement element, double elePosID) {
            // Unpacks the element's key into the key-based overload below.
            return GetRootElementPositionRow(element.RootElementCatalogue.ID, element.ElementTyp, element.ElementID, elePosID);
        }
        internal ABKData.ELEPOSRow GetRootElementPositionRow(string catID, string eleTyp, double eleID, double elePosID) {
            try {
                // An empty result makes [0] throw, and the catch returns null for that and any
                // other error.
                return _abkDB.RootElementPositionTableAdapter.GetDataByKey(
                    catID, eleTyp, (decimal)eleID, (decimal)elePosID)[0];
            } catch {
                return null;
            }
        }

        public bool SaveRootElementPositionRow(ABKData.ELEPOSRow elePosRow) {
            // Null rows are refused; true only when the adapter wrote exactly one row.
            if (elePosRow == null) { return false; }
            return _abkDB.RootElementPositionTableAdapter.Update(elePosRow) == 1;
        }

        public ABKData.ELEPOSRow CreateNewRootElementPositionRow(RootElement element, double elePosID) {
            // Only the exact value -1 triggers the next record ID, for example highest 40 gives
            // 41; other negative values are passed on as given.
            if (elePosID == -1) {
                elePosID = GetRootElementMaxPosRecID(element) + 1;
            }

            if (_abkDB.AddRootElementPosition(element.RootElementCatalogue.ID, element.ElementTyp, element.ElementID, elePosID)) {
                return GetRootElementPositionRow(element, elePosID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new RootElementPositionRow");
                return null;
            }
        }

        public double GetRootElementMaxPosRecID(RootElement element) {
            // Returns the highest position record ID of the root element as reported by the
            // connection.
            return _abkDB.GetMaxRootElementPositionRecID(element.RootElementCatalogue.ID, element.ElementTyp, element.ElementID);
        }

        /// <summary>
        /// Duplicate Position. Deletes existing Values.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public bool CopyRootElementPositionValues(RootElementPosition source, RootElementPosition target) {
            // Passes the target's record ID and parent with the last flag true, while the
            // duplicate methods below pass false or the caller's choice.
            return _abkDB.DuplicateRootElementPosition(((RootElement)source.ParentElement).RootElementCatalogue.ID, source.ParentElement.ElementTyp,
                source.ParentElement.ElementID, source.RecID, target.RecID, ((RootElement)target.ParentElement).RootElementCatalogue.ID,
                target.ParentElement.ElementTyp, target.ParentElement.ElementID, true);
        }
        /// <summary>
        /// Duplicate a Position. Target treated as new. If no Parent for new is given new is merged with exiting position
        /// </summary>
        /// <param name="position">Position To be duplicated</param>
        /// <param name="newRecID">RecID of new</param>
        /// <param name="newParent">Parent for new Position</param>
        /// <param name="deleteBeforeDuplicate">delété new position before copying from Position</param>
        /// <returns></returns>
        public RootElementPosition DuplicateRootElementPosition(RootElementPosition position, double newRecID, RootElement newParent = null, bool deleteBeforeDuplicate = false) {
            // Without newParent the copy stays in the source element under newRecID, and
            // deleteBeforeDuplicate is ignored since false is always passed; the flag only reaches
            // the connection when newParent is given.
            if (newParent == null) {
                if (_abkDB.DuplicateRootElementPosition(((RootElement)position.ParentElement).RootElementCatalogue.ID, ((RootElement)position.ParentElement).ElementTyp,
                    ((RootElement)position.ParentElement).ElementID, position.RecID,
                    newRecID, null, null, -1, false)) {
                    return new RootElementPosition((RootElement)position.ParentElement, newRecID, false);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating RootElementPositionRow");
                    return null;
                }
            } else {
                if (_abkDB.DuplicateRootElementPosition(((RootElement)position.ParentElement).RootElementCatalogue.ID, ((RootElement)position.ParentElement).ElementTyp,
                    ((RootElement)position.ParentElement).ElementID, position.RecID,
                    newRecID, newParent.RootElementCatalogue.ID, newParent.ElementTyp, newParent.ElementID, deleteBeforeDuplicate)) {
                    return new RootElementPosition(newParent, newRecID, false);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating RootElementPositionRow");
                    return null;
                }
            }
        }
        /// <summary>
        /// Duplicate position into a project.
        /// </summary>
        /// <param name="pos">Source Position - should be in a catalogue</param>
        /// <param name="newEle">Parent Element for new Position located in Projectelements</param>
        /// <returns></returns>
        public ProjectElementPosition DuplicateRootElementPositionIntoProject(RootElementPosition pos, ProjectElement newEle) {
            // The copy keeps the catalogue position's record ID inside the target project element,
            // so the returned object uses pos.RecID.
            if (_abkDB.DuplicateRootElementPositionIntoProject(((RootElement)pos.ParentElement).RootElementCatalogue.ID, ((RootElement)pos.ParentElement).ElementTyp,
                ((RootElement)pos.ParentElement).ElementID, pos.RecID,
                newEle.ProjectVersion.Project.ProjectNumber, newEle.ProjectVersion.Project.AvaNumber, newEle.ProjectVersion.Name,
                newEle.ElementTyp, newEle.ElementID)) {
                return new ProjectElementPosition(newEle, pos.RecID, false);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Duplicating RootElementRow into Project");
                return null;
            }
        }

        /// <summary>
        /// Return all Rows connected to element
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public List<Position> GetRootElementPositionList(RootElement element) {
            // Rows are checked again against catalogue ID, type and ID after the query, so only
            // positions of exactly this element are returned.
            try {
                List<Position> ret = new List<Position>();
                foreach (ABKData.ELEPOSRow row in _abkDB.RootElementPositionTableAdapter.GetDataByRootElement(element.RootElementCatalogue.ID, element.ElementTyp,
                        (decimal)element.ElementID)) {
                    if (row.ELEKAT_ID == element.RootElementCatalogue.ID &&
                            row.ELE_TYP == element.ElementTyp &&
                            row.ELE_ID == element.ElementID) {
                        ret.Add(new RootElementPosition(element, row));
                    }
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting RootElementPositionList: " + e.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Same query and key check as GetRootElementPositionList but returns the raw rows.
        /// </summary>
        public List<ABKData.ELEPOSRow> GetRootElementPositionRows(RootElement element) {
            try {
                List<ABKData.ELEPOSRow> ret = new List<ABKData.ELEPOSRow>();
                foreach (ABKData.ELEPOSRow row in _abkDB.RootElementPositionTableAdapter.GetDataByRootElement(element.RootElementCatalogue.ID, element.ElementTyp,
                        (decimal)element.ElementID)) {
                    if (row.ELEKAT_ID == element.RootElementCatalogue.ID &&
                            row.ELE_TYP == element.ElementTyp &&
                            row.ELE_ID == element.ElementID) {
                        ret.Add(row);
                    }
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting RootElementPositionList: " + e.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// Delete Position Row
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public bool DeleteRootElementPosition(RootElementPosition pos) {
            // Deletes by the parent root element's key plus the position's record ID.
            return _abkDB.DeleteRootElementPosition(((RootElement)pos.ParentElement).RootElementCatalogue.ID, ((RootElement)pos.ParentElement).ElementTyp,
                ((RootElement)pos.ParentElement).ElementID, pos.RecID);
        }

        #endregion

        #region RootElementDescriptions
        internal ABKData.ELETBRow GetRootElementDescriptionRow(RootElement element, string descID) {
            // Unpacks the element's key into the key-based overload below.
            return GetRootElementDescriptionRow(element.RootElementCatalogue.ID, element.ElementTyp, element.ElementID, descID);
        }
        internal ABKData.ELETBRow GetRootElementDescriptionRow(string catID, string eleTyp, double eleID, string descID) {
            // Loads the descriptions of one root element, then FindBy picks the description ID;
            // null when absent.
            return _abkDB.RootElementDescriptionTableAdapter.GetDataByRootElement(
                catID, eleTyp, (decimal)eleID).FindByELEKAT_IDELE_TYPELE_IDTBNR(
                    catID, eleTyp, eleID, descID);
        }
        internal bool SaveRootElementDescriptionRow(ABKData.ELETBRow eleDescRow) {
            // Null rows are refused; true only when the adapter wrote exactly one row.
            if (eleDescRow == null) { return false; }
            return _abkDB.RootElementDescriptionTableAdapter.Update(eleDescRow) == 1;
        }

        public ABKData.ELETBRow CreateNewRootElementDescriptionRow(RootElement element, string descID) {
            // Adds the description key with true as the last argument and reads the row back; null
            // with a debug message when the add fails.
            if (_abkDB.AddRootElementDescription(element.RootElementCatalogue.ID, element.ElementTyp, element.ElementID, descID, true)) {
                return GetRootElementDescriptionRow(element, descID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new RootElementDescriptionRow");
                return null;
            }
        }

        /// <summary>
        /// Each row becomes a RootElementDescription bound to element; the list is typed to the
        /// Description base.
        /// </summary>
        public List<Description> GetRootElementDescriptionList(RootElement element) {
            try {
                List<Description> ret = new List<Description>();
                foreach (ABKData.ELETBRow row in _abkDB.RootElementDescriptionTableAdapter.GetDataByRootElement(element.RootElementCatalogue.ID,
                        element.ElementTyp, (decimal)element.ElementID)) {
                    ret.Add(new RootElementDescription(element, row));
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting RootElementDescriptionList: " + e.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// Without newParent the null and -1 target arguments keep the copy in the same element
        /// under newDescID; otherwise it goes into newParent.
        /// </summary>
        public RootElementDescription DuplicateRootElementDescription(RootElementDescription desc, string newDescID, RootElement newParent = null) {
            if (newParent == null) {
                if (_abkDB.DuplicateRootElementDescription(((RootElement)desc.ParentElement).RootElementCatalogue.ID, ((RootElement)desc.ParentElement).ElementTyp,
                    ((RootElement)desc.ParentElement).ElementID, desc.DescriptionID, 
                    newDescID, null, null, -1)) {
                    return new RootElementDescription((RootElement)desc.ParentElement, newDescID);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating RootElementDescriptionRow");
                    return null;
                }
            } else {
                if (_abkDB.DuplicateRootElementDescription(((RootElement)desc.ParentElement).RootElementCatalogue.ID, ((RootElement)desc.ParentElement).ElementTyp,
                    ((RootElement)desc.ParentElement).ElementID, desc.DescriptionID,
                    newDescID, newParent.RootElementCatalogue.ID, newParent.ElementTyp, newParent.ElementID)) {
                    return new RootElementDescription(newParent, newDescID);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating RootElementDescriptionRow");
                    return null;
                }
            }
        }

        /// <summary>
        /// Duplicate Description into a project.
        /// </summary>
        /// <param name="desc">Source Description - should be in a catalogue</param>
        /// <param name="newEle">Parent Element for new Description located in ProjectElements</param>
        /// <returns></returns>
        public ProjectElementDescription DuplicateRootElementDescriptionIntoProject(RootElementDescription desc, ProjectElement newEle) {
            // The copy keeps the catalogue description ID inside the target project element, so
            // the returned object uses desc.DescriptionID.
            if (_abkDB.DuplicateRootElementDescriptionIntoProject(((RootElement)desc.ParentElement).RootElementCatalogue.ID, ((RootElement)desc.ParentElement).ElementTyp,
                ((RootElement)desc.ParentElement).ElementID, desc.DescriptionID,
                newEle.ProjectVersion.Project.ProjectNumber, newEle.ProjectVersion.Project.AvaNumber, newEle.ProjectVersion.Name,
                newEle.ElementTyp, newEle.ElementID)) {
                return new ProjectElementDescription(newEle, desc.DescriptionID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Duplicating RootElementDescriptionRow into Project");
                return null;
            }
        }

        public bool DeleteRootElementDescription(RootElementDescription desc) {
            // Deletes by the parent root element's key plus the description ID.
            return _abkDB.DeleteRootElementDescription(((RootElement)desc.ParentElement).RootElementCatalogue.ID, ((RootElement)desc.ParentElement).ElementTyp,
                    ((RootElement)desc.ParentElement).ElementID, desc.DescriptionID);
        }
        #endregion

        #region RootElementDescriptionImages
        internal ABKData.ELETBBILDRow GetRootElementDescriptionImageRow(RootElementDescription eleDesc, string imgID) {
            // Unpacks the description's parent key and ID into the key-based overload below.
            return GetRootElementDescriptionImageRow(((RootElement)eleDesc.ParentElement).RootElementCatalogue.ID, eleDesc.ParentElement.ElementTyp, 
                eleDesc.ParentElement.ElementID,
                eleDesc.DescriptionID, imgID);
        }
        internal ABKData.ELETBBILDRow GetRootElementDescriptionImageRow(string catID, string eleTyp, double eleID, string descID,string imgID) {
            // Loads the images of one description, then FindBy picks the image ID; null when
            // absent.
            return _abkDB.RootElementDescriptionImageTableAdapter.GetDataByRootElementDescription(
                catID, eleTyp, (decimal)eleID, descID).FindByELEKAT_IDELE_TYPELE_IDTBNRGRAFIKID(
                    catID, eleTyp, eleID, descID, imgID);
        }

        /// <summary>
        /// The element type and ID come from the description's _ElementTyp and _ElementID fields,
        /// and only the catalogue ID comes from the parent element.
        /// </summary>
        public List<RootElementDescriptionImage> GetRootElementDescriptionImageList(RootElementDescription desc) {
            try {
                List<RootElementDescriptionImage> ret = new List<RootElementDescriptionImage>();
                foreach (ABKData.ELETBBILDRow row in _abkDB.RootElementDescriptionImageTableAdapter.GetDataByRootElementDescription(((RootElement)desc.ParentElement).RootElementCatalogue.ID,
                        desc._ElementTyp, (decimal)desc._ElementID, desc.DescriptionID)) {
                    ret.Add(new RootElementDescriptionImage(desc, row));
                }
                return ret;
            } catch (Exception e) {
                if (e is OleDbException) {
                    throw new DBException(e.Message);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error getting RootElementDescriptionImageList: " + e.Message);
                    return null;
                }
            }
        }
        internal bool SaveRootElementDescriptionImageRow(ABKData.ELETBBILDRow imgRow) {
            // Null rows are refused; true only when the adapter wrote exactly one row.
            if (imgRow == null) { return false; }
            return _abkDB.RootElementDescriptionImageTableAdapter.Update(imgRow) == 1;
        }

        public ABKData.ELETBBILDRow CreateNewRootElementDescriptionImageRow(RootElementDescription eleDesc, string imgID) {
            // Adds the image key with true as the last argument and reads the row back; null with
            // a debug message when the add fails.
            if (_abkDB.AddRootElementDescriptionImage(((RootElement)eleDesc.ParentElement).RootElementCatalogue.ID,eleDesc.ParentElement.ElementTyp, eleDesc.ParentElement.ElementID, eleDesc.DescriptionID, imgID, true)) {
                return GetRootElementDescriptionImageRow(eleDesc, imgID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Creating new RootElementDescriptionImageRow");
                return null;
            }
        }

        /// <summary>
        /// Dublicate Image to another Description. Parent is Root if Not set
        /// </summary>
        /// <param name="img"></param>
        /// <param name="newImgID"></param>
        /// <param name="newParent"></param>
        /// <returns></returns>
        public RootElementDescriptionImage DuplicateRootElementDescriptionImage(RootElementDescriptionImage img, string newImgID, RootElementDescription newParent = null) {
            // Without newParent the null and -1 target arguments keep the copy in the same
            // description under newImgID; otherwise the copy goes under newParent and its parent
            // element.
            if (newParent == null) {
                if (_abkDB.DuplicateRootElementDescriptionImage(((RootElement)((RootElementDescription)img.ParentDescription).ParentElement).RootElementCatalogue.ID,
                        ((RootElementDescription)img.ParentDescription).ParentElement.ElementTyp,
                        ((RootElementDescription)img.ParentDescription).ParentElement.ElementID,
                        ((RootElementDescription)img.ParentDescription).DescriptionID, img.ImageID,
                        newImgID, null, null, -1, null)) {
                    return new RootElementDescriptionImage((RootElementDescription)img.ParentDescription, newImgID);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating RootElementDescriptionImageRow");
                    return null;
                }
            } else {
                if (_abkDB.DuplicateRootElementDescriptionImage(((RootElement)((RootElementDescription)img.ParentDescription).ParentElement).RootElementCatalogue.ID,
                        ((RootElementDescription)img.ParentDescription).ParentElement.ElementTyp,
                        ((RootElementDescription)img.ParentDescription).ParentElement.ElementID,
                        ((RootElementDescription)img.ParentDescription).DescriptionID, img.ImageID,
                        newImgID, ((RootElement)newParent.ParentElement).RootElementCatalogue.ID,
                        ((RootElement)newParent.ParentElement).ElementTyp, ((RootElement)newParent.ParentElement).ElementID, newParent.DescriptionID)) {
                    return new RootElementDescriptionImage(newParent, newImgID);
                } else {
                    Globals.TheInstance.SendDebugMsg("Error Duplicating RootElementDescriptionImageRow");
                    return null;
                }
            }
        }

        public ProjectElementDescriptionImage DuplicateRootElementDescriptionImageIntoProject(RootElementDescriptionImage img,
                ProjectElementDescription newDesc) {
            // Copies a catalogue image under a project description; the image ID is kept, so the
            // returned object uses img.ImageID.
            if (_abkDB.DuplicateRootElementDescriptionImageIntoProject(((RootElement)img.ParentDescription.ParentElement).RootElementCatalogue.ID,
                    ((RootElementDescription)img.ParentDescription).ParentElement.ElementTyp,
                    ((RootElementDescription)img.ParentDescription).ParentElement.ElementID,
                    img.ParentDescription.DescriptionID, img.ImageID,
                    ((ProjectElement)newDesc.ParentElement).ProjectVersion.Project.ProjectNumber,
                    ((ProjectElement)newDesc.ParentElement).ProjectVersion.Project.AvaNumber,
                    ((ProjectElement)newDesc.ParentElement).ProjectVersion.Name,
                    newDesc.ParentElement.ElementTyp, newDesc.ParentElement.ElementID,
                    newDesc.DescriptionID)) {
                return new ProjectElementDescriptionImage(newDesc, img.ImageID);
            } else {
                Globals.TheInstance.SendDebugMsg("Error Duplicating RootElementDescriptionImageRow into Project");
                return null;
            }
        }

        public bool DeleteRootElementDescriptionImage(RootElementDescriptionImage img) {
            // Deletes by the full key chain; the description part uses the _DescriptionID field of
            // the parent description.
            return _abkDB.DeleteRootElementDescriptionImage(((RootElement)img.ParentDescription.ParentElement).RootElementCatalogue.ID,
                    ((RootElementDescription)img.ParentDescription).ParentElement.ElementTyp,
                    ((RootElementDescription)img.ParentDescription).ParentElement.ElementID,
                    img.ParentDescription._DescriptionID, img.ImageID);
        }
        #endregion

    }
}
