/*
 * Configures an Entity Framework 6 context for the QuickCalc project database: the constructor
 * sets loading, proxy, change-detection, SQL logging and migration behaviour, and OnModelCreating
 * maps relationships, many of them through composite foreign keys that pair a row ID with its
 * ProjectID. Key helpers turn an entity into its key, or into a LINQ predicate that matches that
 * key, and the predicate drives the batch update, batch delete, refresh and difference checks.
 * GraphDiff merges and Z.EntityFramework.Plus batch operations log exceptions through
 * QuickCalc.Globals and signal failure with null or -1. Reflection helpers compare or copy scalar
 * properties, and the Get...Query methods build project-scoped queries narrowed to given IDs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using RefactorThis.GraphDiff;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Data.Entity.Validation;
using QCDatabase.Entities;
using Z.EntityFramework.Plus;
using QuickCalc;

namespace QCDatabase
{
    public class QCData : DbContext
    {
        /// <summary>
        /// contextOwnsConnection: true hands the DbConnection to the context, so disposing the
        /// context also disposes the connection. EF6 lazy loading works through proxies, so with
        /// the default proxyEnabled of false, navigation properties are not loaded lazily even when
        /// lazy is true. Load them with Include, or enable both flags.
        /// </summary>
        public QCData(DbConnection dbConnection, bool lazy = true, bool proxyEnabled = false, bool autoDetectChanges = true)
          : base(dbConnection, contextOwnsConnection: true)
        {
            this.Configuration.LazyLoadingEnabled = lazy;
            this.Configuration.ProxyCreationEnabled = proxyEnabled;
            // When autoDetectChanges is false, edits to tracked entities are seen only after an
            // explicit ChangeTracker.DetectChanges call, so SaveChanges would otherwise miss them.
            this.Configuration.AutoDetectChangesEnabled = autoDetectChanges;
            // The setting is read once per construction, so toggling it later affects only
            // contexts created afterwards. While it is on, every SQL text EF emits for this
            // context is passed to LogSQLMessage.
            if (QuickCalc.Properties.QuickCalcSettings.Default.SQLDebugMode)
            {
                Database.Log = s => QuickCalc.Globals.TheInstance.LogSQLMessage(s);
            }

            // SetInitializer is static and keyed by context type, so each construction registers
            // the same initializer again. The migration to the latest Configuration runs when the
            // database is first initialized, not at this line.
            Database.SetInitializer(new MigrateDatabaseToLatestVersion<QCData, QCDatabase.Migrations.Configuration>());

            // The timeout below is set on the ObjectContext beneath this DbContext and is measured
            // in seconds.
            var objectContext = ((IObjectContextAdapter)this).ObjectContext;

            //increase the command timeout to 1 minute
            objectContext.CommandTimeout = 60;
        }

        ~QCData()
        {
        }

        public int? GetDBVersion()
        {
            // Reads DBVersion from whichever Project row the database returns first, since the
            // query has no ordering. The result is null when the table is empty or when that row's
            // DBVersion is null.
            return Projects.FirstOrDefault()?.DBVersion;
        }

        /// <summary>
        /// GetPrimaryKey expects an entity set named as the entity type plus s, as with Project and
        /// Projects or Position and Positions.
        /// </summary>
        public virtual DbSet<Project> Projects { get; set; }
        public virtual DbSet<Element> Elements { get; set; }
        public virtual DbSet<Position> Positions { get; set; }
        public virtual DbSet<ElementHasPosition> ElementPositions { get; set; }
        public virtual DbSet<Description> Descriptions { get; set; }
        public virtual DbSet<ItemHasDescription> ItemDescriptions { get; set; }
        public virtual DbSet<ElementHasImage> ElementImages { get; set; }
        public virtual DbSet<Image> Images { get; set; }
        public virtual DbSet<DescriptionHasImage> DescriptionImages { get; set; }
        public virtual DbSet<Addition> Additions { get; set; }
        public virtual DbSet<BuildingStep> BuildingSteps { get; set; }
        public virtual DbSet<PositionClassification> PositionClassifications { get; set; }
        public virtual DbSet<LBGroup> LBGroups { get; set; }
        public virtual DbSet<ElementCategory> ElementCategories { get; set; }
        public virtual DbSet<ElementGroup> ElementGroups { get; set; }
        public virtual DbSet<Unit> Units { get; set; }
        public virtual DbSet<Variable> Variables { get; set; }
        public virtual DbSet<TextVariable> TextVariables { get; set; }
        public virtual DbSet<Note> Notes { get; set; }
        public virtual DbSet<NoteHasImage> NoteImages { get; set; }
        public virtual DbSet<CheckListItem> CheckListItems { get; set; }
        public virtual DbSet<ProjectAttribute> ProjectAttributes { get; set; }
        public virtual DbSet<ProjectHasImage> ProjectImages { get; set; }
        public virtual DbSet<ProjectConstraint> ProjectConstraints { get; set; }
        public virtual DbSet<PrintStyle> PrintStyles { get; set; }
        public virtual DbSet<PrintParameter> PrintParameters { get; set; }
        public virtual DbSet<Flag> Flags { get; set; }
        public virtual DbSet<PriceGroup> PriceGroups { get; set; }
        public virtual DbSet<PriceSet> PriceSets { get; set; }
        public virtual DbSet<ProductGroup> ProductGroups { get; set; }
        public virtual DbSet<Entities.LogEntry> ChangeLog { get; set; }
        public virtual DbSet<Session> Sessions { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating( modelBuilder );

            // The Project relationships marked WillCascadeOnDelete(true) are Additions, Positions,
            // Elements, ElementPositions and LBGroups, and for these the database deletes the
            // children together with their Project. PriceGroups and PriceSets are mapped further
            // down without cascade, so their rows must be removed before their Project can be
            // deleted.
            modelBuilder.Entity<Project>().HasMany(p => p.Additions).WithRequired(r => r.Project).HasForeignKey(bs => bs.ProjectID).WillCascadeOnDelete(true);
            modelBuilder.Entity<Project>().HasMany(p => p.Positions).WithRequired(r => r.Project).HasForeignKey(bs => bs.ProjectID).WillCascadeOnDelete(true);
            modelBuilder.Entity<Project>().HasMany(p => p.Elements).WithRequired(r => r.Project).HasForeignKey(bs => bs.ProjectID).WillCascadeOnDelete(true);
            modelBuilder.Entity<Project>().HasMany(p => p.ElementPositions).WithRequired(r => r.Project).HasForeignKey(bs => bs.ProjectID).WillCascadeOnDelete(true);

            // References between project rows use a composite foreign key made of the target's ID
            // plus its ProjectID, matching the two-part keys of the targets. These optional links
            // have cascade off, so the database neither deletes nor clears referencing rows when a
            // target is deleted.
            modelBuilder.Entity<CheckListItem>().HasOptional(p => p.ElementGroupRow).WithMany().HasForeignKey(bs => new { bs.ElementGroupRow_ElementGroupID, bs.ElementGroupRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<CheckListItem>().HasOptional(p => p.LBGroupRow).WithMany().HasForeignKey(bs => new { bs.LBGroupRow_LBGroupID, bs.LBGroupRow_ProjectID }).WillCascadeOnDelete(false);

            // WithMany with a lambda exposes the inverse collection on the principal, here
            // Description.DescriptionImages. The bare WithMany() on the Image side leaves Image
            // without a collection back to its join rows. With cascade off, a Description or Image
            // cannot be deleted in the database while a DescriptionHasImage row still points at
            // it.
            modelBuilder.Entity<DescriptionHasImage>().HasRequired(p => p.Description).WithMany(p => p.DescriptionImages).HasForeignKey( ep => new { ep.Description_DescriptionID, ep.Description_ProjectID}).WillCascadeOnDelete(false);
            modelBuilder.Entity<DescriptionHasImage>().HasRequired(p => p.Image).WithMany().HasForeignKey(ep => new { ep.Image_ImageID, ep.Image_ProjectID }).WillCascadeOnDelete(false);

            modelBuilder.Entity<Description>().HasOptional(p => p.BuildingStepRow).WithMany().HasForeignKey(ep => new { ep.BuildingStepRow_BuildingStepID, ep.BuildingStepRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<ItemHasDescription>().HasRequired(p => p.Description).WithMany().HasForeignKey(ep => new { ep.Description_DescriptionID, ep.Description_ProjectID }).WillCascadeOnDelete(false);

            modelBuilder.Entity<ElementHasImage>().HasRequired(p => p.Image).WithMany().HasForeignKey(ep => new { ep.Image_ImageID, ep.Image_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<ElementHasImage>().HasRequired(p => p.Element).WithMany(p => p.ElementImages).HasForeignKey(ep => new { ep.Element_ElementID, ep.Element_ProjectID }).WillCascadeOnDelete(false);

            modelBuilder.Entity<ElementHasPosition>().HasRequired(p => p.Element).WithMany(p => p.ElementPositions).HasForeignKey(ep => new { ep.Element_ElementID, ep.Element_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<ElementHasPosition>().HasRequired(p => p.Position).WithMany().HasForeignKey(ep => new { ep.Position_PositionID, ep.Position_ProjectID }).WillCascadeOnDelete(false);

            modelBuilder.Entity<Element>().HasOptional( p => p.UnitRow ).WithMany().HasForeignKey( ep => new { ep.UnitRow_UnitID, ep.UnitRow_ProjectID } ).WillCascadeOnDelete(false);
            modelBuilder.Entity<Element>().HasOptional(p => p.CategoryRow).WithMany().HasForeignKey(ep => new { ep.CategoryRow_ElementCategoryID, ep.CategoryRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Element>().HasOptional(p => p.FlagRow).WithMany().HasForeignKey(ep => new { ep.FlagRow_FlagID, ep.FlagRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Element>().HasOptional( p => p.GroupRow ).WithMany().HasForeignKey( ep => new { ep.GroupRow_ElementGroupID, ep.GroupRow_ProjectID } ).WillCascadeOnDelete(false);
            // An Element can refer to another row of the same Elements table through
            // ReferenceElementRow. With cascade off, deleting the referenced element leaves the
            // referring one in place.
            modelBuilder.Entity<Element>().HasOptional(p => p.ReferenceElementRow).WithMany().HasForeignKey(ep => new { ep.ReferenceElementRow_ElementID, ep.ReferenceElementRow_ProjectID }).WillCascadeOnDelete(false);

            // The explicit two-part key means a Variable is identified by VariableID and ProjectID
            // together.
            modelBuilder.Entity<Variable>().HasKey(k => new { k.VariableID, k.ProjectID });
            // The unique index IX_GlobalVariable allows each variable name only once per
            // combination of ProjectID and ParentID. An insert or rename that repeats the triple
            // fails when it is saved.
            modelBuilder.Entity<Variable>().HasIndex(i => new { i.VariableNameColumn, i.ProjectID, i.ParentID }).IsUnique().HasName("IX_GlobalVariable");

            modelBuilder.Entity<Variable>().HasOptional(p => p.UnitRow).WithMany().HasForeignKey(ep => new { ep.UnitRow_UnitID, ep.UnitRow_ProjectID }).WillCascadeOnDelete(false);

            modelBuilder.Entity<Note>().HasOptional(p => p.ElementGroupRow).WithMany().HasForeignKey(bs => new { bs.ElementGroupRow_ElementGroupID, bs.ElementGroupRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Note>().HasOptional(p => p.LBGroupRow).WithMany().HasForeignKey(bs => new { bs.LBGroupRow_LBGroupID, bs.LBGroupRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<NoteHasImage>().HasRequired(p => p.Image).WithMany().HasForeignKey(ep => new { ep.Image_ImageID, ep.Image_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<NoteHasImage>().HasRequired(p => p.Note).WithMany(p => p.NoteImages).HasForeignKey(ep => new { ep.Note_NoteID, ep.Note_ProjectID }).WillCascadeOnDelete(false);

            // Position            
            modelBuilder.Entity<PositionClassification>().HasOptional(p => p.Parent).WithMany().HasForeignKey(bs => new { bs.Parent_PositionClassificationID, bs.Parent_ProjectID}).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional(p => p.FlagRow).WithMany().HasForeignKey(ep => new { ep.FlagRow_FlagID, ep.FlagRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional(p => p.BuildingStepRow).WithMany().HasForeignKey(ep => new { ep.BuildingStepRow_BuildingStepID, ep.BuildingStepRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional(p => p.ClassificationRow).WithMany().HasForeignKey(ep => new { ep.ClassificationRow_PositionClassificationID, ep.ClassificationRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional( p => p.UnitRow ).WithMany().HasForeignKey( ep => new { ep.UnitRow_UnitID, ep.UnitRow_ProjectID } ).WillCascadeOnDelete(false);

            // ProductGroup carries the inverse collection Positions, so Position.ProductGroup and
            // ProductGroup.Positions describe the same link.
            modelBuilder.Entity<Position>().HasOptional(p => p.ProductGroup).WithMany(p => p.Positions).HasForeignKey(ep => new { ep.ProductGroup_ProductGroupID, ep.ProductGroup_ProjectID }).WillCascadeOnDelete(false);
            // Nine separate links, AddWageAvarageRow, AddWagesRow, AddOtherRow and Add1Row through
            // Add6Row, all point into the Additions table, each through its own pair of columns. A
            // single Position can therefore reference up to nine different Additions.
            modelBuilder.Entity<Position>().HasOptional(p => p.AddWageAvarageRow).WithMany().HasForeignKey(ep => new { ep.AddWageAvarageRow_AdditionID, ep.AddWageAvarageRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional(p => p.AddWagesRow).WithMany().HasForeignKey(ep => new { ep.AddWagesRow_AdditionID, ep.AddWagesRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional(p => p.AddOtherRow).WithMany().HasForeignKey(ep => new { ep.AddOtherRow_AdditionID, ep.AddOtherRow_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional(p => p.Add1Row).WithMany().HasForeignKey(ep => new { ep.Add1Row_AdditionID, ep.Add1Row_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional(p => p.Add2Row).WithMany().HasForeignKey(ep => new { ep.Add2Row_AdditionID, ep.Add2Row_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional(p => p.Add3Row).WithMany().HasForeignKey(ep => new { ep.Add3Row_AdditionID, ep.Add3Row_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional(p => p.Add4Row).WithMany().HasForeignKey(ep => new { ep.Add4Row_AdditionID, ep.Add4Row_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional(p => p.Add5Row).WithMany().HasForeignKey(ep => new { ep.Add5Row_AdditionID, ep.Add5Row_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<Position>().HasOptional(p => p.Add6Row).WithMany().HasForeignKey(ep => new { ep.Add6Row_AdditionID, ep.Add6Row_ProjectID }).WillCascadeOnDelete(false);
            // PositionHasImage has no DbSet on this context. Configuring it here puts it in the
            // model, and it is reached through Position.PositionImages or Set<PositionHasImage>().
            modelBuilder.Entity<PositionHasImage>().HasRequired(p => p.Image).WithMany().HasForeignKey(ep => new { ep.Image_ImageID, ep.Image_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<PositionHasImage>().HasRequired(p => p.Position).WithMany(p => p.PositionImages).HasForeignKey(ep => new { ep.Position_PositionID, ep.Position_ProjectID }).WillCascadeOnDelete(false);

            // Project
            modelBuilder.Entity<ProjectConstraint>().HasOptional(p => p.Group).WithMany().HasForeignKey( bs => new { bs.Group_ElementGroupID, bs.Group_ProjectID } ).WillCascadeOnDelete( false );
            modelBuilder.Entity<ProjectConstraint>().HasOptional(p => p.Step).WithMany().HasForeignKey(bs => new { bs.Step_BuildingStepID, bs.Step_ProjectID }).WillCascadeOnDelete(false);
            modelBuilder.Entity<ProjectHasImage>().HasRequired(p => p.Image).WithMany().HasForeignKey(ep => new { ep.Image_ImageID, ep.Image_ProjectID }).WillCascadeOnDelete(false);
            // ProjectHasImage points to its Project through the single ProjectID column, because
            // Project is keyed by ProjectID alone, as the HasMany mappings from Project show.
            modelBuilder.Entity<ProjectHasImage>().HasRequired(p => p.Project).WithMany(p => p.ProjectImages).HasForeignKey(ep => new { ep.ProjectID }).WillCascadeOnDelete(false);

            // LBGroups
            modelBuilder.Entity<Project>().HasMany( p => p.LBGroups ).WithRequired(r => r.Project).HasForeignKey( bs => bs.ProjectID ).WillCascadeOnDelete(true);
            // LBGroup and ProductGroup can each optionally belong to a PriceGroup, and that
            // PriceGroup exposes them as LBGroups and ProductGroups.
            modelBuilder.Entity<LBGroup>().HasOptional(p => p.PriceGroup).WithMany(p => p.LBGroups).HasForeignKey(k => new { k.PriceGroup_PriceGroupID, k.PriceGroup_ProjectID }).WillCascadeOnDelete(false);

            // ProductGroup
            modelBuilder.Entity<ProductGroup>().HasKey(k => new { k.ProductGroupID, k.ProjectID });
            modelBuilder.Entity<ProductGroup>().HasOptional(p => p.PriceGroup).WithMany(p => p.ProductGroups).HasForeignKey(k => new { k.PriceGroup_PriceGroupID, k.PriceGroup_ProjectID }).WillCascadeOnDelete(false);

            // PriceGroup
            modelBuilder.Entity<PriceGroup>().HasKey(k => new { k.PriceGroupID, k.ProjectID });
            modelBuilder.Entity<Project>().HasMany(p => p.PriceGroups).WithRequired(r => r.Project).HasForeignKey(bs => bs.ProjectID).WillCascadeOnDelete(false);

            // PriceSet            
            modelBuilder.Entity<PriceSet>().HasKey(k => new { k.PriceSetID, k.ProjectID });
            // Together with the PriceSet to PriceGroup mapping below, this gives the only cascades
            // outside Project. Deleting a Position removes its PositionsPrices rows, and deleting
            // a PriceGroup removes its PriceSets.
            modelBuilder.Entity<Position>().HasMany(p => p.PositionsPrices).WithRequired(r => r.Position).HasForeignKey(bs => new { bs.Position_PositionID, bs.Position_ProjectID }).WillCascadeOnDelete(true);
            modelBuilder.Entity<Project>().HasMany(p => p.PriceSets).WithRequired(r => r.Project).HasForeignKey(bs => bs.ProjectID).WillCascadeOnDelete(false);
            modelBuilder.Entity<PriceSet>().HasRequired(p => p.PriceGroup).WithMany(p => p.PriceSets).HasForeignKey(k => new { k.PriceGroup_PriceGroupID, k.PriceGroup_ProjectID }).WillCascadeOnDelete(true);
        }

        /// <summary>
        /// Exposes the ObjectContext beneath this DbContext. The key helpers below use its
        /// ObjectStateManager and CreateEntityKey.
        /// </summary>
        public ObjectContext ObjectContext => ((IObjectContextAdapter)this).ObjectContext;

        /// <summary>
        /// Concatenates the string form of each key member of a tracked entity, with no separator
        /// between them. GetObjectStateEntry throws for an entity this context does not track, and
        /// that exception is not caught here.
        /// </summary>
        public string GetPrimaryKeyString<T>(T entity)
        {
            string key = "";
            var item = ObjectContext.ObjectStateManager.GetObjectStateEntry(entity);
            foreach (var prop in item.EntityKey.EntityKeyValues)
            {
                key = key + prop.ToString();
            }
            return key;
        }

        /// <summary>
        /// Builds the key from the entity's current values against the entity set named T plus s,
        /// for example Element gives Elements. T must have an entity set with exactly that name.
        /// Unlike GetPrimaryKeyString, the entity does not need to be tracked.
        /// </summary>
        public System.Data.Entity.Core.EntityKey GetPrimaryKey<T>(T entity)
        {
            return ObjectContext.CreateEntityKey(typeof(T).Name + "s", entity);
        }

        /// <summary>
        /// Produces the same key as GetPrimaryKey, reduced to the values of its members, so a
        /// two-part key gives a two-element array.
        /// </summary>
        public object[] GetPrimaryKeyValues<T>(T entity)
        {
            return ObjectContext.CreateEntityKey(typeof(T).Name + "s", entity).EntityKeyValues.Select(kv => kv.Value).ToArray();
        }

        /// <summary>
        /// Reads ProjectID from the tracked original values, meaning the value as loaded or last
        /// accepted rather than a later edit. Any failure, such as an untracked entity or one
        /// without a Guid ProjectID, leaves Guid.Empty as the result.
        /// </summary>
        public Guid GetProjectID<T>(T entity) where T : class
        {
            Guid id = Guid.Empty;
            try
            {
                id = (Guid)ObjectContext.ObjectStateManager.GetObjectStateEntry(entity).OriginalValues["ProjectID"];
            }
            catch
            {
            }
            return id;
        }

        /// <summary>
        /// Resolves through GetPrimaryKey, so it returns the type name plus s whenever that set
        /// exists.
        /// </summary>
        public string GetEntitySetName<T>(T entity)
        {
            return GetPrimaryKey(entity).EntitySetName;
        }

        /// <summary>
        /// GraphDiff's UpdateGraph loads the stored row, merges the entity's values into the
        /// attached instance and returns that instance. Nothing reaches the database until
        /// SaveChanges is called. On failure the exception is logged and null is returned, so
        /// callers must check the result.
        /// </summary>
        public T UpdateEntityInDb<T>(T entity) where T : class, new()
        {
            try
            {
                return this.UpdateGraph(entity);
            }
            catch (Exception ex)
            {
                QuickCalc.Globals.TheInstance.LogException(ex, "Could not update entity in DB: " + ((object)entity).ToString(), true);
                return default(T);
            }
        }

        /// <summary>
        /// Runs one Z.EntityFramework.Plus batch Update per entity, filtered by that entity's key,
        /// and adds up the affected rows. For example, three entities that each match one row give
        /// 3. Each Update executes at once as its own SQL statement, without SaveChanges and
        /// without loading the rows. If an exception occurs, statements that already ran stay
        /// applied and the method returns -1.
        /// </summary>
        public int UpdateEntitiesInDb<T>(List<T> entities, Expression<Func<T, T>> updateFactory) where T : class, new()
        {
            int result = -1;
            try
            {
                int count = 0;
                foreach (var entity in entities)
                {
                    // updateFactory is applied in SQL, so instances already tracked by this
                    // context keep their old values until they are refreshed, for example with
                    // RefreshEntityFromDb.
                    count += Set<T>().AsQueryable().Where(this.CreateKeyPredicateExpression(this, entity)).Update(updateFactory);
                }
                result = count;
                return result;
            }
            catch (Exception ex)
            {
                QuickCalc.Globals.TheInstance.LogException(ex, "Could not update entities in DB", true);
                return result;
            }
        }

        /// <summary>
        /// Deletes the row that matches the entity's key with a batch Delete that executes
        /// immediately. It returns the number of rows removed, 0 when none matched, or -1 after
        /// logging an exception. A tracked instance of the entity stays in the context.
        /// </summary>
        public int RemoveEntityFromDb<T>(T entity) where T : class, new()
        {
            try
            {
                return Set<T>().AsQueryable().Where(this.CreateKeyPredicateExpression(this, entity)).Delete();
            }
            catch (Exception ex)
            {
                QuickCalc.Globals.TheInstance.LogException(ex, "Could not update entity in DB: " + ((object)entity).ToString(), true);
                return -1;
            }
        }

        /// <summary>
        /// Follows the same path as UpdateEntityInDb: UpdateGraph decides from the database whether
        /// the entity is new, so adding and updating differ only in the logged message.
        /// </summary>
        public T AddEntityToDb<T>(T entity) where T : class, new()
        {
            try
            {
                return this.UpdateGraph(entity);
            }
            catch (Exception ex)
            {
                QuickCalc.Globals.TheInstance.LogException(ex, "Could not add entity to DB: " + ((object)entity).ToString(), true);
                return default(T);
            }
        }

        /// <summary>
        /// Loads an untracked copy by key and copies its writable, scalar, non-[Key] properties
        /// onto the given instance. When no row matches, the copy is null and each GetValue on it
        /// throws inside CopyPropertiesFromTo. Each failure is only reported through SendDebugMsg,
        /// and the method still returns true.
        /// </summary>
        public bool RefreshEntityFromDb<T>(T entity) where T : QCDbItem, new()
        {
            // AsNoTracking is needed here. A tracking query would return the already tracked
            // instance itself, not fresh database values, so the copy would run from the entity
            // onto itself.
            CopyPropertiesFromTo(Set<T>().AsNoTracking().Where(this.CreateKeyPredicateExpression(this, entity)).FirstOrDefault(), entity);
            return true;
        }

        public bool IsEntityInDbDifferent<T>(T entity) where T : QCDbItem, new()
        {
            // This query is untracked for the same reason as in RefreshEntityFromDb. A tracking
            // query could return this same instance, and the comparison would then never find a
            // difference.
            var itemInDB = Set<T>().AsNoTracking().Where(this.CreateKeyPredicateExpression(this, entity)).FirstOrDefault();
            // The database copy is passed as the second argument, so its null properties are
            // skipped by EntityEquals and never count as a difference.
            return !EntityEquals(entity, itemInDB);
        }

        public int ExecuteSQL(string sql)
        {
            // Runs raw SQL and returns the affected-row count reported by the provider. Entities
            // tracked by this context are not updated to reflect the change.
            return Database.ExecuteSqlCommand(sql);
        }

        public async Task<int> ExecuteSQLAsync(string sql)
        {
            // Works like ExecuteSQL without blocking the caller. An EF6 context must not run this
            // concurrently with other operations on the same instance.
            return await Database.ExecuteSqlCommandAsync(sql);
        }
        
        
        public static bool EntityEquals<T1, T2>(T1 entity1, T2 entity2)
        {
            // Only readable and writable properties whose type derives directly from object or
            // ValueType are compared. Strings, Guids, ints and nullable values are included. Enums
            // (base Enum), arrays (base Array), interface-typed collections (no base type) and
            // entity types deriving from QCDbItem are ignored.
            var properties1 = typeof(T1).GetProperties().Where(x => x.CanRead && x.CanWrite).Where(x => x.PropertyType.BaseType != typeof(QCDbItem)).Where(x => x.PropertyType.BaseType == typeof(object) || x.PropertyType.BaseType == typeof(ValueType)).ToList();
            List<PropertyInfo> properties2 = typeof(T2).GetProperties().Where(x => x.CanRead && x.CanWrite).Where(x => x.PropertyType.BaseType != typeof(QCDbItem)).Where(x => x.PropertyType.BaseType == typeof(object) || x.PropertyType.BaseType == typeof(ValueType)).ToList();

            foreach (var prop1 in properties1.ToList())
            {
                // Properties found on only one of the two types are ignored, so types with no
                // shared property names compare as equal.
                if (properties2.Any(x => x.Name == prop1.Name))
                {
                    var prop2 = properties2.First(x => x.Name == prop1.Name);

                    // A null value on entity2 matches anything: entity1.Name "A" against
                    // entity2.Name null is not a difference. The reverse, entity1 null against
                    // entity2 "A", makes the method return false.
                    if (prop2.GetValue(entity2) == null)
                        continue;
                    // Equals compares the boxed values, so an int 1 and a long 1 under the same
                    // property name count as unequal.
                    if (!prop2.GetValue(entity2).Equals(prop1.GetValue(entity1)))
                        return false;
                }
            }

            return true;
        }

        public static void CopyPropertiesFromTo<T, TU>(T source, TU dest) where TU : QCDbItem
        {
            List<PropertyInfo> sourceProps = typeof(T).GetProperties().Where(x => x.CanRead).ToList();

            // The destination properties are the writable ones without a [Key] attribute, of the
            // same scalar kinds that EntityEquals uses. A key configured only through HasKey, with
            // no [Key] on the property, is copied like any other value.
            foreach (var prop in typeof(TU).GetProperties().Where(x => x.CanWrite).Where(x => x.CustomAttributes.Count(ca => ca.AttributeType == typeof(KeyAttribute)) == 0).Where(x => x.PropertyType.BaseType != typeof(QCDbItem)).Where(x => x.PropertyType.BaseType == typeof(object) || x.PropertyType.BaseType == typeof(ValueType)).ToList())
            {
                if (prop == null)
                    continue;

                // A source property must match by both name and exact type, so an int source is
                // not copied into an int? destination.
                PropertyInfo prop2 = sourceProps.FirstOrDefault(x => (x.Name == prop.Name) && (x.PropertyType == prop.PropertyType));
                if (prop2 != null && prop.CanWrite)
                {
                    try
                    {
                        // A failure on one property, such as a null source, is reported and the
                        // loop continues with the rest, so dest can end up only partly updated.
                        prop.SetValue(dest, prop2.GetValue(source));
                    }
                    catch (Exception)
                    {
                        QuickCalc.Globals.TheInstance.SendDebugMsg("CopyProperties: Error assigning value " + prop2.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a lambda of the form x =&gt; x.K1 == v1 &amp; x.K2 == v2 from the key properties
        /// that GetPrimaryKeyFieldsFor returns for T. Each value is read from the given entity when
        /// the lambda is built. The code indexes keyProperties[0], so T needs at least one key
        /// property.
        /// </summary>
        private Expression<Func<T, bool>> CreateKeyPredicateExpression<T>(IObjectContextAdapter context, T entity) where T : class, new()
        {
            // var entity is the entity we are searching for

            var keyProperties = context.GetPrimaryKeyFieldsFor(typeof(T)).ToList();

            ParameterExpression parameter = Expression.Parameter(typeof(T));

            Expression body = CreateEqualsExpression(entity, keyProperties[0], parameter);

            //Check other PK fields
            for (int i = 1; i < keyProperties.Count; i++)
            {
                // Expression.And on bool operands acts as a logical AND. For a key of VariableID
                // plus ProjectID, the body becomes (x.VariableID == a) & (x.ProjectID == b).
                body = Expression.And(body, CreateEqualsExpression(entity, keyProperties[i], parameter));
            }

            return Expression.Lambda<Func<T, bool>>(body, parameter);
        }

        private static Expression CreateEqualsExpression(object entity, PropertyInfo keyProperty, Expression parameter)
        {
            // The constant is typed with the property's own type, so a nullable key compares int?
            // with int? rather than failing Expression.Equal's type check. The value is captured
            // now, so later edits to the entity do not change a predicate that is already built.
            return Expression.Equal(Expression.Property(parameter, keyProperty), Expression.Constant(keyProperty.GetValue(entity, null), keyProperty.PropertyType));
        }

        /// <summary>
        /// Starts from all Positions of the project and compares counts. If 50 positions are passed
        /// for a project with 50, the whole project set is returned without an ID filter. If 3 are
        /// passed, the query is narrowed with Contains over those 3 PositionIDs, which becomes an
        /// IN list in SQL. Only the counts are compared, not the IDs themselves.
        /// </summary>
        public IQueryable<Position> GetPositionQuery(IEnumerable<Position> entities, Project project)
        {
            var positionQuery = Set<Position>().AsQueryable().Where(p => p.ProjectID == project.ProjectID);
            // entities is enumerated here and again below, so it must allow repeated enumeration.
            // The right-hand Count() sends a separate COUNT query to the database.
            if (entities.Count() != positionQuery.Count())
            {
                List<Guid> entityIDs = entities.Select(p => p.PositionID).ToList();
                positionQuery = positionQuery.Where(x => entityIDs.Contains(x.PositionID));
            }
            return positionQuery;
        }

        /// <summary>
        /// Uses the same count-then-filter pattern as GetPositionQuery, keyed on ElementID within
        /// the project.
        /// </summary>
        public IQueryable<Element> GetElementQuery(IEnumerable<Element> entities, Project project)
        {
            var elementQuery = Set<Element>().AsQueryable().Where(p => p.ProjectID == project.ProjectID);
            if (entities.Count() != elementQuery.Count())
            {
                List<Guid> entityIDs = entities.Select(p => p.ElementID).ToList();
                elementQuery = elementQuery.Where(x => entityIDs.Contains(x.ElementID));
            }
            return elementQuery;
        }

        /// <summary>
        /// Uses the same count-then-filter pattern, keyed on ElementHasPositionID. The project
        /// filter relies on the join rows carrying their own ProjectID.
        /// </summary>
        public IQueryable<ElementHasPosition> GetElementPositionQuery(IEnumerable<ElementHasPosition> entities, Project project)
        {
            var elementPositionQuery = Set<ElementHasPosition>().AsQueryable().Where(p => p.ProjectID == project.ProjectID);
            if (entities.Count() != elementPositionQuery.Count())
            {
                List<Guid> entityIDs = entities.Select(p => p.ElementHasPositionID).ToList();
                elementPositionQuery = elementPositionQuery.Where(x => entityIDs.Contains(x.ElementHasPositionID));
            }
            return elementPositionQuery;
        }

        /// <summary>
        /// Uses the same count-then-filter pattern, keyed on ElementHasImageID within the project.
        /// </summary>
        public IQueryable<ElementHasImage> GetElementImageQuery(IEnumerable<ElementHasImage> entities, Project project)
        {
            var elementHasImageQuery = Set<ElementHasImage>().AsQueryable().Where(p => p.ProjectID == project.ProjectID);
            if (entities.Count() != elementHasImageQuery.Count())
            {
                List<Guid> entityIDs = entities.Select(p => p.ElementHasImageID).ToList();
                elementHasImageQuery = elementHasImageQuery.Where(x => entityIDs.Contains(x.ElementHasImageID));
            }
            return elementHasImageQuery;
        }

        /// <summary>
        /// Uses the same count-then-filter pattern, keyed on ProjectHasImageID. Because
        /// ProjectHasImage references Project only by ProjectID, the base query holds the image
        /// links of this one project.
        /// </summary>
        public IQueryable<ProjectHasImage> GetProjectImageQuery(IEnumerable<ProjectHasImage> entities, Project project)
        {
            var projectHasImageQuery = Set<ProjectHasImage>().AsQueryable().Where(p => p.ProjectID == project.ProjectID);
            if (entities.Count() != projectHasImageQuery.Count())
            {
                List<Guid> entityIDs = entities.Select(p => p.ProjectHasImageID).ToList();
                projectHasImageQuery = projectHasImageQuery.Where(x => entityIDs.Contains(x.ProjectHasImageID));
            }
            return projectHasImageQuery;
        }

        /// <summary>
        /// Uses the same count-then-filter pattern, keyed on DescriptionHasImageID within the
        /// project.
        /// </summary>
        public IQueryable<DescriptionHasImage> GetDescriptionImageQuery(IEnumerable<DescriptionHasImage> entities, Project project)
        {
            var queryResult = Set<DescriptionHasImage>().AsQueryable().Where(p => p.ProjectID == project.ProjectID);
            if (entities.Count() != queryResult.Count())
            {
                List<Guid> entityIDs = entities.Select(p => p.DescriptionHasImageID).ToList();
                queryResult = queryResult.Where(x => entityIDs.Contains(x.DescriptionHasImageID));
            }
            return queryResult;
        }

    }
}
