namespace QuickCalcABKDB {
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using QCLegacy.QuickCalcABKDB;
    using QCLegacy.QuickCalcABKDB.ABKDataTableAdapters;
    using ABKDataTableAdapters = QCLegacy.QuickCalcABKDB.ABKDataTableAdapters;
    using QuickCalc;
    using QCLegacy;

    /// <summary>
    /// One instance corresponds to one opened database file. IsConnected reports whether Connect
    /// finished, and callers should check it before using the adapters or the row methods, because
    /// all of them assume that OleDB is open and that every adapter has been assigned.
    /// </summary>
    public class ABKDBConnect {
        /// <summary>
        /// Typed DataSet created in the constructor and exposed through ABKDataSet. The methods
        /// here never fill it; they work against the database directly, or through the adapters'
        /// GetData calls, which return separate tables.
        /// </summary>
        private ABKData _ABK;
        /// <summary>
        /// Holds one adapter per table. Connect gives each a new adapter bound to OleDB, and every
        /// table-specific method below reaches the database through one of these adapters'
        /// Connection, which is always that same object.
        /// </summary>
        private TableAdapterManager _ABKAdapters;
        private string _DBFile;
        /// <summary>
        /// The single connection shared by all adapters. Because every adapter points here, closing
        /// or reopening it through any adapter, as the retry paths in AddRootElement,
        /// AddRootElementDescription and AddRootElementDescriptionImage do, affects all of them. A
        /// transaction begun through one adapter's Connection is likewise pending for every table.
        /// </summary>
        public System.Data.OleDb.OleDbConnection OleDB;
        public string ExternalConnectonString;
        public readonly bool IsConnected; // true if the db has been successfully connected
        /// <summary>
        /// Cache behind RootElementTable. It is null until first read and is then replaced by a
        /// fresh GetData after each successful add, duplicate or delete of a root element.
        /// </summary>
        private ABKData.ELEMENTEDataTable _RootElementTable;
        /// <summary>
        /// Win32 INI reader used by GetABKDBPath. It copies at most nSize - 1 characters plus a
        /// terminator into lpReturnedString, returns how many it copied, and falls back to
        /// lpDefault when the section or key is absent.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        public ABKData ABKDataSet { get { return _ABK; } }

        public TableAdapterManager ABKTableAdapters { get { return _ABKAdapters; } }

        /// <summary>
        /// Setting the path also publishes it to LegacyGlobals.DBFilePath, so other code sees the
        /// same file. Connect sets it only after every adapter is wired, so a failure while wiring
        /// leaves both values as they were.
        /// </summary>
        public string DBFile {
            get { return _DBFile; }
            private set {
                _DBFile = value;
                LegacyGlobals.DBFilePath = _DBFile;
            }
        }

        /// <summary>
        /// Becomes true when UpdateDB added at least one column to any table. Nothing in this class
        /// resets it to false after the constructor.
        /// </summary>
        public bool DBIsUpdated { get; private set; }

        /// <summary>
        /// Writes the Jet connection string for dbFile and password into the application setting
        /// abkvaConnectionString, then creates the DataSet and adapter manager before calling
        /// Connect. An error while opening the file, or a file error while making the version
        /// backup, leaves the constructor as an exception. Errors while wiring adapters, and a
        /// failed schema update, end with IsConnected set to false instead.
        /// </summary>
        public ABKDBConnect(string dbFile, string password) {
            DBIsUpdated = false;
            // Locking Mode=1 selects Jet's record-level locking. Persist Security Info=True keeps
            // the password readable in the connection string after the connection opens.
            QCLegacy.Properties.Settings.Default["abkvaConnectionString"] =
                string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Persist Security Info=True;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Database Password=\"{1}\"", dbFile, password);
            // Init DataSets
            _ABK = new ABKData();
            _ABKAdapters = new TableAdapterManager();
            // IsConnected is readonly, so this is the only place it can be assigned, and Connect's
            // result is fixed for the object's lifetime.
            IsConnected = Connect(dbFile, password);
        }

        public void UpdateContent() {
        }

