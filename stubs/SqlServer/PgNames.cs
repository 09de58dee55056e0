// Stands in for: SQL Server's naming of tables, columns, keys and indexes.
// The rule, fixed once for the whole stand-in: every table, column, key and index is stored
// under its SQL Server name in lower case, so that the unquoted names of the program's T-SQL,
// which PostgreSQL folds to lower case, find them. The SQL Server spelling of a table or column
// is kept as the object's COMMENT; GetSchema and result column names give it back. Index names
// get their table's name in front (PostgreSQL wants index names unique per schema, SQL Server
// per table), and names longer than PostgreSQL's 63 bytes are cut and end in a hash.
using System;
using System.Security.Cryptography;
using System.Text;

namespace SqlServerStandIn
{
    internal static class PgNames
    {
        public const string DefaultSchema = "dbo";

        public static string Quote(string name)
        {
            return "\"" + Fit(name.ToLowerInvariant()).Replace("\"", "\"\"") + "\"";
        }

        public static string Fit(string name)
        {
            if (Encoding.UTF8.GetByteCount(name) <= 63)
                return name;
            using (var md5 = MD5.Create())
            {
                var hash = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(name))).Replace("-", "").Substring(0, 8).ToLowerInvariant();
                return name.Substring(0, 50) + "_" + hash;
            }
        }

        /// <summary>Splits an EF name such as "dbo.Elements" into schema and table.</summary>
        public static void Split(string name, out string schema, out string table)
        {
            var dot = name.IndexOf('.');
            schema = dot < 0 ? DefaultSchema : name.Substring(0, dot);
            table = dot < 0 ? name : name.Substring(dot + 1);
        }

        public static string Table(string name)
        {
            Split(name, out var schema, out var table);
            return Quote(schema) + "." + Quote(table);
        }

        public static string Index(string table, string name)
        {
            Split(table, out _, out var t);
            return Quote(t + "_" + name);
        }

        public static string Literal(string text)
        {
            return "'" + text.Replace("'", "''") + "'";
        }
    }
}
