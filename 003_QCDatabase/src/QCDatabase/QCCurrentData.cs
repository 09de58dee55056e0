/*
 * Holds the application's database session state and sends every edit through a short-lived QCData
 * context, one per call, made by GetNewEditContext. On construction it registers a new Session row
 * and removes the previous run's session and its log entries. For providers other than SQLite it
 * then runs a set of repair statements. Loading a project or catalogue eagerly reads its
 * collections into CurrentProject or CurrentCatalogue and records the ID in the session row. Most
 * save, add, remove and load methods finish by raising OnDataChanged with the project type, a
 * count and the affected items, usually only when a project is given and the count is positive;
 * the flag, group, factor and sort-index helpers, SQLFixes and ExecuteSQL without a project raise
 * nothing. The most recently constructed instance is returned by GetInstance.
 */
using GeneralTools;
using QCDatabase.Entities;
using RefactorThis.GraphDiff;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using QuickCalc;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Z.EntityFramework.Plus;

namespace QCDatabase
{
    public class QCCurrentData : IDisposable  {
       
        /// <summary>
        /// Nested delegate with the same signature as the namespace-level DataChanged; inside this
        /// class the name binds to this nested one, which is the type of OnDataChanged.
        /// </summary>
        public delegate void DataChanged(Object source, DBChangeEventArgs e);

        #region properties

        /// <summary>
        /// Kept so that every GetNewEditContext call opens a new connection with the same string
        /// and provider.
        /// </summary>
        public string ConnectionString { get; private set; }
        public string ProviderName { get; private set; }
        public Session CurrentSession { get; private set; }

        /// <summary>
        /// Backing fields of CurrentProject and CurrentCatalogue, written through the out parameter
        /// of LoadProjectDataPOCO and cleared by the Unload methods.
        /// </summary>
        public Project _CurrentProject;
        public Project _CurrentCatalogue;

        /// <summary>
        /// Cache behind PrintStyles; an empty list counts as not loaded and is read again on the
        /// next access.
        /// </summary>
        private List<PrintStyle> _PrintStyles;

        public AutoRefreshWrapper<Entities.LogEntry> DbChangeLog { get; private set; }
        /// <summary>
        /// Set from lazyBinding and ANDed into every context's lazy flag, so false turns lazy
        /// loading off for all contexts this object creates.
        /// </summary>
        private bool _lazy = true;
        /// <summary>
        /// Backing field of PositionEditMode; only its setter raises the change event.
        /// </summary>
        private bool _PositionEditMode;
        #endregion

        #region construction
        /// <summary>
        /// For every provider but SQLite the constructor writes to the database, so it needs a
        /// reachable database, and it uses the CurrentSessionID saved in the user settings by the
        /// previous run.
        /// </summary>
        public QCCurrentData(string connectionString, string providerName = "System.Data.SqlClient", bool lazyBinding = true)
        {
            // Set before any other step, so GetInstance already returns this object while the
            // constructor runs, and it always points to the newest instance when several are
            // built.
            _instance = this;
            ConnectionString = connectionString;
            ProviderName = providerName;

            _lazy = lazyBinding;

            // create new Session for current user
            CurrentSession = new Session();
            // SQLite skips the session bookkeeping, the settings update and SQLFixes, whose
            // statements use SQL Server syntax such as the dbo schema and LEN.
            if (providerName != "System.Data.SQLite")
            {
                using (var db = GetNewEditContext(true, true))
                {
                    // Sessions and log entries are loaded into the context first, so the Find
                    // calls below can be answered from its local cache.
                    db.Sessions.Load();
                    db.ChangeLog.Load();
                    db.Sessions.Add(CurrentSession);
                    // The new session is saved on its own before the previous session is looked up
                    // and removed.
                    db.SaveChanges();
                    // The ID saved by the previous run identifies its session; that session and
                    // the log entries addressed to it through TargetSessionID are deleted
                    // together.
                    var lastSession = db.Sessions.Find(QuickCalc.Properties.QuickCalcSettings.Default.CurrentSessionID);
                    if (lastSession != null)
                    {
                        db.Sessions.Remove(lastSession);
                        var logEntries = db.ChangeLog.Where(c => c.TargetSessionID == lastSession.SessionID).ToList();
                        db.ChangeLog.RemoveRange(logEntries);
                    }
                    db.SaveChanges();
                    // CurrentSession becomes the instance tracked by this context, which is
                    // disposed when the block ends; later saves of the session go through
                    // UpdateEntityInDb with new contexts.
                    CurrentSession = db.Sessions.Find(CurrentSession.SessionID);
                }
                ChangeLogRefresher();
                // The new ID goes to Globals and to the persisted user settings, where the next
                // start reads it to delete this session.
                Globals.TheInstance.CurrentSessionID = CurrentSession.SessionID;
                QuickCalc.Properties.QuickCalcSettings.Default.CurrentSessionID = CurrentSession.SessionID;
                QuickCalc.Properties.QuickCalcSettings.Default.Save();
                // Repairs run on every non-SQLite start, after the session row exists.
                SQLFixes();
            }
            else
            {
                // For SQLite a context is only created and saved once; no Session row is written
                // and no session ID is stored in the settings.
                using (var db = GetNewEditContext(false, true))
                {
                    db.SaveChanges();
                }
            }
        }

        private static QCCurrentData _instance;

