// Stands in for: RefactorThis.GraphDiff (UpdateGraph on a DbContext), through plain EF6.
// The detached entity's scalar and foreign key values are written onto the stored row, or a
// copy of it without its navigation properties is added; the tracked entity is returned.
// Nothing is saved.
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace RefactorThis.GraphDiff
{
    /// <summary>The mapping of an update graph (which related entities go with it).</summary>
    public interface IUpdateConfiguration<T>
    {
    }

    public static class DbContextExtensions
    {
        private static readonly MethodInfo Clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Updates the stored row of the entity with its values, or adds the entity when no row
        /// has its key. Related entities are left as they are.
        /// </summary>
        public static T UpdateGraph<T>(this DbContext context, T entity, Expression<Func<IUpdateConfiguration<T>, object>> mapping = null) where T : class
        {
            var objectContext = ((IObjectContextAdapter)context).ObjectContext;
            var type = ObjectContext.GetObjectType(entity.GetType());
            var workspace = objectContext.MetadataWorkspace;
            workspace.LoadFromAssembly(type.Assembly);
            var entityType = (EntityType)workspace.GetEdmSpaceType(workspace.GetItem<EntityType>(type.FullName, DataSpace.OSpace));

            var key = entityType.KeyMembers.Select(k => type.GetProperty(k.Name).GetValue(entity)).ToArray();
            var set = context.Set<T>();
            var existing = set.Find(key);
            if (existing != null)
            {
                context.Entry(existing).CurrentValues.SetValues(entity);
                return existing;
            }

            T added;
            if (type == entity.GetType())
                added = (T)Clone.Invoke(entity, null);
            else
            {
                added = (T)Activator.CreateInstance(type, true);
                foreach (var p in entityType.Properties)
                    type.GetProperty(p.Name).SetValue(added, type.GetProperty(p.Name).GetValue(entity));
            }
            foreach (var nav in entityType.NavigationProperties)
            {
                var p = type.GetProperty(nav.Name);
                if (p?.CanWrite == true)
                    p.SetValue(added, null);
            }
            set.Add(added);
            return added;
        }
    }
}
