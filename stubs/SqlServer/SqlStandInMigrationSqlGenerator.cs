// Stands in for: System.Data.Entity.SqlServer.SqlServerMigrationSqlGenerator.
// Writes PostgreSQL DDL for EF's migration operations under the naming rule of PgNames; the
// SQL Server names of tables and columns go into their comments. Foreign keys are deferrable,
// so that NOCHECK CONSTRAINT can defer them. Unique indexes treat NULLs as equal, as SQL
// Server's do. Sql("…") operations stay T-SQL and are translated when they run.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Globalization;
using System.Linq;

namespace SqlServerStandIn
{
    public sealed class SqlStandInMigrationSqlGenerator : MigrationSqlGenerator
    {
        private List<MigrationStatement> _statements;

        /// <summary>
        /// providerManifestToken is never read, while SQL Server's generator uses it to choose
        /// types for the server version.
        /// </summary>
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            _statements = new List<MigrationStatement>();
            foreach (var op in migrationOperations)
                Generate(op);
            return _statements;
        }

        private void Statement(string sql, bool suppressTransaction = false)
        {
            _statements.Add(new MigrationStatement { Sql = SqlStandInCommand.NativeMarker + " " + sql + ";", SuppressTransaction = suppressTransaction });
        }

        private static string Column(string name) => PgNames.Quote(name);

        private static string Columns(IEnumerable<string> names) => string.Join(", ", names.Select(Column));

        private void Comment(string table, string column, string display)
        {
            PgNames.Split(table, out _, out var t);
            Statement(column == null
                ? "COMMENT ON TABLE " + PgNames.Table(table) + " IS " + PgNames.Literal(display ?? t)
                : "COMMENT ON COLUMN " + PgNames.Table(table) + "." + Column(column) + " IS " + PgNames.Literal(display ?? column));
        }