        private static void SetCommand(System.Data.OleDb.OleDbCommand cmd, string commandText, params object[] values) {
            cmd.CommandText = commandText;
            cmd.Parameters.Clear();
            for (int i = 0; i < values.Length; i++) {
                // A null argument is sent as an empty string rather than DBNull. A null key
                // therefore matches rows whose column holds an empty string, not rows where the
                // column is NULL, and a null written through an INSERT or UPDATE is stored as an
                // empty string.
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? "");
            }
        }

        /// <summary>
        /// Compacts the file by copying it to a .backup file, letting the JRO engine write a
        /// compacted copy of that backup to a .compacted file, and then moving the compacted file
        /// over the original name. It returns false if the connection cannot be closed or if any
        /// file or engine step throws.
        /// </summary>
        public bool CompactDB() {
            try {
                // The original file is deleted and replaced further down, which needs the shared
                // connection released first. After this method the connection stays closed, so the
                // adapters and row methods cannot be used until a new connection is made.
                OleDB.Close();
            } catch {
                Globals.TheInstance.SendOptionalTraceMsg("(CompactDB) Could not close the Connection");
                return false;
            }
            // A missing database file counts as nothing to compact, and the method returns true.
            if (File.Exists(_DBFile)) {
                // we need to compact the DB
                try {
                    // first delete any old backups and temporary
                    if (File.Exists(_DBFile + ".backup")) { File.Delete(_DBFile + ".backup"); }
                    // Leftovers from an earlier run are removed because File.Copy and File.Move
                    // below fail when their target already exists.
                    if (File.Exists(_DBFile + ".compacted")) { File.Delete(_DBFile + ".compacted"); }

                    // The backup is both the source for compaction and the copy that remains if a
                    // later step throws. It is not deleted on success.
                    File.Copy(_DBFile, _DBFile + ".backup");

                    string OLEDBString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Persist Security Info=True;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Database Password=\"{1}\"";
                    // The first argument is the source connection string for the backup and the
                    // second the destination for the new .compacted file. Engine Type=5 asks for
                    // the Jet 4.0 file format.
                    object[] Parameters = new object[2] { string.Format(OLEDBString, _DBFile + ".backup", "DB_PASSWORD"), String.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""{0}"";Jet OLEDB:Engine Type=5", _DBFile + ".compacted") };
                    // JRO.JetEngine is a COM class reached by ProgID and late binding, so there is
                    // no compile-time reference. If it is not registered, GetTypeFromProgID
                    // returns null, CreateInstance throws, and the catch returns false.
                    object JRO = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
                    JRO.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, JRO, Parameters);
                    // Releases the runtime callable wrapper immediately rather than leaving it to
                    // garbage collection.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(JRO);
                    JRO = null;
                    // Copy the file back
                    File.Delete(_DBFile);
                    File.Move(_DBFile + ".compacted", _DBFile);
                    return true;
                } catch (Exception ex) {
                    Globals.TheInstance.LogException(ex, "Error compacting DB", true);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the shared connection, assigns it to every adapter, and then checks the schema
        /// version. If the file is older than LegacyGlobals.currentDBVersion, it backs the file up,
        /// adds missing columns and stamps the new version. If that update fails, it restores the
        /// backup and returns false. The return value becomes IsConnected.
        /// </summary>
        private bool Connect(string dbFile, string password) {
	    string oleDBString = $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{dbFile}\";Persist Security Info=True;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Database Password=\"{password}\"";
            OleDB = new System.Data.OleDb.OleDbConnection(oleDBString);
            // Open sits outside the try, so a wrong path, a wrong password or a locked file throws
            // out to the constructor instead of returning false.
            OleDB.Open();
            Globals.TheInstance.SendOptionalTraceMsg("(Connect) ABKDB DBFile: " + dbFile);

            // Each adapter is created, has its Connection replaced by OleDB, and is stored in the
            // manager. All table access therefore shares one connection, and at most one
            // transaction is pending at a time. An exception here is logged, and Connect returns
            // false before DBFile is set.
            try {
                ABKDataTableAdapters.VAPRTableAdapter vaprAdapter = new VAPRTableAdapter();
                vaprAdapter.Connection = OleDB;
                _ABKAdapters.VAPRTableAdapter = vaprAdapter;
                ABKDataTableAdapters.VAPRKWTableAdapter vaprkwAdapter = new VAPRKWTableAdapter();
                vaprkwAdapter.Connection = OleDB;
                _ABKAdapters.VAPRKWTableAdapter = vaprkwAdapter;
                ABKDataTableAdapters.KEVERSIONTableAdapter keversionAdapter = new KEVERSIONTableAdapter();
                keversionAdapter.Connection = OleDB;
                _ABKAdapters.KEVERSIONTableAdapter = keversionAdapter;
                ABKDataTableAdapters.KELEMENTETableAdapter kelementeAdapter = new KELEMENTETableAdapter();
                kelementeAdapter.Connection = OleDB;
                _ABKAdapters.KELEMENTETableAdapter = kelementeAdapter;
                ABKDataTableAdapters.KELEPOSTableAdapter keleposAdapter = new KELEPOSTableAdapter();
                keleposAdapter.Connection = OleDB;
                _ABKAdapters.KELEPOSTableAdapter = keleposAdapter;
                ABKDataTableAdapters.ELEKATTableAdapter elekatAdapter = new ELEKATTableAdapter();
                elekatAdapter.Connection = OleDB;
                _ABKAdapters.ELEKATTableAdapter = elekatAdapter;
                ABKDataTableAdapters.ELEMENTETableAdapter elementeAdapter = new ELEMENTETableAdapter();
                elementeAdapter.Connection = OleDB;
                _ABKAdapters.ELEMENTETableAdapter = elementeAdapter;
                ABKDataTableAdapters.ELEPOSTableAdapter elePosAdapter = new ELEPOSTableAdapter();
                elePosAdapter.Connection = OleDB;
                _ABKAdapters.ELEPOSTableAdapter = elePosAdapter;
                ABKDataTableAdapters.ELEFEINTableAdapter eleFeInAdapter = new ELEFEINTableAdapter();
                eleFeInAdapter.Connection = OleDB;
                _ABKAdapters.ELEFEINTableAdapter = eleFeInAdapter;
                ABKDataTableAdapters.ELEHIERTableAdapter eleHierAdapter = new ELEHIERTableAdapter();
                eleHierAdapter.Connection = OleDB;
                _ABKAdapters.ELEHIERTableAdapter = eleHierAdapter;
                ABKDataTableAdapters.ELETBTableAdapter eleTbAdapter = new ELETBTableAdapter();
                eleTbAdapter.Connection = OleDB;
                _ABKAdapters.ELETBTableAdapter = eleTbAdapter;
                ABKDataTableAdapters.KELETBTableAdapter keleTbAdapter = new KELETBTableAdapter();
                keleTbAdapter.Connection = OleDB;
                _ABKAdapters.KELETBTableAdapter = keleTbAdapter;
                ABKDataTableAdapters.ELETBBILDTableAdapter eleTbBildAdapter = new ELETBBILDTableAdapter();
                eleTbBildAdapter.Connection = OleDB;
                _ABKAdapters.ELETBBILDTableAdapter = eleTbBildAdapter;
                ABKDataTableAdapters.KELETBBILDTableAdapter keleTbBildAdapter = new KELETBBILDTableAdapter();
                keleTbBildAdapter.Connection = OleDB;
                _ABKAdapters.KELETBBILDTableAdapter = keleTbBildAdapter;
                ABKDataTableAdapters.VERSION_ABKVATableAdapter dbVersionAdapter = new VERSION_ABKVATableAdapter();
                dbVersionAdapter.Connection = OleDB;
                _ABKAdapters.VERSION_ABKVATableAdapter = dbVersionAdapter;
                // DBFile is assigned last, so LegacyGlobals.DBFilePath changes only once every
                // adapter is in place.
                DBFile = dbFile;
            } catch (Exception ex) {
                Globals.TheInstance.LogException(ex, "", true);
                return false;
            }
            Globals.TheInstance.SendTraceMsg("(Connect) Sucessfully connected to DB: " + dbFile);

            // check db version compatibility here
            Version dbVersion = DBVersionBeforeUpdate = GetDBVersion();
            if (LegacyGlobals.currentDBVersion > dbVersion) { // update
                Globals.TheInstance.SendTraceMsg("(Connect) Current DB Version: " + LegacyGlobals.currentDBVersion.ToString());
                Globals.TheInstance.SendTraceMsg("(Connect) Existing DB Version: " + dbVersion.ToString());
                // make a backup copy anyway
                File.Copy(dbFile, dbFile + "-" + dbVersion.ToString(), true);
                // UpdateDB only adds missing columns. SetVersion then writes the current version
                // into VERSION_ABKVA so the next Connect skips the update; its own boolean result
                // is not checked here.
                if (UpdateDB()) {
                    Globals.TheInstance.SendTraceMsg("(Connect) Update DataBase OK setting new VersionInfo");
                    SetVersion(LegacyGlobals.currentDBVersion);
                } else {
                    Globals.TheInstance.SendTraceMsg("(Connect) Error Update DataBase! Reverting to Backup DB!");
                    // The connection is closed before the file can be deleted and the backup moved
                    // back over it. IsConnected then becomes false, and OleDB stays closed.
                    OleDB.Close();
                    if (File.Exists(dbFile)) {
                        File.Delete(dbFile);
                    }
                    File.Move(dbFile + "-" + dbVersion.ToString(), dbFile);
                    return false;
                }
            }
            Globals.TheInstance.SendTraceMsg("(Connect) DB Version: " + dbVersion.ToString());
            return true;
        }

        /// <summary>
        /// Opens a second, short-lived connection to another Jet file with the given password
        /// (empty by default) and checks it for tableName. Any exception, such as a missing file, a
        /// wrong password or a file Jet cannot read, makes it return false, so false means either
        /// that the table is absent or that the file could not be read.
        /// </summary>
        public bool TableExistsInMDBFile(string MDBfileName, string tableName, string password = "") {
            System.Data.OleDb.OleDbConnection oleDB = new System.Data.OleDb.OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Persist Security Info=True;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Database Password=\"{1}\"", MDBfileName, password));
            try {
                oleDB.Open();
                bool exists = TableExists(oleDB, tableName);
                oleDB.Close();
                return exists;
            } catch {
            }
            return false;
        }

        public bool TableExists(System.Data.OleDb.OleDbConnection conn, string tableName) {
            // The four restriction values filter by catalog, schema, table name and table type in
            // that order. "TABLE" leaves out views and system tables, and any row returned means
            // the name exists as a user table.
            return conn.GetSchema("Tables", new string[] { null, null, tableName, "TABLE" }).Rows.Count > 0;
        }

        ~ABKDBConnect() {
        }

        public ABKDataTableAdapters.VERSION_ABKVATableAdapter VersionTableAdapter { get { return _ABKAdapters.VERSION_ABKVATableAdapter; } }

        public Version GetDBVersion() {
            try {
                ABKData.VERSION_ABKVARow verdata = _ABKAdapters.VERSION_ABKVATableAdapter.GetData()[0];
                if (verdata == null) {
                    return new Version(0, 0, 0, 0);
                } else {
                    return new Version(verdata.VERSION);
                }
            } catch {
                return new Version(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Set only in Connect, to the version found before any update, so callers can tell which
        /// version the file had when it was opened.
        /// </summary>
        public Version DBVersionBeforeUpdate { get; private set; }

        /// <summary>
        /// Loads VERSION_ABKVA afresh, edits the first row's VERSION text and writes it back
        /// through the adapter. An empty table or an update error returns false. version.ToString()
        /// writes only the parts that were set, so new Version(3, 1) is stored as "3.1".
        /// </summary>
        public bool SetVersion(Version version) {
            try {
                ABKData.VERSION_ABKVARow verdata = _ABKAdapters.VERSION_ABKVATableAdapter.GetData()[0];
                verdata.BeginEdit();
                verdata.VERSION = version.ToString();
                verdata.EndEdit();
                _ABKAdapters.VERSION_ABKVATableAdapter.Update(verdata);
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Brings the open file's schema up to the reference database at
        /// LegacyGlobals.DefaultDBFilePath by adding every column that the reference has and the
        /// open file lacks. Only tables already present in the open file are checked, in the fixed
        /// order below, and no table is created. It returns false at the first table where adding a
        /// column failed, leaving earlier tables already altered.
        /// </summary>
        public bool UpdateDB(string password = @"DB_PASSWORD") {

            Globals.TheInstance.SendTraceMsg("Starting DB Update");

            // The reference file is opened with the password parameter on its own connection,
            // separate from the shared one. The using block closes it on every return, including
            // the early ones.
            using (System.Data.OleDb.OleDbConnection orgConnection = new System.Data.OleDb.OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Persist Security Info=True;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Database Password=\"{1}\"", LegacyGlobals.DefaultDBFilePath, password))) {
                orgConnection.Open();
                // The table list comes from the shared connection, since every adapter's
                // Connection is OleDB. Each Select below tests one table name against this list.
                DataTable dt = ProjectTableAdapter.Connection.GetSchema("Tables");

                bool CreatedOK = false;
                bool UpdateOK = false;

                // UpdateTable's return value (whether columns were added) goes into UpdateOK, and
                // its out value (whether every add succeeded) into CreatedOK. Only CreatedOK
                // decides whether the method continues with the next table.
                if (dt.Select("TABLE_NAME = 'VAPR'").Count() > 0) {
                    UpdateOK = UpdateTable(ProjectTableAdapter.Connection, orgConnection, "VAPR", out CreatedOK);
                    // The |= keeps DBIsUpdated true once any table has changed, even when later
                    // tables need nothing.
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'VAPRKW'").Count() > 0) {
                    UpdateOK = UpdateTable(ProjectDetailTableAdapter.Connection, orgConnection, "VAPRKW", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'KEVERSION'").Count() > 0) {
                    UpdateOK = UpdateTable(ProjectVersionTableAdapter.Connection, orgConnection, "KEVERSION", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'ELEMENTE'").Count() > 0) {
                    UpdateOK = UpdateTable(RootElementTableAdapter.Connection, orgConnection, "ELEMENTE", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'ELEPOS'").Count() > 0) {
                    UpdateOK = UpdateTable(RootElementPositionTableAdapter.Connection, orgConnection, "ELEPOS", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'ELETB'").Count() > 0) {
                    UpdateOK = UpdateTable(RootElementDescriptionTableAdapter.Connection, orgConnection, "ELETB", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'ELETBBILD'").Count() > 0) {
                    UpdateOK = UpdateTable(RootElementDescriptionImageTableAdapter.Connection, orgConnection, "ELETBBILD", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'KELEMENTE'").Count() > 0) {
                    UpdateOK = UpdateTable(ProjectElementTableAdapter.Connection, orgConnection, "KELEMENTE", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'KELEPOS'").Count() > 0) {
                    UpdateOK = UpdateTable(ProjectElementPositionTableAdapter.Connection, orgConnection, "KELEPOS", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'KELETB'").Count() > 0) {
                    UpdateOK = UpdateTable(ProjectElementDescriptionTableAdapter.Connection, orgConnection, "KELETB", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'KELETBBILD'").Count() > 0) {
                    UpdateOK = UpdateTable(ProjectElementDescriptionImageTableAdapter.Connection, orgConnection, "KELETBBILD", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'ELEKAT'").Count() > 0) {
                    UpdateOK = UpdateTable(RootElementCatalogueTableAdapter.Connection, orgConnection, "ELEKAT", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'ELEFEIN'").Count() > 0) {
                    UpdateOK = UpdateTable(RootElementDetailTableAdapter.Connection, orgConnection, "ELEFEIN", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
                if (dt.Select("TABLE_NAME = 'ELEHIER'").Count() > 0) {
                    UpdateOK = UpdateTable(RootElementHierarchyTableAdapter.Connection, orgConnection, "ELEHIER", out CreatedOK);
                    DBIsUpdated |= UpdateOK;
                    if (!CreatedOK) {
                        return false;
                    }
                }
            }

            // Reaching here means every listed table present in the open file now has all the
            // reference columns. VERSION_ABKVA is not in the list, so its columns are never
            // compared.
            return true;
        }

        /// <summary>
        /// Compares columns by name only. Each column of tableName on newConnection (in UpdateDB,
        /// the reference file) that has no column of the same name on orgConnection (in UpdateDB,
        /// the open file) is added to orgConnection through AddColumnToTable. Types and sizes of
        /// columns present on both sides are not compared. The method returns true when at least
        /// one column was added. The out UpdateOK becomes false at the first failed add, which ends
        /// the loop with the remaining columns untried.
        /// </summary>
        private bool UpdateTable(System.Data.OleDb.OleDbConnection orgConnection, System.Data.OleDb.OleDbConnection newConnection, string tableName, out bool UpdateOK) {
            UpdateOK = true;
            bool Updated = false;
            using (System.Data.OleDb.OleDbCommand ct1 = new System.Data.OleDb.OleDbCommand("SELECT * FROM " + tableName, orgConnection)) {
                // SchemaOnly returns column metadata without reading rows, so the cost does not
                // depend on table size. The SELECT throws if tableName is missing on either side,
                // and that exception is not caught here or in UpdateDB.
                using (System.Data.OleDb.OleDbDataReader tdr1 = ct1.ExecuteReader(CommandBehavior.SchemaOnly)) {
                    using (System.Data.OleDb.OleDbCommand ct2 = new System.Data.OleDb.OleDbCommand("SELECT * FROM " + tableName, newConnection)) {
                        using (System.Data.OleDb.OleDbDataReader tdr2 = ct2.ExecuteReader(CommandBehavior.SchemaOnly)) {
                            // t1 holds the reference columns (read from newConnection) and t2 the
                            // open file's columns (read from orgConnection). GetSchemaTable rows
                            // carry ColumnName, DataType and ColumnSize, which AddColumnToTable
                            // reads.
                            DataTable t1 = tdr2.GetSchemaTable();
                            DataTable t2 = tdr1.GetSchemaTable();
                            // The schema is copied, so the reader on orgConnection can be closed
                            // before any ALTER TABLE runs on that connection.
                            tdr1.Close();

                            foreach (DataRow colNew in t1.Rows) {
                                bool found = false;

                                // The name comparison is ordinal and case-sensitive, so a column
                                // that differs only in letter case is treated as missing and
                                // added.
                                foreach (DataRow colOld in t2.Rows) {
                                    if (colOld["ColumnName"].ToString() == colNew["ColumnName"].ToString()) {
                                        found = true;
                                        break;
                                    }
                                }

                                if (!found) {
                                    Globals.TheInstance.SendTraceMsg(string.Format("Importing row {0} into table {1}", colNew["ColumnName"].ToString(), tableName));
                                    // The column is added on orgConnection, the connection whose
                                    // reader was closed above, using the reference column's schema
                                    // row to choose the SQL type.
                                    UpdateOK = AddColumnToTable(orgConnection, tableName, colNew);
                                    if (!UpdateOK) {
                                        return Updated;
                                    }
                                    Updated = true;
                                }
                            }
                        }
                    }
                }
            }
            return Updated;
        }

        /// <summary>
        /// Adds one column to tableName inside its own transaction. The SQL type is derived from
        /// the .NET type in colInfo: a string shorter than 5000 becomes Text(n), longer strings
        /// become Memo, Double becomes Double and Boolean becomes Bit. Any error rolls back, is
        /// logged and returns false.
        /// </summary>
        private bool AddColumnToTable(System.Data.OleDb.OleDbConnection con, string tableName, DataRow colInfo) {
            using (System.Data.OleDb.OleDbTransaction dbTran = con.BeginTransaction(System.Data.IsolationLevel.ReadCommitted)) {
                try {
                    string sqlType = "";
                    switch (colInfo["DataType"].ToString()) {
                        case "System.String":
                            // ColumnSize arrives boxed as an int in the schema table. A size of
                            // 255 gives "Text(255)"; 5000 or more gives Memo.
                            if ((int)colInfo["ColumnSize"] < 5000) {
                                sqlType = "Text(" + colInfo["ColumnSize"] + ")";
                            } else {
                                sqlType = "Memo";
                            }
                            break;
                        case "System.Double":
                            sqlType = "Double";
                            break;
                        case "System.Boolean":
                            sqlType = "Bit";
                            break;
                        // Every other .NET type, including integers and dates, falls back to Memo.
                        default:
                            sqlType = "Memo";
                            break;
                    }

                    System.Data.OleDb.OleDbCommand cmd = con.CreateCommand();
                    cmd.Transaction = dbTran;
                    // Table and column names are spliced into the text because identifiers cannot
                    // be passed as parameters. The result reads, for example, "ALTER TABLE ELEPOS
                    // ADD COLUMN NEWCOL Text(255)".
                    cmd.CommandText = string.Format("ALTER TABLE {0} ADD COLUMN {1} {2}", tableName, colInfo["ColumnName"].ToString(), sqlType);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Error adding Column", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Same adapter as ABKTableAdapters.VAPRTableAdapter. UpdateDB reads its Connection, which
        /// is the shared OleDB.
        /// </summary>
        public ABKDataTableAdapters.VAPRTableAdapter ProjectTableAdapter { get { return _ABKAdapters.VAPRTableAdapter; } }

        /// <summary>
        /// Inserts a VAPR row with only PROJNR and AVANR set; every other column takes the table's
        /// default or NULL. A duplicate key or any other database error rolls back, is logged and
        /// returns false.
        /// </summary>
        public bool AddProject(string prjNumber, string avaNumber) {
            // this is a fake add method, we add the new values directly into the database
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.VAPRTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.VAPRTableAdapter.Connection.CreateCommand();
                    // OleDb requires every command on a connection with a pending local
                    // transaction to carry that transaction, or execution throws. For that reason
                    // each method here sets cmd.Transaction before executing anything.
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO VAPR (PROJNR, AVANR) VALUES (?, ?)", prjNumber, avaNumber);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add Project Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Pushes the row's pending change (insert, modification or deletion, according to its
        /// RowState) through the typed adapter. The adapter's Transaction is assigned in the using
        /// header so the adapter's own commands join it. Commit and rollback go through that
        /// property, which refers to the same object as dbTran.
        /// </summary>
        public bool UpdateProject(ABKData.VAPRRow prjRow) {
            // this is a fake update method, we add the new values directly into the database
            if (prjRow == null) return false;
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.VAPRTableAdapter.Transaction = _ABKAdapters.VAPRTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    _ABKAdapters.VAPRTableAdapter.Update(prjRow);
                    _ABKAdapters.VAPRTableAdapter.Transaction.Commit();
                } catch (Exception ex) {
                    _ABKAdapters.VAPRTableAdapter.Transaction.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Save Project Row", true);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes only the VAPR row for the pair. Rows in VAPRKW, KEVERSION and the K* element
        /// tables that share PROJNR and AVANR are not touched here. Deleting no row is not an error
        /// and returns true.
        /// </summary>
        public bool DeleteProject(string prjNumber, string avaNumber) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.VAPRTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.VAPRTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM VAPR WHERE PROJNR=? AND AVANR=?", prjNumber, avaNumber);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete Project Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies the VAPR rows matching prjNumber and avaNumber under newPrjNumber and
        /// newAvaNumber. SELECT INTO makes temp_table a new table holding the matches, the two
        /// UPDATEs rewrite every row in it, and the INSERT appends them to VAPR before the scratch
        /// table is dropped. Only VAPR is copied; the project's detail, version and element rows
        /// are left to their own duplicate methods.
        /// </summary>
        public bool DuplicateProject(string prjNumber, string avaNumber, string newPrjNumber, string newAvaNumber) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.VAPRTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.VAPRTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    // SELECT INTO fails if a table named temp_table already exists, and the whole
                    // method then rolls back and returns false. With no matching row the scratch
                    // table is simply empty, and the method still returns true.
                    SetCommand(cmd, "SELECT * INTO temp_table FROM VAPR WHERE PROJNR=? AND AVANR=?", prjNumber, avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET PROJNR=?", newPrjNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET AVANR=?", newAvaNumber);
                    cmd.ExecuteNonQuery();
                    // INSERT with SELECT * needs temp_table's columns to match VAPR's, which holds
                    // here because SELECT INTO copied VAPR's own columns. A duplicate key on the
                    // new values makes this step throw.
                    SetCommand(cmd, "INSERT INTO VAPR SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete Project Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies one project's rows from seven tables, together with the whole version table, into
        /// another file. A .qcp target is first created from the bundled empty.mdb. The target is
        /// then addressed through Jet's bracketed external-database syntax so that each SELECT INTO
        /// creates the table there.
        /// </summary>
        public bool ExportProject(string prjNumber, string avaNumber, string fileName) {
            // this function is only ok if file is .qcp or .xls
            if (System.IO.Path.GetExtension(fileName).ToLower() == ".qcp") {
                string empty = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase) + @"\Resources\empty.mdb";
                if (empty.ToLower().StartsWith("file")) { // workaround to make drive letter visible to OLEDB provider
                    empty = new Uri(empty).LocalPath;
                }
                // File.Copy runs before the try and without overwrite, so an existing target file
                // throws out of ExportProject rather than returning false.
                File.Copy(empty, fileName);
            }
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.VAPRTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                // This comparison is case-sensitive, unlike the .qcp test above, so only a
                // lower-case .xls takes the Excel branch.
                if (System.IO.Path.GetExtension(fileName) == ".xls") {
                    // Jet's external-database prefix: [Excel 8.0;HDR=YES;DATABASE=path] addresses
                    // a workbook whose first row holds the column names, and [;database=path]
                    // addresses another Jet file. The prefix is placed before each table name in
                    // the SQL below.
                    fileName = string.Format("[Excel 8.0;HDR=YES;DATABASE={0}]", fileName);
                } else {
                    fileName = string.Format("[;database={0}]", fileName);
                }

                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.VAPRTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    // SELECT INTO creates each table in the target, so the target must not already
                    // contain a table with that name. The project's rows are copied from VAPR,
                    // VAPRKW, KEVERSION, KELEMENTE, KELEPOS, KELETB and KELETBBILD in that order,
                    // all inside one transaction on the shared connection.
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.VAPR FROM VAPR WHERE PROJNR=? AND AVANR=?", fileName), prjNumber, avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.VAPRKW FROM VAPRKW WHERE PROJNR=? AND AVANR=?", fileName), prjNumber, avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.KEVERSION FROM KEVERSION WHERE PROJNR=? AND AVANR=?", fileName), prjNumber, avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.KELEMENTE FROM KELEMENTE WHERE PROJNR=? AND AVANR=?", fileName), prjNumber, avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.KELEPOS FROM KELEPOS WHERE PROJNR=? AND AVANR=?", fileName), prjNumber, avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.KELETB FROM KELETB WHERE PROJNR=? AND AVANR=?", fileName), prjNumber, avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.KELETBBILD FROM KELETBBILD WHERE PROJNR=? AND AVANR=?", fileName), prjNumber, avaNumber);
                    cmd.ExecuteNonQuery();
                    // The whole VERSION_ABKVA table is exported unfiltered, so ImportProject can
                    // later read the schema version of the file that was exported.
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.VERSION_ABKVA FROM VERSION_ABKVA", fileName));
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Export Project", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Loads every row of the seven project tables in fileName under prjNumber and avaNumber,
        /// using the same copy, rekey, insert and drop sequence for each table. It reports through
        /// importVersion the schema version stored in the file, when one can be read.
        /// </summary>
        public bool ImportProject(string prjNumber, string avaNumber, string fileName, out Version importVersion) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.VAPRTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                bool haveDBVersion = false;
                importVersion = new Version(0, 0, 0, 0);
                if (System.IO.Path.GetExtension(fileName) == ".xls") {
                    fileName = string.Format("[Excel 8.0;HDR=YES;DATABASE={0}]", fileName);
                } else {
                    // A file containing an ELEKAT table is rejected. This separates catalogue
                    // exports (ExportCatalogue writes ELEKAT) from project exports (ExportProject
                    // does not). The check opens the file with an empty password, and a file it
                    // cannot read also counts as having no ELEKAT, so such a file passes here and
                    // fails later at the first SELECT INTO.
                    if (TableExistsInMDBFile(fileName, "ELEKAT")) return false; // not a valid QC Project, return
                    haveDBVersion = TableExistsInMDBFile(fileName, "VERSION_ABKVA");
                    fileName = string.Format("[;database={0}]", fileName);
                }

                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.VAPRTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    // Every row of the file's VAPR is taken, whatever its PROJNR and AVANR, and
                    // all of them are rekeyed to prjNumber and avaNumber, so a file holding rows
                    // of several projects ends up under one key. The same five steps repeat for
                    // each of the seven tables, each with its own temp_ table name.
                    SetCommand(cmd, string.Format("SELECT * INTO temp_vapr FROM {0}.VAPR", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_vapr SET PROJNR=?", prjNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_vapr SET AVANR=?", avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO VAPR SELECT * FROM temp_vapr");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_vapr");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_vaprkw FROM {0}.VAPRKW", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_vaprkw SET PROJNR=?", prjNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_vaprkw SET AVANR=?", avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO VAPRKW SELECT * FROM temp_vaprkw");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_vaprkw");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_keversion FROM {0}.KEVERSION", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_keversion SET PROJNR=?", prjNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_keversion SET AVANR=?", avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO KEVERSION SELECT * FROM temp_keversion");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_keversion");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_kelemente FROM {0}.KELEMENTE", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_kelemente SET PROJNR=?", prjNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_kelemente SET AVANR=?", avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO KELEMENTE SELECT * FROM temp_kelemente");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_kelemente");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_kelepos FROM {0}.KELEPOS", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_kelepos SET PROJNR=?", prjNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_kelepos SET AVANR=?", avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO KELEPOS SELECT * FROM temp_kelepos");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_kelepos");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_keletb FROM {0}.KELETB", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_keletb SET PROJNR=?", prjNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_keletb SET AVANR=?", avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO KELETB SELECT * FROM temp_keletb");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_keletb");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_keletbbild FROM {0}.KELETBBILD", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_keletbbild SET PROJNR=?", prjNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_keletbbild SET AVANR=?", avaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO KELETBBILD SELECT * FROM temp_keletbbild");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_keletbbild");
                    cmd.ExecuteNonQuery();

                    // Only Jet files checked above can set haveDBVersion. TOP 1 takes whichever
                    // row Jet returns first. A NULL or missing value makes
                    // ExecuteScalar().ToString() or the Version parse throw, and the inner catch
                    // swallows that so the import still commits.
                    if (haveDBVersion) {
                        SetCommand(cmd, string.Format("SELECT TOP 1 VERSION FROM {0}.VERSION_ABKVA", fileName));
                        try {
                            importVersion = new Version(cmd.ExecuteScalar().ToString());
                        } catch {
                            ; // ignore no version, use standard
                        }
                    }

                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Import Project", true);
                    return false;
                }
            }
        }

        public ABKDataTableAdapters.VAPRKWTableAdapter ProjectDetailTableAdapter { get { return _ABKAdapters.VAPRKWTableAdapter; } }

        /// <summary>
        /// Inserts a VAPRKW row keyed by PROJNR, AVANR, ART and KWID; the other columns get their
        /// defaults. A duplicate key returns false after rollback.
        /// </summary>
        public bool AddProjectDetail(string prjNumber, string avaNumber, string art, string id) {
            // this is a fake add method, we add the new values directly into the database
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.VAPRKWTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.VAPRKWTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO VAPRKW (PROJNR, AVANR, ART, KWID) VALUES (?, ?, ?, ?)", prjNumber, avaNumber, art, id);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add ProjectDetail Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies the VAPRKW rows with the four given keys and rewrites PROJNR, AVANR and KWID to
        /// the new values. ART is kept unchanged, so it cannot be altered through this method.
        /// </summary>
        public bool DuplicateProjectDetail(string prjNumber, string avaNumber, string art, string id, string newPrjNumber, string newAvaNumber, string newId) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.VAPRKWTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.VAPRKWTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM VAPRKW WHERE PROJNR=? AND AVANR=? AND ART=? AND KWID=?", prjNumber, avaNumber, art, id);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET PROJNR=?", newPrjNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET AVANR=?", newAvaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET KWID=?", newId);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO VAPRKW SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate ProjectDetail Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes by the row's four key fields and ignores its RowState; the in-memory row is left
        /// as it is. A null row throws inside the try and returns false after the rollback.
        /// </summary>
        public bool DeleteProjectDetail(ABKData.VAPRKWRow prjDetailRow) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.VAPRKWTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.VAPRKWTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM VAPRKW WHERE PROJNR=? AND AVANR=? AND ART=? AND KWID=?", prjDetailRow.PROJNR, prjDetailRow.AVANR, prjDetailRow.ART, prjDetailRow.KWID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete ProjectDetail Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Removes, in one statement, every VAPRKW row of the project that has the given ART,
        /// whatever its KWID.
        /// </summary>
        public bool DeleteProjectDetailsByType(string prjNumber, string avaNumber, string art) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.VAPRKWTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.VAPRKWTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM VAPRKW WHERE PROJNR=? AND AVANR=? AND ART=?", prjNumber, avaNumber, art);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete ProjectDetail Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Same pattern as UpdateProject, applied to VAPRKW: the adapter's Transaction is set in
        /// the using header so Update runs inside it, and a null row returns false before any
        /// transaction starts.
        /// </summary>
        public bool UpdateProjectDetail(ABKData.VAPRKWRow prjDetailRow) {
            if (prjDetailRow == null) return false;
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.VAPRKWTableAdapter.Transaction = _ABKAdapters.VAPRKWTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    _ABKAdapters.VAPRKWTableAdapter.Update(prjDetailRow);
                    _ABKAdapters.VAPRKWTableAdapter.Transaction.Commit();
                } catch (Exception ex) {
                    _ABKAdapters.VAPRKWTableAdapter.Transaction.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Save ProjectDetail Row", true);
                    return false;
                }
            }
            return true;
        }

        public ABKDataTableAdapters.KEVERSIONTableAdapter ProjectVersionTableAdapter { get { return _ABKAdapters.KEVERSIONTableAdapter; } }

        /// <summary>
        /// Inserts a KEVERSION row. The version argument is stored in the KEVERSION column as
        /// given, without parsing.
        /// </summary>
        public bool AddProjectVersion(string prjNumber, string avaNumber, string version) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KEVERSIONTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KEVERSIONTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO KEVERSION (PROJNR, AVANR, KEVERSION) VALUES (?, ?, ?)", prjNumber, avaNumber, version);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add ProjectVersion Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies the KEVERSION row with the given key under the new project, AVA number and
        /// version key. Only that row is copied; KELEMENTE and the other K* tables are left to
        /// their own duplicate methods.
        /// </summary>
        public bool DuplicateProjectVersion(string prjNumber, string avaNumber, string id, string newPrjNumber, string newAvaNumber, string newId) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KEVERSIONTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KEVERSIONTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM KEVERSION WHERE PROJNR=? AND AVANR=? AND KEVERSION=?", prjNumber, avaNumber, id);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET PROJNR=?", newPrjNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET AVANR=?", newAvaNumber);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET KEVERSION=?", newId);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO KEVERSION SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate ProjectVersion Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes just the KEVERSION row; element, position, description and image rows that carry
        /// the same three key values remain.
        /// </summary>
        public bool DeleteProjectVersion(ABKData.KEVERSIONRow versionRow) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KEVERSIONTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KEVERSIONTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM KEVERSION WHERE PROJNR=? AND AVANR=? AND KEVERSION=?", versionRow.PROJNR, versionRow.AVANR, versionRow.KEVERSION);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete ProjectVersion Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Same transaction pattern as UpdateProject, applied to KEVERSION.
        /// </summary>
        public bool UpdateProjectVersion(ABKData.KEVERSIONRow prjVersionRow) {
            if (prjVersionRow == null) return false;
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KEVERSIONTableAdapter.Transaction = _ABKAdapters.KEVERSIONTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    _ABKAdapters.KEVERSIONTableAdapter.Update(prjVersionRow);
                    _ABKAdapters.KEVERSIONTableAdapter.Transaction.Commit();
                } catch (Exception ex) {
                    _ABKAdapters.KEVERSIONTableAdapter.Transaction.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Save ProjectVersion Row", true);
                    return false;
                }
            }
            return true;
        }

        public ABKDataTableAdapters.KELEMENTETableAdapter ProjectElementTableAdapter { get { return _ABKAdapters.KELEMENTETableAdapter; } }

        /// <summary>
        /// Inserts a KELEMENTE row. ELE_ID is passed as a double, so IDs are matched as numbers,
        /// and 3 and 3.0 are the same key.
        /// </summary>
        public bool AddProjectElement(string prjNumber, string avaNumber, string version, string eleTyp, double eleID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELEMENTETableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELEMENTETableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO KELEMENTE (PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID) VALUES (?, ?, ?, ?, ?)", prjNumber, avaNumber, version, eleTyp, eleID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add ProjectElement Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies the KELEMENTE row with the given keys under ELE_ID newEleID. Each optional new
        /// key that is null keeps the source value, so with only newEleID given the copy lands in
        /// the same project, AVA number and version. ELE_TYP is never changed here.
        /// </summary>
        public bool DuplicateProjectElement(string prjNumber, string avaNumber, string version, string eleTyp, double eleID, double newEleID, string newPrjNumber = null, string newAvaNumber = null, string newVersion = null) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELEMENTETableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELEMENTETableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM KELEMENTE WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=? AND ELE_ID=?", prjNumber, avaNumber, version, eleTyp, eleID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", newEleID);
                    cmd.ExecuteNonQuery();
                    if (newPrjNumber != null) {
                        SetCommand(cmd, "UPDATE temp_table SET PROJNR=?", newPrjNumber);
                        cmd.ExecuteNonQuery();
                    }
                    if (newAvaNumber != null) {
                        SetCommand(cmd, "UPDATE temp_table SET AVANR=?", newAvaNumber);
                        cmd.ExecuteNonQuery();
                    }
                    if (newVersion != null) {
                        SetCommand(cmd, "UPDATE temp_table SET KEVERSION=?", newVersion);
                        cmd.ExecuteNonQuery();
                    }
                    SetCommand(cmd, "INSERT INTO KELEMENTE SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add ProjectElement Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes only the KELEMENTE row; positions, descriptions and images with the same keys
        /// stay until they are deleted separately.
        /// </summary>
        public bool DeleteProjectElement(string prjNumber, string avaNumber, string version, string eleTyp, double eleID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELEMENTETableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELEMENTETableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM KELEMENTE WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=? AND ELE_ID=?", prjNumber, avaNumber, version, eleTyp, eleID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete ProjectElement Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Same transaction pattern as UpdateProject, applied to KELEMENTE.
        /// </summary>
        public bool UpdateProjectElement(ABKData.KELEMENTERow eleRow) {
            if (eleRow == null) return false;
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELEMENTETableAdapter.Transaction = _ABKAdapters.KELEMENTETableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    _ABKAdapters.KELEMENTETableAdapter.Update(eleRow);
                    _ABKAdapters.KELEMENTETableAdapter.Transaction.Commit();
                } catch (Exception ex) {
                    _ABKAdapters.KELEMENTETableAdapter.Transaction.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Save ProjectElement Row", true);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the highest ELE_ID for the project, version and type; for example IDs 1, 2 and 5
        /// give 5. With no rows MAX yields DBNull, the cast throws and 0 is returned. Any other
        /// error, such as a column type other than double, also returns 0. The command runs without
        /// a transaction.
        /// </summary>
        public double GetLastProjectElementID(string prjNumber, string avaNumber, string version, string eleTyp) {
            System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELEMENTETableAdapter.Connection.CreateCommand();
            SetCommand(cmd, "SELECT MAX(ELE_ID) FROM KELEMENTE WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=?", prjNumber, avaNumber, version, eleTyp);
            try {
                return (double)cmd.ExecuteScalar();
            } catch {
                return 0;
            }
        }

        /// <summary>
        /// Jet returns COUNT(*) as a 32-bit integer, hence the int cast. Unlike the Get... methods
        /// there is no try here, so a database error reaches the caller.
        /// </summary>
        public bool ProjectElementExists(string prjNumber, string avaNumber, string version, string eleTyp, double eleID) {
            System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELEMENTETableAdapter.Connection.CreateCommand();
            SetCommand(cmd, "SELECT COUNT(*) FROM KELEMENTE WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=? AND ELE_ID=?", prjNumber, avaNumber, version, eleTyp, eleID);
            return (int)cmd.ExecuteScalar() > 0;
        }

        public ABKDataTableAdapters.KELEPOSTableAdapter ProjectElementPositionTableAdapter { get { return _ABKAdapters.KELEPOSTableAdapter; } }

        /// <summary>
        /// Inserts a KELEPOS row; POS_RECID is supplied by the caller, and
        /// GetLastProjectElementPositionRecID gives the current maximum for an element.
        /// </summary>
        public bool AddProjectElementPosition(string prjNumber, string avaNumber, string version, string eleTyp, double eleID, double recID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELEPOSTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELEPOSTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO KELEPOS (PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID, POS_RECID) VALUES (?, ?, ?, ?, ?, ?)", prjNumber, avaNumber, version, eleTyp, eleID, recID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add ProjectElementPosition Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies the KELEPOS row with the given keys under POS_RECID newRecID. Optionally it
        /// rewrites the project, AVA number, version, type and element ID, and with
        /// deleteBeforeDuplicate it first removes the row already at the target key.
        /// </summary>
        public bool DuplicateProjectElementPosition(string prjNumber, string avaNumber, string version, string eleTyp, double eleID, double recID, double newRecID, string newPrjNumber = null, string newAvaNumber = null, string newVersion = null, string newEleTyp = null, double newEleID = -1, bool deleteBeforeDuplicate = false) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELEPOSTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELEPOSTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    if (deleteBeforeDuplicate) {
                        // The target key is built from the new* arguments exactly as passed. A
                        // null key becomes an empty string through SetCommand, and newEleID -1
                        // stays -1, so callers using this flag must supply every new* value for
                        // the delete to hit the intended row.
                        SetCommand(cmd, "DELETE FROM KELEPOS WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=? AND ELE_ID=? AND POS_RECID=?", newPrjNumber, newAvaNumber, newVersion, newEleTyp, newEleID, newRecID);
                        cmd.ExecuteNonQuery();
                    }
                    SetCommand(cmd, "SELECT * INTO temp_table FROM KELEPOS WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=? AND ELE_ID=? AND POS_RECID=?", prjNumber, avaNumber, version, eleTyp, eleID, recID);
                    cmd.ExecuteNonQuery();
                    // POS_RECID is always rewritten; each other key is rewritten only when a new
                    // value is given.
                    SetCommand(cmd, "UPDATE temp_table SET POS_RECID=?", newRecID);
                    cmd.ExecuteNonQuery();
                    if (newPrjNumber != null) {
                        SetCommand(cmd, "UPDATE temp_table SET PROJNR=?", newPrjNumber);
                        cmd.ExecuteNonQuery();
                    }
                    if (newAvaNumber != null) {
                        SetCommand(cmd, "UPDATE temp_table SET AVANR=?", newAvaNumber);
                        cmd.ExecuteNonQuery();
                    }
                    if (newVersion != null) {
                        SetCommand(cmd, "UPDATE temp_table SET KEVERSION=?", newVersion);
                        cmd.ExecuteNonQuery();
                    }
                    if (newEleTyp != null) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_TYP=?", newEleTyp);
                        cmd.ExecuteNonQuery();
                    }
                    // -1 is the keep marker for the numeric ID, so any value of 0 or more replaces
                    // ELE_ID.
                    if (newEleID >= 0) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", newEleID);
                        cmd.ExecuteNonQuery();
                    }
                    SetCommand(cmd, "INSERT INTO KELEPOS SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate ProjectElementPosition Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes from KELEPOS using the KELEMENTE adapter's connection. Both adapters hold OleDB,
        /// so the result is the same as going through the KELEPOS adapter.
        /// </summary>
        public bool DeleteProjectElementPosition(string prjNumber, string avaNumber, string version, string eleTyp, double eleID, double recID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELEMENTETableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELEMENTETableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM KELEPOS WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=? AND ELE_ID=? AND POS_RECID=?", prjNumber, avaNumber, version, eleTyp, eleID, recID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete ProjectElementPosition Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Same transaction pattern as UpdateProject, applied to KELEPOS.
        /// </summary>
        public bool UpdateProjectElementPosition(ABKData.KELEPOSRow elePosRow) {
            if (elePosRow == null) return false;
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELEPOSTableAdapter.Transaction = _ABKAdapters.KELEPOSTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    _ABKAdapters.KELEPOSTableAdapter.Update(elePosRow);
                    _ABKAdapters.KELEPOSTableAdapter.Transaction.Commit();
                } catch (Exception ex) {
                    _ABKAdapters.KELEPOSTableAdapter.Transaction.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Save ProjectElementPosition Row", true);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Highest POS_RECID of one project element, or 0 when the element has no positions or the
        /// query fails. For example, positions 10, 20 and 30 give 30.
        /// </summary>
        public double GetLastProjectElementPositionRecID(string prjNumber, string avaNumber, string version, string eleTyp, double eleID) {
            System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELEMENTETableAdapter.Connection.CreateCommand();
            SetCommand(cmd, "SELECT MAX(POS_RECID) FROM KELEPOS WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=? AND ELE_ID=?", prjNumber, avaNumber, version, eleTyp, eleID);
            try {
                return (double)cmd.ExecuteScalar();
            } catch {
                return 0;
            }
        }

        public ABKDataTableAdapters.ELEKATTableAdapter RootElementCatalogueTableAdapter { get { return _ABKAdapters.ELEKATTableAdapter; } }

        /// <summary>
        /// Inserts an ELEKAT row holding only ELEKAT_ID; a duplicate ID or any other error returns
        /// false after rollback.
        /// </summary>
        public bool AddRootElementCatalogue(string catID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEKATTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEKATTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO ELEKAT (ELEKAT_ID) VALUES (?)", catID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add _RootElementCatalogue Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes only the ELEKAT row; elements, positions, descriptions, images and hierarchy
        /// rows with this ELEKAT_ID remain.
        /// </summary>
        public bool DeleteRootElementCatalogue(string catID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEKATTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEKATTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM ELEKAT WHERE ELEKAT_ID=?", catID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete _RootElementCatalogue Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies one catalogue into another file: its project-side rows from VAPR, KEVERSION and
        /// VAPRKW, then its rows from the seven ELE* tables, and finally the whole version table. A
        /// .qcs target is first created from the bundled empty.mdb.
        /// </summary>
        public bool ExportCatalogue(string catID, string fileName) {
            // this function is only ok if file is .xls or .mdb
            if (System.IO.Path.GetExtension(fileName).ToLower() == ".qcs") {
                string empty = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase) + @"\Resources\empty.mdb";
                if (empty.ToLower().StartsWith("file")) { // workaround to make drive letter visible to OLEDB provider
                    empty = new Uri(empty).LocalPath;
                }
                File.Copy(empty, fileName);
            }
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEKATTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                if (System.IO.Path.GetExtension(fileName) == ".xls") {
                    fileName = string.Format("[Excel 8.0;HDR=YES;DATABASE={0}]", fileName);
                } else {
                    fileName = string.Format("[;database={0}]", fileName);
                }

                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEKATTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    // In this SQL, AVANR="" is Jet's double-quoted empty-string literal, which is
                    // also the value ImportCatalogue writes back into AVANR.
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.VAPR FROM VAPR WHERE PROJNR=? AND AVANR=\"\"", fileName), catID); // empty avanr => default catalogue
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.KEVERSION FROM KEVERSION WHERE PROJNR=? AND AVANR=\"\"", fileName), catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.VAPRKW FROM VAPRKW WHERE PROJNR=? AND AVANR=\"\"", fileName), catID);
                    cmd.ExecuteNonQuery();
                    // Writing ELEKAT into the target is what later makes ImportProject refuse this
                    // file and ImportCatalogue accept it.
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.ELEKAT FROM ELEKAT WHERE ELEKAT_ID=?", fileName), catID);
                    cmd.ExecuteNonQuery();
                    // Catalogue tables are filtered by ELEKAT_ID alone. ELEPOS, ELEFEIN, ELEHIER,
                    // ELETB and ELETBBILD follow the same pattern as ELEMENTE.
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.ELEMENTE FROM ELEMENTE WHERE ELEKAT_ID=?", fileName), catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.ELEPOS FROM ELEPOS WHERE ELEKAT_ID=?", fileName), catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.ELEFEIN FROM ELEFEIN WHERE ELEKAT_ID=?", fileName), catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.ELEHIER FROM ELEHIER WHERE ELEKAT_ID=?", fileName), catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.ELETB FROM ELETB WHERE ELEKAT_ID=?", fileName), catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.ELETBBILD FROM ELETBBILD WHERE ELEKAT_ID=?", fileName), catID);
                    cmd.ExecuteNonQuery();
                    // As in ExportProject, the whole version table is exported so ImportCatalogue
                    // can read it.
                    SetCommand(cmd, string.Format("SELECT * INTO {0}.VERSION_ABKVA FROM VERSION_ABKVA", fileName));
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Export Catalogue", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Loads every row of the file's catalogue and project-side tables into this database under
        /// catID. VAPR, VAPRKW and KEVERSION get PROJNR catID and an empty AVANR, and the seven
        /// ELE* tables get ELEKAT_ID catID. All statements share one transaction, so a failure at
        /// any step rolls back all of the imported rows. RootElementTable is not reloaded here.
        /// </summary>
        public bool ImportCatalogue(string catID, string fileName, out Version importVersion, string newCatName = null) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEKATTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                bool haveDBVersion = false;
                importVersion = new Version(0, 0, 0, 0);
                if (System.IO.Path.GetExtension(fileName) == ".xls") {
                    fileName = string.Format("[Excel 8.0;HDR=YES;DATABASE={0}]", fileName);
                } else { // qcs or mdb file
                    // Jet files without an ELEKAT table, or that cannot be opened with an empty
                    // password, are refused before any statement runs. Excel files skip this
                    // check.
                    if (!TableExistsInMDBFile(fileName, "ELEKAT")) return false;
                    haveDBVersion = TableExistsInMDBFile(fileName, "VERSION_ABKVA");
                    fileName = string.Format("[;database={0}]", fileName);
                }

                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEKATTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, string.Format("SELECT * INTO temp_vapr FROM {0}.VAPR", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_vapr SET PROJNR=?", catID);
                    cmd.ExecuteNonQuery();
                    // The empty string is passed as a parameter value rather than NULL, matching
                    // the AVANR filter used in ExportCatalogue.
                    SetCommand(cmd, "UPDATE temp_vapr SET AVANR=?", "");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO VAPR SELECT * FROM temp_vapr");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_vapr");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_vaprkw FROM {0}.VAPRKW", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_vaprkw SET PROJNR=?", catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_vaprkw SET AVANR=?", "");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO VAPRKW SELECT * FROM temp_vaprkw");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_vaprkw");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_keversion FROM {0}.KEVERSION", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_keversion SET PROJNR=?", catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_keversion SET AVANR=?", "");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO KEVERSION SELECT * FROM temp_keversion");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_keversion");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_elekat FROM {0}.ELEKAT", fileName));
                    cmd.ExecuteNonQuery();
                    // All rows of the file's ELEKAT are rekeyed to catID, so a file holding more
                    // than one catalogue gives several ELEKAT rows with the same ID, and the
                    // INSERT below fails if that key must be unique.
                    SetCommand(cmd, "UPDATE temp_elekat SET ELEKAT_ID=?", catID);
                    cmd.ExecuteNonQuery();
                    if (newCatName != null) {
                        // The WHERE clause matches every row at this point, because ELEKAT_ID was
                        // just set to catID for all of them.
                        SetCommand(cmd, "UPDATE temp_elekat SET ELEKAT_KURZ=? WHERE ELEKAT_ID=?", newCatName, catID);
                        cmd.ExecuteNonQuery();
                    }
                    SetCommand(cmd, "INSERT INTO ELEKAT SELECT * FROM temp_elekat");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_elekat");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_elemente FROM {0}.ELEMENTE", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_elemente SET ELEKAT_ID=?", catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO ELEMENTE SELECT * FROM temp_elemente");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_elemente");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_elepos FROM {0}.ELEPOS", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_elepos SET ELEKAT_ID=?", catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO ELEPOS SELECT * FROM temp_elepos");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_elepos");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_elehier FROM {0}.ELEHIER", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_elehier SET ELEKAT_ID=?", catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO ELEHIER SELECT * FROM temp_elehier");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_elehier");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_elefein FROM {0}.ELEFEIN", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_elefein SET ELEKAT_ID=?", catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO ELEFEIN SELECT * FROM temp_elefein");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_elefein");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_eletb FROM {0}.ELETB", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_eletb SET ELEKAT_ID=?", catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO ELETB SELECT * FROM temp_eletb");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_eletb");
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, string.Format("SELECT * INTO temp_eletbbild FROM {0}.ELETBBILD", fileName));
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_eletbbild SET ELEKAT_ID=?", catID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO ELETBBILD SELECT * FROM temp_eletbbild");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_eletbbild");
                    cmd.ExecuteNonQuery();

                    if (haveDBVersion) { // Now get and save the Database version
                        SetCommand(cmd, string.Format("SELECT TOP 1 VERSION FROM {0}.VERSION_ABKVA", fileName));
                        try {
                            importVersion = new Version(cmd.ExecuteScalar().ToString());
                        } catch {
                            ; // ignore no version, use standard
                        }
                    }

                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Import Catalogue", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Filled from the database on first access and then returned unchanged. Only
        /// AddRootElement, DuplicateRootElement and DeleteRootElement replace it, so changes made
        /// through RootElementTableAdapter, ImportCatalogue or other code stay invisible here until
        /// one of those three runs.
        /// </summary>
        public ABKData.ELEMENTEDataTable RootElementTable {
            get {
                if (_RootElementTable == null) {
                    _RootElementTable = _ABKAdapters.ELEMENTETableAdapter.GetData();
                }
                return _RootElementTable;
            }
        }

        public ABKDataTableAdapters.ELEMENTETableAdapter RootElementTableAdapter { get { return _ABKAdapters.ELEMENTETableAdapter; } }

        /// <summary>
        /// Inserts an ELEMENTE row and reloads RootElementTable after the commit, so the cache
        /// includes the new row. On failure it rolls back, logs, closes and reopens the shared
        /// connection, and calls itself once more with retryIfLocked false. There are therefore at
        /// most two attempts, and the second attempt's result is returned.
        /// </summary>
        public bool AddRootElement(string catalogueID, string eleTyp, double eleID, bool retryIfLocked = true) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEMENTETableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEMENTETableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO ELEMENTE (ELEKAT_ID, ELE_TYP, ELE_ID) VALUES (?, ?, ?)", catalogueID, eleTyp, eleID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    _RootElementTable = _ABKAdapters.ELEMENTETableAdapter.GetData();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add RootElement Row", true);
                    if (retryIfLocked) {
                        // Closing OleDB here affects every adapter, because all of them share it;
                        // it is reopened on the next line before the retry.
                        _ABKAdapters.ELEMENTETableAdapter.Connection.Close();
                        _ABKAdapters.ELEMENTETableAdapter.Connection.Open();
                        return AddRootElement(catalogueID, eleTyp, eleID, false);
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies the ELEMENTE row with the given keys under newEleID and, if newCatID is given,
        /// into that catalogue, then reloads RootElementTable. The element's positions,
        /// descriptions and images are not copied here.
        /// </summary>
        public bool DuplicateRootElement(string catID, string eleTyp, double eleID, double newEleID, string newCatID = null) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEMENTETableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEMENTETableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM ELEMENTE WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=?", catID, eleTyp, eleID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", newEleID);
                    cmd.ExecuteNonQuery();
                    if (newCatID != null) {
                        SetCommand(cmd, "UPDATE temp_table SET ELEKAT_ID=?", newCatID);
                        cmd.ExecuteNonQuery();
                    }
                    SetCommand(cmd, "INSERT INTO ELEMENTE SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    _RootElementTable = _ABKAdapters.ELEMENTETableAdapter.GetData();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate RootElement Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Turns a catalogue element row into a project element row in KELEMENTE under newEleID,
        /// with the given project, AVA number and version. The row is reshaped in the scratch table
        /// before being inserted, and the ELEMENTE row itself is left unchanged.
        /// </summary>
        public bool DuplicateRootElementIntoProject(string catID, string eleTyp, double eleID, string prjNr, string avaNr, string version, double newEleID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEMENTETableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEMENTETableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM ELEMENTE WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=?", catID, eleTyp, eleID);
                    cmd.ExecuteNonQuery();
                    // ELEKAT_ID and ELE_USED exist only on catalogue rows, so they are dropped
                    // before the row is shaped for KELEMENTE. PROJNR, AVANR and KEVERSION are then
                    // added as Text columns at the end of temp_table.
                    SetCommand(cmd, "ALTER TABLE temp_table DROP COLUMN ELEKAT_ID");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table DROP COLUMN ELE_USED");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table ADD PROJNR Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET PROJNR=?", prjNr);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table ADD AVANR Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET AVANR=?", avaNr);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", newEleID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table ADD KEVERSION Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET KEVERSION=?", version);
                    cmd.ExecuteNonQuery();
                    // INSERT with SELECT * needs the reshaped temp_table columns to correspond to
                    // KELEMENTE's columns, so a schema change on either table has to keep them in
                    // step.
                    SetCommand(cmd, "INSERT INTO KELEMENTE SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate RootElement Row into Project", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Removes the ELEMENTE row and reloads RootElementTable; the element's ELEPOS, ELETB and
        /// ELETBBILD rows are not deleted here.
        /// </summary>
        public bool DeleteRootElement(string catID, string eleTyp, double eleID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEMENTETableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEMENTETableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM ELEMENTE WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=?", catID, eleTyp, eleID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    _RootElementTable = _ABKAdapters.ELEMENTETableAdapter.GetData();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete RootElement Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Highest ELE_ID of the given type in one catalogue, or 0 when there is none or the query
        /// fails.
        /// </summary>
        public double GetLastRootElementID(string catalogueID, string eleTyp) {
            System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEMENTETableAdapter.Connection.CreateCommand();
            SetCommand(cmd, "SELECT MAX(ELE_ID) FROM ELEMENTE WHERE ELEKAT_ID=? AND ELE_TYP=?", catalogueID, eleTyp);
            try {
                return (double)cmd.ExecuteScalar();
            } catch {
                return 0;
            }
        }

        public ABKDataTableAdapters.ELEPOSTableAdapter RootElementPositionTableAdapter { get { return _ABKAdapters.ELEPOSTableAdapter; } }

        /// <summary>
        /// Inserts an ELEPOS row for a catalogue element, with POS_RECID supplied by the caller.
        /// </summary>
        public bool AddRootElementPosition(string catalogueID, string eleTyp, double eleID, double recID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEPOSTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEPOSTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO ELEPOS (ELEKAT_ID, ELE_TYP, ELE_ID, POS_RECID) VALUES (?, ?, ?, ?)", catalogueID, eleTyp, eleID, recID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add RootElementPosition Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Highest POS_RECID of one catalogue element, or 0 when it has no positions or the query
        /// fails.
        /// </summary>
        public double GetMaxRootElementPositionRecID(string eleCatID, string eleTyp, double eleID) {
            System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEPOSTableAdapter.Connection.CreateCommand();
            SetCommand(cmd, "SELECT MAX(POS_RECID) FROM ELEPOS WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=?", eleCatID, eleTyp, eleID);
            try {
                return (double)cmd.ExecuteScalar();
            } catch {
                return 0;
            }
        }

        /// <summary>
        /// Same flow as DuplicateProjectElementPosition, on catalogue keys. With
        /// deleteBeforeDuplicate, the target row built from the new* arguments exactly as passed is
        /// deleted first, and only new values that are non-null, or 0 or more for the ID, are
        /// applied.
        /// </summary>
        public bool DuplicateRootElementPosition(string eleCatID, string eleTyp, double eleID, double recID, double newRecID, string newEleCatID = null, string newEleTyp = null, double neweleID = -1, bool deleteBeforeDuplicate = false) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEPOSTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEPOSTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    if (deleteBeforeDuplicate) {
                        SetCommand(cmd, "DELETE FROM ELEPOS WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=? AND POS_RECID=?", newEleCatID, newEleTyp, neweleID, newRecID);
                        cmd.ExecuteNonQuery();
                    }
                    SetCommand(cmd, "SELECT * INTO temp_table FROM ELEPOS WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=? AND POS_RECID=?", eleCatID, eleTyp, eleID, recID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET POS_RECID=?", newRecID);
                    cmd.ExecuteNonQuery();
                    if (newEleCatID != null) {
                        SetCommand(cmd, "UPDATE temp_table SET ELEKAT_ID=?", newEleCatID);
                        cmd.ExecuteNonQuery();
                    }
                    if (newEleTyp != null) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_TYP=?", newEleTyp);
                        cmd.ExecuteNonQuery();
                    }
                    if (neweleID >= 0) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", neweleID);
                        cmd.ExecuteNonQuery();
                    }
                    SetCommand(cmd, "INSERT INTO ELEPOS SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate RootElementPosition Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies one ELEPOS row into KELEPOS. ELEKAT_ID is dropped, ELE_ID and ELE_TYP are always
        /// set to the given project element's values, and PROJNR, AVANR and KEVERSION are appended
        /// as Text columns. Unlike DuplicateRootElementIntoProject no ELE_USED column is dropped,
        /// so ELEPOS without ELEKAT_ID plus the three added columns must correspond to KELEPOS.
        /// </summary>
        public bool DuplicateRootElementPositionIntoProject(string catID, string eleTyp, double eleID, double recID, string prjNr, string avaNr, string version, string newEleTyp, double newEleID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEPOSTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEPOSTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM ELEPOS WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=? AND POS_RECID=?", catID, eleTyp, eleID, recID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table DROP COLUMN ELEKAT_ID");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", newEleID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET ELE_TYP=?", newEleTyp);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table ADD PROJNR Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET PROJNR=?", prjNr);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table ADD AVANR Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET AVANR=?", avaNr);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table ADD KEVERSION Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET KEVERSION=?", version);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO KELEPOS SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate RootElementPosition Row Into Project", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes from ELEPOS using the ELEMENTE adapter's connection, which is the shared OleDB.
        /// </summary>
        public bool DeleteRootElementPosition(string catID, string eleTyp, double eleID, double recID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEMENTETableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEMENTETableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM ELEPOS WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=? AND POS_RECID=?", catID, eleTyp, eleID, recID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete RootElementPosition Row", true);
                    return false;
                }
            }
        }

        public ABKDataTableAdapters.ELEFEINTableAdapter RootElementDetailTableAdapter { get { return _ABKAdapters.ELEFEINTableAdapter; } }

        public ABKDataTableAdapters.ELEHIERTableAdapter RootElementHierarchyTableAdapter { get { return _ABKAdapters.ELEHIERTableAdapter; } }

        /// <summary>
        /// Inserts an ELEHIER row with just the catalogue and hierarchy ID.
        /// GetLastRootElementHierarchyID gives the current maximum for a catalogue.
        /// </summary>
        public bool AddRootElementHierarchy(string catalogueID, double hierID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELEHIERTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEHIERTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO ELEHIER (ELEKAT_ID, ELEHIER_ID) VALUES (?, ?)", catalogueID, hierID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add RootElementHIERARCHY Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Highest ELEHIER_ID in a catalogue, or 0 when the catalogue has no hierarchy rows or the
        /// query fails.
        /// </summary>
        public double GetLastRootElementHierarchyID(string catalogueID) {
            System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELEHIERTableAdapter.Connection.CreateCommand();
            SetCommand(cmd, "SELECT MAX(ELEHIER_ID) FROM ELEHIER WHERE ELEKAT_ID=?", catalogueID);
            try {
                return (double)cmd.ExecuteScalar();
            } catch {
                return 0;
            }
        }

        public ABKDataTableAdapters.ELETBTableAdapter RootElementDescriptionTableAdapter { get { return _ABKAdapters.ELETBTableAdapter; } }

        /// <summary>
        /// Inserts an ELETB row. On failure it rolls back, logs, closes and reopens the shared
        /// connection and retries once with repeatIfLocked false, so there are at most two
        /// attempts.
        /// </summary>
        public bool AddRootElementDescription(string catID, string eleTyp, double eleID, string descID, bool repeatIfLocked = true) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELETBTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELETBTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO ELETB (ELEKAT_ID, ELE_TYP, ELE_ID, TBNR) VALUES (?, ?, ?, ?)", catID, eleTyp, eleID, descID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add RootElementDescription Row", true);
                    if (repeatIfLocked) {
                        _ABKAdapters.ELETBTableAdapter.Connection.Close();
                        _ABKAdapters.ELETBTableAdapter.Connection.Open();
                        return AddRootElementDescription(catID, eleTyp, eleID, descID, false);
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies the ELETB row with the given keys under TBNR newDescID. ELEKAT_ID, ELE_TYP and
        /// ELE_ID are rewritten only when their new value is non-null, or 0 or more for the ID.
        /// </summary>
        public bool DuplicateRootElementDescription(string eleCatID, string eleTyp, double eleID, string descID, string newDescID, string newEleCatID = null, string newEleTyp = null, double neweleID = -1) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELETBTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELETBTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM ELETB WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=? AND TBNR=?", eleCatID, eleTyp, eleID, descID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET TBNR=?", newDescID);
                    cmd.ExecuteNonQuery();
                    if (newEleCatID != null) {
                        SetCommand(cmd, "UPDATE temp_table SET ELEKAT_ID=?", newEleCatID);
                        cmd.ExecuteNonQuery();
                    }
                    if (newEleTyp != null) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_TYP=?", newEleTyp);
                        cmd.ExecuteNonQuery();
                    }
                    if (neweleID >= 0) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", neweleID);
                        cmd.ExecuteNonQuery();
                    }
                    SetCommand(cmd, "INSERT INTO ELETB SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate RootElementDescription Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies an ELETB row into KELETB, dropping ELEKAT_ID, always setting ELE_ID and ELE_TYP,
        /// and appending the three project key columns; TBNR keeps its source value. The
        /// transaction is begun through the KELETB adapter, which shares OleDB with ELETB, and
        /// without an explicit isolation level.
        /// </summary>
        public bool DuplicateRootElementDescriptionIntoProject(string catID, string eleTyp, double eleID, string descID, string prjNr, string avaNr, string version, string newEleTyp, double newEleID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELETBTableAdapter.Connection.BeginTransaction()) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELETBTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM ELETB WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=? AND TBNR=?", catID, eleTyp, eleID, descID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table DROP COLUMN ELEKAT_ID");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", newEleID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET ELE_TYP=?", newEleTyp);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table ADD PROJNR Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET PROJNR=?", prjNr);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table ADD AVANR Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET AVANR=?", avaNr);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table ADD KEVERSION Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET KEVERSION=?", version);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO KELETB SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate RootElementDescription Row Into Project", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes only the ELETB row; images under the same description are left in ELETBBILD.
        /// </summary>
        public bool DeleteRootElementDescription(string catID, string eleTyp, double eleID, string descID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELETBTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELETBTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM ELETB WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=? AND TBNR=?", catID, eleTyp, eleID, descID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete RootElementDescription Row", true);
                    return false;
                }
            }
        }

        public ABKDataTableAdapters.ELETBBILDTableAdapter RootElementDescriptionImageTableAdapter { get { return _ABKAdapters.ELETBBILDTableAdapter; } }

        /// <summary>
        /// Inserts an ELETBBILD row, with the same single retry after closing and reopening the
        /// shared connection as AddRootElementDescription.
        /// </summary>
        public bool AddRootElementDescriptionImage(string catID, string eleTyp, double eleID, string descID, string imgID, bool repeatIfLocked = true) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELETBBILDTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELETBBILDTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO ELETBBILD (ELEKAT_ID, ELE_TYP, ELE_ID, TBNR, GRAFIKID) VALUES (?, ?, ?, ?, ?)", catID, eleTyp, eleID, descID, imgID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add RootElementDescriptionImage Row", true);
                    if (repeatIfLocked) {
                        _ABKAdapters.ELETBBILDTableAdapter.Connection.Close();
                        _ABKAdapters.ELETBBILDTableAdapter.Connection.Open();
                        return AddRootElementDescriptionImage(catID, eleTyp, eleID, descID, imgID, false);
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies the ELETBBILD row with the given keys under GRAFIKID newImgID. TBNR, ELEKAT_ID,
        /// ELE_TYP and ELE_ID are rewritten only when their new value is given: non-null, or 0 or
        /// more for the ID.
        /// </summary>
        public bool DuplicateRootElementDescriptionImage(string eleCatID, string eleTyp, double eleID, string descID, string imgID, string newImgID, string newEleCatID = null, string newEleTyp = null, double neweleID = -1, string newDescID = null) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELETBBILDTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELETBBILDTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM ELETBBILD WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=? AND TBNR=? AND GRAFIKID=?", eleCatID, eleTyp, eleID, descID, imgID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET GRAFIKID=?", newImgID);
                    cmd.ExecuteNonQuery();
                    if (newDescID != null) {
                        SetCommand(cmd, "UPDATE temp_table SET TBNR=?", newDescID);
                        cmd.ExecuteNonQuery();
                    }
                    if (newEleCatID != null) {
                        SetCommand(cmd, "UPDATE temp_table SET ELEKAT_ID=?", newEleCatID);
                        cmd.ExecuteNonQuery();
                    }
                    if (newEleTyp != null) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_TYP=?", newEleTyp);
                        cmd.ExecuteNonQuery();
                    }
                    if (neweleID >= 0) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", neweleID);
                        cmd.ExecuteNonQuery();
                    }
                    SetCommand(cmd, "INSERT INTO ELETBBILD SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate _RootElementDescriptionImage Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies an ELETBBILD row into KELETBBILD. ELE_ID, ELE_TYP and TBNR are always
        /// overwritten, so newDescID must be passed even when it is unchanged; a null would be
        /// stored as an empty string. The layout is reshaped the same way as in
        /// DuplicateRootElementDescriptionIntoProject.
        /// </summary>
        public bool DuplicateRootElementDescriptionImageIntoProject(string catID, string eleTyp, double eleID, string descID, string imgID, string prjNr, string avaNr, string version, string newEleTyp, double newEleID, string newDescID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELETBBILDTableAdapter.Connection.BeginTransaction()) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELETBBILDTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM ELETBBILD WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=? AND TBNR=? AND GRAFIKID=?", catID, eleTyp, eleID, descID, imgID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table DROP COLUMN ELEKAT_ID");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", newEleID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET ELE_TYP=?", newEleTyp);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET TBNR=?", newDescID);
                    cmd.ExecuteNonQuery();

                    SetCommand(cmd, "ALTER TABLE temp_table ADD PROJNR Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET PROJNR=?", prjNr);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table ADD AVANR Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET AVANR=?", avaNr);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "ALTER TABLE temp_table ADD KEVERSION Text");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET KEVERSION=?", version);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "INSERT INTO KELETBBILD SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate RootElementDescriptionImage Row Into Project", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes the single ELETBBILD row identified by all five keys.
        /// </summary>
        public bool DeleteRootElementDescriptionImage(string catID, string eleTyp, double eleID, string descID, string imgID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.ELETBBILDTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.ELETBBILDTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM ELETBBILD WHERE ELEKAT_ID=? AND ELE_TYP=? AND ELE_ID=? AND TBNR=? AND GRAFIKID=?", catID, eleTyp, eleID, descID, imgID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete RootElementDescriptionImage Row", true);
                    return false;
                }
            }
        }

        public ABKDataTableAdapters.KELETBTableAdapter ProjectElementDescriptionTableAdapter { get { return _ABKAdapters.KELETBTableAdapter; } }

        /// <summary>
        /// Inserts a KELETB row keyed by project, AVA number, version, element type, element ID and
        /// TBNR.
        /// </summary>
        public bool AddProjectElementDescription(string prjNumber, string avaNumber, string version, string eleTyp, double eleID, string descID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELETBTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELETBTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO KELETB (PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID, TBNR) VALUES (?, ?, ?, ?, ?, ?)", prjNumber, avaNumber, version, eleTyp, eleID, descID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add ProjectElementDescription Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies the KELETB row with the given keys under TBNR newDescID. Each other key changes
        /// only when its new value is non-null, or 0 or more for the ID.
        /// </summary>
        public bool DuplicateProjectElementDescription(string prjNumber, string avaNumber, string version, string eleTyp, double eleID, string descID, string newDescID, string newPrjNumber = null, string newAvaNumber = null, string newVersion = null, string newEleTyp = null, double neweleID = -1) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELETBTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELETBTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM KELETB WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=? AND ELE_ID=? AND TBNR=?", prjNumber, avaNumber, version, eleTyp, eleID, descID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET TBNR=?", newDescID);
                    cmd.ExecuteNonQuery();
                    if (newPrjNumber != null) {
                        SetCommand(cmd, "UPDATE temp_table SET PROJNR=?", newPrjNumber);
                        cmd.ExecuteNonQuery();
                    }
                    if (newAvaNumber != null) {
                        SetCommand(cmd, "UPDATE temp_table SET AVANR=?", newAvaNumber);
                        cmd.ExecuteNonQuery();
                    }
                    if (newVersion != null) {
                        SetCommand(cmd, "UPDATE temp_table SET KEVERSION=?", newVersion);
                        cmd.ExecuteNonQuery();
                    }
                    if (newEleTyp != null) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_TYP=?", newEleTyp);
                        cmd.ExecuteNonQuery();
                    }
                    if (neweleID >= 0) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", neweleID);
                        cmd.ExecuteNonQuery();
                    }
                    SetCommand(cmd, "INSERT INTO KELETB SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate _ProjectElementDescription Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes the single KELETB row identified by all six keys; its images in KELETBBILD
        /// remain.
        /// </summary>
        public bool DeleteProjectElementDescription(string prjNumber, string avaNumber, string version, string eleTyp, double eleID, string descID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELETBTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELETBTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM KELETB WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=? AND ELE_ID=? AND TBNR=?", prjNumber, avaNumber, version, eleTyp, eleID, descID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete ProjectElementDescription Row", true);
                    return false;
                }
            }
        }

        public ABKDataTableAdapters.KELETBBILDTableAdapter ProjectElementDescriptionImageTableAdapter { get { return _ABKAdapters.KELETBBILDTableAdapter; } }

        /// <summary>
        /// Inserts a KELETBBILD row keyed by the six description keys plus GRAFIKID.
        /// </summary>
        public bool AddProjectElementDescriptionImage(string prjNumber, string avaNumber, string version, string eleTyp, double eleID, string descID, string imgID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELETBBILDTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELETBBILDTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "INSERT INTO KELETBBILD (PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID, TBNR, GRAFIKID) VALUES (?, ?, ?, ?, ?, ?, ?)", prjNumber, avaNumber, version, eleTyp, eleID, descID, imgID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Add ProjectElementDescriptionImage Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies the KELETBBILD row with the given keys under GRAFIKID newImgID. TBNR and the five
        /// project and element keys change only when a new value is given: non-null, or 0 or more
        /// for the ID.
        /// </summary>
        public bool DuplicateProjectElementDescriptionImage(string prjNumber, string avaNumber, string version, string eleTyp, double eleID, string descID, string imgID, string newImgID, string newPrjNumber = null, string newAvaNumber = null, string newVersion = null, string newEleTyp = null, double neweleID = -1, string newDescID = null) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELETBBILDTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELETBBILDTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "SELECT * INTO temp_table FROM KELETBBILD WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=? AND ELE_ID=? AND TBNR=? AND GRAFIKID=?", prjNumber, avaNumber, version, eleTyp, eleID, descID, imgID);
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "UPDATE temp_table SET GRAFIKID=?", newImgID);
                    cmd.ExecuteNonQuery();
                    if (newDescID != null) {
                        SetCommand(cmd, "UPDATE temp_table SET TBNR=?", newDescID);
                        cmd.ExecuteNonQuery();
                    }
                    if (newPrjNumber != null) {
                        SetCommand(cmd, "UPDATE temp_table SET PROJNR=?", newPrjNumber);
                        cmd.ExecuteNonQuery();
                    }
                    if (newAvaNumber != null) {
                        SetCommand(cmd, "UPDATE temp_table SET AVANR=?", newAvaNumber);
                        cmd.ExecuteNonQuery();
                    }
                    if (newVersion != null) {
                        SetCommand(cmd, "UPDATE temp_table SET KEVERSION=?", newVersion);
                        cmd.ExecuteNonQuery();
                    }
                    if (newEleTyp != null) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_TYP=?", newEleTyp);
                        cmd.ExecuteNonQuery();
                    }
                    if (neweleID >= 0) {
                        SetCommand(cmd, "UPDATE temp_table SET ELE_ID=?", neweleID);
                        cmd.ExecuteNonQuery();
                    }
                    SetCommand(cmd, "INSERT INTO KELETBBILD SELECT * FROM temp_table");
                    cmd.ExecuteNonQuery();
                    SetCommand(cmd, "DROP TABLE temp_table");
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Duplicate _ProjectElementDescriptionImage Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes the single KELETBBILD row identified by all seven keys.
        /// </summary>
        public bool DeleteProjectElementDescriptionImage(string prjNumber, string avaNumber, string version, string eleTyp, double eleID, string descID, string imgID) {
            using (System.Data.OleDb.OleDbTransaction dbTran = _ABKAdapters.KELETBBILDTableAdapter.Connection.BeginTransaction(IsolationLevel.ReadUncommitted)) {
                try {
                    System.Data.OleDb.OleDbCommand cmd = _ABKAdapters.KELETBBILDTableAdapter.Connection.CreateCommand();
                    cmd.Transaction = dbTran;
                    SetCommand(cmd, "DELETE FROM KELETBBILD WHERE PROJNR=? AND AVANR=? AND KEVERSION=? AND ELE_TYP=? AND ELE_ID=? AND TBNR=? AND GRAFIKID=?", prjNumber, avaNumber, version, eleTyp, eleID, descID, imgID);
                    cmd.ExecuteNonQuery();
                    dbTran.Commit();
                    return true;
                } catch (Exception ex) {
                    dbTran.Rollback();
                    Globals.TheInstance.LogException(ex, "Could not Delete ProjectElementDescriptionImage Row", true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Opens HKLM\SOFTWARE\ABK\ABK7 read-only. OpenSubKey returns null when a key is absent,
        /// and GetABKProgramPath and GetABKVersionString check that null.
        /// </summary>
        private Microsoft.Win32.RegistryKey GetABKBaseRegistry() {
            return Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE").OpenSubKey(@"ABK\ABK7"); ;
        }

        /// <summary>
        /// Resolves the data path named in abkpfad.ini in the ABK program directory, expanding
        /// three folder tokens. It returns an empty string when IsABKInstalled is false.
        /// </summary>
        private string GetABKDBPath() {
            if (!IsABKInstalled()) {
                Globals.TheInstance.SendOptionalTraceMsg("(GetABKDBPath) ABK Installation not found");
                return "";
            }
            // The buffer holds 50 characters, so GetPrivateProfileString returns at most 49, and a
            // longer path is cut short.
            StringBuilder abkDBPath = new StringBuilder(50);
            Globals.TheInstance.SendOptionalTraceMsg("(GetABKDBPath) ABK abkpfad.ini Location: " + GetABKProgramPath() + "\\abkpfad.ini");
            // Reads key "Datenpfad " in section PFADE. A missing file, section or key yields the
            // empty default; the returned count is not used.
            uint ret = GetPrivateProfileString("PFADE", "Datenpfad ", "", abkDBPath, 50, GetABKProgramPath() + @"\abkpfad.ini");
            string path = abkDBPath.ToString();
            Globals.TheInstance.SendOptionalTraceMsg("(GetABKDBPath) Original ABK dbPath: " + path);
            // parse for environment variables
            path = path.Replace("%APPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            path = path.Replace("%LOCALAPPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            path = path.Replace("%WINDOWS%", Environment.GetFolderPath(Environment.SpecialFolder.Windows));
            Globals.TheInstance.SendOptionalTraceMsg("(GetABKDBPath) Parsed ABK dbPath: " + path);
            return path;
        }

        /// <summary>
        /// Returns true only when the registry names a program directory that exists and contains
        /// abkva.exe. GetABKDBPath and GetABKVersionString rely on it before reading further.
        /// </summary>
        public bool IsABKInstalled() {
            // First check if the program is installed, if not do not bother checking the db paths in the registry
            string abkEXEPath = GetABKProgramPath();
            if (string.IsNullOrWhiteSpace(abkEXEPath)) {
                return false; // no registration found
            }
            if (!Directory.Exists(abkEXEPath)) {
                return false;
            }
            if (!File.Exists(abkEXEPath + @"\abkva.exe")) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads ProgramDir from the base key, or returns an empty string when the key does not
        /// exist, which IsABKInstalled treats as not installed.
        /// </summary>
        public string GetABKProgramPath() {
            Microsoft.Win32.RegistryKey rkey = GetABKBaseRegistry();
            if (rkey == null) {
                Globals.TheInstance.SendOptionalTraceMsg("(GetABKProgramPath) ABK Registry Key not found");
                return "";
            }
            Globals.TheInstance.SendOptionalTraceMsg("(GetABKProgramPath) ABK ProgramDir from Registry: "+rkey.GetValue("ProgramDir").ToString());
            return rkey.GetValue("ProgramDir").ToString();
        }

        /// <summary>
        /// Returns the registry Version value when IsABKInstalled holds, and an empty string
        /// otherwise. Since IsABKInstalled already needed the key, the null branch below is reached
        /// only if the key disappears between the two reads.
        /// </summary>
        public string GetABKVersionString() {
            if (!IsABKInstalled()) {
                return "";
            }
            Microsoft.Win32.RegistryKey rkey = GetABKBaseRegistry();
            if (rkey != null) {
                Globals.TheInstance.SendOptionalTraceMsg("(GetABKVersionString) ABK Version String from Registry: " + rkey.GetValue("Version").ToString());
                return rkey.GetValue("Version").ToString();
            }
            Globals.TheInstance.SendOptionalTraceMsg("(GetABKVersionString) ABK Registry Key not found");
            return "";
        }
    }
}
