// Stands in for: SQL Server's EF6 SQL generator. Writes PostgreSQL for EF's query and
// modification command trees. Every relational node becomes a derived table of its own whose
// columns get fresh names; a map from each row member's path ("Extent1.Name") to its column
// name resolves member references. A sort's keys ride along as extra columns, so the order
// survives the projections above it and the outermost SELECT sorts by them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    internal sealed class PgSqlGenerator
    {
        private sealed class Col
        {
            public readonly string Path;
            public readonly string Name;
            public readonly TypeUsage Type;
            public Col(string path, string name, TypeUsage type) { Path = path; Name = name; Type = type; }
        }

        private sealed class Ord
        {
            public readonly string Name;
            public readonly string Direction;
            public Ord(string name, string direction) { Name = name; Direction = direction; }
        }

        private sealed class Rel
        {
            public string From;
            public List<Col> Cols = new List<Col>();
            public List<Ord> Order = new List<Ord>();
        }

        private sealed class Binding
        {
            public string Alias;
            public Rel Rel;
        }

        private sealed class Item
        {
            public readonly string Path;
            public readonly string Sql;
            public readonly TypeUsage Type;
            public Item(string path, string sql, TypeUsage type) { Path = path; Sql = sql; Type = type; }
        }

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly Dictionary<string, Binding> _scope = new Dictionary<string, Binding>();
        private List<SqlStandInParameter> _parameters;
        private int _n;

        private PgSqlGenerator()
        {
        }

        #region entry points

        public static string Query(DbQueryCommandTree tree, out Type[] resultTypes)
        {
            var g = new PgSqlGenerator();
            var rel = g.Relation(tree.Query);
            resultTypes = rel.Cols.Select(c => ClrType(c.Type)).ToArray();
            var a = g.Alias();
            var sb = new StringBuilder("SELECT ");
            sb.Append(string.Join(", ", rel.Cols.Select(c => a + "." + c.Name)));
            sb.Append(" FROM ").Append(rel.From).Append(" AS ").Append(a);
            sb.Append(OrderBy(a, rel.Order));
            return sb.ToString();
        }

        /// <summary>
        /// INSERT, UPDATE or DELETE. With a parameter list the values become parameters; without
        /// one (migration scripts) they are written as literals.
        /// </summary>
        public static string Modification(DbModificationCommandTree tree, List<SqlStandInParameter> parameters)
        {
            var g = new PgSqlGenerator { _parameters = parameters };
            var scan = (DbScanExpression)tree.Target.Expression;
            var table = TableName(scan.Target);
            g._scope[tree.Target.VariableName] = new Binding { Alias = null, Rel = ScanRel(scan.Target) };
            var sb = new StringBuilder();
            switch (tree)
            {
                case DbInsertCommandTree insert:
                {
                    var sets = insert.SetClauses.Cast<DbSetClause>().ToList();
                    sb.Append("INSERT INTO ").Append(table);
                    if (sets.Count == 0)
                        sb.Append(" DEFAULT VALUES");
                    else
                        sb.Append(" (").Append(string.Join(", ", sets.Select(s => ColumnOf(s.Property))))
                          .Append(") VALUES (").Append(string.Join(", ", sets.Select(s => g.Scalar(s.Value)))).Append(")");
                    sb.Append(g.Returning(insert.Returning));
                    break;
                }
                case DbUpdateCommandTree update:
                {
                    var sets = update.SetClauses.Cast<DbSetClause>().ToList();
                    sb.Append("UPDATE ").Append(table).Append(" SET ");
                    if (sets.Count == 0)
                    {
                        // Nothing to change, but the row count must still tell that the row is there.
                        var key = PgNames.Quote(scan.Target.ElementType.KeyMembers[0].Name);
                        sb.Append(key).Append(" = ").Append(key);
                    }
                    else
                        sb.Append(string.Join(", ", sets.Select(s => ColumnOf(s.Property) + " = " + g.Scalar(s.Value))));
                    sb.Append(" WHERE ").Append(g.Scalar(update.Predicate));
                    sb.Append(g.Returning(update.Returning));
                    break;
                }
                case DbDeleteCommandTree delete:
                    sb.Append("DELETE FROM ").Append(table).Append(" WHERE ").Append(g.Scalar(delete.Predicate));
                    break;
                default:
                    throw new NotSupportedException("Command tree " + tree.GetType().Name + " is not supported.");
            }
            return sb.ToString();
        }

        private string Returning(DbExpression returning)
        {
            if (returning == null)
                return "";
            // EF reads the returned values by the members' names.
            return " RETURNING " + string.Join(", ", Flatten(returning).Select(i => i.Sql + " AS \"" + i.Path.Replace("\"", "\"\"") + "\""));
        }

        private static string ColumnOf(DbExpression property)
        {
            return PgNames.Quote(((DbPropertyExpression)property).Property.Name);
        }

        #endregion

        #region names and types

        private string Alias() => "t" + (++_n).ToString(Inv);

        private string Name(string prefix) => prefix + (++_n).ToString(Inv);

        private static string Join(string prefix, string path) => path.Length == 0 ? prefix : prefix + "." + path;

        private static string Qualify(string alias, string name) => alias == null ? name : alias + "." + name;

        private static string OrderBy(string alias, List<Ord> order)
        {
            return order.Count == 0 ? "" : " ORDER BY " + string.Join(", ", order.Select(o => Qualify(alias, o.Name) + o.Direction));
        }

        private static string TableName(EntitySetBase set)
        {
            return PgNames.Quote(set.Schema ?? set.EntityContainer.Name) + "." + PgNames.Quote(set.Table ?? set.Name);
        }

        private static Rel ScanRel(EntitySetBase set)
        {
            var rel = new Rel { From = TableName(set) };
            foreach (var p in set.ElementType.Members.OfType<EdmProperty>())
                rel.Cols.Add(new Col(p.Name, PgNames.Quote(p.Name), p.TypeUsage));
            return rel;
        }

        private static PrimitiveType Primitive(TypeUsage type)
        {
            switch (type.EdmType)
            {
                case PrimitiveType p: return p;
                case EnumType e: return e.UnderlyingType;
                default: return null;
            }
        }

        private static bool IsScalar(TypeUsage type) => Primitive(type) != null;

        internal static string PgType(TypeUsage type)
        {
            var p = Primitive(type) ?? throw new NotSupportedException("No PostgreSQL type for " + type.EdmType.Name + ".");
            switch (p.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Binary: return "bytea";
                case PrimitiveTypeKind.Boolean: return "boolean";
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                // Byte and SByte both become int2, so a cast to a Byte accepts 300 or -1 here,
                // where SQL Server's tinyint overflows outside 0 to 255.
                case PrimitiveTypeKind.Int16: return "int2";
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Single: return "float4";
                case PrimitiveTypeKind.Double: return "float8";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.DateTimeOffset: return "timestamptz";
                case PrimitiveTypeKind.Time: return "time";
                default: throw new NotSupportedException("No PostgreSQL type for " + p.PrimitiveTypeKind + ".");
            }
        }

        private static Type ClrType(TypeUsage type) => Primitive(type)?.ClrEquivalentType;

        internal static DbType DbTypeOf(TypeUsage type)
        {
            switch (Primitive(type)?.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Byte: return DbType.Byte;
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.Guid: return DbType.Guid;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.DateTimeOffset: return DbType.DateTimeOffset;
                case PrimitiveTypeKind.Time: return DbType.Time;
                default: return DbType.String;
            }
        }

        #endregion

        #region relations

        private Binding Bind(DbExpressionBinding binding)
        {
            var b = new Binding { Alias = Alias(), Rel = Relation(binding.Expression) };
            _scope[binding.VariableName] = b;
            return b;
        }

        private Rel Relation(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return ScanRel(((DbScanExpression)e).Target);

                case DbExpressionKind.Filter:
                {
                    var f = (DbFilterExpression)e;
                    var b = Bind(f.Input);
                    return new Rel
                    {
                        From = "(SELECT * FROM " + b.Rel.From + " AS " + b.Alias + " WHERE " + Scalar(f.Predicate) + ")",
                        Cols = b.Rel.Cols,
                        Order = b.Rel.Order
                    };
                }

                case DbExpressionKind.Project:
                {
                    var p = (DbProjectExpression)e;
                    var b = Bind(p.Input);
                    var rel = new Rel { Order = b.Rel.Order };
                    var select = new List<string>();
                    foreach (var item in Flatten(p.Projection))
                    {
                        var name = Name("c");
                        select.Add(item.Sql + " AS " + name);
                        rel.Cols.Add(new Col(item.Path, name, item.Type));
                    }
                    select.AddRange(b.Rel.Order.Select(o => b.Alias + "." + o.Name + " AS " + o.Name));
                    rel.From = "(SELECT " + string.Join(", ", select) + " FROM " + b.Rel.From + " AS " + b.Alias + ")";
                    return rel;
                }

                case DbExpressionKind.Sort:
                {
                    var s = (DbSortExpression)e;
                    var b = Bind(s.Input);
                    var keys = SortKeys(s.SortOrder, out var order);
                    return new Rel
                    {
                        From = "(SELECT " + b.Alias + ".*" + keys + " FROM " + b.Rel.From + " AS " + b.Alias + ")",
                        Cols = b.Rel.Cols,
                        Order = order
                    };
                }

                case DbExpressionKind.Skip:
                {
                    var s = (DbSkipExpression)e;
                    var b = Bind(s.Input);
                    var keys = SortKeys(s.SortOrder, out var order);
                    return new Rel
                    {
                        From = "(SELECT " + b.Alias + ".*" + keys + " FROM " + b.Rel.From + " AS " + b.Alias +
                               OrderBy(null, order) + " OFFSET " + Scalar(s.Count) + ")",
                        Cols = b.Rel.Cols,
                        Order = order
                    };
                }

                case DbExpressionKind.Limit:
                {
                    var l = (DbLimitExpression)e;
                    var inner = Relation(l.Argument);
                    var a = Alias();
                    // Without sort keys, a WITH TIES limit becomes a plain LIMIT here, while SQL
                    // Server refuses TOP WITH TIES that has no ORDER BY.
                    var limit = l.WithTies && inner.Order.Count > 0
                        ? " FETCH FIRST (" + Scalar(l.Limit) + ") ROWS WITH TIES"
                        : " LIMIT " + Scalar(l.Limit);
                    return new Rel
                    {
                        From = "(SELECT * FROM " + inner.From + " AS " + a + OrderBy(a, inner.Order) + limit + ")",
                        Cols = inner.Cols,
                        Order = inner.Order
                    };
                }

                case DbExpressionKind.Distinct:
                {
                    var inner = Relation(((DbDistinctExpression)e).Argument);
                    var a = Alias();
                    return new Rel
                    {
                        From = "(SELECT DISTINCT " + string.Join(", ", inner.Cols.Select(c => a + "." + c.Name)) + " FROM " + inner.From + " AS " + a + ")",
                        Cols = inner.Cols
                    };
                }

                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                case DbExpressionKind.FullOuterJoin:
                {
                    var j = (DbJoinExpression)e;
                    var left = Bind(j.Left);
                    var right = Bind(j.Right);
                    var kind = e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " :
                        e.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : " FULL OUTER JOIN ";
                    return Joined(new[] { Tuple.Create(j.Left.VariableName, left), Tuple.Create(j.Right.VariableName, right) },
                        left.Rel.From + " AS " + left.Alias + kind + right.Rel.From + " AS " + right.Alias + " ON " + Scalar(j.JoinCondition));
                }

                case DbExpressionKind.CrossJoin:
                {
                    var j = (DbCrossJoinExpression)e;
                    var inputs = j.Inputs.Select(i => Tuple.Create(i.VariableName, Bind(i))).ToList();
                    return Joined(inputs, string.Join(" CROSS JOIN ", inputs.Select(i => i.Item2.Rel.From + " AS " + i.Item2.Alias)));
                }

                case DbExpressionKind.CrossApply:
                case DbExpressionKind.OuterApply:
                {
                    var ap = (DbApplyExpression)e;
                    var left = Bind(ap.Input);
                    var right = Bind(ap.Apply);
                    var lateral = right.Rel.From.StartsWith("(", StringComparison.Ordinal) ? "LATERAL " : "";
                    var from = left.Rel.From + " AS " + left.Alias + (e.ExpressionKind == DbExpressionKind.CrossApply
                        ? " CROSS JOIN " + lateral + right.Rel.From + " AS " + right.Alias
                        : " LEFT OUTER JOIN " + lateral + right.Rel.From + " AS " + right.Alias + " ON TRUE");
                    return Joined(new[] { Tuple.Create(ap.Input.VariableName, left), Tuple.Create(ap.Apply.VariableName, right) }, from);
                }

                case DbExpressionKind.UnionAll:
                case DbExpressionKind.Intersect:
                case DbExpressionKind.Except:
                {
                    var bin = (DbBinaryExpression)e;
                    var left = Relation(bin.Left);
                    var right = Relation(bin.Right);
                    var la = Alias();
                    var ra = Alias();
                    var rel = new Rel();
                    var ls = new List<string>();
                    var rs = new List<string>();
                    for (int i = 0; i < left.Cols.Count; i++)
                    {
                        var c = left.Cols[i];
                        var name = Name("u");
                        // The branches line up by position; their row types may name the columns differently.
                        var rc = right.Cols[i];
                        ls.Add(la + "." + c.Name + " AS " + name);
                        rs.Add(ra + "." + rc.Name + " AS " + name);
                        rel.Cols.Add(new Col(c.Path, name, c.Type));
                    }
                    var op = e.ExpressionKind == DbExpressionKind.UnionAll ? " UNION ALL " : e.ExpressionKind == DbExpressionKind.Intersect ? " INTERSECT " : " EXCEPT ";
                    rel.From = "(SELECT " + string.Join(", ", ls) + " FROM " + left.From + " AS " + la + op +
                               "SELECT " + string.Join(", ", rs) + " FROM " + right.From + " AS " + ra + ")";
                    return rel;
                }

                case DbExpressionKind.GroupBy:
                {
                    var g = (DbGroupByExpression)e;
                    var inner = Relation(g.Input.Expression);
                    var b = new Binding { Alias = Alias(), Rel = inner };
                    _scope[g.Input.VariableName] = b;
                    _scope[g.Input.GroupVariableName] = b;
                    var props = ((RowType)((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType).Properties;
                    var rel = new Rel();
                    var select = new List<string>();
                    var keys = new List<string>();
                    int n = 0;
                    foreach (var key in g.Keys)
                    {
                        var sql = Scalar(key);
                        var name = Name("g");
                        keys.Add(sql);
                        select.Add(sql + " AS " + name);
                        rel.Cols.Add(new Col(props[n++].Name, name, key.ResultType));
                    }
                    foreach (var agg in g.Aggregates)
                    {
                        var name = Name("g");
                        select.Add(Aggregate(agg) + " AS " + name);
                        rel.Cols.Add(new Col(props[n++].Name, name, agg.ResultType));
                    }
                    rel.From = "(SELECT " + string.Join(", ", select) + " FROM " + inner.From + " AS " + b.Alias +
                               (keys.Count > 0 ? " GROUP BY " + string.Join(", ", keys) : "") + ")";
                    return rel;
                }

                case DbExpressionKind.NewInstance:
                {
                    // A collection written out: {1} is EF's single-row source.
                    var ni = (DbNewInstanceExpression)e;
                    var rel = new Rel();
                    var selects = new List<string>();
                    foreach (var element in ni.Arguments)
                    {
                        var items = Flatten(element);
                        if (rel.Cols.Count == 0)
                            foreach (var item in items)
                                rel.Cols.Add(new Col(item.Path, Name("c"), item.Type));
                        selects.Add("SELECT " + string.Join(", ", items.Select((item, i) => item.Sql + " AS " + rel.Cols[i].Name)));
                    }
                    rel.From = "(" + string.Join(" UNION ALL ", selects) + ")";
                    return rel;
                }

                default:
                    throw new NotSupportedException("The stand-in can't write SQL for " + e.ExpressionKind + " as a relation.");
            }
        }

        private Rel Joined(IEnumerable<Tuple<string, Binding>> inputs, string from)
        {
            var rel = new Rel();
            var select = new List<string>();
            foreach (var input in inputs)
                foreach (var c in input.Item2.Rel.Cols)
                {
                    var name = Name("j");
                    select.Add(input.Item2.Alias + "." + c.Name + " AS " + name);
                    rel.Cols.Add(new Col(Join(input.Item1, c.Path), name, c.Type));
                }
            rel.From = "(SELECT " + string.Join(", ", select) + " FROM " + from + ")";
            return rel;
        }

        /// <summary>The keys as extra columns (", k AS s1, …") and the order over them.</summary>
        private string SortKeys(IList<DbSortClause> clauses, out List<Ord> order)
        {
            order = new List<Ord>();
            var sb = new StringBuilder();
            foreach (var clause in clauses)
            {
                var name = Name("s");
                sb.Append(", ").Append(Scalar(clause.Expression)).Append(" AS ").Append(name);
                // SQL Server puts NULL first in ascending order.
                order.Add(new Ord(name, clause.Ascending ? " ASC NULLS FIRST" : " DESC NULLS LAST"));
            }
            return sb.ToString();
        }

        private string Aggregate(DbAggregate aggregate)
        {
            if (!(aggregate is DbFunctionAggregate fa))
                throw new NotSupportedException("Group aggregates are not supported.");
            var args = string.Join(", ", fa.Arguments.Select(Scalar));
            var distinct = fa.Distinct ? "DISTINCT " : "";
            string sql;
            switch (fa.Function.Name)
            {
                case "Count":
                case "BigCount": sql = "count(" + distinct + args + ")"; break;
                case "Sum": sql = "sum(" + distinct + args + ")"; break;
                case "Min": sql = "min(" + distinct + args + ")"; break;
                case "Max": sql = "max(" + distinct + args + ")"; break;
                case "Avg": sql = "avg(" + distinct + args + ")"; break;
                case "StDev": sql = "stddev_samp(" + distinct + args + ")"; break;
                case "StDevP": sql = "stddev_pop(" + distinct + args + ")"; break;
                case "Var": sql = "var_samp(" + distinct + args + ")"; break;
                case "VarP": sql = "var_pop(" + distinct + args + ")"; break;
                default: throw new NotSupportedException("Aggregate " + fa.Function.Name + " is not supported.");
            }
            // When the result type is an integer, this cast decides how an average ends. avg over
            // int4 gives numeric, and casting 1.5 to int4 rounds it to 2, while SQL Server's AVG
            // of an int column truncates it to 1.
            return "CAST(" + sql + " AS " + PgType(fa.ResultType) + ")";
        }

        #endregion

        #region scalars

        /// <summary>The columns of a row-valued expression, or the one value of a scalar one (path "").</summary>
        private List<Item> Flatten(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.VariableReference:
                {
                    var b = _scope[((DbVariableReferenceExpression)e).VariableName];
                    return b.Rel.Cols.Select(c => new Item(c.Path, Qualify(b.Alias, c.Name), c.Type)).ToList();
                }
                case DbExpressionKind.Property:
                {
                    var p = (DbPropertyExpression)e;
                    var prefix = p.Property.Name;
                    var items = Flatten(p.Instance)
                        .Where(i => i.Path == prefix || i.Path.StartsWith(prefix + ".", StringComparison.Ordinal))
                        .Select(i => new Item(i.Path == prefix ? "" : i.Path.Substring(prefix.Length + 1), i.Sql, i.Type))
                        .ToList();
                    if (items.Count == 0)
                        throw new InvalidOperationException("Member " + prefix + " was not found.");
                    return items;
                }
                case DbExpressionKind.NewInstance when !IsScalar(e.ResultType) && e.ResultType.EdmType is RowType row:
                {
                    var ni = (DbNewInstanceExpression)e;
                    var items = new List<Item>();
                    for (int i = 0; i < ni.Arguments.Count; i++)
                        items.AddRange(Flatten(ni.Arguments[i]).Select(x => new Item(Join(row.Properties[i].Name, x.Path), x.Sql, x.Type)));
                    return items;
                }
                default:
                    return new List<Item> { new Item("", Scalar(e), e.ResultType) };
            }
        }

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    return Constant(((DbConstantExpression)e).Value, e.ResultType);
                case DbExpressionKind.Null:
                    return "CAST(NULL AS " + PgType(e.ResultType) + ")";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Property:
                case DbExpressionKind.VariableReference:
                {
                    var items = Flatten(e);
                    if (items.Count != 1)
                        throw new NotSupportedException("A row was used where one value is needed.");
                    return items[0].Sql;
                }
                // Strings compare with case here, so 'a' = 'A' is false, and grouping and DISTINCT
                // also keep 'a' and 'A' apart. Under a case-insensitive collation, which is SQL
                // Server's default, they count as equal.
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Plus: return Binary(e, " + ");
                case DbExpressionKind.Minus: return Binary(e, " - ");
                case DbExpressionKind.Multiply: return Binary(e, " * ");
                case DbExpressionKind.Divide: return Binary(e, " / ");
                case DbExpressionKind.Modulo: return Binary(e, " % ");
                case DbExpressionKind.Not:
                    return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.UnaryMinus:
                    return "(-" + Scalar(((DbArithmeticExpression)e).Arguments[0]) + ")";
                case DbExpressionKind.IsNull:
                {
                    var arg = ((DbIsNullExpression)e).Argument;
                    if (IsScalar(arg.ResultType))
                        return "(" + Scalar(arg) + " IS NULL)";
                    return "(" + string.Join(" AND ", Flatten(arg).Select(i => i.Sql + " IS NULL")) + ")";
                }
                case DbExpressionKind.Case:
                {
                    var c = (DbCaseExpression)e;
                    var sb = new StringBuilder("CASE");
                    for (int i = 0; i < c.When.Count; i++)
                        sb.Append(" WHEN ").Append(Scalar(c.When[i])).Append(" THEN ").Append(Scalar(c.Then[i]));
                    sb.Append(" ELSE ").Append(Scalar(c.Else)).Append(" END");
                    return sb.ToString();
                }
                case DbExpressionKind.Cast:
                    // PostgreSQL rounds when casting a fractional number to an integer type, so
                    // CAST(2.7 AS int4) gives 3, while SQL Server's CAST to int truncates it to 2.
                    return "CAST(" + Scalar(((DbCastExpression)e).Argument) + " AS " + PgType(e.ResultType) + ")";
                case DbExpressionKind.Like:
                {
                    // SQL Server compares case-insensitively.
                    var l = (DbLikeExpression)e;
                    var escape = l.Escape.ExpressionKind == DbExpressionKind.Null ? "''" : Scalar(l.Escape);
                    // Square brackets in the pattern match themselves here, while SQL Server's
                    // LIKE reads [a-c] as one character from a to c.
                    return "(" + Scalar(l.Argument) + " ILIKE " + Scalar(l.Pattern) + " ESCAPE " + escape + ")";
                }
                case DbExpressionKind.In:
                {
                    var i = (DbInExpression)e;
                    if (i.List.Count == 0)
                        return "FALSE";
                    return "(" + Scalar(i.Item) + " IN (" + string.Join(", ", i.List.Select(Scalar)) + "))";
                }
                case DbExpressionKind.Function:
                    return Function((DbFunctionExpression)e);
                case DbExpressionKind.Element:
                {
                    var rel = Relation(((DbElementExpression)e).Argument);
                    var a = Alias();
                    return "(SELECT " + a + "." + rel.Cols[0].Name + " FROM " + rel.From + " AS " + a + ")";
                }
                case DbExpressionKind.IsEmpty:
                {
                    var rel = Relation(((DbIsEmptyExpression)e).Argument);
                    return "(NOT EXISTS (SELECT 1 FROM " + rel.From + " AS " + Alias() + "))";
                }
                default:
                    throw new NotSupportedException("The stand-in can't write SQL for " + e.ExpressionKind + ".");
            }
        }

        private string Binary(DbExpression e, string op)
        {
            if (e is DbArithmeticExpression a)
                return "(" + Scalar(a.Arguments[0]) + op + Scalar(a.Arguments[1]) + ")";
            var b = (DbBinaryExpression)e;
            return "(" + Scalar(b.Left) + op + Scalar(b.Right) + ")";
        }

        private string Constant(object value, TypeUsage type)
        {
            if (_parameters != null)
            {
                var p = new SqlStandInParameter { ParameterName = "p" + _parameters.Count.ToString(Inv), DbType = DbTypeOf(type), Value = value };
                _parameters.Add(p);
                return "@" + p.ParameterName;
            }
            return Literal(value);
        }

        internal static string Literal(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _: return "NULL";
                case bool b: return b ? "TRUE" : "FALSE";
                case string s: return PgNames.Literal(s);
                case Guid g: return "CAST('" + g.ToString("D") + "' AS uuid)";
                case int i: return i.ToString(Inv);
                case long l: return "CAST(" + l.ToString(Inv) + " AS int8)";
                case short s: return "CAST(" + s.ToString(Inv) + " AS int2)";
                case byte b: return "CAST(" + b.ToString(Inv) + " AS int2)";
                case sbyte b: return "CAST(" + b.ToString(Inv) + " AS int2)";
                case double d: return "CAST('" + d.ToString("R", Inv) + "' AS float8)";
                case float f: return "CAST('" + f.ToString("R", Inv) + "' AS float4)";
                case decimal m: return "CAST(" + m.ToString(Inv) + " AS numeric)";
                case DateTime dt: return "CAST('" + dt.ToString("yyyy-MM-dd HH:mm:ss.ffffff", Inv) + "' AS timestamp)";
                case DateTimeOffset dto: return "CAST('" + dto.ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", Inv) + "' AS timestamptz)";
                case TimeSpan ts: return "CAST('" + ts.ToString("c", Inv) + "' AS time)";
                case byte[] bytes: return "CAST('\\x" + BitConverter.ToString(bytes).Replace("-", "") + "' AS bytea)";
                case Enum e: return Literal(Convert.ChangeType(e, Enum.GetUnderlyingType(e.GetType()), Inv));
                default: throw new NotSupportedException("No literal for " + value.GetType().Name + ".");
            }
        }

        private string Function(DbFunctionExpression f)
        {
            var a = f.Arguments.Select(Scalar).ToList();
            string Cast(string sql) => "CAST(" + sql + " AS " + PgType(f.ResultType) + ")";
            string Part(string part) => "CAST(floor(date_part('" + part + "', " + a[0] + ")) AS int4)";
            string Add(string unit) => "(" + a[0] + " + " + a[1] + " * interval '1 " + unit + "')";
            if (f.Function.NamespaceName != "Edm")
                throw new NotSupportedException("Function " + f.Function.FullName + " is not supported.");
            switch (f.Function.Name)
            {
                case "Concat": return "(" + a[0] + " || " + a[1] + ")";
                // SQL Server compares case-insensitively.
                case "Contains": return "(strpos(lower(" + a[0] + "), lower(" + a[1] + ")) > 0)";
                case "StartsWith": return "(strpos(lower(" + a[0] + "), lower(" + a[1] + ")) = 1)";
                case "EndsWith": return "(right(lower(" + a[0] + "), char_length(" + a[1] + ")) = lower(" + a[1] + "))";
                // Unlike Contains and the other functions above, strpos compares with case.
                // IndexOf of 'B' in 'abc' gives 0 here, while SQL Server's CHARINDEX under a
                // case-insensitive collation finds it at 2.
                case "IndexOf": return "strpos(" + a[1] + ", " + a[0] + ")";
                // LEN leaves out trailing blanks.
                case "Length": return "char_length(rtrim(" + a[0] + "))";
                case "ToLower": return "lower(" + a[0] + ")";
                case "ToUpper": return "upper(" + a[0] + ")";
                case "Trim": return "btrim(" + a[0] + ")";
                case "LTrim": return "ltrim(" + a[0] + ")";
                case "RTrim": return "rtrim(" + a[0] + ")";
                case "Substring": return "substr(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Left": return "left(" + a[0] + ", " + a[1] + ")";
                case "Right": return "right(" + a[0] + ", " + a[1] + ")";
                case "Replace": return "replace(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Reverse": return "reverse(" + a[0] + ")";
                case "Abs": return Cast("abs(" + a[0] + ")");
                case "Ceiling": return Cast("ceil(" + a[0] + ")");
                case "Floor": return Cast("floor(" + a[0] + ")");
                case "Power": return Cast("power(" + a[0] + ", " + a[1] + ")");
                // With one float8 argument, PostgreSQL's round may take a half to the even
                // neighbour (2.5 to 2), while SQL Server's ROUND takes halves away from zero (2.5
                // to 3). The two-argument form goes through numeric, which also rounds away from
                // zero.
                case "Round": return Cast(a.Count == 1 ? "round(" + a[0] + ")" : "round(CAST(" + a[0] + " AS numeric), " + a[1] + ")");
                case "Truncate": return Cast("trunc(CAST(" + a[0] + " AS numeric), " + a[1] + ")");
                case "Year": return Part("year");
                case "Month": return Part("month");
                case "Day": return Part("day");
                case "Hour": return Part("hour");
                case "Minute": return Part("minute");
                case "Second": return Part("second");
                case "Millisecond": return "(" + Part("milliseconds") + " % 1000)";
                // LOCALTIMESTAMP, and now() below, keep the start time of the current transaction,
                // so every statement in one transaction reads the same value. SQL Server's
                // current-time functions read the clock anew for each statement.
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                case "CurrentUtcDateTime": return "(now() AT TIME ZONE 'utc')";
                case "CurrentDateTimeOffset": return "now()";
                case "TruncateTime": return "date_trunc('day', " + a[0] + ")";
                case "AddYears": return Add("year");
                case "AddMonths": return Add("month");
                case "AddDays": return Add("day");
                case "AddHours": return Add("hour");
                case "AddMinutes": return Add("minute");
                case "AddSeconds": return Add("second");
                case "AddMilliseconds": return Add("millisecond");
                case "DiffDays": return "CAST(date_part('day', date_trunc('day', " + a[1] + ") - date_trunc('day', " + a[0] + ")) AS int4)";
                case "NewGuid": return "gen_random_uuid()";
                case "BitwiseAnd": return "(" + a[0] + " & " + a[1] + ")";
                case "BitwiseOr": return "(" + a[0] + " | " + a[1] + ")";
                case "BitwiseXor": return "(" + a[0] + " # " + a[1] + ")";
                case "BitwiseNot": return "(~" + a[0] + ")";
                default: throw new NotSupportedException("Function Edm." + f.Function.Name + " is not supported.");
            }
        }

        #endregion
    }
}
