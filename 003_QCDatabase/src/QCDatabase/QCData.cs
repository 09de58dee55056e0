/*
 * Extends the QCData context with the entity sets, a lookup from entity type to its set, and
 * generic write helpers that QCCurrentData calls on a fresh context for each operation. Updates
 * and deletes are built as expression trees, a key-matching filter from KeyPredicate and a
 * member-initialising setter, which Z.EntityFramework.Plus turns into batch statements that run at
 * once without change tracking or SaveChanges. Adding and range removal go through the change
 * tracker instead and take effect only on SaveChanges. The comparison and refresh helpers read an
 * entity's current database values and compare them with QCDbItem.IsEquivalent.
 */
using System.Data.Entity;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System;
using RefactorThis.GraphDiff;
using QCDatabase.Entities;
using Z.EntityFramework.Plus;

namespace QCDatabase
{
    public partial class QCData 
    {
        #region DbSets
        // Plurals for methods with DbContextExtensions that require tabluse names (readonly - bound to Db[property])
        public virtual DbSet<ProductGroup> ProductGroups { get; set; }
        public virtual DbSet<Element> Elements { get; set; }
        public virtual DbSet<Position> Positions { get; set; }
        public virtual DbSet<ElementHasPosition> ElementPositions { get; set; }
        public virtual DbSet<PriceGroup> PriceGroups { get; set; }
        public virtual DbSet<PriceSet> PriceSets { get; set; }
        public virtual DbSet<Flag> Flags { get; set; }
        public virtual DbSet<ElementGroup> ElementGroups { get; set; }
        public virtual DbSet<ElementCategory> ElementCategories { get; set; }
        public virtual DbSet<QCDatabase.Entities.Attribute> Attributes { get; set; }
        public virtual DbSet<Variable> Variables { get; set; }
        public virtual DbSet<TextVariable> TextVariables { get; set; }
        public virtual DbSet<Unit> Units { get; set; }
        public virtual DbSet<UnitGroup> UnitGroups { get; set; }
        public virtual DbSet<UnitPrefix> UnitPrefixes { get; set; }
        public virtual DbSet<Project> Projects { get; set; }
        public virtual DbSet<ProjectAttribute> ProjectAttributes { get; set; }
        public virtual DbSet<ProjectConstraint> ProjectConstraints { get; set; }
        public virtual DbSet<PrintParameter> PrintParameters { get; set; }
        /// <summary>
        /// A second set for Position; GetDbSet never returns it and always returns Positions for
        /// that type.
        /// </summary>
        public virtual DbSet<Position> EditPositions { get; set; }
        public virtual DbSet<PositionClassification> PositionClassifications { get; set; }
        public virtual DbSet<BuildingStep> BuildingSteps { get; set; }
        public virtual DbSet<Addition> Additions { get; set; }
        public virtual DbSet<Description> Descriptions { get; set; }
        public virtual DbSet<DescriptionHasImage> DescriptionImages { get; set; }
        public virtual DbSet<CheckListItem> CheckListItems { get; set; }
        public virtual DbSet<Note> Notes { get; set; }
        public virtual DbSet<NoteHasImage> NoteImages { get; set; }
        public virtual DbSet<LBGroup> LBGroups { get; set; }
        public virtual DbSet<ItemHasDescription> ItemDescriptions { get; set; }
        public virtual DbSet<Image> Images { get; set; }
        public virtual DbSet<ElementHasImage> ElementImages { get; set; }
        public virtual DbSet<PositionHasImage> PositionImages { get; set; }
        public virtual DbSet<ProjectHasImage> ProjectImages { get; set; }
        public virtual DbSet<Session> Sessions { get; set; }
        public virtual DbSet<LogEntry> ChangeLog { get; set; }
        public virtual DbSet<PrintStyle> PrintStyles { get; set; }

