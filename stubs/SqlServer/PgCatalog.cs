// Stands in for: SQL Server's catalog views (sys.tables, sys.columns) as far as the program and
// this stand-in read them: table and column names in their SQL Server spelling, column types,
// primary keys. Read from PostgreSQL's catalog once per database and read again after DDL.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Npgsql;

namespace SqlServerStandIn
{
    internal sealed class PgCatalog
    {
        internal sealed class Column
        {
            public string Name;          // as stored (lower case)
            public string Display;       // SQL Server spelling
            public int Ordinal;
            public string PgType;        // pg_type.typname, e.g. "uuid", "varchar", "bool"
            public bool Nullable;
            public bool IsKey;
            public string Default;
            public int? MaxLength;
            public int? Precision;
            public int? Scale;

            public bool IsText => PgType == "text" || PgType == "varchar" || PgType == "bpchar";
            public bool IsBoolean => PgType == "bool";

            public string SqlServerType
            {
                get
                {
                    switch (PgType)
                    {
                        case "uuid": return "uniqueidentifier";
                        case "text": case "varchar": return "nvarchar";
                        case "bpchar": return "nchar";
                        case "bool": return "bit";
                        case "int2": return "smallint";
                        case "int4": return "int";
                        case "int8": return "bigint";
                        case "float4": return "real";
                        case "float8": return "float";
                        case "numeric": return "decimal";
                        case "timestamp": return "datetime";
                        case "timestamptz": return "datetimeoffset";
                        case "date": return "date";
                        case "time": return "time";
                        case "bytea": return "varbinary";
                        default: return PgType;
                    }
                }
            }

            public Type ClrType
            {
                get
                {
                    switch (PgType)
                    {
                        case "uuid": return typeof(Guid);
                        case "bool": return typeof(bool);
                        case "int2": return typeof(short);
                        case "int4": return typeof(int);
                        case "int8": return typeof(long);
                        case "float4": return typeof(float);
                        case "float8": return typeof(double);
                        case "numeric": return typeof(decimal);
                        case "timestamp": case "date": return typeof(DateTime);
                        case "timestamptz": return typeof(DateTimeOffset);
                        case "time": return typeof(TimeSpan);
                        case "bytea": return typeof(byte[]);
                        default: return typeof(string);
                    }
                }
            }
        }

        internal sealed class Table
        {
            public string Schema;
            public string Name;
            public string Display;
            public bool IsView;
            public readonly List<Column> Columns = new List<Column>();
            public readonly Dictionary<string, Column> ByName = new Dictionary<string, Column>(StringComparer.OrdinalIgnoreCase);
        }

        private static readonly ConcurrentDictionary<string, PgCatalog> Cache = new ConcurrentDictionary<string, PgCatalog>();

        public readonly List<Table> Tables = new List<Table>();
        private readonly Dictionary<string, Table> _tables = new Dictionary<string, Table>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Column> _anyColumn = new Dictionary<string, Column>(StringComparer.OrdinalIgnoreCase);

        public static PgCatalog Get(SqlStandInConnection connection)
        {
            // The catalog is read once per key and then served from the cache until Invalidate is
            // called, so a table or column changed by another connection or tool stays unseen
            // here. SQL Server's catalog views always show the current schema.
            return Cache.GetOrAdd(connection.CatalogKey, _ => Load(connection.Inner));
        }

        public static void Invalidate(SqlStandInConnection connection)
        {
            Cache.TryRemove(connection.CatalogKey, out _);
        }

        public Table FindTable(string name)
        {
            return name != null && _tables.TryGetValue(name, out var t) ? t : null;
        }

        /// <summary>The column of that name in the first of the given tables that has it, else in any table.</summary>
        public Column FindColumn(string name, IEnumerable<Table> preferred)
        {
            if (name == null)
                return null;
            if (preferred != null)
                foreach (var t in preferred)
                    if (t.ByName.TryGetValue(name, out var c))
                        return c;
            return _anyColumn.TryGetValue(name, out var any) ? any : null;
        }

        private static PgCatalog Load(NpgsqlConnection connection)
        {
            const string sql = @"SELECT n.nspname, c.relname, coalesce(obj_description(c.oid, 'pg_class'), c.relname), c.relkind,
       a.attnum, a.attname, coalesce(col_description(c.oid, a.attnum), a.attname), t.typname, NOT a.attnotnull, a.atttypmod,
       pg_get_expr(d.adbin, d.adrelid),
       EXISTS (SELECT 1 FROM pg_index i WHERE i.indrelid = c.oid AND i.indisprimary AND a.attnum = ANY (i.indkey))
FROM pg_class c
JOIN pg_namespace n ON n.oid = c.relnamespace
JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
JOIN pg_type t ON t.oid = a.atttypid
LEFT JOIN pg_attrdef d ON d.adrelid = c.oid AND d.adnum = a.attnum
WHERE c.relkind IN ('r', 'v', 'p') AND n.nspname NOT IN ('pg_catalog', 'information_schema') AND n.nspname NOT LIKE 'pg_toast%'
ORDER BY n.nspname <> 'dbo', n.nspname, c.relname, a.attnum";
            var catalog = new PgCatalog();
            using (var cmd = new NpgsqlCommand(sql, connection))
            using (var r = cmd.ExecuteReader())
            {
                Table table = null;
                while (r.Read())
                {
                    var schema = r.GetString(0);
                    var name = r.GetString(1);
                    if (table == null || table.Name != name || table.Schema != schema)
                    {
                        table = new Table { Schema = schema, Name = name, Display = r.GetString(2), IsView = r.GetChar(3) == 'v' };
                        catalog.Tables.Add(table);
                        // When two schemas hold a table of the same name, FindTable gives only the
                        // first one read, and the query's ORDER BY reads dbo ahead of all other
                        // schemas. In SQL Server's catalog the schema tells such tables apart.
                        if (!catalog._tables.ContainsKey(name))
                            catalog._tables[name] = table;
                    }
                    var typmod = r.GetInt32(9);
                    var col = new Column
                    {
                        Ordinal = r.GetInt16(4),
                        Name = r.GetString(5),
                        Display = r.GetString(6),
                        PgType = r.GetString(7),
                        Nullable = r.GetBoolean(8),
                        Default = r.IsDBNull(10) ? null : r.GetString(10),
                        IsKey = r.GetBoolean(11)
                    };
                    // Lengths here count characters. PostgreSQL's atttypmod keeps the declared
                    // length plus 4, so varchar(50) stores 54, giving 50. SQL Server's sys.columns
                    // gives max_length in bytes, which is 100 for an nvarchar(50).
                    if (col.PgType == "varchar" || col.PgType == "bpchar")
                        col.MaxLength = typmod > 4 ? typmod - 4 : (int?)null;
                    else if (col.PgType == "text" || col.PgType == "bytea")
                        col.MaxLength = -1;
                    // A numeric declared without precision has atttypmod -1 and leaves Precision
                    // and Scale null. Every SQL Server decimal column reports both, and a bare
                    // decimal is decimal(18,0).
                    if (col.PgType == "numeric" && typmod > 4)
                    {
                        col.Precision = ((typmod - 4) >> 16) & 0xffff;
                        col.Scale = (typmod - 4) & 0xffff;
                    }
                    table.Columns.Add(col);
                    table.ByName[col.Name] = col;
                    if (!catalog._anyColumn.ContainsKey(col.Name))
                        catalog._anyColumn[col.Name] = col;
                }
            }
            return catalog;
        }
    }
}
