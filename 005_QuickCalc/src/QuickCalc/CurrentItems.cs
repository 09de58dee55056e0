/*
 * Holds the data that QuickCalc currently works on and keeps it in step with the ABK database
 * reached through a DB object. Assigning DataBase loads the preset project at once.
 * LoadProjectData and LoadCatalogueData then fill typed ABKData sets, each split into a working
 * set without the base element and a set holding only the base element. The Update... methods
 * write rows back and refill the tables in place. The SQL region recalculates position and element
 * minimum prices inside the database with the DLookup and DSum domain functions, splitting long
 * key lists into chunks. Many defaults read the current project, version or catalogue from the
 * first row of the loaded tables, so the matching load has to run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using QCLegacy;
using QCLegacy.QuickCalcABKDB;
using System.Data.OleDb;
using QuickCalcABKDBExtensions;
using QCLegacy.QuickCalcABKDB.ABKDataTableAdapters;
using System.IO;

namespace QuickCalc
{
    /// <summary>
    /// An instance holds no data until DataBase is set. Every set the class keeps lives in one of
    /// the private ABKData fields below, and each load call replaces its set wholesale with a new
    /// ABKData.
    /// </summary>
    public class CurrentItems
    {


        /// <summary>
        /// Backing store for DataBase. It is null until a database is assigned, and both connection
        /// properties below return null while it is.
        /// </summary>
        private DB _DataBase = null;

        public DB DataBase
        {
            get { return _DataBase; }
            set
            {
                _DataBase = value;
                // Preset data depends on the database, so it is reloaded on every assignment, even
                // when the same DB is set again. The value must not be null, because
                // LoadPresetData queries through DBConnection without a null check.
                LoadPresetData();
            }
        }

        /// <summary>
        /// Raw OLE DB connection used by SendSQLCommand. It walks DataBase, then ABKDataBase, then
        /// OleDB, and yields null when no database is set.
        /// </summary>
        private OleDbConnection OleConnection
        {
            get
            {
                if (DBConnection == null) return null;
                else return DBConnection.OleDB;
            }
        }


        /// <summary>
        /// Gateway to ABKTableAdapters and the export routines. It stays null while DataBase is
        /// null, so every loader and update method below needs a database assigned first.
        /// </summary>
        public QuickCalcABKDB.ABKDBConnect DBConnection
        {
            get
            {
                if (DataBase != null) return DataBase.ABKDataBase;
                else return null;
            }
        }

        //SplitList
        public static List<List<T>> ChunkListBy<T>(List<T> source, int chunkSize)
        {
            // Groups by position: each element's index divided by chunkSize gives its group key,
            // and GroupBy keeps first-seen order, so the original order and any duplicates
            // survive. Example: 2500 items with chunkSize 1000 give keys 0 for indices 0–999, 1
            // for 1000–1999 and 2 for 2000–2499, so the lists hold 1000, 1000 and 500 items. An
            // empty source gives an empty list, so callers loop zero times. chunkSize must be
            // positive, because zero throws DivideByZeroException once an element exists.
            return source
                .Select((x, i) => new { Index = i, Value = x })
                .GroupBy(x => x.Index / chunkSize)
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();
        }


        #region SQL Executions

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling each apostrophe, so A'B
        /// becomes A''B. Null passes through unchanged, and string.Format then inserts nothing in
        /// its place.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs one non-query statement in its own transaction and returns the affected row count.
        /// When anything throws, including a missing connection, it logs the error and returns -1.
        /// Callers either add the counts up or test them with &lt;= 0.
        /// </summary>
        public int SendSQLCommand(string sql)
        {
            try
            {
                // ReadUncommitted lets the statement see uncommitted changes of other
                // transactions. Disposing the transaction at the end of the using block rolls it
                // back when Commit was not reached.
                using (var myTrans = OleConnection.BeginTransaction(IsolationLevel.ReadUncommitted))
                {
                    // OleDb requires a command on a connection with a pending transaction to carry
                    // that transaction explicitly, hence the assignment before executing.
                    OleDbCommand cmd = OleConnection.CreateCommand();
                    cmd.Transaction = myTrans;
                    cmd.CommandText = sql;
                    int erg = cmd.ExecuteNonQuery();
                    myTrans.Commit();
                    return erg;
                }
            }
            catch (Exception ex)
            {
                Globals.TheInstance.LogException(ex, "Error executiong SQL: " + sql, true);
                // The exception goes to the logger together with the statement text instead of
                // being rethrown, and -1 tells the caller the statement did not run.
                return -1;
            }
        }

        /// <summary>
        /// Executes a query with an IN list statement, splits the list into 5000 long blocks that run separetely
        /// </summary>
        /// <param name="sql">The sql statement</param>
        /// <param name="where">Where string</param>
        /// <param name="posList">List of data rows, after getting the POS_NR they are distinctivified </param>
        /// <returns></returns>
        public int UpdatePositionValuesSQL(string sql, string where, System.Collections.Generic.List<DataRow> posList)
        {
            // Only POS_NR is read from each row, and the rows themselves stay unchanged.
            List<string> posNRList = new List<string>();
            foreach (var item in posList)
            {
                posNRList.Add(item["POS_NR"].ToString());
            }
            // Removing repeats keeps each position once per IN list. For example, rows with POS_NR
            // 01, 02, 01 yield 01, 02.
            posNRList = posNRList.Distinct().ToList();
            int erg = 0;
            //Maximum sql query length is 8192, po the list must be split into blocks with max 8192 characters, 5000 integers should fit
            foreach (var tmpList in ChunkListBy(posNRList, 5000))
            {
                // sql and where are joined exactly as given, so where must already hold a WHERE
                // clause with at least one condition for the appended AND to follow. Example:
                // 12000 distinct numbers run as three statements, holding 5000, 5000 and 2000
                // numbers.
                string stmt = sql + " " + where + " ";
                // Each number goes in as a quoted, escaped text literal. The first one opens the
                // list and the loop adds the rest with a leading comma. Chunks are never empty, so
                // index 0 always exists.
                stmt += string.Format("AND POS_NR IN ('{0}'", SqlText(tmpList[0]));
                for (int i = 1; i < tmpList.Count; i++)
                {
                    stmt += string.Format(",'{0}'", SqlText(tmpList[i]));
                }
                stmt += ")";
                // Counts of all chunks are summed. A failing chunk contributes the -1 from
                // SendSQLCommand.
                erg += SendSQLCommand(stmt);
            }
            // An empty posList yields no chunks, so 0 is returned without touching the database.
            return erg;
        }


        private int UpdateELEPOSPricesSQL_Intern(string eleKatID, List<string> posList = null)
        {
            // Recomputes two price columns for every matched row inside the database. Each
            // surcharge is the MENGEIST value that DLookup reads from VAPRKW under the catalogue's
            // own project entry (PROJNR equal to ELEKAT_ID, empty AVANR, ART 94, KWID from the
            // matching POS_KGRP_ column). Because * binds tighter than +, BML multiplies only the
            // LO term. Example: LO 10 with surcharge 20, BML 1.5, SO 5 with surcharge 10 and other
            // parts 0 give POS_MINPREIS_PROJEKT = 10·1.2·1.5 + 5·1.1 = 23.5 and POS_MINPREIS =
            // 10·1.5 + 5 = 20.
            string sql = "UPDATE ELEPOS SET " +
                                "POS_MINPREIS_PROJEKT = POS_MIN_LO*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & ELEKAT_ID & \"' AND [AVANR]='' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_LO & \"'\")/100)" +
                                "* DLookup(\"[BML]\", \"KEVERSION\",  \"[PROJNR]='\" & ELEKAT_ID & \"'\")" +
                                "+ POS_MIN_SO*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & ELEKAT_ID & \"' AND [AVANR]='' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_SO & \"'\")/100)" +
                                "+ POS_MIN_SO1*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & ELEKAT_ID & \"' AND [AVANR]='' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_SO1 & \"'\")/100)" +
                                "+ POS_MIN_SO2*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & ELEKAT_ID & \"' AND [AVANR]='' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_SO2 & \"'\")/100)" +
                                "+ POS_MIN_SO3*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & ELEKAT_ID & \"' AND [AVANR]='' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_SO3 & \"'\")/100)" +
                                "+ POS_MIN_SO4*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & ELEKAT_ID & \"' AND [AVANR]='' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_SO4 & \"'\")/100)" +
                                "+ POS_MIN_FLO*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & ELEKAT_ID & \"' AND [AVANR]='' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_FLO & \"'\")/100)" +
                                "+ POS_MIN_FLO1*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & ELEKAT_ID & \"' AND [AVANR]='' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_FLO1 & \"'\")/100)" +
                                "+ POS_MIN_FLO2*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & ELEKAT_ID & \"' AND [AVANR]='' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_FLO2 & \"'\")/100)," +
                                "POS_MINPREIS=POS_MIN_LO*DLookup(\"[BML]\", \"KEVERSION\",  \"[PROJNR]='\" & ELEKAT_ID & \"'\")" +
                                "+ POS_MIN_SO+ POS_MIN_SO1+ POS_MIN_SO2+ POS_MIN_SO3+ POS_MIN_SO4+ POS_MIN_FLO+ POS_MIN_FLO1+ POS_MIN_FLO2";
            // The catalogue filter is always applied, so rows of other catalogues are never
            // touched. The optional POS_NR list only narrows it further.
            sql += string.Format(" WHERE ELEKAT_ID='{0}'", SqlText(eleKatID));
            // When posList is given it must be non-empty, since its first element opens the IN
            // list. UpdateELEPOSPricesSQL passes only chunks from ChunkListBy, and those are never
            // empty.
            if (posList != null)
            {
                sql += string.Format("AND POS_NR IN ('{0}'", SqlText(posList[0]));
                for (int i = 1; i < posList.Count; i++)
                {
                    sql += string.Format(",'{0}'", SqlText(posList[i]));
                }
                sql += ")";
            }
            // Returns SendSQLCommand's count, which is -1 on failure.
            return SendSQLCommand(sql);
        }

        /// <summary>
        /// Without posList, every position of the catalogue is recalculated in one statement.
        /// Otherwise only the distinct POS_NR values of the given rows are recalculated, in chunks
        /// of 1000 numbers.
        /// </summary>
        public int UpdateELEPOSPricesSQL(List<DataRow> posList = null, string eleKatID = null)
        {
            // The default is the loaded catalogue, so LoadCatalogueData must have run when no ID
            // is passed. Otherwise CurrentCatalogueRow is null and reading ELEKAT_ID throws.
            if (eleKatID == null) eleKatID = CurrentCatalogueRow.ELEKAT_ID;
            if (posList == null) return UpdateELEPOSPricesSQL_Intern(eleKatID);
            else
            {
                List<string> posNRList = new List<string>();
                foreach (var item in posList)
                {
                    posNRList.Add(item["POS_NR"].ToString());
                }
                posNRList = posNRList.Distinct().ToList();
                int erg = 0;
                //Maximum sql query length is 8192, po the list must be split into blocks with max 8192 characters, 5000 integers should fit
                foreach (var tmpList in ChunkListBy(posNRList, 1000))
                {
                    // Chunk counts are summed. For example, 2300 rows carrying 1500 distinct
                    // numbers run as two statements, with 1000 and 500 numbers.
                    erg += UpdateELEPOSPricesSQL_Intern(eleKatID, tmpList);
                }
                return erg;
            }
        }

        /// <summary>
        /// This is the project counterpart of the catalogue position update. Surcharges and BML are
        /// looked up with the row's own PROJNR and AVANR. Both BML lookups also filter KEVERSION
        /// by KEVERSION.
        /// </summary>
        public int UpdateKELEPOSPricesSQL_Intern(string projNR, string avaNR, string keVersion, List<string> posList = null)
        {
            // The price arithmetic matches UpdateELEPOSPricesSQL_Intern term for term, so LO 10,
            // surcharge 20 and BML 1.5 still give an LO share of 18. Only the lookup criteria
            // change. The MENGEIST lookups match on PROJNR and AVANR but not on version.
            string sql = "UPDATE KELEPOS SET " +
                                "POS_MINPREIS_PROJEKT = POS_MIN_LO*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & PROJNR & \"' AND [AVANR]='\" & AVANR & \"' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_LO & \"'\")/100)" +
                                "* DLookup(\"[BML]\", \"KEVERSION\",  \"[PROJNR]='\" & PROJNR & \"' AND [AVANR]='\" & AVANR & \"' AND [KEVERSION]='\" & KEVERSION & \"'\")" +
                                "+ POS_MIN_SO*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & PROJNR & \"' AND [AVANR]='\" & AVANR & \"' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_SO & \"'\")/100)" +
                                "+ POS_MIN_SO1*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & PROJNR & \"' AND [AVANR]='\" & AVANR & \"' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_SO1 & \"'\")/100)" +
                                "+ POS_MIN_SO2*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & PROJNR & \"' AND [AVANR]='\" & AVANR & \"' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_SO2 & \"'\")/100)" +
                                "+ POS_MIN_SO3*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & PROJNR & \"' AND [AVANR]='\" & AVANR & \"' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_SO3 & \"'\")/100)" +
                                "+ POS_MIN_SO4*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & PROJNR & \"' AND [AVANR]='\" & AVANR & \"' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_SO4 & \"'\")/100)" +
                                "+ POS_MIN_FLO*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & PROJNR & \"' AND [AVANR]='\" & AVANR & \"' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_FLO & \"'\")/100)" +
                                "+ POS_MIN_FLO1*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & PROJNR & \"' AND [AVANR]='\" & AVANR & \"' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_FLO1 & \"'\")/100)" +
                                "+ POS_MIN_FLO2*(1+DLookup(\"[MENGEIST]\", \"VAPRKW\", \"[PROJNR]='\" & PROJNR & \"' AND [AVANR]='\" & AVANR & \"' AND [ART]='94' AND [KWID]='\" &  POS_KGRP_FLO2 & \"'\")/100)," +
                                "POS_MINPREIS=POS_MIN_LO*DLookup(\"[BML]\", \"KEVERSION\",  \"[PROJNR]='\" & PROJNR & \"' AND [AVANR]='\" & AVANR & \"' AND [KEVERSION]='\" & KEVERSION & \"'\")" +
                                "+ POS_MIN_SO+ POS_MIN_SO1+ POS_MIN_SO2+ POS_MIN_SO3+ POS_MIN_SO4+ POS_MIN_FLO+ POS_MIN_FLO1+ POS_MIN_FLO2";
            // The three keys restrict the update to one project version. The POS_NR list, when
            // given, narrows it further and must be non-empty.
            sql += string.Format(" WHERE PROJNR='{0}' AND AVANR='{1}' AND KEVERSION='{2}'", SqlText(projNR), SqlText(avaNR), SqlText(keVersion));
            if (posList != null)
            {
                sql += string.Format("AND POS_NR IN ('{0}'", SqlText(posList[0]));
                for (int i = 1; i < posList.Count; i++)
                {
                    sql += string.Format(",'{0}'", SqlText(posList[i]));
                }
                sql += ")";
            }
            return SendSQLCommand(sql);
        }

        /// <summary>
        /// Each missing key falls back to CurrentProjectVersionRow on its own, so a caller may
        /// override only keVersion, for example. LoadProjectData must have run whenever any key is
        /// omitted.
        /// </summary>
        public int UpdateKELEPOSPricesSQL(List<DataRow> posList = null, string projNR = null, string avaNR = null, string keVersion = null)
        {
            if (projNR == null) projNR = CurrentProjectVersionRow.PROJNR;
            if (avaNR == null) avaNR = CurrentProjectVersionRow.AVANR;
            if (keVersion == null) keVersion = CurrentProjectVersionRow.KEVERSION;
            // A null posList recalculates the whole project version in one statement.
            if (posList == null) return UpdateKELEPOSPricesSQL_Intern(projNR, avaNR, keVersion);
            else
            {
                List<string> posNRList = new List<string>();
                foreach (var item in posList)
                {
                    posNRList.Add(item["POS_NR"].ToString());
                }
                posNRList = posNRList.Distinct().ToList();
                int erg = 0;
                //Maximum sql query length is 8192, po the list must be split into blocks with max 8192 characters, 5000 integers should fit
                foreach (var tmpList in ChunkListBy(posNRList, 1000))
                {
                    // Distinct POS_NR values run in chunks of 1000, and their counts are summed.
                    erg += UpdateKELEPOSPricesSQL_Intern(projNR, avaNR, keVersion, tmpList);
                }
                return erg;
            }
        }



        /// <summary>
        /// Works in two passes over the type F elements of one catalogue. The first pass sums each
        /// element's ELEPOS rows with the same catalogue, type and ID into three totals weighted by
        /// POS_MENGE. The second pass builds ELE_MINPREIS from those totals, so it must follow the
        /// first. Example: positions with LO 10 × quantity 2 and LO 4 × quantity 5 give ELE_MINLO
        /// 40.
        /// </summary>
        private int UpdateELEMENTEPriceSQL_Intern(string eleKatID, List<string> eleList = null)
        {
            string sql = "UPDATE ELEMENTE SET ";
            sql += "ELE_MINLO=DSUM(\"POS_MIN_LO * POS_MENGE\", \"ELEPOS\", \"ELEKAT_ID='\" & ELEKAT_ID & \"' AND ELE_TYP='\" & ELE_TYP & \"' AND ELE_ID=\" & ELE_ID)";
            sql += ", ELE_MINFLO=DSUM(\"(POS_MIN_FLO + POS_MIN_FLO1 + POS_MIN_FLO2) * POS_MENGE\", \"ELEPOS\", \"ELEKAT_ID='\" & ELEKAT_ID & \"' AND ELE_TYP='\" & ELE_TYP & \"' AND ELE_ID=\" & ELE_ID)";
            sql += ", ELE_MINSO=DSUM(\"(POS_MIN_SO + POS_MIN_SO1 + POS_MIN_SO2 + POS_MIN_SO3 + POS_MIN_SO4) * POS_MENGE\", \"ELEPOS\", \"ELEKAT_ID='\" & ELEKAT_ID & \"' AND ELE_TYP='\" & ELE_TYP & \"' AND ELE_ID=\" & ELE_ID)";
            // Only rows with ELE_TYP F are updated. The base element created by LoadCatalogueData
            // has type B and is left out.
            sql += string.Format(" WHERE ELEKAT_ID='{0}' AND ELE_TYP='F' ", SqlText(eleKatID));
            if (eleList != null)
            {
                // ELE_ID values go into the list unquoted, as numbers, unlike the quoted POS_NR
                // lists. eleList must be non-empty when given.
                sql += string.Format("AND ELE_ID IN ({0}", eleList[0]);
                for (int i = 1; i < eleList.Count; i++)
                {
                    sql += string.Format(",{0}", eleList[i]);
                }
                sql += ")";
            }
            int erg = SendSQLCommand(sql);
            // A failed first pass (-1) or one that matched no element (0) returns 0 and skips the
            // price pass. The result therefore counts only rows of the second statement.
            if (erg <= 0) return 0;
            else
            {
                sql = "UPDATE ELEMENTE SET ";
                // ELE_MINPREIS = ELE_MINLO·BML + ELE_MINFLO + ELE_MINSO, with BML taken from the
                // KEVERSION entry keyed by ELEKAT_ID. Continuing the example, BML 1.5, FLO 8 and
                // SO 2 give 40·1.5 + 8 + 2 = 70. The same element filter is rebuilt so that both
                // passes touch the same rows.
                sql += "ELE_MINPREIS=(ELE_MINLO*DLookup(\"[BML]\", \"KEVERSION\",  \"[PROJNR]='\" & ELEKAT_ID & \"'\")) + ELE_MINFLO + ELE_MINSO";
                sql += string.Format(" WHERE ELEKAT_ID='{0}' AND ELE_TYP='F' ", SqlText(eleKatID));
                if (eleList != null)
                {
                    sql += string.Format("AND ELE_ID IN ({0}", eleList[0]);
                    for (int i = 1; i < eleList.Count; i++)
                    {
                        sql += string.Format(",{0}", eleList[i]);
                    }
                    sql += ")";
                }
                return SendSQLCommand(sql);
            }
        }

        /// <summary>
        /// IDs come from ELE_ID of the given rows, are de-duplicated and run in chunks of 1000.
        /// Each chunk runs both passes, and the second-pass counts are summed. A null eleList
        /// recalculates every type F element of the catalogue, and a null eleKatID uses the loaded
        /// catalogue.
        /// </summary>
        public int UpdateELEMENTEPriceSQL(List<DataRow> eleList = null, string eleKatID = null)
        {
            if (eleKatID == null) eleKatID = CurrentCatalogueRow.ELEKAT_ID;
            if (eleList == null) return UpdateELEMENTEPriceSQL_Intern(eleKatID);
            else
            {
                List<string> eleIDList = new List<string>();
                foreach (var item in eleList)
                {
                    eleIDList.Add(item["ELE_ID"].ToString());
                }
                eleIDList = eleIDList.Distinct().ToList();
                int erg = 0;
                foreach (var tmpList in ChunkListBy(eleIDList, 1000))
                {
                    erg += UpdateELEMENTEPriceSQL_Intern(eleKatID, tmpList);
                }
                return erg;
            }
        }

        /// <summary>
        /// Project counterpart of the element recalculation. The three totals are summed from
        /// KELEPOS rows with the same PROJNR, AVANR, KEVERSION, type and ID, and only type F
        /// elements of the given version are updated.
        /// </summary>
        private int UpdateKELEMENTEPriceSQL_Intern(string projNR, string avaNR, string keVersion, List<string> eleList = null)
        {
            string sql = "UPDATE KELEMENTE SET ";
            sql += "ELE_MINLO=DSUM(\"POS_MIN_LO * POS_MENGE\", \"KELEPOS\", \"PROJNR='\" & PROJNR & \"' AND AVANR='\" & AVANR & \"' AND KEVERSION='\" & KEVERSION & \"' AND ELE_TYP='\" & ELE_TYP & \"' AND ELE_ID=\" & ELE_ID)";
            sql += ", ELE_MINFLO=DSUM(\"(POS_MIN_FLO + POS_MIN_FLO1 + POS_MIN_FLO2) * POS_MENGE\", \"KELEPOS\", \"PROJNR='\" & PROJNR & \"' AND AVANR='\" & AVANR & \"' AND KEVERSION='\" & KEVERSION & \"' AND ELE_TYP='\" & ELE_TYP & \"' AND ELE_ID=\" & ELE_ID)";
            sql += ", ELE_MINSO=DSUM(\"(POS_MIN_SO + POS_MIN_SO1 + POS_MIN_SO2 + POS_MIN_SO3 + POS_MIN_SO4) * POS_MENGE\", \"KELEPOS\", \"PROJNR='\" & PROJNR & \"' AND AVANR='\" & AVANR & \"' AND KEVERSION='\" & KEVERSION & \"' AND ELE_TYP='\" & ELE_TYP & \"' AND ELE_ID=\" & ELE_ID)";
            sql += string.Format(" WHERE PROJNR='{0}' AND AVANR='{1}' AND KEVERSION='{2}' AND ELE_TYP='F' ", SqlText(projNR), SqlText(avaNR), SqlText(keVersion));
            if (eleList != null)
            {
                sql += string.Format("AND ELE_ID IN ({0}", eleList[0]);
                for (int i = 1; i < eleList.Count; i++)
                {
                    sql += string.Format(",{0}", eleList[i]);
                }
                sql += ")";
            }
            int erg = SendSQLCommand(sql);
            // Same gate as in the catalogue version: 0 from a failed or empty first pass skips the
            // price pass.
            if (erg <= 0) return 0;
            else
            {
                sql = "UPDATE KELEMENTE SET ";
                // The project price is not built from the totals just written. It is summed from
                // POS_MINPREIS_PROJEKT × POS_MENGE of the element's positions, so it is only as
                // current as the last UpdateKELEPOSPricesSQL run. Example: positions at 23.5 × 2
                // and 10 × 1 give 57.
                sql += "ELE_MINPREIS=DSUM(\"POS_MINPREIS_PROJEKT * POS_MENGE\", \"KELEPOS\", \"PROJNR='\" & PROJNR & \"' AND AVANR='\" & AVANR & \"' AND KEVERSION='\" & KEVERSION & \"' AND ELE_TYP='\" & ELE_TYP & \"' AND ELE_ID=\" & ELE_ID)";
                sql += string.Format(" WHERE PROJNR='{0}' AND AVANR='{1}' AND KEVERSION='{2}' AND ELE_TYP='F' ", SqlText(projNR), SqlText(avaNR), SqlText(keVersion));
                if (eleList != null)
                {
                    sql += string.Format("AND ELE_ID IN ({0}", eleList[0]);
                    for (int i = 1; i < eleList.Count; i++)
                    {
                        sql += string.Format(",{0}", eleList[i]);
                    }
                    sql += ")";
                }
                return SendSQLCommand(sql);
            }
        }

        /// <summary>
        /// Missing keys default from CurrentProjectVersionRow one by one. Given rows are reduced to
        /// distinct ELE_ID values and run in chunks of 1000, and the counts are summed.
        /// </summary>
        public int UpdateKELEMENTEPriceSQL(List<DataRow> eleList = null, string projNR = null, string avaNR = null, string keVersion = null)
        {
            if (projNR == null) projNR = CurrentProjectVersionRow.PROJNR;
            if (avaNR == null) avaNR = CurrentProjectVersionRow.AVANR;
            if (keVersion == null) keVersion = CurrentProjectVersionRow.KEVERSION;
            if (eleList == null) return UpdateKELEMENTEPriceSQL_Intern(projNR, avaNR, keVersion);
            else
            {
                List<string> eleIDList = new List<string>();
                foreach (var item in eleList)
                {
                    eleIDList.Add(item["ELE_ID"].ToString());
                }
                eleIDList = eleIDList.Distinct().ToList();
                int erg = 0;
                foreach (var tmpList in ChunkListBy(eleIDList, 1000))
                {
                    erg += UpdateKELEMENTEPriceSQL_Intern(projNR, avaNR, keVersion, tmpList);
                }
                return erg;
            }
        }
        #endregion

        #region ProjektData 

        /// <summary>
        /// Each read queries the adapter anew and nothing is cached. Any exception, including a
        /// missing connection, yields null, so callers have to check for it.
        /// </summary>
        public ABKData.VAPRDataTable AllProjects
        {
            get
            {
                try
                {
                    return DBConnection.ABKTableAdapters.VAPRTableAdapter.GetDataByQCProjects();
                }
                catch
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Replaces both project sets. _ProjectData receives VAPR, VAPRKW, KEVERSION and the
        /// version's elements, positions, KELETB and KELETBBILD without the base element.
        /// _ProjectBaseData receives VAPR, KEVERSION and only the base element's rows. Delete
        /// handlers link the two sets, the preset check adjusts project values, and an optional
        /// backup export follows.
        /// </summary>
        public void LoadProjectData(string projNR, string avaNR = "", string version = null, bool backupNow = false)
        {
            Globals.TheInstance.SendTraceMsg("Loading Project data: " + projNR);
            // A new ABKData drops the previous project's rows together with the handlers that were
            // attached to its tables, so the handlers below are registered again on every load.
            _ProjectData = new ABKData();
            DBConnection.ABKTableAdapters.VAPRTableAdapter.FillByProject(_ProjectData.VAPR, projNR, avaNR);
            DBConnection.ABKTableAdapters.VAPRKWTableAdapter.FillByProject(_ProjectData.VAPRKW, projNR, avaNR);
            DBConnection.ABKTableAdapters.KEVERSIONTableAdapter.FillByProject(_ProjectData.KEVERSION, projNR, avaNR);
            // Without an explicit version, the project's first KEVERSION row is used. A project
            // with no KEVERSION rows makes this index throw.
            if (version == null) version = _ProjectData.KEVERSION[0].KEVERSION;
            DBConnection.ABKTableAdapters.KELEMENTETableAdapter.FillByProjectVersionWithoutBaseElement(_ProjectData.KELEMENTE, projNR, avaNR, version);
            DBConnection.ABKTableAdapters.KELEPOSTableAdapter.FillByProjectVersionWithoutBaseElement(_ProjectData.KELEPOS, projNR, avaNR, version);
            DBConnection.ABKTableAdapters.KELETBTableAdapter.FillByProjectVersionWithoutBaseElement(_ProjectData.KELETB, projNR, avaNR, version);
            DBConnection.ABKTableAdapters.KELETBBILDTableAdapter.FillByProjectVersionWithoutBaseElement(_ProjectData.KELETBBILD, projNR, avaNR, version);
            // Deleting a working position or element also deletes the matching base-element
            // position once no other working row uses that POS_NR.
            ProjectData.KELEPOS.KELEPOSRowDeleting += new ABKData.KELEPOSRowChangeEventHandler(KELEPOS_KELEPOSRowDeleting);
            ProjectData.KELEMENTE.KELEMENTERowDeleting += new ABKData.KELEMENTERowChangeEventHandler(KELEMENTE_KELEMENTERowDeleting);

            _ProjectBaseData = new ABKData();
            DBConnection.ABKTableAdapters.VAPRTableAdapter.FillByProject(_ProjectBaseData.VAPR, projNR, avaNR);
            DBConnection.ABKTableAdapters.KEVERSIONTableAdapter.FillByProject(_ProjectBaseData.KEVERSION, projNR, avaNR);
            // Uses the same project keys and version with the OnlyBaseElement fills, so the base
            // element and its positions stay apart from the working set.
            DBConnection.ABKTableAdapters.KELEMENTETableAdapter.FillByProjectVersionOnlyBaseElement(_ProjectBaseData.KELEMENTE, projNR, avaNR, version);
            DBConnection.ABKTableAdapters.KELEPOSTableAdapter.FillByProjectVersionOnlyBaseElement(_ProjectBaseData.KELEPOS, projNR, avaNR, version);
            DBConnection.ABKTableAdapters.KELETBTableAdapter.FillByProjectVersionOnlyBaseElement(_ProjectBaseData.KELETB, projNR, avaNR, version);
            DBConnection.ABKTableAdapters.KELETBBILDTableAdapter.FillByProjectVersionOnlyBaseElement(_ProjectBaseData.KELETBBILD, projNR, avaNR, version);
            // Preset values are applied only when a preset project exists, because LoadPresetData
            // leaves _PresetData null otherwise.
            foreach (var item in _ProjectData.VAPR)
            {
                if (_PresetData != null) item.CheckProjectValues(DBConnection, _PresetData);
            }

            //Backup handling
            if (QuickCalc.Properties.QuickCalcSettings.Default.BackupProjectOnOpening & backupNow)
            {
                // The export runs only when the setting is on and backupNow is true, and & on
                // bools evaluates both sides. The file name joins PROJNR with the current time in
                // sortable "s" format, is made file-system valid and ends in .qcp in the backup
                // directory. An existing file with that name makes the method return at once.
                string backupFile = Globals.TheInstance.BackupDirectory + Globals.MakeValidFileName(CurrentProjectRow.PROJNR + " - " + System.DateTime.Now.ToString("s")) + ".qcp";
                if (File.Exists(backupFile)) return;
                DBConnection.ExportProject(CurrentProjectRow.PROJNR, CurrentProjectRow.AVANR, backupFile);
            }
            // Called on the first VAPR row once all tables of both sets are filled.
            CurrentProjectRow.UpdateConstraints();
            Globals.TheInstance.SendTraceMsg("Finished Loading Project data: " + projNR);
        }

        /// <summary>
        /// Fires before a KELEMENTE row is removed. For each of its positions, if fewer than two
        /// KELEPOS rows in the working set carry that POS_NR, the first base-set position with that
        /// number is deleted as well. The numbers are copied with ToList first, and each one is
        /// handled in its own try, so an exception for one number is swallowed and the rest still
        /// run.
        /// </summary>
        private void KELEMENTE_KELEMENTERowDeleting(object sender, ABKData.KELEMENTERowChangeEvent e)
        {
            foreach (var posNR in e.Row.GetKELEPOSRows().Select(p => p.POS_NR).ToList())
            {
                try
                {
                    if (ProjectData.KELEPOS.Count(p => p.POS_NR == posNR) < 2)
                    {
                        ABKData.KELEPOSRow lbrow = ProjectBaseData.KELEPOS.FirstOrDefault(p => p.POS_NR == posNR);
                        if (lbrow != null) lbrow.Delete();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// The row is not yet marked Deleted while RowDeleting runs, so the count includes it. If
        /// POS_NR X sits in two live rows, the count is 2 and the base position stays. If X sits
        /// only in this row, the count is 1 and the first live base position X is deleted. Rows
        /// already marked Deleted are skipped because reading their values throws.
        /// </summary>
        private void KELEPOS_KELEPOSRowDeleting(object sender, ABKData.KELEPOSRowChangeEvent e)
        {
            string posNR = e.Row.POS_NR;
            if (ProjectData.KELEPOS.Count(p => p.RowState != DataRowState.Deleted && p.POS_NR == posNR) < 2)
            {
                try
                {
                    ABKData.KELEPOSRow lbrow = ProjectBaseData.KELEPOS.FirstOrDefault(p => p.RowState != DataRowState.Deleted && p.POS_NR == posNR);
                    if (lbrow != null) lbrow.Delete();
                }
                catch { }
            }
        }

        /// <summary>
        /// Working project set without the base element. It is null until LoadProjectData runs, and
        /// the Current project properties read it without a null check.
        /// </summary>
        private ABKData _ProjectData = null;
        public ABKData ProjectData { get { return _ProjectData; } }


        /// <summary>
        /// LoadProjectData fills VAPR for one project number and AVANR, so index 0 is that project.
        /// The property returns null when the table is empty.
        /// </summary>
        public ABKData.VAPRRow CurrentProjectRow
        {
            get
            {
                if (_ProjectData.VAPR.Count > 0) return _ProjectData.VAPR[0];
                else return null;
            }
        }
        /// <summary>
        /// The version row is the first KEVERSION row of the loaded project. The SQL update
        /// defaults and the refill methods take their version key from it.
        /// </summary>
        public ABKData.KEVERSIONRow CurrentProjectVersionRow
        {
            get
            {
                if (_ProjectData.KEVERSION.Count > 0) return _ProjectData.KEVERSION[0];
                else return null;
            }
        }

        /// <summary>
        /// Optionally saves all pending KELEMENTE changes, then refills with ClearBeforeFill off,
        /// so the fill adds to the existing rows instead of clearing the table first. The adapter
        /// is shared through ABKTableAdapters, so the flag is restored to true afterwards.
        /// </summary>
        public void UpdateProjectDataKELEMENTE(bool commitBefore = true)
        {
            if (commitBefore) DBConnection.ABKTableAdapters.KELEMENTETableAdapter.Update(ProjectData.KELEMENTE);
            DBConnection.ABKTableAdapters.KELEMENTETableAdapter.ClearBeforeFill = false;
            DBConnection.ABKTableAdapters.KELEMENTETableAdapter.FillByProjectVersionWithoutBaseElement(ProjectData.KELEMENTE, CurrentProjectRow.PROJNR, CurrentProjectRow.AVANR, CurrentProjectVersionRow.KEVERSION);
            DBConnection.ABKTableAdapters.KELEMENTETableAdapter.ClearBeforeFill = true;
        }

        /// <summary>
        /// Saves one element, re-reads only that element and returns the row found by ELE_ID, or
        /// null if none matches. ELE_ID is captured before Update, and the adapter's ID parameter
        /// is decimal, hence the conversion.
        /// </summary>
        public ABKData.KELEMENTERow UpdateProjectDataKELEMENTE(ABKData.KELEMENTERow row)
        {
            double eleID = row.ELE_ID;
            DBConnection.ABKTableAdapters.KELEMENTETableAdapter.Update(row);
            DBConnection.ABKTableAdapters.KELEMENTETableAdapter.ClearBeforeFill = false;
            DBConnection.ABKTableAdapters.KELEMENTETableAdapter.FillByElementID(ProjectData.KELEMENTE, CurrentProjectRow.PROJNR, CurrentProjectRow.AVANR, CurrentProjectVersionRow.KEVERSION, Convert.ToDecimal(eleID));
            DBConnection.ABKTableAdapters.KELEMENTETableAdapter.ClearBeforeFill = true;
            return ProjectData.KELEMENTE.FirstOrDefault(el => el.ELE_ID == eleID);
        }

        /// <summary>
        /// clear decides whether the table is emptied before the refill. The default false keeps
        /// the existing rows, and the flag is reset to true afterwards.
        /// </summary>
        public void UpdateProjectDataKELEPOS(bool commitBefore = true, bool clear = false)
        {
            if (commitBefore) DBConnection.ABKTableAdapters.KELEPOSTableAdapter.Update(ProjectData.KELEPOS);
            DBConnection.ABKTableAdapters.KELEPOSTableAdapter.ClearBeforeFill = clear;
            DBConnection.ABKTableAdapters.KELEPOSTableAdapter.FillByProjectVersionWithoutBaseElement(ProjectData.KELEPOS, CurrentProjectRow.PROJNR, CurrentProjectRow.AVANR, CurrentProjectVersionRow.KEVERSION);
            DBConnection.ABKTableAdapters.KELEPOSTableAdapter.ClearBeforeFill = true;
        }

        #endregion

        #region ProjektData Root 

        /// <summary>
        /// Base-element set of the loaded project version. It is filled by LoadProjectData and
        /// trimmed by the delete handlers above.
        /// </summary>
        private ABKData _ProjectBaseData = null;
        public ABKData ProjectBaseData { get { return _ProjectBaseData; } }
        public ABKData.KELEMENTERow ProjectBaseElement
        {
            get
            {
                // When the version has no base element yet, one is created with ELE_ID -1 and type
                // B, keyed to the current project version and saved at once. The first KELEMENTE
                // row is returned either way.
                if (_ProjectBaseData.KELEMENTE.Count == 0)
                {
                    ABKData.KELEMENTERow baseElem = _ProjectBaseData.KELEMENTE.NewKELEMENTERow();
                    baseElem.PROJNR = CurrentProjectVersionRow.PROJNR;
                    baseElem.AVANR = CurrentProjectVersionRow.AVANR;
                    baseElem.KEVERSION = CurrentProjectVersionRow.KEVERSION;
                    baseElem.ELE_ID = -1;
                    baseElem.ELE_TYP = "B";
                    _ProjectBaseData.KELEMENTE.AddKELEMENTERow(baseElem);
                    DBConnection.ABKTableAdapters.KELEMENTETableAdapter.Update(baseElem);
                }
                return _ProjectBaseData.KELEMENTE[0];
            }
        }

        #endregion

        #region PresetProjekDaten

        /// <summary>
        /// Preset project data stored under project number VORLAGEN\QuickCalc. It is null when the
        /// database holds no such project, and LoadProjectData checks for that before applying
        /// preset values.
        /// </summary>
        private ABKData _PresetData = null;
        public ABKData PresetData { get { return _PresetData; } }

        /// <summary>
        /// Runs from the DataBase setter. It first asks whether the preset project exists and
        /// returns with _PresetData null if not. Otherwise it loads VAPR, VAPRKW and KEVERSION by
        /// project and empty AVANR, and the element tables by project number alone, with no version
        /// passed.
        /// </summary>
        public void LoadPresetData()
        {
            bool newPreset = false;
            if (DBConnection.ABKTableAdapters.VAPRTableAdapter.GetDataByProject("VORLAGEN\\QuickCalc", "").Count == 0)
            {
                _PresetData = null;
                return;
            }
            _PresetData = new ABKData();
            DBConnection.ABKTableAdapters.VAPRTableAdapter.FillByProject(_PresetData.VAPR, "VORLAGEN\\QuickCalc", "");
            DBConnection.ABKTableAdapters.VAPRKWTableAdapter.FillByProject(_PresetData.VAPRKW, "VORLAGEN\\QuickCalc", "");
            DBConnection.ABKTableAdapters.KEVERSIONTableAdapter.FillByProject(_PresetData.KEVERSION, "VORLAGEN\\QuickCalc", "");
            DBConnection.ABKTableAdapters.KELEMENTETableAdapter.FillByProject(_PresetData.KELEMENTE, "VORLAGEN\\QuickCalc");
            DBConnection.ABKTableAdapters.KELEPOSTableAdapter.FillByProjectNumber(_PresetData.KELEPOS, "VORLAGEN\\QuickCalc");
            DBConnection.ABKTableAdapters.KELETBTableAdapter.FillByProjectNumber(_PresetData.KELETB, "VORLAGEN\\QuickCalc");
            DBConnection.ABKTableAdapters.KELETBBILDTableAdapter.FillByProjectNumber(_PresetData.KELETBBILD, "VORLAGEN\\QuickCalc");
            if (newPreset)
            {
                PresetProjectRow.AddDefaultVariables(DBConnection);
                newPreset = false;
            }
        }
        /// <summary>
        /// Returns null when no preset is loaded or its VAPR table is empty, and otherwise the
        /// first VAPR row.
        /// </summary>
        public ABKData.VAPRRow PresetProjectRow { get { if (_PresetData == null || _PresetData.VAPR.Count==0) return null; else return _PresetData.VAPR[0]; } }
        #endregion

        #region CatalogueData

        /// <summary>
        /// Works like AllProjects: it queries anew on each read and returns null on any exception.
        /// </summary>
        public ABKData.ELEKATDataTable AllCatalogues
        {
            get
            {
                try
                {
                    return DBConnection.ABKTableAdapters.ELEKATTableAdapter.GetDataByQCKAT();
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Replaces the catalogue base set with the ELEKAT row plus only the base element's
        /// ELEMENTE, ELEPOS, ELETB and ELETBBILD rows.
        /// </summary>
        public void LoadCatalogueBaseDataOnly(string catID)
        {
            _CatalogueBaseData = new ABKData();
            DBConnection.ABKTableAdapters.ELEKATTableAdapter.FillByCatalogueID(_CatalogueBaseData.ELEKAT, catID);
            DBConnection.ABKTableAdapters.ELEMENTETableAdapter.FillByCatalogueOnlyBaseElement(_CatalogueBaseData.ELEMENTE, catID);
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.FillByCatalogueOnlyBaseElement(_CatalogueBaseData.ELEPOS, catID);
            DBConnection.ABKTableAdapters.ELETBTableAdapter.FillByCatalogueOnlyBaseElement(_CatalogueBaseData.ELETB, catID);
            DBConnection.ABKTableAdapters.ELETBBILDTableAdapter.FillByCatalogueOnlyBaseElement(_CatalogueBaseData.ELETBBILD, catID);
        }

        /// <summary>
        /// Replaces the working catalogue set. It holds the catalogue row, the non-base elements
        /// with their positions, ELEHIER and ELETB data, and VAPR, KEVERSION and VAPRKW read with
        /// the catalogue ID as project number and an empty AVANR. Those are the same keys the
        /// ELEPOS and ELEMENTE price statements use in their DLookup calls.
        /// </summary>
        public void LoadCatalogueDataOnly(string catID)
        {
            _CatalogueData = new ABKData();
            DBConnection.ABKTableAdapters.ELEKATTableAdapter.FillByCatalogueID(_CatalogueData.ELEKAT, catID);
            DBConnection.ABKTableAdapters.ELEMENTETableAdapter.FillElementsWithoutBaseElement(_CatalogueData.ELEMENTE, catID);
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.FillByCatalogueWithoutBaseElement(_CatalogueData.ELEPOS, catID);
            DBConnection.ABKTableAdapters.ELEHIERTableAdapter.FillByEleKatID(_CatalogueData.ELEHIER, catID);
            DBConnection.ABKTableAdapters.ELETBTableAdapter.FillByCatalogueWithoutBaseElement(_CatalogueData.ELETB, catID);
            DBConnection.ABKTableAdapters.ELETBBILDTableAdapter.FillByCatalogueWithoutBaseElement(_CatalogueData.ELETBBILD, catID);
            DBConnection.ABKTableAdapters.VAPRTableAdapter.FillByProject(_CatalogueData.VAPR, catID, "");
            DBConnection.ABKTableAdapters.KEVERSIONTableAdapter.FillByProject(_CatalogueData.KEVERSION, catID, "");
            DBConnection.ABKTableAdapters.VAPRKWTableAdapter.FillByProject(_CatalogueData.VAPRKW, catID, "");
        }
        public void LoadCatalogueData(string catID, Boolean export = false)
        {
            Globals.TheInstance.SendTraceMsg("Loading Catalogue data: " + catID);
            LoadCatalogueDataOnly(catID);
            LoadCatalogueBaseDataOnly(catID);
            // A catalogue without a base element gets one with ELE_ID -1, type B and fixed names,
            // saved at once, and the working set is then loaded again.
            if (CatalogueBaseElement == null)
            {
                ABKData.ELEMENTERow baseElem = _CatalogueBaseData.ELEMENTE.NewELEMENTERow();
                baseElem.ELEKAT_ID = catID;
                baseElem.ELE_ID = -1;
                baseElem.ELE_TYP = "B";
                baseElem.ELE_KURZ = "BaseElement";
                baseElem.ELE_LANG = "BaseElement for all Positions, DON'T use for normal work!";
                _CatalogueBaseData.ELEMENTE.AddELEMENTERow(baseElem);
                DBConnection.ABKTableAdapters.ELEMENTETableAdapter.Update(baseElem);
                LoadCatalogueDataOnly(catID);
            }
            //Backup handling
            if (QuickCalc.Properties.QuickCalcSettings.Default.BackupCatalogueOnOpening & export)
            {
                // The backup runs only when the setting is on and export is true. The name joins
                // ELEKAT_KURZ and the current sortable time with extension .qcs, and an existing
                // file with that name returns at once.
                string backupFile = Globals.TheInstance.BackupDirectory + Globals.MakeValidFileName(CurrentCatalogueRow.ELEKAT_KURZ + " - " + System.DateTime.Now.ToString("s")) + ".qcs";
                if (File.Exists(backupFile)) return;
                DBConnection.ExportCatalogue(CurrentCatalogueRow.ELEKAT_ID, backupFile);
            }
            Globals.TheInstance.SendTraceMsg("Finished Loading Catalogue data: " + catID);
        }

        /// <summary>
        /// Working catalogue set without the base element. It is null until a catalogue is loaded.
        /// </summary>
        private ABKData _CatalogueData = null;
        public ABKData CatalogueData { get { return _CatalogueData; } }

        /// <summary>
        /// Unlike the other Current properties, this one is null-safe: it returns null before any
        /// catalogue load or when ELEKAT is empty. UpdateELEPOSPricesSQL and UpdateELEMENTEPriceSQL
        /// read their default catalogue ID from it.
        /// </summary>
        public ABKData.ELEKATRow CurrentCatalogueRow
        {
            get
            {
                if (_CatalogueData == null) return null;
                if (_CatalogueData.ELEKAT.Count > 0) return _CatalogueData.ELEKAT[0];
                else return null;
            }
        }
        /// <summary>
        /// Returns the catalogue's own VAPR row, loaded with the catalogue ID as project number. It
        /// reads _CatalogueData without a null check.
        /// </summary>
        public ABKData.VAPRRow CurrentCatalogueProjectRow
        {
            get
            {
                if (_CatalogueData.VAPR.Count > 0) return _CatalogueData.VAPR[0];
                else return null;
            }
        }
        /// <summary>
        /// Returns the first KEVERSION row of the catalogue's own project entry, or null when there
        /// is none.
        /// </summary>
        public ABKData.KEVERSIONRow CurrentCatalogueProjectVersionRow
        {
            get
            {
                if (_CatalogueData.KEVERSION.Count > 0) return _CatalogueData.KEVERSION[0];
                else return null;
            }
        }

        /// <summary>
        /// Follows the same save-then-refill pattern as the project element update. Here
        /// clearBeforeFill comes from the caller, and the shared flag is reset to true afterwards.
        /// </summary>
        public void UpdateCatalogueDataELEMENTE(bool commitBefore = true, bool clearBeforeFill = false)
        {
            if (commitBefore) DBConnection.ABKTableAdapters.ELEMENTETableAdapter.Update(CatalogueData.ELEMENTE);
            DBConnection.ABKTableAdapters.ELEMENTETableAdapter.ClearBeforeFill = clearBeforeFill;
            DBConnection.ABKTableAdapters.ELEMENTETableAdapter.FillElementsWithoutBaseElement(CatalogueData.ELEMENTE, CurrentCatalogueRow.ELEKAT_ID);
            DBConnection.ABKTableAdapters.ELEMENTETableAdapter.ClearBeforeFill = true;
        }

        /// <summary>
        /// Saves one catalogue element, re-reads it by catalogue ID and the decimal-converted
        /// ELE_ID, and returns the matching row or null.
        /// </summary>
        public ABKData.ELEMENTERow UpdateCatalogueDataELEMENTE(ABKData.ELEMENTERow row)
        {
            double eleID = row.ELE_ID;
            DBConnection.ABKTableAdapters.ELEMENTETableAdapter.Update(row);
            DBConnection.ABKTableAdapters.ELEMENTETableAdapter.ClearBeforeFill = false;
            DBConnection.ABKTableAdapters.ELEMENTETableAdapter.FillByElementID(CatalogueData.ELEMENTE, CurrentCatalogueRow.ELEKAT_ID, Convert.ToDecimal(eleID));
            DBConnection.ABKTableAdapters.ELEMENTETableAdapter.ClearBeforeFill = true;
            return CatalogueData.ELEMENTE.FirstOrDefault(el => el.ELE_ID == eleID);
        }

        #endregion

        #region CatalogueBaseDAta DataTable

        private ABKData _CatalogueBaseData = null;
        public ABKData CatalogueBaseData { get { return _CatalogueBaseData; } }

        /// <summary>
        /// Returns the first base ELEMENTE row, or null. LoadCatalogueData uses the null to decide
        /// whether to create the base element.
        /// </summary>
        public ABKData.ELEMENTERow CatalogueBaseElement { get { if (_CatalogueBaseData.ELEMENTE.Count > 0) return _CatalogueBaseData.ELEMENTE[0]; else return null; } }

        /// <summary>
        /// The positions attached to the catalogue base element, taken from the base set.
        /// </summary>
        public ABKData.ELEPOSDataTable RootPositionsTable { get { return _CatalogueBaseData.ELEPOS; } }

        /// <summary>
        /// Saves and refills only the base-element positions of the current catalogue. The method
        /// below does the same for the working set.
        /// </summary>
        public void UpdateCatalogueBaseDataELEPOS(bool commitBefore = true, bool clearBeforeFill = false)
        {
            if (commitBefore) DBConnection.ABKTableAdapters.ELEPOSTableAdapter.Update(CatalogueBaseData.ELEPOS);
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.ClearBeforeFill = clearBeforeFill;
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.FillByCatalogueOnlyBaseElement(CatalogueBaseData.ELEPOS, CurrentCatalogueRow.ELEKAT_ID);
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.ClearBeforeFill = true;
        }

        public void UpdateCatalogueDataELEPOS(bool commitBefore = true, bool clearBeforeFill = false)
        {
            if (commitBefore) DBConnection.ABKTableAdapters.ELEPOSTableAdapter.Update(CatalogueData.ELEPOS);
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.ClearBeforeFill = clearBeforeFill;
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.FillByCatalogueWithoutBaseElement(CatalogueData.ELEPOS, CurrentCatalogueRow.ELEKAT_ID);
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.ClearBeforeFill = true;
        }

        /// <summary>
        /// Saves one base position, re-reads it by catalogue ID and POS_NR, and returns the first
        /// base-set row with that number, or null.
        /// </summary>
        public ABKData.ELEPOSRow UpdateCatalogueBaseDataELEPOS(ABKData.ELEPOSRow row)
        {
            string posnr = row.POS_NR;
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.Update(row);
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.ClearBeforeFill = false;
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.FillByLBNr(CatalogueBaseData.ELEPOS, CurrentCatalogueRow.ELEKAT_ID, posnr);
            DBConnection.ABKTableAdapters.ELEPOSTableAdapter.ClearBeforeFill = true;
            return CatalogueBaseData.ELEPOS.FirstOrDefault(p => p.POS_NR == posnr);
        }

        #endregion
    }
}
