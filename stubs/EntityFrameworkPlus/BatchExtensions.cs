// Stands in for: Z.EntityFramework.Plus (batch Update and Delete on an EF6 query).
// The keys of the rows the query finds are read first, then one UPDATE or DELETE statement for
// those rows runs at once, outside the change tracker. Returns the number of rows affected.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace Z.EntityFramework.Plus
{
    public static class BatchExtensions
    {
        /// <summary>Sets the members the factory assigns (x => new T { A = …, B = … }) on every row of the query.</summary>
        public static int Update<T>(this IQueryable<T> query, Expression<Func<T, T>> updateFactory) where T : class
        {
            if (!(updateFactory.Body is MemberInitExpression init))
                throw new NotSupportedException("The update must be written as x => new T { Member = value, … }.");
            var map = TableMap.For<T>(query, out var context, out var keys);
            if (keys.Count == 0)
                return 0;
            var factory = DbProviderFactories.GetFactory(((System.Data.Entity.Core.EntityClient.EntityConnection)context.Connection).StoreConnection);
            var parameters = new List<DbParameter>();
            var sets = new List<string>();
            foreach (var binding in init.Bindings.Cast<MemberAssignment>())
            {
                // An assigned value that reads the row, such as x => new T { N = x.N + 1 }, throws
                // here, because each value is computed once in .NET before the statement runs. The
                // library's Update writes such expressions into the SQL, so each row gets its own
                // value.
                if (new ParameterFinder(updateFactory.Parameters[0]).Finds(binding.Expression))
                    throw new NotSupportedException("Only values known before the update can be set (" + binding.Member.Name + ").");
                var value = Expression.Lambda(binding.Expression).Compile().DynamicInvoke();
                sets.Add(map.Quote(map.Columns[binding.Member.Name]) + " = " + map.Parameter(factory, parameters, value));
            }
            var sql = "UPDATE " + map.Table + " SET " + string.Join(", ", sets) + " WHERE " + map.Where(factory, parameters, keys);
            return context.ExecuteStoreCommand(sql, parameters.Cast<object>().ToArray());
        }

        /// <summary>Deletes every row of the query.</summary>
        public static int Delete<T>(this IQueryable<T> query) where T : class
        {
            var map = TableMap.For<T>(query, out var context, out var keys);
            if (keys.Count == 0)
                return 0;
            var factory = DbProviderFactories.GetFactory(((System.Data.Entity.Core.EntityClient.EntityConnection)context.Connection).StoreConnection);
            var parameters = new List<DbParameter>();
            var sql = "DELETE FROM " + map.Table + " WHERE " + map.Where(factory, parameters, keys);
            return context.ExecuteStoreCommand(sql, parameters.Cast<object>().ToArray());
        }

        private sealed class ParameterFinder : ExpressionVisitor
        {
            private readonly ParameterExpression _parameter;
            private bool _found;

            public ParameterFinder(ParameterExpression parameter) => _parameter = parameter;

            public bool Finds(Expression e)
            {
                Visit(e);
                return _found;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                _found |= node == _parameter;
                return node;
            }
        }

        /// <summary>Holders for the key values a query is projected to (EF builds them with member inits).</summary>
        public sealed class Key<T1> { public T1 A { get; set; } }
        public sealed class Key<T1, T2> { public T1 A { get; set; } public T2 B { get; set; } }
        public sealed class Key<T1, T2, T3> { public T1 A { get; set; } public T2 B { get; set; } public T3 C { get; set; } }

        private sealed class TableMap
        {
            public string Table;
            public readonly Dictionary<string, string> Columns = new Dictionary<string, string>();
            public List<string> KeyMembers;

            public string Quote(string name) => "[" + name.Replace("]", "]]") + "]";

            public string Parameter(DbProviderFactory factory, List<DbParameter> parameters, object value)
            {
                var p = factory.CreateParameter();
                p.ParameterName = "@z" + parameters.Count;
                p.Value = value is Enum ? Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType())) : value ?? DBNull.Value;
                parameters.Add(p);
                return p.ParameterName;
            }

            public string Where(DbProviderFactory factory, List<DbParameter> parameters, List<object[]> keys)
            {
                var rows = keys.Select(k => "(" + string.Join(" AND ", KeyMembers.Select((m, i) =>
                    Quote(Columns[m]) + " = " + Parameter(factory, parameters, k[i]))) + ")");
                return string.Join(" OR ", rows);
            }

            public static TableMap For<T>(IQueryable<T> query, out ObjectContext context, out List<object[]> keys)
            {
                context = FindContext(query.Expression) ?? throw new NotSupportedException("The query does not come from an EF context.");
                var workspace = context.MetadataWorkspace;
                workspace.LoadFromAssembly(typeof(T).Assembly);
                var oType = workspace.GetItem<EntityType>(typeof(T).FullName, DataSpace.OSpace);
                var cType = (EntityType)workspace.GetEdmSpaceType(oType);
                var map = new TableMap { KeyMembers = cType.KeyMembers.Select(k => k.Name).ToList() };

                var setMapping = workspace.GetItems<EntityContainerMapping>(DataSpace.CSSpace).Single().EntitySetMappings
                    .Single(s => s.EntityTypeMappings.Any(t => t.EntityType == cType || t.IsOfEntityTypes.Contains(cType)));
                var fragment = setMapping.EntityTypeMappings.Single().Fragments.Single();
                var store = fragment.StoreEntitySet;
                map.Table = map.Quote(store.Schema) + "." + map.Quote(store.Table ?? store.Name);
                foreach (var p in fragment.PropertyMappings.OfType<ScalarPropertyMapping>())
                    map.Columns[p.Property.Name] = p.Column.Name;

                keys = ReadKeys(query, map.KeyMembers);
                return map;
            }

            private static ObjectContext FindContext(Expression e)
            {
                switch (e)
                {
                    case ConstantExpression c when c.Value is ObjectQuery q:
                        return q.Context;
                    case MethodCallExpression m:
                        return (m.Object != null ? FindContext(m.Object) : null) ?? m.Arguments.Select(FindContext).FirstOrDefault(x => x != null);
                    case UnaryExpression u:
                        return FindContext(u.Operand);
                    default:
                        return null;
                }
            }

            /// <summary>Runs query.Select(x => new Key&lt;…&gt; { A = x.K1, … }) and gives the key values.</summary>
            private static List<object[]> ReadKeys<T>(IQueryable<T> query, List<string> members)
            {
                var x = Expression.Parameter(typeof(T), "x");
                var props = members.Select(m => typeof(T).GetProperty(m)).ToList();
                // A key of four or more members throws here, while the library's Update and Delete
                // have no such limit on the key.
                var open = props.Count == 1 ? typeof(Key<>) : props.Count == 2 ? typeof(Key<,>) : props.Count == 3 ? typeof(Key<,,>)
                    : throw new NotSupportedException("Keys of more than three members are not supported.");
                var keyType = open.MakeGenericType(props.Select(p => p.PropertyType).ToArray());
                var names = new[] { "A", "B", "C" };
                var body = Expression.MemberInit(Expression.New(keyType),
                    props.Select((p, i) => Expression.Bind(keyType.GetProperty(names[i]), Expression.Property(x, p))));
                var select = typeof(Queryable).GetMethods().First(m => m.Name == "Select" && m.GetParameters()[1].ParameterType.GetGenericArguments()[0].GetGenericArguments().Length == 2)
                    .MakeGenericMethod(typeof(T), keyType);
                var projected = (IQueryable)select.Invoke(null, new object[] { query, Expression.Lambda(body, x) });
                var result = new List<object[]>();
                foreach (var row in projected)
                    result.Add(names.Take(props.Count).Select(n => keyType.GetProperty(n).GetValue(row)).ToArray());
                return result;
            }
        }
    }
}