        /// <summary>
        /// Compares T with each known entity type in turn and keeps the matching set; for a type
        /// not listed, wd stays null and the method returns null.
        /// </summary>
        public DbSet<T> GetDbSet<T>() where T : class, new()
        {
            object wd = null;
            if (typeof(T) == typeof(ProductGroup))
            {
                wd = ProductGroups;
            }
            if (typeof(T) == typeof(Element))
            {
                wd = Elements;
            }
            if (typeof(T) == typeof(Position))
            {
                wd = Positions;
            }
            if (typeof(T) == typeof(ElementHasPosition))
            {
                wd = ElementPositions;
            }
            if (typeof(T) == typeof(PriceGroup))
            {
                wd = PriceGroups;
            }
            if (typeof(T) == typeof(PriceSet))
            {
                wd = PriceSets;
            }
            if (typeof(T) == typeof(Flag))
            {
                wd = Flags;
            }
            if (typeof(T) == typeof(ElementGroup))
            {
                wd = ElementGroups;
            }
            if (typeof(T) == typeof(ElementCategory))
            {
                wd = ElementCategories;
            }
            if (typeof(T) == typeof(QCDatabase.Entities.Attribute))
            {
                wd = Attributes;
            }
            if (typeof(T) == typeof(Variable))
            {
                wd = Variables;
            }
            if (typeof(T) == typeof(TextVariable))
            {
                wd = TextVariables;
            }
            if (typeof(T) == typeof(Unit))
            {
                wd = Units;
            }
            if (typeof(T) == typeof(UnitGroup))
            {
                wd = UnitGroups;
            }
            if (typeof(T) == typeof(UnitPrefix))
            {
                wd = UnitPrefixes;
            }
            if (typeof(T) == typeof(Project))
            {
                wd = Projects;
            }
            if (typeof(T) == typeof(ProjectAttribute))
            {
                wd = ProjectAttributes;
            }
            if (typeof(T) == typeof(ProjectConstraint))
            {
                wd = ProjectConstraints;
            }
            if (typeof(T) == typeof(PrintParameter))
            {
                wd = PrintParameters;
            }
            if (typeof(T) == typeof(PositionClassification))
            {
                wd = PositionClassifications;
            }
            if (typeof(T) == typeof(BuildingStep))
            {
                wd = BuildingSteps;
            }
            if (typeof(T) == typeof(Addition))
            {
                wd = Additions;
            }
            if (typeof(T) == typeof(Description))
            {
                wd = Descriptions;
            }
            if (typeof(T) == typeof(DescriptionHasImage))
            {
                wd = DescriptionImages;
            }
            if (typeof(T) == typeof(CheckListItem))
            {
                wd = CheckListItems;
            }
            if (typeof(T) == typeof(Note))
            {
                wd = Notes;
            }
            if (typeof(T) == typeof(NoteHasImage))
            {
                wd = NoteImages;
            }
            if (typeof(T) == typeof(LBGroup))
            {
                wd = LBGroups;
            }
            if (typeof(T) == typeof(ItemHasDescription))
            {
                wd = ItemDescriptions;
            }
            if (typeof(T) == typeof(Image))
            {
                wd = Images;
            }
            if (typeof(T) == typeof(ElementHasImage))
            {
                wd = ElementImages;
            }
            if (typeof(T) == typeof(PositionHasImage))
            {
                wd = PositionImages;
            }
            if (typeof(T) == typeof(ProjectHasImage))
            {
                wd = ProjectImages;
            }
            if (typeof(T) == typeof(Session))
            {
                wd = Sessions;
            }
            if (typeof(T) == typeof(LogEntry))
            {
                wd = ChangeLog;
            }
            if (typeof(T) == typeof(PrintStyle))
            {
                wd = PrintStyles;
            }

            return (DbSet<T>)wd;
        }
        #endregion

        #region submit changes
        /// <summary>
        /// Submit changes for optimistic concurrency
        /// </summary>
        /// <returns></returns>
        public bool SubmitChanges()
        {
            // Only a concurrency conflict becomes false; any other exception reaches the caller.
            try
            {
                SaveChanges();
                return true;
            }
            catch (DbUpdateConcurrencyException)
            {

                return false;
            }
        }
        #endregion