        private void Generate(MigrationOperation op)
        {
            switch (op)
            {
                case CreateTableOperation create:
                {
                    PgNames.Split(create.Name, out var schema, out var table);
                    Statement("CREATE SCHEMA IF NOT EXISTS " + PgNames.Quote(schema));
                    var parts = create.Columns.Select(c => Column(c.Name) + " " + Definition(c)).ToList();
                    if (create.PrimaryKey != null)
                        parts.Add("CONSTRAINT " + PgNames.Quote(create.PrimaryKey.Name) + " PRIMARY KEY (" + Columns(create.PrimaryKey.Columns) + ")");
                    Statement("CREATE TABLE " + PgNames.Table(create.Name) + " (" + string.Join(", ", parts) + ")");
                    Comment(create.Name, null, table);
                    foreach (var c in create.Columns)
                        Comment(create.Name, c.Name, c.Name);
                    break;
                }
                case DropTableOperation drop:
                    Statement("DROP TABLE " + PgNames.Table(drop.Name));
                    break;
                case RenameTableOperation rename:
                {
                    PgNames.Split(rename.Name, out var schema, out _);
                    Statement("ALTER TABLE " + PgNames.Table(rename.Name) + " RENAME TO " + PgNames.Quote(rename.NewName));
                    Comment(schema + "." + rename.NewName, null, rename.NewName);
                    break;
                }
                case MoveTableOperation move:
                {
                    PgNames.Split(move.Name, out _, out var table);
                    Statement("CREATE SCHEMA IF NOT EXISTS " + PgNames.Quote(move.NewSchema));
                    Statement("ALTER TABLE " + PgNames.Table(move.Name) + " SET SCHEMA " + PgNames.Quote(move.NewSchema));
                    break;
                }
                case AddColumnOperation add:
                {
                    var c = add.Column;
                    // Rows already there get the type's default, as SQL Server's generator gives them.
                    if (!c.IsNullable.GetValueOrDefault(true) && c.DefaultValue == null && string.IsNullOrWhiteSpace(c.DefaultValueSql) && !c.IsIdentity)
                        c.DefaultValue = c.ClrDefaultValue;
                    Statement("ALTER TABLE " + PgNames.Table(add.Table) + " ADD COLUMN " + Column(c.Name) + " " + Definition(c));
                    Comment(add.Table, c.Name, c.Name);
                    break;
                }
                case DropColumnOperation dropColumn:
                    Statement("ALTER TABLE " + PgNames.Table(dropColumn.Table) + " DROP COLUMN " + Column(dropColumn.Name));
                    break;
                case AlterColumnOperation alter:
                {
                    var c = alter.Column;
                    var t = "ALTER TABLE " + PgNames.Table(alter.Table) + " ALTER COLUMN " + Column(c.Name);
                    var type = Type(c);
                    Statement(t + " DROP DEFAULT");
                    Statement(t + " TYPE " + type + " USING " + Column(c.Name) + "::" + type);
                    Statement(t + (c.IsNullable.GetValueOrDefault(true) ? " DROP NOT NULL" : " SET NOT NULL"));
                    var def = Default(c);
                    if (def != null)
                        Statement(t + " SET DEFAULT " + def);
                    break;
                }
                case RenameColumnOperation renameColumn:
                    Statement("ALTER TABLE " + PgNames.Table(renameColumn.Table) + " RENAME COLUMN " + Column(renameColumn.Name) + " TO " + Column(renameColumn.NewName));
                    Comment(renameColumn.Table, renameColumn.NewName, renameColumn.NewName);
                    break;
                case AddPrimaryKeyOperation addKey:
                    Statement("ALTER TABLE " + PgNames.Table(addKey.Table) + " ADD CONSTRAINT " + PgNames.Quote(addKey.Name) + " PRIMARY KEY (" + Columns(addKey.Columns) + ")");
                    break;
                case DropPrimaryKeyOperation dropKey:
                    Statement("ALTER TABLE " + PgNames.Table(dropKey.Table) + " DROP CONSTRAINT " + PgNames.Quote(dropKey.Name));
                    break;
                case AddForeignKeyOperation fk:
                    Statement("ALTER TABLE " + PgNames.Table(fk.DependentTable) + " ADD CONSTRAINT " + PgNames.Quote(fk.Name) +
                              " FOREIGN KEY (" + Columns(fk.DependentColumns) + ") REFERENCES " + PgNames.Table(fk.PrincipalTable) +
                              " (" + Columns(fk.PrincipalColumns) + ")" + (fk.CascadeDelete ? " ON DELETE CASCADE" : "") +
                              " DEFERRABLE INITIALLY IMMEDIATE");
                    break;
                case DropForeignKeyOperation dropFk:
                    Statement("ALTER TABLE " + PgNames.Table(dropFk.DependentTable) + " DROP CONSTRAINT " + PgNames.Quote(dropFk.Name));
                    break;
                case CreateIndexOperation index:
                {
                    PgNames.Split(index.Table, out var schema, out _);
                    // IsClustered is never read, so an index that SQL Server's generator would
                    // write as CLUSTERED comes out as a plain one here.
                    Statement("CREATE " + (index.IsUnique ? "UNIQUE " : "") + "INDEX " + PgNames.Index(index.Table, index.Name) +
                              " ON " + PgNames.Table(index.Table) + " (" + Columns(index.Columns) + ")" + (index.IsUnique ? " NULLS NOT DISTINCT" : ""));
                    break;
                }
                case DropIndexOperation dropIndex:
                {
                    PgNames.Split(dropIndex.Table, out var schema, out _);
                    Statement("DROP INDEX " + PgNames.Quote(schema) + "." + PgNames.Index(dropIndex.Table, dropIndex.Name));
                    break;
                }
                case RenameIndexOperation renameIndex:
                {
                    PgNames.Split(renameIndex.Table, out var schema, out _);
                    Statement("ALTER INDEX " + PgNames.Quote(schema) + "." + PgNames.Index(renameIndex.Table, renameIndex.Name) +
                              " RENAME TO " + PgNames.Index(renameIndex.Table, renameIndex.NewName));
                    break;
                }
                case SqlOperation sql:
                    _statements.Add(new MigrationStatement { Sql = sql.Sql, SuppressTransaction = sql.SuppressTransaction });
                    break;
                case HistoryOperation history:
                    foreach (var tree in history.CommandTrees)
                        Statement(PgSqlGenerator.Modification(tree, null));
                    break;
                // SQL Server's generator turns this into one script covering several migrations;
                // here it throws.
                case UpdateDatabaseOperation _:
                    throw new NotSupportedException("Migration scripts of several migrations are not supported.");
                // Stored procedure operations, which SQL Server's generator supports, fall through
                // to here and throw.
                default:
                    throw new NotSupportedException("Migration operation " + op.GetType().Name + " is not supported.");
            }
        }

