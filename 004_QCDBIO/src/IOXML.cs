/*
 * Moves one project's database rows into a zip of per-table XML files and back again. Export finds
 * every table with a ProjectID column, skips a few named ones, and reads only this project's rows.
 * Each table is written with its schema into a temporary folder, and the folder is then zipped.
 * Import unpacks each entry into a DataTable named after the file, gives the project a new ID when
 * that ID already exists, and upgrades older data one version step at a time. It then inserts
 * every table through the connection's own adapter. Element export builds a temporary project with
 * the empty Guid, copies the elements into it, exports it the same way and deletes it again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using RefactorThis.GraphDiff;
using Telerik.WinControls;
using Telerik.WinControls.Zip.Extensions;
using Telerik.WinControls.Zip;
using QCData = QCDatabase.QCCurrentData;
using QuickCalc;
using QuickCalc.Properties;
using ZipArchive = Telerik.WinControls.Zip.ZipArchive;


namespace QCDBIO
{
    public static class IOXML
    {

        /// <summary>
        /// Returns true when all tables were written and zipped, and false after logging an
        /// exception from inside the try block. Failures while opening the connection, reading the
        /// table list or preparing the temporary folder happen before the try, so they reach the
        /// caller as exceptions instead.
        /// </summary>
        public static bool ExportProjectToXML(Project prj, string fileName, string connectionString)
        {
            Globals.TheInstance.SendOptionalTraceMsg("Started exporting Project to file: " + fileName);

            DbConnection conn = Globals.TheInstance.GetNewDbConnection(connectionString);

            conn.Open();

            // Lists every table in the connection's database; each one is then filtered on its own
            // in the loop.
            DataTable allTables = conn.GetSchema("Tables");
            // The folder is named after the project ID and any leftover copy is deleted, so the
            // zip holds only the files written by this export.
            string tempDirectory = Path.GetTempPath() + "\\" + prj.ProjectID + "\\";
            if (Directory.Exists(tempDirectory))
                Directory.Delete(tempDirectory, true);
            Directory.CreateDirectory(tempDirectory);

            try
            {
                foreach (DataRow row in allTables.Rows)
                {
                    string tablename = row["TABLE_NAME"].ToString();

                    // The restriction array is catalog, schema, table, so only this table's
                    // columns are checked. A table without a ProjectID column cannot be filtered
                    // by project, so it is skipped.
                    if (conn.GetSchema("Columns", new string[] { null, null, tablename }).Select("COLUMN_NAME = 'ProjectID'").Length == 0)
                    {
                        Globals.TheInstance.SendOptionalTraceMsg(string.Format("NOT Exporting table {0}", tablename));
                        continue;
                    }

                    // Also skipped are tables whose names start with an underscore, and
                    // printstyles, sessions and logentries, compared without regard to case.
                    if (tablename.StartsWith("_") || tablename.ToLower().Equals("printstyles") || tablename.ToLower().Equals("sessions") || tablename.ToLower().Equals("logentries"))
                    {
                        Globals.TheInstance.SendOptionalTraceMsg(string.Format("NOT Exporting table {0}", tablename));
                        continue;
                    }

                    Globals.TheInstance.SendOptionalTraceMsg(string.Format("Exporting table {0}", tablename));

                    DbCommand cmd = conn.CreateCommand();
                    // The table name is quoted in brackets with any ] doubled, so a]b becomes
                    // [a]]b]. The project ID is passed as a parameter.
                    cmd.CommandText = string.Format("SELECT * FROM dbo.[{0}] WHERE ProjectID=@projectId", tablename.Replace("]", "]]"));
                    DbParameter projectId = cmd.CreateParameter();
                    projectId.ParameterName = "@projectId";
                    projectId.Value = prj.ProjectID;
                    cmd.Parameters.Add(projectId);
                    DataTable tab = new DataTable(tablename);
                    // The adapter comes from the connection's own provider factory, so it matches
                    // whatever DbConnection type GetNewDbConnection returned.
                    DbDataAdapter da = DbProviderFactories.GetFactory(conn).CreateDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tab);

                    // WriteSchema stores the column types in the file. Import depends on this, for
                    // example when it casts DBVersion to int and ProjectID to Guid.
                    tab.WriteXml(tempDirectory + tablename + ".xml", XmlWriteMode.WriteSchema);
                }

                conn.Close();
                
                // Each file lands in the archive as tablename.xml. Import takes the table names
                // back from these entry names.
                ZipFile.CreateFromDirectory(tempDirectory, fileName);
                //cleanup
                if (Directory.Exists(tempDirectory))
                    Directory.Delete(tempDirectory, true);
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, "Error exporting project", true);
                return false;
            }
            Globals.TheInstance.SendOptionalTraceMsg("Finished exporting");
            return true;
        }

        /// <summary>
        /// Returns the ProjectID that was written, which is new if the ID collided. It returns
        /// Guid.Empty if the user cancels, if the file's version is newer, or after any exception.
        /// With autoRenameAsCopy set, no dialogs appear. newProjectName is used only when the ID
        /// already exists.
        /// </summary>
        public static Guid ImportProjectFromXML(string fileName, QCData curData, bool autoRenameAsCopy = false, string newProjectName = null)
        {
            DataSet project = new DataSet();

            // The extraction folder is named after the zip file plus _extracted, and it is cleared
            // first so no stale files remain.
            var zipFolderPath = Path.GetTempPath() + "\\" + Path.GetFileNameWithoutExtension(fileName) + "_extracted\\";

            if (Directory.Exists(zipFolderPath))
                Directory.Delete(zipFolderPath, true);

            Directory.CreateDirectory(zipFolderPath);
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(fileName))
                {
                    foreach (var zipEntry in zip.Entries)
                    {
                        // Any entry whose path would resolve outside the extraction folder throws
                        // here, and the outer catch ends the import.
                        string entryPath = GetExtractionPath(zipFolderPath, zipEntry.FullName);
                        zipEntry.ExtractToFile(entryPath);
                        // The table name is the entry name without its extension, so Projects.xml
                        // becomes Projects. All later lookups by name, such as Tables["Projects"],
                        // rely on this.
                        var table = new DataTable(Path.GetFileNameWithoutExtension(zipEntry.Name));
                        table.ReadXml(entryPath);
                        project.Tables.Add(table);
                    }
                }

                if (Directory.Exists(zipFolderPath))
                    Directory.Delete(zipFolderPath, true);

                #region DBHandling
                //check for project already existing
                if (curData.GetAllProjects().Count(p => p.ProjectID == new Guid(project.Tables["Projects"].Rows[0]["ProjectID"].ToString())) > 0)
                {
                    // When no name is given, the default is the imported name plus the copy suffix
                    // resource.
                    if (newProjectName == null)
                        newProjectName = project.Tables["Projects"].Rows[0]["Name"] + Resources.String_Copy;

                    // The user must first confirm and then edit the name in a dialog allowing 150
                    // characters. Cancel at either step returns before anything is written.
                    if (!autoRenameAsCopy)
                    {
                        //Überschreiben?
                        if (RadMessageBox.Show(string.Format(Resources.Text_ImportAlreadyExists, project.Tables["Projects"].Rows[0]["Name"].ToString(), project.Tables["Projects"].Rows[0]["ProjectID"].ToString()), Resources.Title_Info, MessageBoxButtons.OKCancel, RadMessageIcon.Question) == DialogResult.Cancel)
                            return Guid.Empty;

                        //Dialog zur Eingabe eines neuen Namens
                        var namedialog = new InputDialog(Resources.Title_Name, string.Format(Resources.Text_InputName, 150), newProjectName, "", 150);
                        if (namedialog.ShowDialog() == DialogResult.Cancel)
                            return Guid.Empty;

                        newProjectName = namedialog.Value;
                    }
                    //apply new name
                    project.Tables["Projects"].Rows[0]["Name"] = newProjectName;

                    //set new ProjectID and all references
                    Guid newProjectID = Guid.NewGuid();
                    // Every column whose name ends in ProjectID gets the new ID. This covers
                    // ProjectID itself and references such as Element_ProjectID or
                    // Description_ProjectID, so all links inside the file keep pointing at the
                    // copy. Other IDs such as ElementID are kept as they are.
                    foreach (DataTable t in project.Tables)
                    {
                        foreach (DataRow r in t.Rows)
                        {
                            foreach (DataColumn c in t.Columns)
                            {
                                if (c.ColumnName.EndsWith("ProjectID"))
                                    r[c] = newProjectID;
                            }
                        }
                    }
                }


                //Version update
                int importDBVersion = 0;
                // A file without a DBVersion column counts as version 0, so every upgrade step
                // below runs for it.
                if (project.Tables["Projects"].Columns.Contains("DBVersion"))
                {
                    // The plain int cast works only because export wrote the column type into the
                    // XML schema.
                    importDBVersion = (int)project.Tables["Projects"].Rows[0]["DBVersion"];
                    //update dbversion
                    project.Tables["Projects"].Rows[0]["DBVersion"] = Globals.DBVersion;
                }
                else
                {
                    // The column is added so that the stored Projects row carries the current
                    // version too.
                    project.Tables["Projects"]?.Columns.Add("DBVersion", typeof(Int32));
                    project.Tables["Projects"].Rows[0]["DBVersion"] = Globals.DBVersion;
                }

                //importversion is greater than current version
                if (importDBVersion > Globals.DBVersion)
                {

                    // The format arguments are newProjectName as {0} and the two versions as {1}
                    // and {2}. newProjectName is null unless the ID collided.
                    RadMessageBox.Show(string.Format(Resources.StringImportFinishedError + Environment.NewLine + "Version Import: {1} > Version QuickCalc: {2}", newProjectName, importDBVersion, Globals.DBVersion), Resources.Title_Error);
                    // Nothing has been written to the database yet, so returning here leaves it
                    // unchanged.
                    return Guid.Empty;
                }

                //importVersion is lower than current version, values must be adapted
                if (importDBVersion < Globals.DBVersion)
                {
                    //Version 2
                    if (importDBVersion < 2)
                    {
                        #region DBV2
                        // Version 2 step. Positions are referenced by PositionNumber, so each
                        // Position row gets a new Guid. Rows in ElementHasPositions and PriceSets
                        // with the same number, compared in lower case, get that Guid too. For
                        // example, position "A1" gets g, and a PriceSets row with "a1" also gets
                        // g. After that the number columns are dropped.
                        project.Tables["Positions"]?.Columns.Add("PositionID", typeof (Guid));
                        project.Tables["PriceSets"]?.Columns.Add("Position_PositionID", typeof(Guid));
                        project.Tables["ElementHasPositions"]?.Columns.Add("Position_PositionID", typeof(Guid));

                        // This loop needs a Positions table. Without one the exception is caught
                        // below and the import returns Guid.Empty.
                        foreach (var posRow in project.Tables["Positions"].Rows.Cast<DataRow>())
                        {
                            var newPosId = Guid.NewGuid();
                            posRow["PositionID"] = newPosId;

                            if (project.Tables.Contains("ElementHasPositions"))
                            {
                                foreach (var r in project.Tables["ElementHasPositions"]?.AsEnumerable().Where(r => r["Position_PositionNumber"].ToString().ToLower() == posRow["PositionNumber"].ToString().ToLower()))
                                {
                                    r["Position_PositionID"] = newPosId;
                                }
                            }
                            if (project.Tables.Contains("PriceSets"))
                            {
                                foreach (var r in project.Tables["PriceSets"]?.AsEnumerable().Where(r => r["Position_PositionNumber"].ToString().ToLower() == posRow["PositionNumber"].ToString().ToLower()))
                                {
                                    r["Position_PositionID"] = newPosId;
                                }
                            }
                        }

                        project.Tables["PriceSets"]?.Columns.Remove("Position_PositionNumber");
                        project.Tables["ElementHasPositions"]?.Columns.Remove("Position_PositionNumber");
                        #endregion

                        #region dboV2
                        //add new column in DBV2
                        if (importDBVersion < 2 && project.Tables.Contains("Descriptions") && !project.Tables["Descriptions"].Columns.Contains("UseFormattedText"))
                        {
                            // The column is added without a type, so it holds strings; every
                            // existing row is set to 0.
                            project.Tables["Descriptions"].Columns.Add("UseFormattedText");
                            foreach (DataRow descriptionRow in project.Tables["Descriptions"].Rows)
                            {
                                descriptionRow["UseFormattedText"] = 0;
                            }
                        }
                        #endregion
                    }

                    // Version 3 step. The old VariableID value moves into VariableName, ParentID
                    // becomes null and ParentType becomes 0. VariableID is then dropped and added
                    // again as a Guid column with a new Guid per row, rather than retyped in
                    // place.
                    if (importDBVersion < 3)
                    {
                        project.Tables["Variables"]?.Columns.Add("VariableName", typeof(string));
                        project.Tables["Variables"]?.Columns.Add("ParentID", typeof(Guid));
                        project.Tables["Variables"]?.Columns.Add("ParentType", typeof(int));

                        foreach (var row in project.Tables["Variables"].Rows.Cast<DataRow>())
                        {
                            row["VariableName"] = row["VariableID"];
                            row["ParentID"] = DBNull.Value;
                            row["ParentType"] = 0;
                        }
                        project.Tables["Variables"]?.Columns.Remove("VariableID");
                        project.Tables["Variables"]?.Columns.Add("VariableID", typeof(Guid));

                        foreach (var row in project.Tables["Variables"].Rows.Cast<DataRow>())
                        {
                            row["VariableID"] = Guid.NewGuid();
                        }
                    }

                    if (importDBVersion < 4)
                    {
                        #region DBV4

                        // Version 4 step. ElementHasDescriptions and PositionHasDescriptions are
                        // merged into a single ItemHasDescriptions table, and ParentType records
                        // which kind of parent each row has. The four print flags default to true
                        // for sources that lack those columns.
                        DataTable itemHasDescrTable = new DataTable("ItemHasDescriptions");
                        itemHasDescrTable.Columns.Add(new DataColumn("ItemHasDescriptionID", typeof(System.Guid)));
                        itemHasDescrTable.Columns.Add(new DataColumn("ProjectID", typeof(System.Guid)));
                        itemHasDescrTable.Columns.Add(new DataColumn("SortIndex", typeof(int)));
                        itemHasDescrTable.Columns.Add(new DataColumn("Print", typeof(bool)));
                        itemHasDescrTable.Columns["Print"].DefaultValue = true;
                        itemHasDescrTable.Columns.Add(new DataColumn("PrintTitle", typeof(bool)));
                        itemHasDescrTable.Columns["PrintTitle"].DefaultValue = true;
                        itemHasDescrTable.Columns.Add(new DataColumn("PrintLongText", typeof(bool)));
                        itemHasDescrTable.Columns["PrintLongText"].DefaultValue = true;
                        itemHasDescrTable.Columns.Add(new DataColumn("PrintImages", typeof(bool)));
                        itemHasDescrTable.Columns["PrintImages"].DefaultValue = true;
                        itemHasDescrTable.Columns.Add(new DataColumn("Parent_ProjectID", typeof(System.Guid)));
                        itemHasDescrTable.Columns.Add(new DataColumn("Parent_ItemID", typeof(System.Guid)));
                        itemHasDescrTable.Columns.Add(new DataColumn("ParentType", typeof(int)));
                        itemHasDescrTable.Columns.Add(new DataColumn("Description_ProjectID", typeof(System.Guid)));
                        itemHasDescrTable.Columns.Add(new DataColumn("Description_DescriptionID", typeof(string)));
                        itemHasDescrTable.Columns["Description_DescriptionID"].MaxLength = 128;
                        project.Tables.Add(itemHasDescrTable);

                        if (project.Tables.Contains("ElementHasDescriptions"))
                        {
                            foreach (var row in project.Tables["ElementHasDescriptions"].Rows.Cast<DataRow>())
                            {
                                //Create ItemHasDescriptions rows
                                var newRow = itemHasDescrTable.NewRow();
                                // The old link ID is kept as the new row's ID, so the link keeps
                                // its identity.
                                newRow["ItemHasDescriptionID"] = row["ElementHasDescriptionID"];
                                newRow["ProjectID"] = row["ProjectID"];
                                newRow["SortIndex"] = row["SortIndex"];

                                // Flags are copied only if the source table has the column;
                                // otherwise the default of true set above applies.
                                if (row.Table.Columns.Contains("Print"))
                                    newRow["Print"] = row["Print"];
                                if (row.Table.Columns.Contains("PrintTitle"))
                                    newRow["PrintTitle"] = row["PrintTitle"];
                                if (row.Table.Columns.Contains("PrintLongText"))
                                    newRow["PrintLongText"] = row["PrintLongText"];
                                if (row.Table.Columns.Contains("PrintImages"))
                                    newRow["PrintImages"] = row["PrintImages"];

                                newRow["Parent_ProjectID"] = row["Element_ProjectID"];
                                newRow["Parent_ItemID"] = row["Element_ElementID"];
                                newRow["Description_ProjectID"] = row["Description_ProjectID"];
                                newRow["Description_DescriptionID"] = row["Description_DescriptionID"];
                                newRow["ParentType"] = (int)DescriptionParent.Element;

                                itemHasDescrTable.Rows.Add(newRow);
                            }
                            // The old table is removed so the insert loop does not try to write
                            // it.
                            project.Tables.Remove("ElementHasDescriptions");
                        }

                        if (project.Tables.Contains("PositionHasDescriptions"))
                        {
                            foreach (var row in project.Tables["PositionHasDescriptions"].Rows.Cast<DataRow>())
                            {
                                //Create ItemHasDescriptions rows
                                var newRow = itemHasDescrTable.NewRow();
                                newRow["ItemHasDescriptionID"] = row["PositionHasDescriptionID"];
                                newRow["ProjectID"] = row["ProjectID"];
                                newRow["SortIndex"] = row["SortIndex"];

                                if (row.Table.Columns.Contains("Print"))
                                    newRow["Print"] = row["Print"];
                                if (row.Table.Columns.Contains("PrintTitle"))
                                    newRow["PrintTitle"] = row["PrintTitle"];
                                if (row.Table.Columns.Contains("PrintLongText"))
                                    newRow["PrintLongText"] = row["PrintLongText"];
                                if (row.Table.Columns.Contains("PrintImages"))
                                    newRow["PrintImages"] = row["PrintImages"];

                                newRow["Parent_ProjectID"] = row["Position_ProjectID"];
                                newRow["Parent_ItemID"] = row["Position_PositionID"];
                                newRow["Description_ProjectID"] = row["Description_ProjectID"];
                                newRow["Description_DescriptionID"] = row["Description_DescriptionID"];
                                newRow["ParentType"] = (int)DescriptionParent.Position;

                                itemHasDescrTable.Rows.Add(newRow);
                            }
                            project.Tables.Remove("PositionHasDescriptions");
                        }

                        #endregion
                    }

                    // Version 5 step. The IsInactive column is renamed to PosInActive, but only
                    // when the table and the column both exist.
                    if (importDBVersion < 5)
                    {
                        if (project.Tables.Contains("ElementHasPositions"))
                            if (project.Tables["ElementHasPositions"].Columns.Contains("IsInactive"))
                                project.Tables["ElementHasPositions"].Columns["IsInactive"].ColumnName = "PosInActive";
                    }

                    // Version 6 step. Print is set to true on every Description row.
                    if (importDBVersion < 6)
                    {
                        if (project.Tables.Contains("Descriptions"))
                        { 
                            foreach (var row in project.Tables["Descriptions"].AsEnumerable())
                            {
                                row["Print"] = true;
                            }
                        }
                    }
                }

                //Start Writing Stuff to DB

                using (var connection = Globals.TheInstance.GetNewDbConnection(curData.ConnectionString))
                {
                    // One open connection for all tables, so their rows go in together.
                    connection.Open();
                    var factory = DbProviderFactories.GetFactory(connection);
                    // Tables are inserted in DataSet order. That is the order of the zip entries,
                    // with ItemHasDescriptions added last when the version 4 step ran.
                    foreach (DataTable table in project.Tables)
                    {
                        // The adapter's command builder writes each column into the column of the
                        // same name.
                        var bulkCopy = factory.CreateDataAdapter();
                        bulkCopy.SelectCommand = connection.CreateCommand();
                        // The SELECT lists exactly this DataTable's columns, so the generated
                        // INSERT covers just those columns. Rows from ReadXml, NewRow or Rows.Add
                        // are in the Added state, so Update inserts each of them.
                        bulkCopy.SelectCommand.CommandText = "SELECT [" + string.Join("], [", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) + "] FROM [" + table.TableName + "]";
                        // Linking the command builder to the adapter lets Update build its insert
                        // command from the SELECT above.
                        factory.CreateCommandBuilder().DataAdapter = bulkCopy;
                        bulkCopy.Update(table);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, "Error importing project", true);
                RadMessageBox.Show(string.Format(Resources.StringImportFinishedError, fileName) + Environment.NewLine + ex.Message, Resources.Title_Error);
                return Guid.Empty;
            }
            // This is the ProjectID after any replacement, which is what the rows were written
            // with.
            return (Guid)project.Tables["Projects"].Rows[0]["ProjectID"];
        }

        /// <summary>
        /// Builds a clipboard project with the empty Guid as its ID, deleting any earlier one
        /// first. It copies the elements into it, exports it using the global connection string,
        /// and deletes it again. It returns the export's result.
        /// </summary>
        public static bool ExportElementsToFile(QCData curData, List<Element> elementsToExport, string fileName)
        {
            //Clear Clipboard Project first
            curData.DeleteProject(Guid.Empty);

            //Create New Project
            Project p = new Project();
            p.Name = "ExportProject";
            p.ProjectID = Guid.Empty;
            p.ProjectType = ProjectTypes.Clipboard;

            // The project must be stored before cloning, because export reads the rows from the
            // database rather than from memory.
            curData.AddEntityToDb(p, null);

            //Clone Elements to the new Project
            foreach (var e in elementsToExport)
            {
                // Export later picks up whatever rows carry the empty project ID, so only what
                // Clone writes under p is exported.
                e.Clone(p, curData);
            }
            bool success = ExportProjectToXML(p, fileName, Globals.TheInstance.QCConnectionString);
            // This cleanup runs even after a failed export, because ExportProjectToXML returns
            // false instead of throwing for errors inside its try.
            curData.DeleteProject(Guid.Empty);
            return success;
        }

        /// <summary>
        /// A separator is appended so that the prefix check cannot accept a sibling folder such as
        /// x_extracted2. For example, with the base C:\tmp\x_extracted\, the entry ..\a.xml
        /// resolves to C:\tmp\a.xml. That path does not start with the base, so an IOException is
        /// thrown.
        /// </summary>
        private static string GetExtractionPath(string baseFolder, string entryName)
        {
            string basePath = Path.GetFullPath(baseFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Invalid entry path in archive: " + entryName);
            return fullPath;
        }

        private static List<DataTable> GetElementTables(List<Element> elements, SqlConnection con)
        {
            List<DataTable> list = new List<DataTable>();

            string ids = string.Join(",", elements.Select((e, i) => "@id" + i));


            SqlCommand cmdProjects = new SqlCommand(string.Format("SELECT * FROM dbo.Elements WHERE ProjectID=@projectId AND ElementID in ({0})", ids), con);
            cmdProjects.Parameters.AddWithValue("@projectId", elements[0].ProjectID);
            for (int i = 0; i < elements.Count; i++)
                cmdProjects.Parameters.AddWithValue("@id" + i, elements[i].ElementID);
            DataTable tabProject = new DataTable("Elements");

            SqlDataAdapter daProjects = new SqlDataAdapter(cmdProjects);
            daProjects.Fill(tabProject);

            list.Add(tabProject);
            return list;
        }
    }

}