        /// <summary>
        /// The branch is chosen by the runtime type of either value, tested in the order string,
        /// int, float, double, bool, DateTime; any other type returns false without touching the
        /// database. fromValue only selects the branch and is never compared with the stored value.
        /// The result is true only when exactly one row was updated.
        /// </summary>
        public bool UpdatePropertyInDb<T>(T entity, string propertyName, object fromValue, object toValue) where T : class, new()
        {
            var set = GetDbSet<T>();
            {
                var res = 0;
                if (fromValue is string || toValue is string)
                {
                    var sFromValue = fromValue as string;
                    var sToValue = toValue as string;
                    // A null string is written as "", so this path can't store null: changing "a"
                    // to null writes an empty string.
                    if (fromValue == null)
                    {
                        sFromValue = "";
                    }
                    if (toValue == null)
                    {
                        sToValue = "";
                    }
                    // The row is matched by its key so that Z.EntityFramework.Plus can translate
                    // the filter into SQL for the batch update.
                    res = set.Where(KeyPredicate(entity)).Update(PropertySetter<T>(propertyName, sToValue));
                }
                else if (fromValue is int || toValue is int)
                {
                    // In the value-type branches a null target returns false without an update.
                    if (toValue == null)
                    {
                        return false;
                    }
                    int? iFromValue = (int?)fromValue;
                    int iToValue = (int)toValue;
                    res = set.Where(KeyPredicate(entity)).Update(PropertySetter<T>(propertyName, iToValue));
                }
                else if (fromValue is float || toValue is float)
                {
                    if (toValue == null)
                    {
                        return false;
                    }
                    float? fFromValue = (float?)fromValue;
                    float fToValue = (float)toValue;
                    res = set.Where(KeyPredicate(entity)).Update(PropertySetter<T>(propertyName, fToValue));
                }
                else if (fromValue is double || toValue is double)
                {
                    if (toValue == null)
                    {
                        return false;
                    }
                    double? dFromValue = (double?)fromValue;
                    double dToValue = (double)toValue;
                    res = set.Where(KeyPredicate(entity)).Update(PropertySetter<T>(propertyName, dToValue));
                }
                else if (fromValue is bool || toValue is bool)
                {
                    if (toValue == null)
                    {
                        return false;
                    }
                    bool? bFromValue = (bool?)fromValue;
                    bool bToValue = (bool)toValue;
                    res = set.Where(KeyPredicate(entity)).Update(PropertySetter<T>(propertyName, bToValue));
                }
                else if (fromValue is DateTime || toValue is DateTime)
                {
                    if (toValue == null)
                    {
                        return false;
                    }
                    DateTime? dtFromValue = (DateTime?)fromValue;
                    DateTime dtToValue = (DateTime)toValue;
                    res = set.Where(KeyPredicate(entity)).Update(PropertySetter<T>(propertyName, dtToValue));
                }
                else
                {
                    return false;
                }
                return res == 1;
            } 
        }

        public bool UpdateEntityInDb<T>(T entity) where T: class, new()
        {
            var set = GetDbSet<T>();
            {
                // Every mapped column but the key takes the entity's value; the result is whether
                // exactly one row matched.
                var entityType = ((IObjectContextAdapter)this).ObjectContext.CreateObjectSet<T>().EntitySet.ElementType;
                // EF metadata lists the entity's scalar properties; each non-key one is bound to a
                // constant read from entity by reflection, giving p => new T { A = a, B = b, ...
                // }. Navigation properties are listed separately in the metadata and are not
                // bound.
                var init = Expression.MemberInit(Expression.New(typeof(T)), entityType.Properties.Where(m => !entityType.KeyMembers.Contains(m))
                    .Select(m => typeof(T).GetProperty(m.Name)).Select(prop => Expression.Bind(prop, Expression.Constant(prop.GetValue(entity), prop.PropertyType))));
                var res = set.Where(KeyPredicate(entity)).Update(Expression.Lambda<Func<T, T>>(init, Expression.Parameter(typeof(T), "p")));
                return res == 1;
            }
        }

        /// <summary>
        /// One batch UPDATE per entity, each matched by that entity's key and applying the same
        /// updateFactory; the affected rows are summed, for example three entities each matching
        /// one row give 3. An empty list runs no query.
        /// </summary>
        public int UpdateEntitiesInDb<T>(List<T> entities, Expression<Func<T, T>> updateFactory) where T : class, new()
        {
            var set = GetDbSet<T>();
            int count = 0;
            if (entities.Count > 0)
            {
                foreach (var entity in entities)
                {
                    count += set.Where(KeyPredicate(entity)).Update(updateFactory);
                }
            }
            return count;
        }

        public bool AddEntityToDb<T>(T entity)  where T: class, new()
        {
            // Attaches the entity when the set's local view lacks it, then marks it Added; nothing
            // is written until SaveChanges, and the result is always true.
            var set = GetDbSet<T>();
            {
                if (!set.Local.Contains(entity))
                {
                    set.Attach(entity);
                }
                var entry = Entry(entity);
                entry.State = EntityState.Added;
                return true;
            }
        }


