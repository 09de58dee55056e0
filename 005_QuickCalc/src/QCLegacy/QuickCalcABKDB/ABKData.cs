/*
 * Builds the typed data set for the legacy tables at run time from an embedded XML schema, not
 * from declared columns. The schema is read once into a shared DataSet. Each typed table copies
 * the columns and primary key of the schema table with the same name when it is constructed. The
 * data set constructor then recreates every schema relation between its own tables, without
 * constraints. Typed rows come from NewRowFromBuilder overrides, and their properties read and
 * write columns by name, so every name used here has to exist in the schema.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace QCLegacy.QuickCalcABKDB
{
    /// <summary>
    /// Typed data set over the legacy Jet database. Tables, columns, primary keys and relations
    /// come from ABKData.xsd; the classes below give the typed access the legacy code uses.
    /// </summary>
    public partial class ABKData : DataSet
    {
        /// <summary>
        /// Shared by all ABKData instances and tables; it serves only as a template and never holds
        /// data rows.
        /// </summary>
        static DataSet _schema;

        static DataSet Schema
        {
            get
            {
                if (_schema == null)
                {
                    var schema = new DataSet();
                    // The name must match the manifest name the schema file is embedded under.
                    using (Stream xsd = typeof(ABKData).Assembly.GetManifestResourceStream("QCLegacy.QuickCalcABKDB.ABKData.xsd"))
                        schema.ReadXmlSchema(xsd);
                    // The field is set only after ReadXmlSchema returns, so a read that throws
                    // leaves it null and the next access tries again.
                    _schema = schema;
                }
                return _schema;
            }
        }

        /// <summary>
        /// Gives a table the columns and primary key of the schema table of the same name.
        /// </summary>
        static void InitTable(DataTable table)
        {
            // The table's TableName must already be set. A name missing from the schema gives null
            // here, and the column loop then fails.
            DataTable source = Schema.Tables[table.TableName];
            // Only name, type, AllowDBNull and MaxLength are copied; defaults, captions,
            // expressions and auto-increment settings of the schema column are not carried over.
            foreach (DataColumn col in source.Columns)
                table.Columns.Add(new DataColumn(col.ColumnName, col.DataType) { AllowDBNull = col.AllowDBNull, MaxLength = col.MaxLength });
            // Key columns are mapped by name into this table's own columns in the schema's key
            // order, which is the order the FindBy methods pass their values in. Setting the key
            // also adds a unique constraint and makes those columns non-nullable, so adding a
            // duplicate or null key throws.
            table.PrimaryKey = source.PrimaryKey.Select(c => table.Columns[c.ColumnName]).ToArray();
        }

        /// <summary>
        /// Creates one instance of every typed table and then the relations; each table constructor
        /// pulls its columns from the shared schema.
        /// </summary>
        public ABKData()
        {
            DataSetName = "ABKData";
            // Every table that a schema relation refers to must be added here before the relation
            // loop runs, since the loop looks tables up by name and a missing one comes back null.
            Tables.Add(new VAPRDataTable());
            Tables.Add(new VAPRKWDataTable());
            Tables.Add(new KEVERSIONDataTable());
            Tables.Add(new KELEMENTEDataTable());
            Tables.Add(new KELEPOSDataTable());
            Tables.Add(new KELETBDataTable());
            Tables.Add(new KELETBBILDDataTable());
            Tables.Add(new ELEKATDataTable());
            Tables.Add(new ELEMENTEDataTable());
            Tables.Add(new ELEPOSDataTable());
            Tables.Add(new ELETBDataTable());
            Tables.Add(new ELETBBILDDataTable());
            Tables.Add(new ELEHIERDataTable());
            Tables.Add(new ELEFEINDataTable());
            Tables.Add(new VERSION_ABKVADataTable());
            // Each relation is recreated between this set's own tables, since a DataRelation can
            // only link columns of one DataSet. The names kept here are the ones the typed
            // GetChildRows and GetParentRow accessors pass.
            foreach (DataRelation rel in Schema.Relations)
            {
                // Parent and child columns are matched by name, so a relation over two key columns
                // such as PROJNR and AVANR links the same two columns here, in the same order.
                DataTable parent = Tables[rel.ParentTable.TableName], child = Tables[rel.ChildTable.TableName];
                // With createConstraints false, no foreign key or unique constraint is added.
                // Child rows may therefore exist without a parent, GetParentRow then returns null,
                // and deleting a parent row leaves its children in place.
                Relations.Add(rel.RelationName, rel.ParentColumns.Select(c => parent.Columns[c.ColumnName]).ToArray(),
                    rel.ChildColumns.Select(c => child.Columns[c.ColumnName]).ToArray(), false);
            }
        }

        /// <summary>
        /// The typed table properties cast the table found by name; the casts hold because the
        /// constructor added exactly these types under these names.
        /// </summary>
        public VAPRDataTable VAPR { get { return (VAPRDataTable)Tables["VAPR"]; } }

        public VAPRKWDataTable VAPRKW { get { return (VAPRKWDataTable)Tables["VAPRKW"]; } }

        public KEVERSIONDataTable KEVERSION { get { return (KEVERSIONDataTable)Tables["KEVERSION"]; } }

        public KELEMENTEDataTable KELEMENTE { get { return (KELEMENTEDataTable)Tables["KELEMENTE"]; } }

        public KELEPOSDataTable KELEPOS { get { return (KELEPOSDataTable)Tables["KELEPOS"]; } }

        public KELETBDataTable KELETB { get { return (KELETBDataTable)Tables["KELETB"]; } }

        public KELETBBILDDataTable KELETBBILD { get { return (KELETBBILDDataTable)Tables["KELETBBILD"]; } }

        public ELEKATDataTable ELEKAT { get { return (ELEKATDataTable)Tables["ELEKAT"]; } }

        public ELEMENTEDataTable ELEMENTE { get { return (ELEMENTEDataTable)Tables["ELEMENTE"]; } }

        public ELEPOSDataTable ELEPOS { get { return (ELEPOSDataTable)Tables["ELEPOS"]; } }

        public ELETBDataTable ELETB { get { return (ELETBDataTable)Tables["ELETB"]; } }

        public ELETBBILDDataTable ELETBBILD { get { return (ELETBBILDDataTable)Tables["ELETBBILD"]; } }

        public ELEHIERDataTable ELEHIER { get { return (ELEHIERDataTable)Tables["ELEHIER"]; } }

        public ELEFEINDataTable ELEFEIN { get { return (ELEFEINDataTable)Tables["ELEFEIN"]; } }

        public VERSION_ABKVADataTable VERSION_ABKVA { get { return (VERSION_ABKVADataTable)Tables["VERSION_ABKVA"]; } }

        public partial class VAPRDataTable : ABKDataTable<VAPRRow>
        {
            /// <summary>
            /// The base constructor sets the name and copies the schema columns, so a table built
            /// on its own, outside ABKData, also has all its columns but no relations.
            /// </summary>
            public VAPRDataTable() : base("VAPR") { }

            /// <summary>
            /// NewRow goes through NewRowFromBuilder, so the cast always succeeds; the row stays
            /// detached until AddVAPRRow adds it.
            /// </summary>
            public VAPRRow NewVAPRRow() { return (VAPRRow)NewRow(); }

            /// <summary>
            /// Adding checks the primary key: a second row with the same PROJNR and AVANR, or a
            /// null key column, throws instead of being added.
            /// </summary>
            public void AddVAPRRow(VAPRRow row) { Rows.Add(row); }

            /// <summary>
            /// Example: FindByPROJNRAVANR("P1", "A1") looks up the key { "P1", "A1" } and returns
            /// that row, or null when no row has it. The values must follow the schema's key column
            /// order.
            /// </summary>
            public VAPRRow FindByPROJNRAVANR(string PROJNR, string AVANR)
            {
                return (VAPRRow)Rows.Find(new object[] { PROJNR, AVANR });
            }

            /// <summary>
            /// DataTable calls this whenever it creates a row, through NewRow as well as when rows
            /// are filled from a data adapter, so every row of this table is a VAPRRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VAPRRow(builder); }
        }

        public partial class VAPRRow : DataRow
        {
            /// <summary>
            /// Internal, so rows are only created by the table through NewRowFromBuilder.
            /// </summary>
            internal VAPRRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Getters cast the stored object directly, so a DBNull value throws
            /// InvalidCastException; columns that may be null have an Is...Null method to test
            /// first.
            /// </summary>
            public string PROJNR { get { return (string)this["PROJNR"]; } set { this["PROJNR"] = value; } }
            public string AVANR { get { return (string)this["AVANR"]; } set { this["AVANR"] = value; } }
            public string TYP { get { return (string)this["TYP"]; } set { this["TYP"] = value; } }
            public string BEZ { get { return (string)this["BEZ"]; } set { this["BEZ"] = value; } }
            public string KMUSE { get { return (string)this["KMUSE"]; } set { this["KMUSE"] = value; } }
            public string NICHTPROD { get { return (string)this["NICHTPROD"]; } set { this["NICHTPROD"] = value; } }
            public string EINSCHR { get { return (string)this["EINSCHR"]; } set { this["EINSCHR"] = value; } }
            /// <summary>
            /// A bool getter unboxes, so the schema column must be Boolean and must not hold DBNull
            /// when read.
            /// </summary>
            public bool EINSCHR_AKTIV { get { return (bool)this["EINSCHR_AKTIV"]; } set { this["EINSCHR_AKTIV"] = value; } }
            public string MEMO1 { get { return (string)this["MEMO1"]; } set { this["MEMO1"] = value; } }
            /// <summary>
            /// Call these before reading KMUSE or MEMO1, which may hold DBNull.
            /// </summary>
            public bool IsKMUSENull() { return IsNull("KMUSE"); }
            public bool IsMEMO1Null() { return IsNull("MEMO1"); }

            /// <summary>
            /// The relation name must match a schema relation with VAPR as parent. The array cast
            /// works because the child table creates its row arrays with its own row type (see
            /// GetRowType).
            /// </summary>
            public KEVERSIONRow[] GetKEVERSIONRows() { return (KEVERSIONRow[])GetChildRows("VAPR_KEVERSION"); }

            /// <summary>
            /// Returns the VAPRKW rows whose linked columns equal this row's, or an empty array
            /// when there are none.
            /// </summary>
            public VAPRKWRow[] GetVAPRKWRows() { return (VAPRKWRow[])GetChildRows("VAPR_VAPRKW"); }
        }

        public partial class VAPRKWDataTable : ABKDataTable<VAPRKWRow>
        {
            public VAPRKWDataTable() : base("VAPRKW") { }

            /// <summary>
            /// Looked up by name on each call; returns null if the schema table has no KWID column.
            /// </summary>
            public DataColumn KWIDColumn { get { return Columns["KWID"]; } }

            public VAPRKWRow NewVAPRKWRow() { return (VAPRKWRow)NewRow(); }

            public void AddVAPRKWRow(VAPRKWRow row) { Rows.Add(row); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VAPRKWRow(builder); }
        }

        public partial class VAPRKWRow : DataRow
        {
            internal VAPRKWRow(DataRowBuilder builder) : base(builder) { }

            public string PROJNR { get { return (string)this["PROJNR"]; } set { this["PROJNR"] = value; } }
            public string AVANR { get { return (string)this["AVANR"]; } set { this["AVANR"] = value; } }
            public string ART { get { return (string)this["ART"]; } set { this["ART"] = value; } }
            public string KWID { get { return (string)this["KWID"]; } set { this["KWID"] = value; } }
            public string KWBEZ { get { return (string)this["KWBEZ"]; } set { this["KWBEZ"] = value; } }
            public string KWGRUPPE { get { return (string)this["KWGRUPPE"]; } set { this["KWGRUPPE"] = value; } }
            public string EH { get { return (string)this["EH"]; } set { this["EH"] = value; } }
            /// <summary>
            /// MENGEIST and the text columns below may be null; test with the matching Is...Null
            /// method before reading them.
            /// </summary>
            public double MENGEIST { get { return (double)this["MENGEIST"]; } set { this["MENGEIST"] = value; } }
            public string MENGEISTCALC { get { return (string)this["MENGEISTCALC"]; } set { this["MENGEISTCALC"] = value; } }
            public string FEHLSTAT { get { return (string)this["FEHLSTAT"]; } set { this["FEHLSTAT"] = value; } }
            public string LBPOSNUMMER { get { return (string)this["LBPOSNUMMER"]; } set { this["LBPOSNUMMER"] = value; } }
            public string TEXT1 { get { return (string)this["TEXT1"]; } set { this["TEXT1"] = value; } }
            public string TEXT2 { get { return (string)this["TEXT2"]; } set { this["TEXT2"] = value; } }
            public string TEXT3 { get { return (string)this["TEXT3"]; } set { this["TEXT3"] = value; } }
            public bool IsKWBEZNull() { return IsNull("KWBEZ"); }
            public bool IsMENGEISTNull() { return IsNull("MENGEIST"); }
            public bool IsMENGEISTCALCNull() { return IsNull("MENGEISTCALC"); }
            public bool IsLBPOSNUMMERNull() { return IsNull("LBPOSNUMMER"); }
            public bool IsTEXT1Null() { return IsNull("TEXT1"); }
            public bool IsTEXT2Null() { return IsNull("TEXT2"); }
            public bool IsTEXT3Null() { return IsNull("TEXT3"); }

            /// <summary>
            /// Null when no VAPR row holds the matching values, which the relation without
            /// constraints allows.
            /// </summary>
            public VAPRRow VAPRRowParent { get { return (VAPRRow)GetParentRow("VAPR_VAPRKW"); } }
        }

        public partial class KEVERSIONDataTable : ABKDataTable<KEVERSIONRow>
        {
            public KEVERSIONDataTable() : base("KEVERSION") { }

            public KEVERSIONRow NewKEVERSIONRow() { return (KEVERSIONRow)NewRow(); }

            public void AddKEVERSIONRow(KEVERSIONRow row) { Rows.Add(row); }

            /// <summary>
            /// Key order is PROJNR, AVANR, KEVERSION; the result is null when no row matches.
            /// </summary>
            public KEVERSIONRow FindByPROJNRAVANRKEVERSION(string PROJNR, string AVANR, string KEVERSION)
            {
                return (KEVERSIONRow)Rows.Find(new object[] { PROJNR, AVANR, KEVERSION });
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new KEVERSIONRow(builder); }
        }

        public partial class KEVERSIONRow : DataRow
        {
            internal KEVERSIONRow(DataRowBuilder builder) : base(builder) { }

            public string PROJNR { get { return (string)this["PROJNR"]; } set { this["PROJNR"] = value; } }
            public string AVANR { get { return (string)this["AVANR"]; } set { this["AVANR"] = value; } }
            public string KEVERSION { get { return (string)this["KEVERSION"]; } set { this["KEVERSION"] = value; } }
            public double BML { get { return (double)this["BML"]; } set { this["BML"] = value; } }
            public double USTPROZ { get { return (double)this["USTPROZ"]; } set { this["USTPROZ"] = value; } }

            public VAPRRow VAPRRowParent { get { return (VAPRRow)GetParentRow("VAPR_KEVERSION"); } }

            /// <summary>
            /// Follows KEVERSION_KELEMENTE to the project element rows of this version.
            /// </summary>
            public KELEMENTERow[] GetKELEMENTERows() { return (KELEMENTERow[])GetChildRows("KEVERSION_KELEMENTE"); }
        }

        public partial class KELEMENTEDataTable : ABKDataTable<KELEMENTERow>
        {
            public KELEMENTEDataTable() : base("KELEMENTE") { }

            public KELEMENTERow NewKELEMENTERow() { return (KELEMENTERow)NewRow(); }

            public void AddKELEMENTERow(KELEMENTERow row) { Rows.Add(row); }

            /// <summary>
            /// ELE_ID is a double in the key, so a call with ("P1", "A1", "V1", "T", 5) matches the
            /// row whose ELE_ID is 5.0; the five values follow the schema's key column order.
            /// </summary>
            public KELEMENTERow FindByPROJNRAVANRKEVERSIONELE_TYPELE_ID(string PROJNR, string AVANR, string KEVERSION, string ELE_TYP, double ELE_ID)
            {
                return (KELEMENTERow)Rows.Find(new object[] { PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID });
            }

            /// <summary>
            /// Raised for each KELEMENTE row being deleted, carrying the typed row, after the
            /// table's standard RowDeleting event.
            /// </summary>
            public event KELEMENTERowChangeEventHandler KELEMENTERowDeleting;

            /// <summary>
            /// Calls base first, so handlers of DataTable.RowDeleting run before the typed event.
            /// Both run before the row's state becomes Deleted, so its values can still be read.
            /// </summary>
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                // e.Row is always a KELEMENTERow, since NewRowFromBuilder creates only that type.
                KELEMENTERowDeleting?.Invoke(this, new KELEMENTERowChangeEvent((KELEMENTERow)e.Row, e.Action));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new KELEMENTERow(builder); }
        }

        public partial class KELEMENTERow : ElementDataRow
        {
            /// <summary>
            /// Shares its element columns with ELEMENTERow through ElementDataRow and adds the
            /// project key columns PROJNR, AVANR and KEVERSION, plus ELE_STAMMKATID and
            /// ELE_STAMMID.
            /// </summary>
            internal KELEMENTERow(DataRowBuilder builder) : base(builder) { }

            public string PROJNR { get { return (string)this["PROJNR"]; } set { this["PROJNR"] = value; } }
            public string AVANR { get { return (string)this["AVANR"]; } set { this["AVANR"] = value; } }
            public string KEVERSION { get { return (string)this["KEVERSION"]; } set { this["KEVERSION"] = value; } }
            public string ELE_STAMMKATID { get { return (string)this["ELE_STAMMKATID"]; } set { this["ELE_STAMMKATID"] = value; } }
            public double ELE_STAMMID { get { return (double)this["ELE_STAMMID"]; } set { this["ELE_STAMMID"] = value; } }

            /// <summary>
            /// Null when no KEVERSION row matches, since the relations carry no constraints.
            /// </summary>
            public KEVERSIONRow KEVERSIONRowParent { get { return (KEVERSIONRow)GetParentRow("KEVERSION_KELEMENTE"); } }

            public KELEPOSRow[] GetKELEPOSRows() { return (KELEPOSRow[])GetChildRows("KELEMENTE_KELEPOS"); }

            public KELETBRow[] GetKELETBRows() { return (KELETBRow[])GetChildRows("KELEMENTE_KELETB"); }
        }

        public delegate void KELEMENTERowChangeEventHandler(object sender, KELEMENTERowChangeEvent e);

        /// <summary>
        /// Passes the typed row and the action of a KELEMENTE row change to KELEMENTERowDeleting
        /// handlers.
        /// </summary>
        public class KELEMENTERowChangeEvent : RowChangeEvent<KELEMENTERow>
        {
            public KELEMENTERowChangeEvent(KELEMENTERow row, DataRowAction action) : base(row, action) { }
        }

        public partial class KELEPOSDataTable : ABKDataTable<KELEPOSRow>
        {
            public KELEPOSDataTable() : base("KELEPOS") { }

            public KELEPOSRow NewKELEPOSRow() { return (KELEPOSRow)NewRow(); }

            public void AddKELEPOSRow(KELEPOSRow row) { Rows.Add(row); }

            /// <summary>
            /// Takes six key values in schema order; POS_RECID, like ELE_ID, is compared as a
            /// double.
            /// </summary>
            public KELEPOSRow FindByPROJNRAVANRKEVERSIONELE_TYPELE_IDPOS_RECID(string PROJNR, string AVANR, string KEVERSION, string ELE_TYP, double ELE_ID, double POS_RECID)
            {
                return (KELEPOSRow)Rows.Find(new object[] { PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID, POS_RECID });
            }

            public event KELEPOSRowChangeEventHandler KELEPOSRowDeleting;

            /// <summary>
            /// Same order as in KELEMENTEDataTable: the base RowDeleting event first, then
            /// KELEPOSRowDeleting with the typed row while its values are still readable.
            /// </summary>
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                KELEPOSRowDeleting?.Invoke(this, new KELEPOSRowChangeEvent((KELEPOSRow)e.Row, e.Action));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new KELEPOSRow(builder); }
        }

        public partial class KELEPOSRow : PositionDataRow
        {
            /// <summary>
            /// Position columns come from PositionDataRow; only the project key columns are
            /// declared here.
            /// </summary>
            internal KELEPOSRow(DataRowBuilder builder) : base(builder) { }

            public string PROJNR { get { return (string)this["PROJNR"]; } set { this["PROJNR"] = value; } }
            public string AVANR { get { return (string)this["AVANR"]; } set { this["AVANR"] = value; } }
            public string KEVERSION { get { return (string)this["KEVERSION"]; } set { this["KEVERSION"] = value; } }

            public KELEMENTERow KELEMENTERowParent { get { return (KELEMENTERow)GetParentRow("KELEMENTE_KELEPOS"); } }
        }

        public delegate void KELEPOSRowChangeEventHandler(object sender, KELEPOSRowChangeEvent e);

        public class KELEPOSRowChangeEvent : RowChangeEvent<KELEPOSRow>
        {
            public KELEPOSRowChangeEvent(KELEPOSRow row, DataRowAction action) : base(row, action) { }
        }

        public partial class KELETBDataTable : ABKDataTable<KELETBRow>
        {
            public KELETBDataTable() : base("KELETB") { }

            public KELETBRow NewKELETBRow() { return (KELETBRow)NewRow(); }

            public void AddKELETBRow(KELETBRow row) { Rows.Add(row); }

            /// <summary>
            /// TBNR is a string part of the key and is compared as text.
            /// </summary>
            public KELETBRow FindByPROJNRAVANRKEVERSIONELE_TYPELE_IDTBNR(string PROJNR, string AVANR, string KEVERSION, string ELE_TYP, double ELE_ID, string TBNR)
            {
                return (KELETBRow)Rows.Find(new object[] { PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID, TBNR });
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new KELETBRow(builder); }
        }

        public partial class KELETBRow : DescriptionDataRow
        {
            internal KELETBRow(DataRowBuilder builder) : base(builder) { }

            public string PROJNR { get { return (string)this["PROJNR"]; } set { this["PROJNR"] = value; } }
            public string AVANR { get { return (string)this["AVANR"]; } set { this["AVANR"] = value; } }
            public string KEVERSION { get { return (string)this["KEVERSION"]; } set { this["KEVERSION"] = value; } }

            public KELEMENTERow KELEMENTERowParent { get { return (KELEMENTERow)GetParentRow("KELEMENTE_KELETB"); } }

            /// <summary>
            /// Returns the image rows of this description through KELETB_KELETBBILD, or an empty
            /// array.
            /// </summary>
            public KELETBBILDRow[] GetKELETBBILDRows() { return (KELETBBILDRow[])GetChildRows("KELETB_KELETBBILD"); }
        }

        public partial class KELETBBILDDataTable : ABKDataTable<KELETBBILDRow>
        {
            public KELETBBILDDataTable() : base("KELETBBILD") { }

            public KELETBBILDRow NewKELETBBILDRow() { return (KELETBBILDRow)NewRow(); }

            public void AddKELETBBILDRow(KELETBBILDRow row) { Rows.Add(row); }

            /// <summary>
            /// A seven-part key with GRAFIKID last; the values must follow that order.
            /// </summary>
            public KELETBBILDRow FindByPROJNRAVANRKEVERSIONELE_TYPELE_IDTBNRGRAFIKID(string PROJNR, string AVANR, string KEVERSION, string ELE_TYP, double ELE_ID, string TBNR, string GRAFIKID)
            {
                return (KELETBBILDRow)Rows.Find(new object[] { PROJNR, AVANR, KEVERSION, ELE_TYP, ELE_ID, TBNR, GRAFIKID });
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new KELETBBILDRow(builder); }
        }

        public partial class KELETBBILDRow : ImageDataRow
        {
            internal KELETBBILDRow(DataRowBuilder builder) : base(builder) { }

            public string PROJNR { get { return (string)this["PROJNR"]; } set { this["PROJNR"] = value; } }
            public string AVANR { get { return (string)this["AVANR"]; } set { this["AVANR"] = value; } }
            public string KEVERSION { get { return (string)this["KEVERSION"]; } set { this["KEVERSION"] = value; } }

            public KELETBRow KELETBRowParent { get { return (KELETBRow)GetParentRow("KELETB_KELETBBILD"); } }
        }

        public partial class ELEKATDataTable : ABKDataTable<ELEKATRow>
        {
            public ELEKATDataTable() : base("ELEKAT") { }

            /// <summary>
            /// The catalogue table has a single-column key.
            /// </summary>
            public ELEKATRow FindByELEKAT_ID(string ELEKAT_ID)
            {
                return (ELEKATRow)Rows.Find(new object[] { ELEKAT_ID });
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELEKATRow(builder); }
        }

        public partial class ELEKATRow : DataRow
        {
            internal ELEKATRow(DataRowBuilder builder) : base(builder) { }

            public string ELEKAT_ID { get { return (string)this["ELEKAT_ID"]; } set { this["ELEKAT_ID"] = value; } }
            public string ELEKAT_KURZ { get { return (string)this["ELEKAT_KURZ"]; } set { this["ELEKAT_KURZ"] = value; } }
            public string ELEKAT_LANG { get { return (string)this["ELEKAT_LANG"]; } set { this["ELEKAT_LANG"] = value; } }
        }

        public partial class ELEMENTEDataTable : ABKDataTable<ELEMENTERow>
        {
            public ELEMENTEDataTable() : base("ELEMENTE") { }

            public ELEMENTERow NewELEMENTERow() { return (ELEMENTERow)NewRow(); }

            public void AddELEMENTERow(ELEMENTERow row) { Rows.Add(row); }

            /// <summary>
            /// Catalogue elements are keyed by catalogue, type and ID, without the project columns
            /// that KELEMENTE needs.
            /// </summary>
            public ELEMENTERow FindByELEKAT_IDELE_TYPELE_ID(string ELEKAT_ID, string ELE_TYP, double ELE_ID)
            {
                return (ELEMENTERow)Rows.Find(new object[] { ELEKAT_ID, ELE_TYP, ELE_ID });
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELEMENTERow(builder); }
        }

        public partial class ELEMENTERow : ElementDataRow
        {
            internal ELEMENTERow(DataRowBuilder builder) : base(builder) { }

            public string ELEKAT_ID { get { return (string)this["ELEKAT_ID"]; } set { this["ELEKAT_ID"] = value; } }
            /// <summary>
            /// ELE_USED has no null test, so reading it when it holds DBNull throws.
            /// </summary>
            public string ELE_USED { get { return (string)this["ELE_USED"]; } set { this["ELE_USED"] = value; } }

            public ELEPOSRow[] GetELEPOSRows() { return (ELEPOSRow[])GetChildRows("ELEMENTE_ELEPOS"); }

            public ELETBRow[] GetELETBRows() { return (ELETBRow[])GetChildRows("ELEMENTE_ELETB"); }
        }

        public partial class ELEPOSDataTable : ABKDataTable<ELEPOSRow>
        {
            public ELEPOSDataTable() : base("ELEPOS") { }

            public ELEPOSRow NewELEPOSRow() { return (ELEPOSRow)NewRow(); }

            public void AddELEPOSRow(ELEPOSRow row) { Rows.Add(row); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELEPOSRow(builder); }
        }

        public partial class ELEPOSRow : PositionDataRow
        {
            internal ELEPOSRow(DataRowBuilder builder) : base(builder) { }

            public string ELEKAT_ID { get { return (string)this["ELEKAT_ID"]; } set { this["ELEKAT_ID"] = value; } }

            public ELEMENTERow ELEMENTERowParent { get { return (ELEMENTERow)GetParentRow("ELEMENTE_ELEPOS"); } }
        }

        public partial class ELETBDataTable : ABKDataTable<ELETBRow>
        {
            public ELETBDataTable() : base("ELETB") { }

            public ELETBRow NewELETBRow() { return (ELETBRow)NewRow(); }

            public void AddELETBRow(ELETBRow row) { Rows.Add(row); }

            public ELETBRow FindByELEKAT_IDELE_TYPELE_IDTBNR(string ELEKAT_ID, string ELE_TYP, double ELE_ID, string TBNR)
            {
                return (ELETBRow)Rows.Find(new object[] { ELEKAT_ID, ELE_TYP, ELE_ID, TBNR });
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELETBRow(builder); }
        }

        public partial class ELETBRow : DescriptionDataRow
        {
            internal ELETBRow(DataRowBuilder builder) : base(builder) { }

            public string ELEKAT_ID { get { return (string)this["ELEKAT_ID"]; } set { this["ELEKAT_ID"] = value; } }

            public ELEMENTERow ELEMENTERowParent { get { return (ELEMENTERow)GetParentRow("ELEMENTE_ELETB"); } }

            public ELETBBILDRow[] GetELETBBILDRows() { return (ELETBBILDRow[])GetChildRows("ELETB_ELETBBILD"); }
        }

        public partial class ELETBBILDDataTable : ABKDataTable<ELETBBILDRow>
        {
            public ELETBBILDDataTable() : base("ELETBBILD") { }

            public ELETBBILDRow NewELETBBILDRow() { return (ELETBBILDRow)NewRow(); }

            public void AddELETBBILDRow(ELETBBILDRow row) { Rows.Add(row); }

            public ELETBBILDRow FindByELEKAT_IDELE_TYPELE_IDTBNRGRAFIKID(string ELEKAT_ID, string ELE_TYP, double ELE_ID, string TBNR, string GRAFIKID)
            {
                return (ELETBBILDRow)Rows.Find(new object[] { ELEKAT_ID, ELE_TYP, ELE_ID, TBNR, GRAFIKID });
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELETBBILDRow(builder); }
        }

        public partial class ELETBBILDRow : ImageDataRow
        {
            internal ELETBBILDRow(DataRowBuilder builder) : base(builder) { }

            public string ELEKAT_ID { get { return (string)this["ELEKAT_ID"]; } set { this["ELEKAT_ID"] = value; } }

            public ELETBRow ELETBRowParent { get { return (ELETBRow)GetParentRow("ELETB_ELETBBILD"); } }
        }

        public partial class ELEHIERDataTable : ABKDataTable<ELEHIERRow>
        {
            public ELEHIERDataTable() : base("ELEHIER") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELEHIERRow(builder); }
        }

        public partial class ELEHIERRow : DataRow
        {
            internal ELEHIERRow(DataRowBuilder builder) : base(builder) { }

            public double ELEHIER_ID { get { return (double)this["ELEHIER_ID"]; } set { this["ELEHIER_ID"] = value; } }
            public string ELEHIER_NR { get { return (string)this["ELEHIER_NR"]; } set { this["ELEHIER_NR"] = value; } }
            public string ELEHIER_BEZ { get { return (string)this["ELEHIER_BEZ"]; } set { this["ELEHIER_BEZ"] = value; } }
            /// <summary>
            /// ELEHIER_PARENTID and ELEHIER_ELEID may be null; test them with the Is...Null methods
            /// first, since the getters throw on DBNull.
            /// </summary>
            public double ELEHIER_PARENTID { get { return (double)this["ELEHIER_PARENTID"]; } set { this["ELEHIER_PARENTID"] = value; } }
            public string ELEHIER_ELETYP { get { return (string)this["ELEHIER_ELETYP"]; } set { this["ELEHIER_ELETYP"] = value; } }
            public double ELEHIER_ELEID { get { return (double)this["ELEHIER_ELEID"]; } set { this["ELEHIER_ELEID"] = value; } }
            public bool IsELEHIER_NRNull() { return IsNull("ELEHIER_NR"); }
            public bool IsELEHIER_BEZNull() { return IsNull("ELEHIER_BEZ"); }
            public bool IsELEHIER_PARENTIDNull() { return IsNull("ELEHIER_PARENTID"); }
            public bool IsELEHIER_ELETYPNull() { return IsNull("ELEHIER_ELETYP"); }
            public bool IsELEHIER_ELEIDNull() { return IsNull("ELEHIER_ELEID"); }
        }

        public partial class ELEFEINDataTable : ABKDataTable<ELEFEINRow>
        {
            public ELEFEINDataTable() : base("ELEFEIN") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ELEFEINRow(builder); }
        }

        public partial class ELEFEINRow : DataRow
        {
            /// <summary>
            /// Declares no typed properties; its columns, copied from the schema, are read by name
            /// through the DataRow indexer.
            /// </summary>
            internal ELEFEINRow(DataRowBuilder builder) : base(builder) { }
        }

        public partial class VERSION_ABKVADataTable : ABKDataTable<VERSION_ABKVARow>
        {
            public VERSION_ABKVADataTable() : base("VERSION_ABKVA") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VERSION_ABKVARow(builder); }
        }

        public partial class VERSION_ABKVARow : DataRow
        {
            internal VERSION_ABKVARow(DataRowBuilder builder) : base(builder) { }

            public string VERSION { get { return (string)this["VERSION"]; } set { this["VERSION"] = value; } }
        }

        /// <summary>
        /// Event data for the typed deleting events: the row and the DataRowAction taken from the
        /// underlying DataRowChangeEventArgs.
        /// </summary>
        public class RowChangeEvent<TRow> : EventArgs where TRow : DataRow
        {
            public RowChangeEvent(TRow row, DataRowAction action)
            {
                Row = row;
                Action = action;
            }

            /// <summary>
            /// Set only by the constructor.
            /// </summary>
            public TRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        /// What the typed tables share: the columns and key of their schema table, and typed rows.
        /// </summary>
        public abstract class ABKDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// TableName is set first because InitTable looks up the schema table by that name. The
            /// columns and key therefore exist before the table is added to a DataSet.
            /// </summary>
            protected ABKDataTable(string tableName)
            {
                TableName = tableName;
                InitTable(this);
            }

            /// <summary>
            /// The index runs from 0 to Count - 1 in Rows order, and rows marked Deleted are
            /// returned too; reading their values throws DeletedRowInaccessibleException.
            /// </summary>
            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            /// <summary>
            /// Counts every row in Rows, including rows marked Deleted whose deletion has not yet
            /// been accepted.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// DataTable creates the arrays returned by GetChildRows and Select with this type,
            /// which is what lets the typed accessors cast those arrays to the row type.
            /// </summary>
            protected override Type GetRowType() { return typeof(TRow); }
        }

        /// <summary>
        /// The columns a description (KELETB, ELETB) row of a project and of a catalogue share.
        /// </summary>
        public abstract class DescriptionDataRow : DataRow
        {
            /// <summary>
            /// Base of KELETBRow and ELETBRow, so code can handle project and catalogue
            /// descriptions alike; the concrete rows add their own key columns.
            /// </summary>
            protected DescriptionDataRow(DataRowBuilder builder) : base(builder) { }

            public string ELE_TYP { get { return (string)this["ELE_TYP"]; } set { this["ELE_TYP"] = value; } }
            public double ELE_ID { get { return (double)this["ELE_ID"]; } set { this["ELE_ID"] = value; } }
            public string TBNR { get { return (string)this["TBNR"]; } set { this["TBNR"] = value; } }
            /// <summary>
            /// TBLANGTEXT and TBBAUSTUFE have no null tests, so a DBNull value throws on read.
            /// </summary>
            public string TBLANGTEXT { get { return (string)this["TBLANGTEXT"]; } set { this["TBLANGTEXT"] = value; } }
            public string TBBAUSTUFE { get { return (string)this["TBBAUSTUFE"]; } set { this["TBBAUSTUFE"] = value; } }
        }

        /// <summary>
        /// The columns a element (KELEMENTE, ELEMENTE) row of a project and of a catalogue share.
        /// </summary>
        public abstract class ElementDataRow : DataRow
        {
            protected ElementDataRow(DataRowBuilder builder) : base(builder) { }

            public string ELE_TYP { get { return (string)this["ELE_TYP"]; } set { this["ELE_TYP"] = value; } }
            public double ELE_ID { get { return (double)this["ELE_ID"]; } set { this["ELE_ID"] = value; } }
            public string ELE_NR { get { return (string)this["ELE_NR"]; } set { this["ELE_NR"] = value; } }
            public string ELE_KURZ { get { return (string)this["ELE_KURZ"]; } set { this["ELE_KURZ"] = value; } }
            public string ELE_LANG { get { return (string)this["ELE_LANG"]; } set { this["ELE_LANG"] = value; } }
            public string ELE_ZUSATZ { get { return (string)this["ELE_ZUSATZ"]; } set { this["ELE_ZUSATZ"] = value; } }
            /// <summary>
            /// ELE_INDEX unboxes to int, and ELE_ID, ELE_FAKTOR and the ELE_MIN columns unbox to
            /// double, so the schema column types must be exactly Int32 and Double.
            /// Element.ReadGeneralData reads ELE_FAKTOR the same way.
            /// </summary>
            public int ELE_INDEX { get { return (int)this["ELE_INDEX"]; } set { this["ELE_INDEX"] = value; } }
            public double ELE_FAKTOR { get { return (double)this["ELE_FAKTOR"]; } set { this["ELE_FAKTOR"] = value; } }
            public string ELE_MECALC { get { return (string)this["ELE_MECALC"]; } set { this["ELE_MECALC"] = value; } }
            public string ELE_GRUPPE { get { return (string)this["ELE_GRUPPE"]; } set { this["ELE_GRUPPE"] = value; } }
            /// <summary>
            /// Unboxes to bool. Unlike ReadGeneralData, which skips DBNull, this getter throws on
            /// it.
            /// </summary>
            public bool ELE_TB_UPDATE { get { return (bool)this["ELE_TB_UPDATE"]; } set { this["ELE_TB_UPDATE"] = value; } }
            public double ELE_MINLO { get { return (double)this["ELE_MINLO"]; } set { this["ELE_MINLO"] = value; } }
            public double ELE_MINFLO { get { return (double)this["ELE_MINFLO"]; } set { this["ELE_MINFLO"] = value; } }
            public double ELE_MINSO { get { return (double)this["ELE_MINSO"]; } set { this["ELE_MINSO"] = value; } }
            public double ELE_MINPREIS { get { return (double)this["ELE_MINPREIS"]; } set { this["ELE_MINPREIS"] = value; } }
            /// <summary>
            /// Only these three element columns have null tests; the other getters assume a value
            /// is present.
            /// </summary>
            public bool IsELE_NRNull() { return IsNull("ELE_NR"); }
            public bool IsELE_ZUSATZNull() { return IsNull("ELE_ZUSATZ"); }
            public bool IsELE_MECALCNull() { return IsNull("ELE_MECALC"); }
        }

        /// <summary>
        /// The columns a description image (KELETBBILD, ELETBBILD) row of a project and of a catalogue share.
        /// </summary>
        public abstract class ImageDataRow : DataRow
        {
            protected ImageDataRow(DataRowBuilder builder) : base(builder) { }

            public string ELE_TYP { get { return (string)this["ELE_TYP"]; } set { this["ELE_TYP"] = value; } }
            public double ELE_ID { get { return (double)this["ELE_ID"]; } set { this["ELE_ID"] = value; } }
            public string TBNR { get { return (string)this["TBNR"]; } set { this["TBNR"] = value; } }
            /// <summary>
            /// GRAFIKID completes the image key after ELE_TYP, ELE_ID and TBNR.
            /// </summary>
            public string GRAFIKID { get { return (string)this["GRAFIKID"]; } set { this["GRAFIKID"] = value; } }
        }

        /// <summary>
        /// The columns a position (KELEPOS, ELEPOS) row of a project and of a catalogue share.
        /// </summary>
        public abstract class PositionDataRow : DataRow
        {
            protected PositionDataRow(DataRowBuilder builder) : base(builder) { }

            public string ELE_TYP { get { return (string)this["ELE_TYP"]; } set { this["ELE_TYP"] = value; } }
            public double ELE_ID { get { return (double)this["ELE_ID"]; } set { this["ELE_ID"] = value; } }
            /// <summary>
            /// The last part of the KELEPOS key, after the element's ELE_TYP and ELE_ID; it tells
            /// apart the positions of one element.
            /// </summary>
            public double POS_RECID { get { return (double)this["POS_RECID"]; } set { this["POS_RECID"] = value; } }
            public string POS_NR { get { return (string)this["POS_NR"]; } set { this["POS_NR"] = value; } }
            public string POS_KURZ { get { return (string)this["POS_KURZ"]; } set { this["POS_KURZ"] = value; } }
            public string POS_LANGTEXT { get { return (string)this["POS_LANGTEXT"]; } set { this["POS_LANGTEXT"] = value; } }
            public string POS_BAUSTUFE { get { return (string)this["POS_BAUSTUFE"]; } set { this["POS_BAUSTUFE"] = value; } }
            /// <summary>
            /// POS_INDEX unboxes to int and throws on DBNull; check IsPOS_INDEXNull first.
            /// </summary>
            public int POS_INDEX { get { return (int)this["POS_INDEX"]; } set { this["POS_INDEX"] = value; } }
            public double POS_MENGE { get { return (double)this["POS_MENGE"]; } set { this["POS_MENGE"] = value; } }
            public string POS_MECALC { get { return (string)this["POS_MECALC"]; } set { this["POS_MECALC"] = value; } }
            public double POS_FAKTOR { get { return (double)this["POS_FAKTOR"]; } set { this["POS_FAKTOR"] = value; } }
            public double POS_MINPREIS { get { return (double)this["POS_MINPREIS"]; } set { this["POS_MINPREIS"] = value; } }
            public double POS_MINPREIS_PROJEKT { get { return (double)this["POS_MINPREIS_PROJEKT"]; } set { this["POS_MINPREIS_PROJEKT"] = value; } }
            /// <summary>
            /// The MIN, CALC and KGRP columns come in sets, one per suffix (LO, FLO, FLO1, FLO2,
            /// SO, SO1 to SO4), and each column has its own null test below.
            /// </summary>
            public double POS_MIN_LO { get { return (double)this["POS_MIN_LO"]; } set { this["POS_MIN_LO"] = value; } }
            public string POS_CALC_LO { get { return (string)this["POS_CALC_LO"]; } set { this["POS_CALC_LO"] = value; } }
            public string POS_KGRP_LO { get { return (string)this["POS_KGRP_LO"]; } set { this["POS_KGRP_LO"] = value; } }
            public double POS_MIN_FLO { get { return (double)this["POS_MIN_FLO"]; } set { this["POS_MIN_FLO"] = value; } }
            public string POS_CALC_FLO { get { return (string)this["POS_CALC_FLO"]; } set { this["POS_CALC_FLO"] = value; } }
            public string POS_KGRP_FLO { get { return (string)this["POS_KGRP_FLO"]; } set { this["POS_KGRP_FLO"] = value; } }
            public double POS_MIN_FLO1 { get { return (double)this["POS_MIN_FLO1"]; } set { this["POS_MIN_FLO1"] = value; } }
            public string POS_CALC_FLO1 { get { return (string)this["POS_CALC_FLO1"]; } set { this["POS_CALC_FLO1"] = value; } }
            public string POS_KGRP_FLO1 { get { return (string)this["POS_KGRP_FLO1"]; } set { this["POS_KGRP_FLO1"] = value; } }
            public double POS_MIN_FLO2 { get { return (double)this["POS_MIN_FLO2"]; } set { this["POS_MIN_FLO2"] = value; } }
            public string POS_CALC_FLO2 { get { return (string)this["POS_CALC_FLO2"]; } set { this["POS_CALC_FLO2"] = value; } }
            public string POS_KGRP_FLO2 { get { return (string)this["POS_KGRP_FLO2"]; } set { this["POS_KGRP_FLO2"] = value; } }
            public double POS_MIN_SO { get { return (double)this["POS_MIN_SO"]; } set { this["POS_MIN_SO"] = value; } }
            public string POS_CALC_SO { get { return (string)this["POS_CALC_SO"]; } set { this["POS_CALC_SO"] = value; } }
            public string POS_KGRP_SO { get { return (string)this["POS_KGRP_SO"]; } set { this["POS_KGRP_SO"] = value; } }
            public double POS_MIN_SO1 { get { return (double)this["POS_MIN_SO1"]; } set { this["POS_MIN_SO1"] = value; } }
            public string POS_CALC_SO1 { get { return (string)this["POS_CALC_SO1"]; } set { this["POS_CALC_SO1"] = value; } }
            public string POS_KGRP_SO1 { get { return (string)this["POS_KGRP_SO1"]; } set { this["POS_KGRP_SO1"] = value; } }
            public double POS_MIN_SO2 { get { return (double)this["POS_MIN_SO2"]; } set { this["POS_MIN_SO2"] = value; } }
            public string POS_CALC_SO2 { get { return (string)this["POS_CALC_SO2"]; } set { this["POS_CALC_SO2"] = value; } }
            public string POS_KGRP_SO2 { get { return (string)this["POS_KGRP_SO2"]; } set { this["POS_KGRP_SO2"] = value; } }
            public double POS_MIN_SO3 { get { return (double)this["POS_MIN_SO3"]; } set { this["POS_MIN_SO3"] = value; } }
            public string POS_CALC_SO3 { get { return (string)this["POS_CALC_SO3"]; } set { this["POS_CALC_SO3"] = value; } }
            public string POS_KGRP_SO3 { get { return (string)this["POS_KGRP_SO3"]; } set { this["POS_KGRP_SO3"] = value; } }
            public double POS_MIN_SO4 { get { return (double)this["POS_MIN_SO4"]; } set { this["POS_MIN_SO4"] = value; } }
            public string POS_CALC_SO4 { get { return (string)this["POS_CALC_SO4"]; } set { this["POS_CALC_SO4"] = value; } }
            public string POS_KGRP_SO4 { get { return (string)this["POS_KGRP_SO4"]; } set { this["POS_KGRP_SO4"] = value; } }
            /// <summary>
            /// Every position column except ELE_TYP, ELE_ID, POS_RECID, POS_NR and POS_MINPREIS has
            /// a null test; check it before reading a column that may hold DBNull.
            /// </summary>
            public bool IsPOS_KURZNull() { return IsNull("POS_KURZ"); }
            public bool IsPOS_LANGTEXTNull() { return IsNull("POS_LANGTEXT"); }
            public bool IsPOS_BAUSTUFENull() { return IsNull("POS_BAUSTUFE"); }
            public bool IsPOS_INDEXNull() { return IsNull("POS_INDEX"); }
            public bool IsPOS_MENGENull() { return IsNull("POS_MENGE"); }
            public bool IsPOS_MECALCNull() { return IsNull("POS_MECALC"); }
            public bool IsPOS_FAKTORNull() { return IsNull("POS_FAKTOR"); }
            public bool IsPOS_MINPREIS_PROJEKTNull() { return IsNull("POS_MINPREIS_PROJEKT"); }
            public bool IsPOS_MIN_LONull() { return IsNull("POS_MIN_LO"); }
            public bool IsPOS_CALC_LONull() { return IsNull("POS_CALC_LO"); }
            public bool IsPOS_KGRP_LONull() { return IsNull("POS_KGRP_LO"); }
            public bool IsPOS_MIN_FLONull() { return IsNull("POS_MIN_FLO"); }
            public bool IsPOS_CALC_FLONull() { return IsNull("POS_CALC_FLO"); }
            public bool IsPOS_KGRP_FLONull() { return IsNull("POS_KGRP_FLO"); }
            public bool IsPOS_MIN_FLO1Null() { return IsNull("POS_MIN_FLO1"); }
            public bool IsPOS_CALC_FLO1Null() { return IsNull("POS_CALC_FLO1"); }
            public bool IsPOS_KGRP_FLO1Null() { return IsNull("POS_KGRP_FLO1"); }
            public bool IsPOS_MIN_FLO2Null() { return IsNull("POS_MIN_FLO2"); }
            public bool IsPOS_CALC_FLO2Null() { return IsNull("POS_CALC_FLO2"); }
            public bool IsPOS_KGRP_FLO2Null() { return IsNull("POS_KGRP_FLO2"); }
            public bool IsPOS_MIN_SONull() { return IsNull("POS_MIN_SO"); }
            public bool IsPOS_CALC_SONull() { return IsNull("POS_CALC_SO"); }
            public bool IsPOS_KGRP_SONull() { return IsNull("POS_KGRP_SO"); }
            public bool IsPOS_MIN_SO1Null() { return IsNull("POS_MIN_SO1"); }
            public bool IsPOS_CALC_SO1Null() { return IsNull("POS_CALC_SO1"); }
            public bool IsPOS_KGRP_SO1Null() { return IsNull("POS_KGRP_SO1"); }
            public bool IsPOS_MIN_SO2Null() { return IsNull("POS_MIN_SO2"); }
            public bool IsPOS_CALC_SO2Null() { return IsNull("POS_CALC_SO2"); }
            public bool IsPOS_KGRP_SO2Null() { return IsNull("POS_KGRP_SO2"); }
            public bool IsPOS_MIN_SO3Null() { return IsNull("POS_MIN_SO3"); }
            public bool IsPOS_CALC_SO3Null() { return IsNull("POS_CALC_SO3"); }
            public bool IsPOS_KGRP_SO3Null() { return IsNull("POS_KGRP_SO3"); }
            public bool IsPOS_MIN_SO4Null() { return IsNull("POS_MIN_SO4"); }
            public bool IsPOS_CALC_SO4Null() { return IsNull("POS_CALC_SO4"); }
            public bool IsPOS_KGRP_SO4Null() { return IsNull("POS_KGRP_SO4"); }
        }
    }
}