        private static string Definition(ColumnModel c)
        {
            var sql = Type(c);
            if (c.IsIdentity && c.Type != PrimitiveTypeKind.Guid)
                sql += " GENERATED BY DEFAULT AS IDENTITY";
            var def = Default(c);
            if (def != null)
                sql += " DEFAULT " + def;
            if (!c.IsNullable.GetValueOrDefault(true))
                sql += " NOT NULL";
            return sql;
        }

        private static string Default(ColumnModel c)
        {
            if (!string.IsNullOrWhiteSpace(c.DefaultValueSql))
                return TSqlTranslator.TranslateExpression(c.DefaultValueSql);
            if (c.DefaultValue != null)
                return PgSqlGenerator.Literal(c.DefaultValue);
            // SQL Server's generator gives such columns newsequentialid(), so new keys there grow
            // in order; gen_random_uuid() gives random ones.
            if (c.IsIdentity && c.Type == PrimitiveTypeKind.Guid)
                return "gen_random_uuid()";
            return null;
        }

        /// <summary>The PostgreSQL type for a column, from its SQL Server store type where given.</summary>
        private static string Type(ColumnModel c)
        {
            var store = (c.StoreType ?? "").ToLowerInvariant();
            var paren = store.IndexOf('(');
            var baseName = paren < 0 ? store : store.Substring(0, paren);
            var max = store.Contains("(max)");
            switch (baseName)
            {
                case "uniqueidentifier": return "uuid";
                case "bit": return "boolean";
                // tinyint widens to smallint, so negative values and values up to 32767 are stored
                // where SQL Server allows only 0 to 255.
                case "tinyint":
                case "smallint": return "smallint";
                case "int": return "integer";
                case "bigint": return "bigint";
                case "real": return "real";
                case "float": return "double precision";
                case "money": return "numeric(19,4)";
                case "decimal":
                case "numeric": return "numeric(" + (c.Precision ?? 18) + "," + (c.Scale ?? 0) + ")";
                // date, smalldatetime and datetime2 all become timestamp, and the precision of
                // datetime2 or time is not carried over.
                case "datetime":
                case "datetime2":
                case "smalldatetime":
                case "date": return "timestamp";
                case "datetimeoffset": return "timestamptz";
                case "time": return "time";
                case "varbinary":
                case "binary":
                case "image":
                // rowversion and timestamp become plain bytea, which the database does not fill or
                // change on each write as SQL Server does.
                case "rowversion":
                case "timestamp": return "bytea";
                case "text":
                case "ntext":
                case "xml": return "text";
                // Fixed-length char and nchar become varchar here, so values are not padded with
                // spaces to the declared length as SQL Server pads them.
                case "nvarchar":
                case "varchar":
                case "nchar":
                case "char": return max || !c.MaxLength.HasValue ? "text" : "varchar(" + c.MaxLength.Value.ToString(CultureInfo.InvariantCulture) + ")";
            }
            switch (c.Type)
            {
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.Boolean: return "boolean";
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return "smallint";
                case PrimitiveTypeKind.Int32: return "integer";
                case PrimitiveTypeKind.Int64: return "bigint";
                case PrimitiveTypeKind.Single: return "real";
                case PrimitiveTypeKind.Double: return "double precision";
                case PrimitiveTypeKind.Decimal: return "numeric(" + (c.Precision ?? 18) + "," + (c.Scale ?? 0) + ")";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.DateTimeOffset: return "timestamptz";
                case PrimitiveTypeKind.Time: return "time";
                case PrimitiveTypeKind.Binary: return "bytea";
                case PrimitiveTypeKind.String: return c.MaxLength.HasValue && !max ? "varchar(" + c.MaxLength.Value.ToString(CultureInfo.InvariantCulture) + ")" : "text";
                default: throw new NotSupportedException("No PostgreSQL type for " + c.Type + ".");
            }
        }
    }
}