        /// <summary>
        /// The data most recently opened, or null before the first connection.
        /// </summary>
        public static QCCurrentData GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Each call returns a new context on a new connection, and the caller must dispose it.
        /// Lazy loading is on only when both the argument and the constructor's lazyBinding are
        /// true: lazy = true with lazyBinding = false gives a non-lazy context.
        /// </summary>
        public QCData GetNewEditContext(bool lazy = true, bool proxyEnabled = true, bool autoDetectChanges = false)
        {
            return new QCData(Globals.TheInstance.GetNewDbConnection(ConnectionString, ProviderName),lazy && _lazy, proxyEnabled, autoDetectChanges);
        }

        #endregion



        #region Update table in db
        /// <summary>
        /// Each entity is written by QCData.UpdateEntityInDb, which issues a Z.EntityFramework.Plus
        /// batch UPDATE right away; SaveChanges afterwards counts only changes tracked by the
        /// context, and that count decides both the return value and whether OnDataChanged fires.
        /// </summary>
        public bool UpdateEntitiesInDb<T>(List<T> entities, Project prj = null) where T : class, new()
        {
            using (var db = GetNewEditContext(true, true))
            {
                foreach (var entity in entities)
                {
                    db.UpdateEntityInDb(entity);
                }
                try
                {
                    var count = db.SaveChanges();
                    if (prj != null && count > 0)
                    {
                        // entities.Cast<QCDbItem>() throws when T is not a QCDbItem; here that
                        // lands in the catch, is logged and gives false.
                        OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, count, DBChangedType.DataSaved, entities.Cast<QCDbItem>().ToList()));
                    }
                    return count > 0;
                }
                catch (Exception e)
                {
                    Globals.TheInstance.LogException(e, "Could not save changes to DB");
                    return false;
                }

            }
        }

        /// <summary>
        /// The same updateFactory is applied to each entity's row, one batch UPDATE per entity, and
        /// the summed row count decides the result and the event. Exceptions are not caught here
        /// and reach the caller.
        /// </summary>
        public bool UpdateEntitiesInDb<T>(List<T> entities, Expression<Func<T, T>> updateFactory, Project prj = null) where T : class, new()
        {
            using (var db = GetNewEditContext(true, true))
            {
                var count = db.UpdateEntitiesInDb(entities, updateFactory);
                if (prj != null && count > 0)
                {
                    OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, count, DBChangedType.DataSaved, entities.Cast<QCDbItem>().ToList()));
                }
                return count > 0;
            }
        }

        /// <summary>
        /// Unlike the list overload, this returns true whenever no exception is thrown, even when
        /// SaveChanges reports zero; the event still needs a project and a positive count.
        /// </summary>
        public bool UpdateEntityInDb<T>(T entity, Project prj = null) where T : class, new()
        {
            using (var db = GetNewEditContext(true, true))
            {
                try
                {
                    db.UpdateEntityInDb(entity);
                    var count = db.SaveChanges();
                    if (prj != null && count > 0)
                    {
                        // entity as QCDbItem puts null into the item list when T is not a
                        // QCDbItem.
                        OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, count, DBChangedType.DataSaved, new List<QCDbItem> { entity as QCDbItem }));
                    }
                    return true;
                }
                catch (Exception e)
                {
                    Globals.TheInstance.LogException(e, "Could not save changes to DB");
                    return false;
                }

            }
        }
        #endregion

        #region entity refresh
        /// <summary>
        /// entity.RefreshFromDb reports whether it changed anything; an event is raised only when
        /// it did and a project is given, and it always carries a count of 1.
        /// </summary>
        public void RefreshEntityFromDb(QCDbItem entity, Project prj = null, bool recursive = false)
        {
            using (var ctx = GetNewEditContext(true, true))
            {
                var count = entity.RefreshFromDb(ctx, recursive);
                // & on two bools evaluates both sides and is true only when prj is set and the
                // refresh changed the entity.
                if (prj != null & count)
                {
                    OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, count ? 1 : 0, DBChangedType.DataSaved,
                        new List<QCDbItem> { entity }));
                }
            }
        }

        /// <summary>
        /// The context is new and is not tracking entity, so QCData looks the row up by UID; a
        /// missing or equivalent row gives false.
        /// </summary>
        public bool IsEntityInDbDifferent<T>(T entity) where T : QCDbItem, new()
        {
            using (var ctx = GetNewEditContext(true, true))
            {
                return ctx.IsEntityInDbDifferent(entity);
            }
        }



        #endregion

        #region Add to Db
        /// <summary>
        /// Entities are only marked Added, and one SaveChanges inserts them all, so a failure
        /// inserts none of them. Any exception, including one from Cast, is logged and gives false.
        /// </summary>
        public bool AddEntitiesToDb<T>(List<T> entities, Project prj = null) where T : class, new()
        {
            using (var db = GetNewEditContext(true, true))
            {
                foreach (var entity in entities)
                {
                    db.AddEntityToDb(entity);
                }
                try
                {
                    var count = db.SaveChanges();
                    if (prj != null && count > 0)
                    {
                        OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, count, DBChangedType.DataSaved, entities.Cast<QCDbItem>().ToList()));
                    }
                    return count > 0;
                }
                catch (Exception e)
                {
                    Globals.TheInstance.LogException(e, "Could not save changes to DB");
                    return false;
                }
            }
        }

        /// <summary>
        /// Same as the list version for one entity; entity as QCDbItem puts null in the event's
        /// item list when T is not a QCDbItem.
        /// </summary>
        public bool AddEntityToDb<T>(T entity, Project prj = null) where T : class, new()
        {
            using (var db = GetNewEditContext(true, true))
            {
                db.AddEntityToDb(entity);
                try
                {
                    var count = db.SaveChanges();
                    if (prj != null && count > 0)
                    {
                        OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, count, DBChangedType.DataSaved, new List<QCDbItem> { entity as QCDbItem }));
                    }
                    return count > 0;
                }
                catch (Exception e)
                {
                    Globals.TheInstance.LogException(e, "Could not save changes to DB");
                    return false;
                }
            }
        }
        #endregion

        #region Remove from Db
        /// <summary>
        /// Each removal is an immediate batch DELETE matched by key, with no SaveChanges; rows
        /// deleted before an exception stay deleted and the exception reaches the caller. saved
        /// sums the deleted rows, for example three entities of which one is already gone give 2.
        /// </summary>
        public bool RemoveEntitiesFromDb<T>(List<T> entities, Project prj = null) where T : class, new()
        {
            using (var db = GetNewEditContext(true, true))
            {
                var saved = 0;
                foreach (var entity in entities)
                {
                    saved += db.RemoveEntityFromDb(entity);
                }
                if (prj != null)
                {
                    if (saved > 0)
                    {
                        OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, saved, DBChangedType.DataSaved, entities.Cast<QCDbItem>().ToList()));
                    }
                }
                return saved > 0;
            }
        }

        public bool RemoveEntityFromDb<T>(T entity, Project prj = null) where T : class, new()
        {
            using (var db = GetNewEditContext(true, true))
            {
                // Returns the deleted row count from the batch DELETE, so a row that is already
                // gone gives false and no event.
                var count = db.RemoveEntityFromDb(entity);
                if (prj != null && count > 0)
                {
                    OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, count, DBChangedType.DataSaved, new List<QCDbItem> { entity as QCDbItem }));
                }
                return count > 0;
            }
        }
        #endregion

        #region update with graph
        public bool UpdateCollectionInDb<T>(T entity, Expression<Func<IUpdateConfiguration<T>, object>> mapping = null,  Project prj = null) where T : class, new()
        {
            // Uses a non-lazy context and GraphDiff's UpdateGraph to merge entity, plus the
            // members named in mapping, into the database state before saving.
            using (var ctx = GetNewEditContext(false, true))
            {
                ctx.UpdateGraph(entity, mapping);
                try
                {
                    var count = ctx.SaveChanges();
                    if (prj != null && count > 0)
                    {
                        OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, count, DBChangedType.DataSaved, new List<QCDbItem> { entity as QCDbItem }));
                    }
                    return count > 0;

                }
                catch (Exception e)
                {
                    Globals.TheInstance.LogException(e, "Could not save changes to DB");
                    return false;
                }

            }
        }
        #endregion

        #region SQL Optimizations

        // update element in db for single element
        public void SaveSingleElementChange(Element ele)
        {
            // Attaching and marking the entry Modified makes SaveChanges write every column of
            // ele; the row count is not used and no event is raised.
            using (var db = GetNewEditContext(true, true))
            {
                db.Elements.Attach(ele);
                var entry = db.Entry(ele);
                entry.State = EntityState.Modified;
                var count = db.SaveChanges();
            }

        }

        // update position flag t in db
        public void SavePositionFlags(Flag flag, List<Position> positions,  Project project)
        {
            using (var db = GetNewEditContext(true, true))
            {
                // GetPositionQuery selects the rows; the batch update runs at once and no event is
                // raised.
                var query = db.GetPositionQuery(positions, project);
                // A null flag clears both columns of the flag reference, and otherwise both are
                // set from the flag, so the pair is always written together.
                if (flag == null)
                {
                    query.Update(p => new Position() { FlagRow_FlagID = null, FlagRow_ProjectID = null });
                }
                else
                {
                    query.Update(p => new Position() { FlagRow_FlagID = flag.FlagID, FlagRow_ProjectID = flag.ProjectID });
                }
            }
        }

        // update position group in db
        public void SavePositionProductGroups(ProductGroup grp, List<Position> positions, Project project)
        {
            using (var db = GetNewEditContext(true, true))
            {
                var query = db.GetPositionQuery(positions, project);
                // Same pattern as the flag update: null clears both product group columns,
                // otherwise both are set from grp.
                if (grp == null)
                {
                    query.Update(p => new Position() { ProductGroup_ProductGroupID = null, ProductGroup_ProjectID = null });
                }
                else
                {
                    query.Update(p => new Position() { ProductGroup_ProductGroupID = grp.ProductGroupID, ProductGroup_ProjectID = grp.ProjectID });
                }
            }
        }

        /// <summary>
        /// This method updates the value of the property in the expression for a list of entities
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entities"></param>
        /// <param name="project"></param>
        /// <param name="expression"></param>
        /// <param name="notify">Notify the event subscribers. In some cases the event should not fire (example: setting the is-selected)</param>
        /// <returns></returns>
        public bool SaveEntitiesValueChange<T>(List<T> entities, Project project, Expression<Func<T, T>> expression, bool notify = true ) where T :class, new()
        {
            // -1 means no update ran; a successful update replaces it with the affected row count,
            // which may be 0.
            var changecount = -1;
            using (var db = GetNewEditContext(true, true))
            {
                try
                {
                    #region set up query
                    // Only these six list types are recognised, each tested independently; for any
                    // other T the query stays null.
                    IQueryable<T> query = null;
                    if (entities is List<Position> positions)
                    {
                        query = db.GetPositionQuery(positions, project).Cast<T>();
                    }
                    if (entities is List<Element> elements)
                    {
                        query = db.GetElementQuery(elements, project).Cast<T>();
                    }
                    if (entities is List<ElementHasPosition> elementPositions)
                    {
                        query = db.GetElementPositionQuery(elementPositions, project).Cast<T>();
                    }
                    if (entities is List<ProjectHasImage> projectImages)
                    {
                        query = db.GetProjectImageQuery(projectImages, project).Cast<T>();
                    }
                    if (entities is List<ElementHasImage> elementImages)
                    {
                        query = db.GetElementImageQuery(elementImages, project).Cast<T>();
                    }
                    if (entities is List<DescriptionHasImage> descriptionImages)
                    {
                        query = db.GetDescriptionImageQuery(descriptionImages, project).Cast<T>();
                    }
                    #endregion

                    // For an unrecognised T nothing is written, changecount stays -1 and the
                    // method returns false, but with notify and a project the event still fires
                    // with count -1.
                    if (query != null)
                    {
                        changecount = query.Update(expression);
                    }
                }
                catch (Exception e)
                {
                    // A failure returns before the notification, so no event follows an exception.
                    Globals.TheInstance.LogException(e, "Could not save changes to DB");
                    return false;
                }
            }

            if (project != null && notify)
            {
                // Listeners get only the count, with no affected items.
                OnDataChanged?.Invoke(this, new DBChangeEventArgs(project.ProjectType, changecount, DBChangedType.DataSaved, null));
            }
            // Zero updated rows still count as success: changecount 0 gives true.
            return changecount >= 0;
        }

        public bool SaveEntityValueChange<T>(T entity, Project project, Expression<Func<T, T>> expression, bool notify = true ) where T :class, new()
        {
            // Wraps the entity in a one-item list, so the same type rules apply.
            var res = SaveEntitiesValueChange(new List<T> { entity}, project, expression, notify);
            return res;
        }

        // update element flags in db
        public void SaveElementFlags(Flag flag, List<Element> elements, Project project)
        {
            using (var db = GetNewEditContext(true, true))
            {
                var query = db.GetElementQuery(elements, project);
                // Null clears both flag columns of the selected elements, otherwise both are set
                // from the flag; no event is raised.
                if (flag == null)
                {
                    query.Update(p => new Element() { FlagRow_FlagID = null, FlagRow_ProjectID = null });
                }
                else
                {
                    query.Update(p => new Element() { FlagRow_FlagID = flag.FlagID, FlagRow_ProjectID = flag.ProjectID });
                }
            }
        }

        //update element group in db
        public void SaveElementElementGroup(ElementGroup eleGroup, List<Element> elements, Project project)
        {
            using (var db = GetNewEditContext(true, true))
            {
                var query = db.GetElementQuery(elements, project);
                // Null clears both group columns, otherwise both take the group's IDs; the batch
                // update runs at once.
                if (eleGroup == null)
                {
                    query.Update(p => new Element() { GroupRow_ElementGroupID = null, GroupRow_ProjectID = null });
                }
                else
                {
                    query.Update(p => new Element() { GroupRow_ElementGroupID = eleGroup.ElementGroupID, GroupRow_ProjectID = eleGroup.ProjectID });
                }
            }
        }

        // update element factor in db
        public void SaveElementFactor(double factor, string factorString, List<Element> elements, Project project)
        {
            using (var db = GetNewEditContext(true, true))
            {
                // Every selected element gets the same factor and factor text in one batch update.
                var query = db.GetElementQuery(elements, project);
                query.Update(p => new Element() { Factor = factor, FactorString = factorString });
            }


        }

        // update element sort index in db
        public void SaveElementSortIndex(Element ele, int index )
        {
            // The in-memory value is set first, then the single row matched by ElementID and
            // ProjectID is updated through ExecuteSQL without a project, so no event is raised.
            ele.SortIndex = index;
            string sql = hlp.fmt("UPDATE Elements SET SortIndex={0} WHERE ElementID='{1}' AND ProjectID='{2}'",
                ele.SortIndex, ele.ElementID, ele.ProjectID);
            ExecuteSQL(sql);
        }

        /// <summary>
        /// Shifts the other elements of the project to make room for a moved one; the row at
        /// oldIndex is outside both ranges, so the moved element's own index must be written
        /// separately.
        /// </summary>
        public bool SaveElementSortIndex(Element ele, int oldIndex, int newIndex)
        {
            // Moving up from 5 to 2: rows with SortIndex 2, 3 and 4 become 3, 4 and 5, which frees
            // index 2.
            if (newIndex < oldIndex)
            {
                string sql = hlp.fmt("UPDATE Elements SET SortIndex=SortIndex+1 WHERE SortIndex >= {0} AND SortIndex < {1} AND ProjectID='{2}'",
                    newIndex, oldIndex, ele.ProjectID);
                return ExecuteSQL(sql) != 0;
            }
            else if (oldIndex < newIndex)
            {
                // Moving down from 2 to 5: rows with SortIndex 3, 4 and 5 become 2, 3 and 4, which
                // frees index 5.
                string sql = hlp.fmt("UPDATE Elements SET SortIndex=SortIndex-1 WHERE SortIndex <= {0} AND SortIndex > {1} AND ProjectID='{2}'",
                    newIndex, oldIndex, ele.ProjectID);
                return ExecuteSQL(sql) != 0;
            }
            // Equal indexes run no SQL and give false; otherwise the result is whether any row
            // moved.
            return false;
        }

        public void SaveElementHasPositionSortIndex(ElementHasPosition elepos, int index)
        {
            // Same as the element version: the in-memory value is set, then one row is updated by
            // ID and project without raising an event.
            elepos.SortIndex = index;
            string sql = hlp.fmt("UPDATE ElementHasPositions SET SortIndex={0} WHERE ElementHasPositionID='{1}' AND ProjectID='{2}'",
                elepos.SortIndex, elepos.ElementHasPositionID, elepos.ProjectID);
            ExecuteSQL(sql);
        }
        #endregion

        #region session query
        private void Connection_StateChange(object sender, System.Data.StateChangeEventArgs e)
        {
        }

        void DbChangeLog_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        public void ChangeLogRefresher()
        {
            return;
        }


        ~QCCurrentData()
        {
            // When the garbage collector finalizes this object, the stored session ID is cleared
            // and the settings are saved, so the next start no longer looks for this session's ID.
            QuickCalc.Properties.QuickCalcSettings.Default.CurrentSessionID = Guid.Empty;
            QuickCalc.Properties.QuickCalcSettings.Default.Save();
        }
        #endregion

        #region sql fixes before actual use
        /// <summary>
        /// Each statement goes through ExecuteSQL without a project, so none raises an event; they
        /// address dbo tables and run in the order written.
        /// </summary>
        public void SQLFixes()
        {
            // fix db Version
            var sql = "UPDATE dbo.Projects";
            sql += " SET DBVersion = " + Globals.DBVersion;
            sql += " WHERE dbo.Projects.DBVersion != " + Globals.DBVersion;
            ExecuteSQL(sql);

            // fix currency unit
            sql = "UPDATE dbo.Projects";
            sql += " SET CurrencyUnit = 'EUR'";
            sql += " WHERE dbo.Projects.CurrencyUnit is null";
            ExecuteSQL(sql);

            // fix currency unit short
            sql = "UPDATE dbo.Projects";
            sql += " SET CurrencyUnitShort = '€'";
            sql += " WHERE dbo.Projects.CurrencyUnitShort is null";
            ExecuteSQL(sql);

            // delete masterdata elehaspos items
            sql = "DELETE FROM dbo.ElementHasPositions";
            // Link rows with any null part in either composite reference are deleted rather than
            // repaired.
            sql += " WHERE dbo.ElementHasPositions.Element_ElementID is null";
            sql += " OR dbo.ElementHasPositions.Element_ProjectID is null";
            sql += " OR dbo.ElementHasPositions.Position_PositionID is null";
            sql += " OR dbo.ElementHasPositions.Position_ProjectID is null";
            ExecuteSQL(sql);

            // fix variable
            sql = "UPDATE dbo.Variables ";
            // When the unit ID is null, the remaining project half of the unit reference is
            // cleared so that the whole reference is null.
            sql += " SET UnitRow_ProjectID = null";
            sql += " WHERE dbo.Variables.UnitRow_UnitID is null ";
            sql += " AND dbo.Variables.UnitRow_ProjectID is not null";
            ExecuteSQL(sql);

            // fix elements
            sql = "UPDATE dbo.Elements ";
            sql += " SET UnitRow_ProjectID = null";
            sql += " WHERE dbo.Elements.UnitRow_UnitID is null ";
            sql += " AND dbo.Elements.UnitRow_ProjectID is not null";
            ExecuteSQL(sql);

            sql = "UPDATE dbo.Elements ";
            // Same repair for the element category reference.
            sql += " SET CategoryRow_ProjectID = null";
            sql += " WHERE dbo.Elements.CategoryRow_ElementCategoryID is null ";
            sql += " AND dbo.Elements.CategoryRow_ProjectID is not null";
            ExecuteSQL(sql);

            // fix descriptionhasimages
            sql = "DELETE FROM dbo.DescriptionHasImages";
            // Image link rows with any null part in either reference are deleted, as for
            // ElementHasPositions above.
            sql += " WHERE dbo.DescriptionHasImages.Description_DescriptionID is null";
            sql += " OR dbo.DescriptionHasImages.Description_ProjectID is null";
            sql += " OR dbo.DescriptionHasImages.Image_ImageID is null";
            sql += " OR dbo.DescriptionHasImages.Image_ProjectID is null";
            ExecuteSQL(sql);

            sql = "UPDATE dbo.ElementHasPositions ";
            // A null or empty FactorString takes the value of Factor, so both columns hold the
            // same number.
            sql += " SET FactorString = Factor ";
            sql += " WHERE FactorString is null OR Factorstring = ''";
            ExecuteSQL(sql);

            sql = "UPDATE dbo.Elements ";
            sql += " SET FactorString = Factor ";
            sql += " WHERE FactorString is null OR Factorstring = ''";
            ExecuteSQL(sql);

            sql = "UPDATE dbo.Positions ";
            sql += " SET PositionNumber = PositionNumber + ' '";
            // LEN ignores trailing spaces, so the appended 'x' makes them count. 'A' gives
            // LEN('Ax') = 2 and becomes 'A '; on the next run LEN('A x') = 3 and it is left alone.
            // An empty number needs two runs to reach two spaces.
            sql += " WHERE LEN(PositionNumber+'x') < 3";
            ExecuteSQL(sql);
        }


        #endregion

        #region project loading
        public Project LoadMinimalProjectData(Guid projectID)
        {
            // Uses its own non-lazy context and returns the project detached once the context is
            // disposed. The ID must exist: with no match FirstOrDefault yields null and setting
            // CurrentData throws.
            using (var context = GetNewEditContext(false, true))
            {
                var proj =
                    context.Projects.Where(p => p.ProjectID == projectID).
                    Include(p => p.Units).
                    Include(p => p.Variables).
                    Include(p => p.ProjectAttributes).
                    Include(p => p.ProjectImages).
                    Include(p => p.Images).
                    FirstOrDefault();
                proj.CurrentData = this;
                return proj;

            }
        }

        public void LoadMinimalProjectData(Guid projectID, out Project project, QCData context)
        {
            // Same query in the caller's context, and the caller keeps control of the context's
            // lifetime.
            project =
                context.Projects.Where(p => p.ProjectID == projectID).
                Include(p => p.Units).
                Include(p => p.Variables).
                Include(p => p.ProjectAttributes).
                Include(p => p.ProjectImages).
                Include(p => p.Images).
                FirstOrDefault();
            project.CurrentData = this;

        }
        
        public void LoadProjectDataPOCO(Guid projectID, out Project project, QCData context)
        {

            // Loads every listed collection of the project in one query in the caller's context;
            // an exception is logged and leaves project null, the same result as an unknown ID.
            try
            {

                project = context.Projects.Where(p => p.ProjectID == projectID).
                    Include(p => p.Additions).
                    Include(p => p.BuildingSteps).
                    Include(p => p.PositionClassifications).
                    Include(p => p.PositionImages).
                    Include(p => p.CheckListItems).
                    Include(p => p.Descriptions).
                    Include(p => p.DescriptionImages).
                    Include(p => p.ElementCategories).
                    Include(p => p.ItemDescriptions).
                    Include(p => p.ElementGroups).
                    Include(p => p.ElementImages).
                    Include(p => p.Images).
                    Include(p => p.LBGroups).
                    Include(p => p.Notes).
                    Include(p => p.NoteImages).
                    Include(p => p.ProjectAttributes).
                    Include(p => p.TextVariables).
                    Include(p => p.Units).
                    Include(p => p.Variables).
                    Include(p => p.ProjectConstraints).
                    Include(p => p.PrintParameters).
                    Include(p => p.ProjectImages).
                    Include(p => p.Flags).
                    Include(p => p.PriceGroups).
                    Include(p => p.PriceSets).
                    Include(p => p.ProductGroups).
                    Include(p => p.Elements).
                    Include(p => p.Positions).
                    Include(p => p.ElementPositions).
                    FirstOrDefault();

                if (project != null)
                {
                    project.CurrentData = this;
                }
            }
            catch (Exception e)
            {
                Globals.TheInstance.LogException(e, "Error loading project: " + projectID);
                project = null;
            }


        }
        
        public void LoadProjectDataPOCOTest(Guid projectID, out Project project, QCData context)
        {

            // Loads fewer collections than LoadProjectDataPOCO (no check list items, notes, note
            // images, item descriptions, project attributes, variables, constraints or print
            // parameters) and catches no exceptions.
            project = context.Projects.Where(p => p.ProjectID == projectID).
                Include(p => p.Additions).
                Include(p => p.BuildingSteps).
                Include(p => p.PositionClassifications).
                Include(p => p.PositionImages).
                Include(p => p.Descriptions).
                Include(p => p.DescriptionImages).
                Include(p => p.ElementCategories).
                Include(p => p.ElementGroups).
                Include(p => p.ElementImages).
                Include(p => p.Images).
                Include(p => p.LBGroups).
                Include(p => p.TextVariables).
                Include(p => p.Units).
                Include(p => p.ProjectImages).
                Include(p => p.Flags).
                Include(p => p.PriceGroups).
                Include(p => p.PriceSets).
                Include(p => p.ProductGroups).
                Include(p => p.Elements).
                Include(p => p.Positions).
                Include(p => p.ElementPositions).
                FirstOrDefault();

            if (project != null)
            {
                project.CurrentData = this;
            }

        }
        #endregion

        #region current loaded project/catalogue

        public void LoadProject(Guid prjID)
        {
                // Proxy creation is off, so the loaded entities are plain objects without lazy
                // loading; everything used later must come from the Includes.
                using (var ctx = GetNewEditContext(true, false))
                {
                    _CurrentProject = null;
                    LoadProjectDataPOCO(prjID, out _CurrentProject, ctx);
                }

                // Only a loaded project gets its sort indices fixed, unused positions deleted and
                // its ID saved in the session row. The event fires either way, so listeners also
                // see a failed load as a project change.
                if (CurrentProject != null)
                {
                   CurrentProject.FixElementSortInidices(this);
                    CurrentProject.DeleteUnusedPositions(this);
                    CurrentSession.CurrentProjectID = CurrentProject.ProjectID;
                    UpdateEntityInDb(CurrentSession);
                }
                OnDataChanged?.Invoke(this, new DBChangeEventArgs(ProjectTypes.Project, DBChangedType.ProjectChanged));
        }

        public void UnloadCurrentProject()
        {
            // Clears the project, writes the empty ID to the session row and notifies listeners
            // with the Project type.
            _CurrentProject = null;
            CurrentSession.CurrentProjectID = Guid.Empty;
            this.UpdateEntityInDb(CurrentSession);
            OnDataChanged?.Invoke(this, new DBChangeEventArgs(ProjectTypes.Project, DBChangedType.ProjectChanged));
        }

        public Project CurrentProject
        {
            get { return _CurrentProject; }
        }

        public void LoadCatalogue(Guid prjID)
        {
            // An empty ID returns at once: the current catalogue stays loaded and no event fires.
            if (prjID == Guid.Empty)
            {
                return;
            }
            using (var ctx = GetNewEditContext(true, false))
            {
                _CurrentCatalogue = null;
                LoadProjectDataPOCO(prjID, out _CurrentCatalogue, ctx);
            }

            // Unlike LoadProject, a catalogue gets no sort-index fix or position cleanup; only its
            // ID is saved in the session row.
            if (CurrentCatalogue != null)
            {
                CurrentSession.CurrentCatalogueID = CurrentCatalogue.ProjectID;
                UpdateEntityInDb(CurrentSession);
            }
            OnDataChanged?.Invoke(this, new DBChangeEventArgs(ProjectTypes.Catalogue, DBChangedType.ProjectChanged));
        }

        public void UnloadCurrentCatalogue()
        {
            // Mirrors UnloadCurrentProject for the catalogue and notifies listeners with the
            // Catalogue type.
            _CurrentCatalogue = null;
            CurrentSession.CurrentCatalogueID = Guid.Empty;
            this.UpdateEntityInDb(CurrentSession);
            OnDataChanged?.Invoke(this, new DBChangeEventArgs(ProjectTypes.Catalogue, DBChangedType.ProjectChanged));
        }

        public Project CurrentCatalogue
        {
            get { return _CurrentCatalogue; }
        }

        #endregion

        #region session and project handling
        public List<Session> GetAllSessions()
        {

            using (var db = GetNewEditContext())
            {
                // The list is built before the context is disposed.
                var result = db.Sessions.ToList();
                return result;
            }
        }

        public List<Project> GetAllProjects()
        {
            List<Project> projects;
            // Proxies are off, so the returned projects are plain objects without lazily loaded
            // collections.
            using (var db = GetNewEditContext(true, false))
            {
                projects = db.Projects.ToList();
            }

            return projects;
        }

        /// <summary>
        /// A call with no argument binds to the parameterless overload above, which returns
        /// projects of every type; this one filters only when a type is passed.
        /// </summary>
        public List<Project> GetAllProjects(ProjectTypes pType = ProjectTypes.Project)
        {
            List<Project> projects;
            using (var db = GetNewEditContext(true, false))
            {
                projects = db.Projects.Where(p => p.ProjectType == pType).ToList();
            }

            return projects;
        }

        // print styles
        public List<PrintStyle> PrintStyles
        {
            get
            {
                // A null or empty cache is reloaded on each access, so an empty table is queried
                // every time.
                if (_PrintStyles == null || _PrintStyles.Count == 0)
                {
                    _PrintStyles = new List<PrintStyle>();
                    using (var ctx = GetNewEditContext())
                    {
                        _PrintStyles = ctx.PrintStyles.ToList();
                    }
                }
                return _PrintStyles;
            }
        }

        public void SavePrintStyles()
        {
            using (GetNewEditContext())
            {
                // Saves every cached style through UpdateEntitiesInDb, which uses its own context
                // and raises no event because no project is passed.
                UpdateEntitiesInDb(PrintStyles);
            }
        }
        #endregion

        #region BindingList stuff

        // called after entity has been edited or added
        public void RefreshCollection(Project prj, IEnumerable collection)
        {
            // Raises DataSaved for the project's type with no count or items; prj must not be
            // null.
            OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, DBChangedType.DataSaved));
        }

        // called when entity has been edited
        public void RefreshEntry(Project prj, object entity)
        {
            // Same notification as RefreshCollection, for a single edited entity.
            OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, DBChangedType.DataSaved));
        }

        // called when a variable (for example) has changed
        public void RaiseDataChanged(Project prj)
        {
            OnDataChanged?.Invoke(this, new DBChangeEventArgs(prj.ProjectType, DBChangedType.DataSaved));
        }


        #endregion

        /// <summary>
        /// Raised synchronously on the calling thread by the methods above, with this object as
        /// source.
        /// </summary>
        public event DataChanged OnDataChanged;

        #region direct SQL execution

        /// <summary>
        /// Execute direct sql, only use for updates or inserts
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int ExecuteSQL(string sql, Project project = null, List<QCDbItem> affectedItems = null)
        {
            // Runs the statement in its own context and returns the affected-row count. The event
            // fires only when a project is given, and then also for 0 rows.
            int num = 0;

            using (var db = GetNewEditContext(true, false))
            {
                num = db.ExecuteSQL(sql);
            }
            if (project != null)
            {
                OnDataChanged?.Invoke(this, new DBChangeEventArgs(project.ProjectType, num, DBChangedType.DataSaved, affectedItems));
            }
            return num;
        }
        #endregion

        #region Project Delete
        public void DeleteProject(Guid projectID)
        {
            // The lookup context stays open while DeleteProject(Project) works on its own
            // connection; the boolean result is discarded and an unknown ID does nothing.
            using (var db = GetNewEditContext(true, false))
            {
                var prj = db.Projects.Where(p => p.ProjectID == projectID).FirstOrDefault();
                if (prj != null)
                {
                    DeleteProject(prj);
                }
            }
        }

        public bool DeleteProject(Project prj)
        {
            // Uses ADO.NET directly, not EF. The connection is closed only on the success path.
            var connection = Globals.TheInstance.GetNewDbConnection(ConnectionString, ProviderName);
            connection.Open();
            // Table names come from the connection's schema, so every table is processed except
            // those starting with an underscore, PrintStyles, sessions and logentries.
            var ss = connection.GetSchema("Tables");


            int saved = 0;

            try
            {
                Globals.TheInstance.SendTraceMsg("Deleting Project "+prj.Name + " - " +prj.ProjectID);
                // Three passes over the same tables: constraints off, the project's rows deleted,
                // constraints back on. With checks off, the deletes can run in any table order
                // without foreign-key errors.
                foreach (System.Data.DataRow n in ss.Rows)
                {
                    var tbName = n["TABLE_NAME"].ToString();
                    if (!tbName.StartsWith("_") && !tbName.Equals("PrintStyles") && 
                        !tbName.ToLower().Equals("sessions") && !tbName.ToLower().Equals("logentries"))
                    {
                        var switchCheck = connection.CreateCommand();
                        switchCheck.CommandText = string.Format("ALTER TABLE {0} NOCHECK CONSTRAINT all", tbName);
                        switchCheck.ExecuteNonQuery();
                    }
                }

                foreach (System.Data.DataRow n in ss.Rows)
                {
                    var tbName = n["TABLE_NAME"].ToString();
                    if (!tbName.StartsWith("_") && !tbName.Equals("PrintStyles") && 
                        !tbName.ToLower().Equals("sessions")  && !tbName.ToLower().Equals("logentries"))
                    {

                        var delProject = connection.CreateCommand();
                        // Every processed table must have a ProjectID column; a failing statement
                        // ends all remaining passes in the catch, which logs and returns false.
                        delProject.CommandText = string.Format("DELETE FROM dbo.{0} WHERE ProjectID='{1}'", tbName, prj.ProjectID);
                        saved += delProject.ExecuteNonQuery();
                        // saved is a running total, so the message shows the rows deleted so far,
                        // not only those from this table.
                        Globals.TheInstance.SendDebugMsg(string.Format("Deleted {0} entries from table {1}", saved, tbName));
                    }
                }

                foreach (System.Data.DataRow n in ss.Rows)
                {
                    var tbName = n["TABLE_NAME"].ToString();
                    if (!tbName.StartsWith("_") && !tbName.Equals("PrintStyles") && 
                        !tbName.ToLower().Equals("sessions")  && !tbName.ToLower().Equals("logentries"))
                    {
                        var switchCheck = connection.CreateCommand();
                        switchCheck.CommandText = string.Format("ALTER TABLE {0} CHECK CONSTRAINT all", tbName);
                        var res = switchCheck.ExecuteNonQuery();


                    }
                }


                connection.Close();
                Globals.TheInstance.SendTraceMsg("Finished deleting Project "+prj.Name + " - " +prj.ProjectID);

                // True when any row was deleted in any table.
                return saved > 0;
            }
            catch (Exception e)
            {
                Globals.TheInstance.LogException(e, "Error deleting project");
                return false;
            }
        }
        #endregion

        #region helper methods
        public bool ChangesMade(System.Data.Entity.Core.Objects.ObjectContext context)
        {
            // True when the context tracks at least one added, deleted or modified entry;
            // unchanged entries are ignored.
            return
                context.ObjectStateManager.GetObjectStateEntries(EntityState.Added |
                                                                 EntityState.Deleted |
                                                                 EntityState.Modified).Any();
        }

        private static bool CheckDatabaseExists(System.Data.SqlClient.SqlConnection tmpConn, string databaseName)
        {
            string sqlCreateDBQuery;
            // The using block disposes the connection passed in, so the caller can't reuse it. A
            // null name is sent as an empty string, any exception such as a failed Open gives
            // false, and a database_id above 0 means the database exists.
            bool result = false;

            try
            {

                sqlCreateDBQuery = "SELECT database_id FROM sys.databases WHERE Name = @databaseName";

                using (tmpConn)
                {
                    using (var sqlCmd = new System.Data.SqlClient.SqlCommand(sqlCreateDBQuery, tmpConn))
                    {
                        sqlCmd.Parameters.AddWithValue("@databaseName", databaseName ?? string.Empty);
                        tmpConn.Open();

                        var resultObj = sqlCmd.ExecuteScalar();
                        
                        var databaseID = 0;
                        if (resultObj != null)
                        {
                            int.TryParse(resultObj.ToString(), out databaseID);
                        }

                        tmpConn.Close();

                        result = (databaseID > 0);
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        #endregion



        #region IDisposable Members

        public void Dispose()
        {
        }


        #endregion
        #region pos edit mode saving

        // Position Edit bool to be able to set wether the Position Tab has been selected in the Editor
        public bool PositionEditMode
        {
            get { return _PositionEditMode; }
            set
            {
                // Only a real change stores the value and raises PositionEditModeChanged, with
                // GeneralData as the project type.
                if (value != _PositionEditMode)
                {
                    _PositionEditMode = value;
                    OnDataChanged?.Invoke(this, new DBChangeEventArgs(ProjectTypes.GeneralData, DBChangedType.PositionEditModeChanged));
                }
            }
        }
        #endregion
    }

}
