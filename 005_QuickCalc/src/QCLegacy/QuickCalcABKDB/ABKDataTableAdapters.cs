/*
 * Wraps each table of the ABK OleDb database in an adapter that loads rows into a typed DataTable
 * and writes changed rows back. Each query method in the subclasses hands a WHERE fragment with
 * '?' placeholders, and its values in placeholder order, to FillBy or GetDataBy in the generic
 * base. The base builds SELECT * FROM the table on the adapter's Connection and Transaction.
 * Update goes through the same unfiltered SELECT, from which a command builder derives the write
 * commands. Connection and Transaction are per-adapter state that callers set before use;
 * TableAdapterManager only holds one adapter per table.
 */
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace QCLegacy.QuickCalcABKDB.ABKDataTableAdapters
{
    /// <summary>
    /// What all table adapters share: the OleDb connection (by default one to the file of the
    /// abkvaConnectionString setting), the transaction their commands join, queries on the table
    /// with '?' parameters, and Update.
    /// </summary>
    public abstract class ABKTableAdapter<TTable> : Component where TTable : DataTable, new()
    {
        /// <summary>
        /// Table name given by the subclass constructor; it goes into every SELECT text verbatim.
        /// </summary>
        private readonly string _tableName;
        /// <summary>
        /// Null until Connection is first read or assigned. This class never disposes it, and the
        /// data adapters open it only for the length of a Fill or Update call when it is closed.
        /// </summary>
        private OleDbConnection _connection;

        protected ABKTableAdapter(string tableName)
        {
            _tableName = tableName;
            ClearBeforeFill = true;
        }

        /// <summary>
        /// Built lazily on first read, so a connection assigned before any query replaces the
        /// default and no settings-based connection is made. Assigning null makes the next read
        /// build a fresh one from the setting.
        /// </summary>
        public OleDbConnection Connection
        {
            get
            {
                if (_connection == null)
                    _connection = new OleDbConnection(Properties.Settings.Default.abkvaConnectionString);
                return _connection;
            }
            set { _connection = value; }
        }

        /// <summary>
        /// Attached to every command the adapter builds, including the one the command builder
        /// reads the schema through. When set, it must belong to Connection and that connection
        /// must be open; when null, commands run outside any transaction. Each adapter keeps its
        /// own, so putting several adapters in one transaction means setting it on each.
        /// </summary>
        public OleDbTransaction Transaction { get; set; }

        /// <summary>
        /// True from the constructor, so FillBy empties the target table before loading. Set to
        /// false, the query's rows are added to what the table holds, and rows whose primary key is
        /// already present are refreshed rather than duplicated, as DataAdapter.Fill does with a
        /// keyed table.
        /// </summary>
        public bool ClearBeforeFill { get; set; }

        /// <summary>
        /// Builds SELECT * FROM the table, adding WHERE and the fragment only when where is not
        /// null, and binds values as positional OleDb parameters. OleDb ignores the parameter
        /// names, so the n-th value fills the n-th '?', and the count and order must match the
        /// fragment. Example: VAPRTableAdapter.GetDataByProject("P1", "A1") gives SELECT * FROM
        /// VAPR WHERE PROJNR = ? AND AVANR = ? with P1 bound first, then A1.
        /// </summary>
        private OleDbCommand SelectCommand(string where, object[] values)
        {
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM " + _tableName + (where == null ? "" : " WHERE " + where), Connection, Transaction);
            // An empty array, as Fill, GetData and Update pass, binds nothing. Each value's OleDb
            // type is inferred from its .NET type, so decimal IDs go in as decimals and strings as
            // text.
            foreach (object value in values)
                cmd.Parameters.AddWithValue("?", value);
            return cmd;
        }

        /// <summary>
        /// Returns the count from DataAdapter.Fill, the number of rows added or refreshed in table.
        /// Callers need not open Connection first unless they also use Transaction.
        /// </summary>
        protected int FillBy(TTable table, string where, params object[] values)
        {
            // Clearing comes before the query runs, so if the query throws, the table is left
            // empty.
            if (ClearBeforeFill)
                table.Clear();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(SelectCommand(where, values)))
                return adapter.Fill(table);
        }

        /// <summary>
        /// Each call returns a new, separate table; ClearBeforeFill changes nothing here because
        /// the table starts empty.
        /// </summary>
        protected TTable GetDataBy(string where, params object[] values)
        {
            TTable table = new TTable();
            FillBy(table, where, values);
            return table;
        }

        /// <summary>
        /// A null where leaves out the WHERE clause, so every row of the table is loaded, and with
        /// no values no parameters are bound.
        /// </summary>
        public int Fill(TTable table)
        {
            return FillBy(table, null);
        }

        public TTable GetData()
        {
            return GetDataBy(null);
        }

        /// <summary>
        /// Hands over every row, changed or not. The data adapter writes only rows whose RowState
        /// is Added, Modified or Deleted and skips unchanged ones. Deleted rows are still in Rows
        /// until their changes are accepted, which is why their DELETE is sent. Rows written
        /// without error have their changes accepted afterwards.
        /// </summary>
        public int Update(TTable table)
        {
            return Update(table.Rows.Cast<DataRow>().ToArray());
        }

        public int Update(DataRow row)
        {
            return Update(new[] { row });
        }

        /// <summary>
        /// The command builder makes the INSERT, UPDATE and DELETE commands the rows need from the
        /// table's SELECT, in its transaction.
        /// </summary>
        public int Update(DataRow[] rows)
        {
            // The unfiltered SELECT only serves as the template from which the command builder
            // reads the table's schema and key, through the same Connection and Transaction.
            // UPDATE and DELETE can be generated only if that SELECT returns a primary key or
            // unique column. Brackets quote column names, so reserved words and names with special
            // characters still work. The generated UPDATE and DELETE match each row's original
            // values, so a row changed elsewhere since loading affects no rows and the update
            // throws DBConcurrencyException. The nested using keeps the builder alive until
            // adapter.Update returns.
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(SelectCommand(null, new object[0])))
            using (new OleDbCommandBuilder(adapter) { QuotePrefix = "[", QuoteSuffix = "]" })
                return adapter.Update(rows);
        }
    }

    public class VAPRTableAdapter : ABKTableAdapter<ABKData.VAPRDataTable>
    {
        public VAPRTableAdapter() : base("VAPR") { }

        public int FillByProject(ABKData.VAPRDataTable table, string PROJNR, string AVANR)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ?", PROJNR, AVANR);
        }

        public ABKData.VAPRDataTable GetDataByProject(string PROJNR, string AVANR)
        {
            return GetDataBy("PROJNR = ? AND AVANR = ?", PROJNR, AVANR);
        }

        /// <summary>
        /// The projects marked for QuickCalc (KMUSE "X").
        /// </summary>
        public ABKData.VAPRDataTable GetDataByQCProjects()
        {
            // The literal is bound as a parameter like the other values rather than written into
            // the SQL text.
            return GetDataBy("KMUSE = ?", "X");
        }
    }

    public class VAPRKWTableAdapter : ABKTableAdapter<ABKData.VAPRKWDataTable>
    {
        public VAPRKWTableAdapter() : base("VAPRKW") { }

        public int FillByProject(ABKData.VAPRKWDataTable table, string PROJNR, string AVANR)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ?", PROJNR, AVANR);
        }

        /// <summary>
        /// FillByProject narrowed to one ART; GetDataByKey adds KWID to these three columns.
        /// </summary>
        public int FillByProjectAndArt(ABKData.VAPRKWDataTable table, string PROJNR, string AVANR, string ART)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ? AND ART = ?", PROJNR, AVANR, ART);
        }

        public ABKData.VAPRKWDataTable GetDataByProject(string PROJNR, string AVANR)
        {
            return GetDataBy("PROJNR = ? AND AVANR = ?", PROJNR, AVANR);
        }

        public ABKData.VAPRKWDataTable GetDataByKey(string PROJNR, string AVANR, string ART, string KWID)
        {
            return GetDataBy("PROJNR = ? AND AVANR = ? AND ART = ? AND KWID = ?", PROJNR, AVANR, ART, KWID);
        }
    }

    public class KEVERSIONTableAdapter : ABKTableAdapter<ABKData.KEVERSIONDataTable>
    {
        public KEVERSIONTableAdapter() : base("KEVERSION") { }

        public int FillByProject(ABKData.KEVERSIONDataTable table, string PROJNR, string AVANR)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ?", PROJNR, AVANR);
        }

        public ABKData.KEVERSIONDataTable GetDataByProject(string PROJNR, string AVANR)
        {
            return GetDataBy("PROJNR = ? AND AVANR = ?", PROJNR, AVANR);
        }
    }

    /// <summary>
    /// The base element of a project version is its element of type "B".
    /// </summary>
    public class KELEMENTETableAdapter : ABKTableAdapter<ABKData.KELEMENTEDataTable>
    {
        public KELEMENTETableAdapter() : base("KELEMENTE") { }

        /// <summary>
        /// Filters on PROJNR alone, so rows of every AVANR and every KEVERSION of the project come
        /// back together.
        /// </summary>
        public int FillByProject(ABKData.KELEMENTEDataTable table, string PROJNR)
        {
            return FillBy(table, "PROJNR = ?", PROJNR);
        }

        /// <summary>
        /// This method and the next split one version's rows into two disjoint sets by ELE_TYP. A
        /// row whose ELE_TYP is NULL lands in neither, because in SQL both = and &lt;&gt; against
        /// NULL are unknown.
        /// </summary>
        public int FillByProjectVersionOnlyBaseElement(ABKData.KELEMENTEDataTable table, string PROJNR, string AVANR, string KEVERSION)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP = ?", PROJNR, AVANR, KEVERSION, "B");
        }

        public int FillByProjectVersionWithoutBaseElement(ABKData.KELEMENTEDataTable table, string PROJNR, string AVANR, string KEVERSION)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP <> ?", PROJNR, AVANR, KEVERSION, "B");
        }

        public int FillByElementID(ABKData.KELEMENTEDataTable table, string PROJNR, string AVANR, string KEVERSION, decimal ELE_ID)
        {
            // ELE_TYP is not filtered, so rows of any element type with this ELE_ID in the version
            // are returned.
            return FillBy(table, "PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_ID = ?", PROJNR, AVANR, KEVERSION, ELE_ID);
        }

        public ABKData.KELEMENTEDataTable GetDataByProjectVersion(string PROJNR, string AVANR, string KEVERSION)
        {
            return GetDataBy("PROJNR = ? AND AVANR = ? AND KEVERSION = ?", PROJNR, AVANR, KEVERSION);
        }

        public ABKData.KELEMENTEDataTable GetDataByElement(string PROJNR, string AVANR, string KEVERSION, string ELE_TYP, decimal ELE_ID)
        {
            return GetDataBy("PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP = ? AND ELE_ID = ?", PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID);
        }
    }

    public class KELEPOSTableAdapter : ABKTableAdapter<ABKData.KELEPOSDataTable>
    {
        public KELEPOSTableAdapter() : base("KELEPOS") { }

        /// <summary>
        /// As with KELEMENTETableAdapter.FillByProject, rows of every AVANR and KEVERSION of the
        /// project are loaded.
        /// </summary>
        public int FillByProjectNumber(ABKData.KELEPOSDataTable table, string PROJNR)
        {
            return FillBy(table, "PROJNR = ?", PROJNR);
        }

        public int FillByProjectVersionOnlyBaseElement(ABKData.KELEPOSDataTable table, string PROJNR, string AVANR, string KEVERSION)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP = ?", PROJNR, AVANR, KEVERSION, "B");
        }

        public int FillByProjectVersionWithoutBaseElement(ABKData.KELEPOSDataTable table, string PROJNR, string AVANR, string KEVERSION)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP <> ?", PROJNR, AVANR, KEVERSION, "B");
        }

        public ABKData.KELEPOSDataTable GetDataByProjectElement(string PROJNR, string AVANR, string KEVERSION, string ELE_TYP, decimal ELE_ID)
        {
            return GetDataBy("PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP = ? AND ELE_ID = ?", PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID);
        }
    }

    public class KELETBTableAdapter : ABKTableAdapter<ABKData.KELETBDataTable>
    {
        public KELETBTableAdapter() : base("KELETB") { }

        public int FillByProjectNumber(ABKData.KELETBDataTable table, string PROJNR)
        {
            return FillBy(table, "PROJNR = ?", PROJNR);
        }

        public int FillByProjectVersionOnlyBaseElement(ABKData.KELETBDataTable table, string PROJNR, string AVANR, string KEVERSION)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP = ?", PROJNR, AVANR, KEVERSION, "B");
        }

        public int FillByProjectVersionWithoutBaseElement(ABKData.KELETBDataTable table, string PROJNR, string AVANR, string KEVERSION)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP <> ?", PROJNR, AVANR, KEVERSION, "B");
        }

        public ABKData.KELETBDataTable GetDataByProjectElement(string PROJNR, string AVANR, string KEVERSION, string ELE_TYP, decimal ELE_ID)
        {
            return GetDataBy("PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP = ? AND ELE_ID = ?", PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID);
        }
    }

    public class KELETBBILDTableAdapter : ABKTableAdapter<ABKData.KELETBBILDDataTable>
    {
        public KELETBBILDTableAdapter() : base("KELETBBILD") { }

        public int FillByProjectNumber(ABKData.KELETBBILDDataTable table, string PROJNR)
        {
            return FillBy(table, "PROJNR = ?", PROJNR);
        }

        public int FillByProjectVersionOnlyBaseElement(ABKData.KELETBBILDDataTable table, string PROJNR, string AVANR, string KEVERSION)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP = ?", PROJNR, AVANR, KEVERSION, "B");
        }

        public int FillByProjectVersionWithoutBaseElement(ABKData.KELETBBILDDataTable table, string PROJNR, string AVANR, string KEVERSION)
        {
            return FillBy(table, "PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP <> ?", PROJNR, AVANR, KEVERSION, "B");
        }

        /// <summary>
        /// All five element columns and TBNR must match.
        /// </summary>
        public ABKData.KELETBBILDDataTable GetDataByProjectElementDescription(string PROJNR, string AVANR, string KEVERSION, string ELE_TYP, decimal ELE_ID, string TBNR)
        {
            return GetDataBy("PROJNR = ? AND AVANR = ? AND KEVERSION = ? AND ELE_TYP = ? AND ELE_ID = ? AND TBNR = ?", PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID, TBNR);
        }
    }

    public class ELEKATTableAdapter : ABKTableAdapter<ABKData.ELEKATDataTable>
    {
        public ELEKATTableAdapter() : base("ELEKAT") { }

        public int FillByCatalogueID(ABKData.ELEKATDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ?", ELEKAT_ID);
        }

        /// <summary>
        /// The catalogues set up for QuickCalc: those with their project row (PROJNR = ELEKAT_ID,
        /// AVANR empty).
        /// </summary>
        public ABKData.ELEKATDataTable GetDataByQCKAT()
        {
            // The single parameter fills the '?' inside the VAPR subquery. IN only tests
            // membership, so a catalogue is returned once however many VAPR rows match it.
            return GetDataBy("ELEKAT_ID IN (SELECT PROJNR FROM VAPR WHERE AVANR = ?)", "");
        }
    }

    /// <summary>
    /// The base element of a catalogue is its element of type "B".
    /// </summary>
    public class ELEMENTETableAdapter : ABKTableAdapter<ABKData.ELEMENTEDataTable>
    {
        public ELEMENTETableAdapter() : base("ELEMENTE") { }

        public int FillByRootElementCatalogue(ABKData.ELEMENTEDataTable table, string ELEKAT_ID)
        {
            // Filters on ELEKAT_ID only, so every element of the catalogue is loaded, the same
            // rows GetDataByRootElementCatalogue returns.
            return FillBy(table, "ELEKAT_ID = ?", ELEKAT_ID);
        }

        public int FillByCatalogueOnlyBaseElement(ABKData.ELEMENTEDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ? AND ELE_TYP = ?", ELEKAT_ID, "B");
        }

        public int FillElementsWithoutBaseElement(ABKData.ELEMENTEDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ? AND ELE_TYP <> ?", ELEKAT_ID, "B");
        }

        public int FillByElementID(ABKData.ELEMENTEDataTable table, string ELEKAT_ID, decimal ELE_ID)
        {
            return FillBy(table, "ELEKAT_ID = ? AND ELE_ID = ?", ELEKAT_ID, ELE_ID);
        }

        public ABKData.ELEMENTEDataTable GetDataByRootElementCatalogue(string ELEKAT_ID)
        {
            return GetDataBy("ELEKAT_ID = ?", ELEKAT_ID);
        }
    }

    public class ELEPOSTableAdapter : ABKTableAdapter<ABKData.ELEPOSDataTable>
    {
        public ELEPOSTableAdapter() : base("ELEPOS") { }

        public int FillByCatalogue(ABKData.ELEPOSDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ?", ELEKAT_ID);
        }

        public int FillByCatalogueOnlyBaseElement(ABKData.ELEPOSDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ? AND ELE_TYP = ?", ELEKAT_ID, "B");
        }

        public int FillByCatalogueWithoutBaseElement(ABKData.ELEPOSDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ? AND ELE_TYP <> ?", ELEKAT_ID, "B");
        }

        /// <summary>
        /// The base position (of the base element) with the given position number.
        /// </summary>
        public int FillByLBNr(ABKData.ELEPOSDataTable table, string ELEKAT_ID, string POS_NR)
        {
            // The type is fixed, so only base-element rows match; ELE_ID is not filtered.
            return FillBy(table, "ELEKAT_ID = ? AND ELE_TYP = ? AND POS_NR = ?", ELEKAT_ID, "B", POS_NR);
        }

        public ABKData.ELEPOSDataTable GetDataByRootElement(string ELEKAT_ID, string ELE_TYP, decimal ELE_ID)
        {
            return GetDataBy("ELEKAT_ID = ? AND ELE_TYP = ? AND ELE_ID = ?", ELEKAT_ID, ELE_TYP, ELE_ID);
        }

        public ABKData.ELEPOSDataTable GetDataByKey(string ELEKAT_ID, string ELE_TYP, decimal ELE_ID, decimal POS_RECID)
        {
            return GetDataBy("ELEKAT_ID = ? AND ELE_TYP = ? AND ELE_ID = ? AND POS_RECID = ?", ELEKAT_ID, ELE_TYP, ELE_ID, POS_RECID);
        }
    }

    public class ELETBTableAdapter : ABKTableAdapter<ABKData.ELETBDataTable>
    {
        public ELETBTableAdapter() : base("ELETB") { }

        public int FillByCatalogueID(ABKData.ELETBDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ?", ELEKAT_ID);
        }

        public int FillByCatalogueOnlyBaseElement(ABKData.ELETBDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ? AND ELE_TYP = ?", ELEKAT_ID, "B");
        }

        public int FillByCatalogueWithoutBaseElement(ABKData.ELETBDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ? AND ELE_TYP <> ?", ELEKAT_ID, "B");
        }

        public ABKData.ELETBDataTable GetDataByRootElement(string ELEKAT_ID, string ELE_TYP, decimal ELE_ID)
        {
            return GetDataBy("ELEKAT_ID = ? AND ELE_TYP = ? AND ELE_ID = ?", ELEKAT_ID, ELE_TYP, ELE_ID);
        }
    }

    public class ELETBBILDTableAdapter : ABKTableAdapter<ABKData.ELETBBILDDataTable>
    {
        public ELETBBILDTableAdapter() : base("ELETBBILD") { }

        public int FillByCatalogue(ABKData.ELETBBILDDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ?", ELEKAT_ID);
        }

        public int FillByCatalogueOnlyBaseElement(ABKData.ELETBBILDDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ? AND ELE_TYP = ?", ELEKAT_ID, "B");
        }

        public int FillByCatalogueWithoutBaseElement(ABKData.ELETBBILDDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ? AND ELE_TYP <> ?", ELEKAT_ID, "B");
        }

        public ABKData.ELETBBILDDataTable GetDataByRootElementDescription(string ELEKAT_ID, string ELE_TYP, decimal ELE_ID, string TBNR)
        {
            return GetDataBy("ELEKAT_ID = ? AND ELE_TYP = ? AND ELE_ID = ? AND TBNR = ?", ELEKAT_ID, ELE_TYP, ELE_ID, TBNR);
        }
    }

    public class ELEHIERTableAdapter : ABKTableAdapter<ABKData.ELEHIERDataTable>
    {
        public ELEHIERTableAdapter() : base("ELEHIER") { }

        public int FillByEleKatID(ABKData.ELEHIERDataTable table, string ELEKAT_ID)
        {
            return FillBy(table, "ELEKAT_ID = ?", ELEKAT_ID);
        }

        public ABKData.ELEHIERDataTable GetDataByEleKatID(string ELEKAT_ID)
        {
            return GetDataBy("ELEKAT_ID = ?", ELEKAT_ID);
        }

        public ABKData.ELEHIERDataTable GetDataByEleHierID(string ELEKAT_ID, decimal ELEHIER_ID)
        {
            return GetDataBy("ELEKAT_ID = ? AND ELEHIER_ID = ?", ELEKAT_ID, ELEHIER_ID);
        }

        /// <summary>
        /// Returns the ELEHIER rows of the catalogue whose ELEHIER_PARENTID equals the given ID.
        /// </summary>
        public ABKData.ELEHIERDataTable GetDataByParentID(string ELEKAT_ID, decimal ELEHIER_PARENTID)
        {
            return GetDataBy("ELEKAT_ID = ? AND ELEHIER_PARENTID = ?", ELEKAT_ID, ELEHIER_PARENTID);
        }

        /// <summary>
        /// Unlike the other ELEHIER queries, the element ID comes first here. The values are passed
        /// in the same order as the placeholders, which is all OleDb binding goes by, so reordering
        /// only one side would silently swap the values.
        /// </summary>
        public ABKData.ELEHIERDataTable GetDataByEleID(decimal ELEHIER_ELEID, string ELEHIER_ELETYP, string ELEKAT_ID)
        {
            return GetDataBy("ELEHIER_ELEID = ? AND ELEHIER_ELETYP = ? AND ELEKAT_ID = ?", ELEHIER_ELEID, ELEHIER_ELETYP, ELEKAT_ID);
        }
    }

    /// <summary>
    /// Has only the inherited Fill, GetData and Update, so its rows are always read for the whole
    /// table.
    /// </summary>
    public class ELEFEINTableAdapter : ABKTableAdapter<ABKData.ELEFEINDataTable>
    {
        public ELEFEINTableAdapter() : base("ELEFEIN") { }
    }

    /// <summary>
    /// Like ELEFEINTableAdapter, it reads only the whole table.
    /// </summary>
    public class VERSION_ABKVATableAdapter : ABKTableAdapter<ABKData.VERSION_ABKVADataTable>
    {
        public VERSION_ABKVATableAdapter() : base("VERSION_ABKVA") { }
    }

    /// <summary>
    /// One adapter per table; ABKDBConnect gives them all the same connection.
    /// </summary>
    public class TableAdapterManager : Component
    {
        /// <summary>
        /// Every property starts null, and this class neither creates the adapters nor calls their
        /// Update. The order in which tables are written, and any Transaction shared across them,
        /// is therefore up to the caller.
        /// </summary>
        public VAPRTableAdapter VAPRTableAdapter { get; set; }

        public VAPRKWTableAdapter VAPRKWTableAdapter { get; set; }

        public KEVERSIONTableAdapter KEVERSIONTableAdapter { get; set; }

        public KELEMENTETableAdapter KELEMENTETableAdapter { get; set; }

        public KELEPOSTableAdapter KELEPOSTableAdapter { get; set; }

        public KELETBTableAdapter KELETBTableAdapter { get; set; }

        public KELETBBILDTableAdapter KELETBBILDTableAdapter { get; set; }

        public ELEKATTableAdapter ELEKATTableAdapter { get; set; }

        public ELEMENTETableAdapter ELEMENTETableAdapter { get; set; }

        public ELEPOSTableAdapter ELEPOSTableAdapter { get; set; }

        public ELETBTableAdapter ELETBTableAdapter { get; set; }

        public ELETBBILDTableAdapter ELETBBILDTableAdapter { get; set; }

        public ELEHIERTableAdapter ELEHIERTableAdapter { get; set; }

        public ELEFEINTableAdapter ELEFEINTableAdapter { get; set; }

        public VERSION_ABKVATableAdapter VERSION_ABKVATableAdapter { get; set; }
    }
}