        public int RemoveEntityFromDb<T>(T entity) where T: class, new()
        {
            var res = 0;
            // Batch DELETE of the row matching the entity's key, run at once; returns the deleted
            // row count, 0 when the row is already gone.
            var set = GetDbSet<T>();
            {
                res = set.Where(KeyPredicate(entity)).Delete();
            }
            return res;
        }

        public int RemoveEntitiesFromDb<T>(List<T> Items) where T : class, new()
        {
            var res = 0;
            // Unlike RemoveEntityFromDb, this marks the items Deleted in the change tracker, so
            // they must be tracked by this context and SaveChanges must follow; the result is the
            // list length, not a row count.
            var set = GetDbSet<T>();
            {
                set.RemoveRange(Items);
                res = Items.Count;
            }
            return res;
        }

        /// <summary>
        /// This method retrieves a database entity with the same ID - to check whether it has changed in the database
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns>The entity in the database or null if no entity exists with that ID</returns>
        public bool IsEntityInDbDifferent<T>(T entity) where T : QCDbItem, new()
        {
            var set = GetDbSet<T>();
            // For a tracked entity the values are read from the database, because Find would
            // return the tracked instance itself.
            var entry = FindDbVersion(set, entity);
            // A missing row gives false, the same as an unchanged one.
            if (entry != null)
            {
                return !entity.IsEquivalent(entry);
            }
            return false;
        }

        public bool RefreshEntityFromDb<T>(T entity, bool recursive = true) where T : QCDbItem, new()
        {
            // When the database row differs, its values go into the entry's current values and
            // then, through AssignAllPropertiesFrom, into the entity itself, recursively by
            // default. Returns true only then, and false for an equivalent or missing row.
            var set = GetDbSet<T>();
            var entry = FindDbVersion(set, entity);
            if (entry != null)
            {
                if (!entity.IsEquivalent(entry))
                {
                    Entry(entity).CurrentValues.SetValues(entry);
                    entity.AssignAllPropertiesFrom(entry, recursive);
                    return true;
                }
            }
            return false;
        }

        public int ExecuteSQL(string sql)
        {
            // Returns the affected-row count the provider reports for the statement.
            return Database.ExecuteSqlCommand(sql);
        }

        private T FindDbVersion<T>(DbSet<T> set, T entity) where T : QCDbItem, new()
        {
            // A detached entity is looked up by UID with Find, which may return an instance this
            // context already tracks. A tracked entity gets its values from the database as a new,
            // untracked instance, or null when the row is gone.
            var dbEntry = Entry(entity);
            if (dbEntry.State == EntityState.Detached)
            {
                return set.Find(entity.UID) as T;
            }
            var dbValues = dbEntry.GetDatabaseValues();
            return dbValues == null ? null : dbValues.ToObject() as T;
        }

        private Expression<Func<T, bool>> KeyPredicate<T>(T entity) where T : class
        {
            // Builds n => n.K1 == v1 && n.K2 == v2 from the key members in EF metadata, with the
            // entity's current key values captured as typed constants; a single key gives just
            // n.K1 == v1.
            var keyNames = ((IObjectContextAdapter)this).ObjectContext.CreateObjectSet<T>().EntitySet.ElementType.KeyMembers.Select(k => k.Name);
            var n = Expression.Parameter(typeof(T), "n");
            Expression body = null;
            foreach (var name in keyNames)
            {
                var prop = typeof(T).GetProperty(name);
                var eq = Expression.Equal(Expression.Property(n, prop), Expression.Constant(prop.GetValue(entity), prop.PropertyType));
                body = body == null ? eq : Expression.AndAlso(body, eq);
            }
            return Expression.Lambda<Func<T, bool>>(body, n);
        }

        private static Expression<Func<T, T>> PropertySetter<T>(string propertyName, object value) where T : class, new()
        {
            var prop = typeof(T).GetProperty(propertyName);
            var p = Expression.Parameter(typeof(T), "p");
            // Builds p => new T { Name = value }, and Z.EntityFramework.Plus writes only the bound
            // member. The constant is typed as the property, so value must already have that type:
            // an int for a double property makes Expression.Constant throw.
            var init = Expression.MemberInit(Expression.New(typeof(T)), Expression.Bind(prop, Expression.Constant(value, prop.PropertyType)));
            return Expression.Lambda<Func<T, T>>(init, p);
        }

    }
}
