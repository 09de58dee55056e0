/*
 * Models one priced position of a project as an Entity Framework entity keyed by PositionID and
 * ProjectID, holding its texts, its links to project lookup rows and its price parts. Each price
 * value, price factor string and the base date is routed through CurrentPriceSet: when a price set
 * applies, reads and writes go to that PriceSet, otherwise to the mapped _Default columns on the
 * position itself. Each linked row is kept as key columns plus a navigation property, set together
 * by the SetX methods and re-linked from the project's in-memory lists by RefreshFromDb. Derived
 * totals multiply prices by their additions' ValueMultiplicator and scale the wage average by
 * Project.BML, and many lookups read Project, so SetProject must run before they are used.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Core;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace QCDatabase.Entities
{
    public class Position : QCDbItem
    {
        /// <summary>
        /// No project is attached yet, so CurrentPriceSet returns null and the routed factor
        /// strings and BaseDate written here land in their _Default columns; for example BaseDate =
        /// DateTime.Now sets BaseDate_Default. A new PositionID is drawn on every construction,
        /// while ProjectID keeps Guid.Empty until SetProject.
        /// </summary>
        public Position()
        {
            //ctor, sets default values in memory

            this.PositionID = Guid.NewGuid();
            this.BaseDate = DateTime.Now;
            FactorString = "";
            Price1FactorString = "";
            Price2FactorString = "";
            Price3FactorString = "";
            Price4FactorString = "";
            Price5FactorString = "";
            Price6FactorString = "";
            PriceOtherFactorString = "";
            PriceWagesFactorString = "";
            WageAvarageFactorString = "";
            // Both lists start empty rather than null, so ImageCount, ImageNames and the loops
            // over PositionsPrices in the price string methods work on a new position.
            this.PositionsPrices = new ObservableListSource<PriceSet>();
            DocumentationNeedsUpdate = false;
            PositionImages = new ObservableListSource<PositionHasImage>();

            // Passing null clears the navigation and both key columns of each of the nine
            // additions, so a new position starts with no addition on any price part.
            SetAdd1(null);
            SetAdd2(null);
            SetAdd3(null);
            SetAdd4(null);
            SetAdd5(null);
            SetAdd6(null);
            SetAddOther(null);
            SetAddWageAverage(null);
            SetAddWages(null);
        }

        #region key information

        /// <summary>
        /// A new key object is built on every read from the qualified set name and both key values,
        /// in the same order as the Column(Order) attributes on PositionID and ProjectID.
        /// </summary>
        public EntityKey EntityKey
        {
            get
            {
                // The key values are taken at the moment of the read, so a key read before
                // SetProject carries Guid.Empty as ProjectID.
                return new EntityKey("Entities.Position", new KeyValuePair<string, object>[]
                   {
                   new KeyValuePair<string, object>("PositionID", this.PositionID),
                   new KeyValuePair<string, object>("ProjectID", this.ProjectID),
                   });
            }
        }

        /// <summary>
        /// MemberwiseClone copies field values only: the copy shares Project, every navigation row,
        /// PositionsPrices, PositionImages and EditPriceSet with this instance and keeps the same
        /// PositionID and ProjectID. The cached price total, description count and usage count are
        /// copied as they stand.
        /// </summary>
        public Position ShallowCopy()
        {
            return (Position)this.MemberwiseClone();
        }

        public void UpdateFromDb(QCData ctx)
        {
        }

        /// <summary>
        /// A row is identified by PositionID together with ProjectID; the Column orders fix the key
        /// order that EntityKey repeats.
        /// </summary>
        [Key, Column(Order = 1)]
        public Guid PositionID { get; set; }

        /// <summary>
        /// Outside of loading, only SetProject assigns this, which keeps it equal to
        /// Project.ProjectID.
        /// </summary>
        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }

        public virtual Project Project { get; private set; }

        /// <summary>
        /// Navigation and key are set together. A null project throws on reading ProjectID, so this
        /// method cannot detach a position. Price set lookups, LB group lookups, description
        /// queries and usage counts all read Project and need this to have run.
        /// </summary>
        public void SetProject(Project project)
        {
            this.Project = project;
            this.ProjectID = project.ProjectID;
        }

        /// <summary>
        /// Limited to 40 characters and indexed. Its first two characters select the LB group, so
        /// the LBGroup properties below and, without product groups, the current price set depend
        /// on this prefix.
        /// </summary>
        [StringLength(40), Index]
        public String PositionNumber { get; set; }

        public int SortIndex { get; set; }

        /// <summary>
        /// Entity Framework fills this mapped column directly; Name is only an unmapped alias for
        /// it with no side effect.
        /// </summary>
        [Column("Name")]
        public String NameColumn { get; set; }
        [NotMapped]
        public String Name { get => NameColumn; set => NameColumn = value; }

        /// <summary>
        /// Entity Framework fills the mapped column on load, so loading a position does not pass
        /// through the flag logic of the unmapped Description wrapper below.
        /// </summary>
        [Column("Description")]
        public String DescriptionColumn { get; set; }
        /// <summary>
        /// Assignment overwrites the flag rather than only raising it: with one or more linked
        /// descriptions it becomes true, with none it becomes false even if it was true before.
        /// DescriptionCount reads Project, so this setter needs SetProject to have run.
        /// </summary>
        [NotMapped]
        public String Description { get => DescriptionColumn; set { DescriptionColumn = value; DocumentationNeedsUpdate = DescriptionCount > 0; } }

        [Column("Note")]
        public String NoteColumn { get; set; }
        /// <summary>
        /// Same flag rule as Description, recomputed from DescriptionCount on every assignment,
        /// also when the text does not change.
        /// </summary>
        [NotMapped]
        public String Note { get => NoteColumn; set { NoteColumn = value; DocumentationNeedsUpdate = DescriptionCount > 0; } }

        [Column("AdditionalText")]
        public String AdditionalTextColumn { get; set; }
        /// <summary>
        /// Same flag rule again; of the four texts only Name leaves DocumentationNeedsUpdate alone.
        /// </summary>
        [NotMapped]
        public String AdditionalText { get => AdditionalTextColumn; set { AdditionalTextColumn = value; DocumentationNeedsUpdate = DescriptionCount > 0; } }

        /// <summary>
        /// Takes the first two characters of PositionNumber as group ID, so "0312" gives "03", and
        /// returns the first project LB group with that LBGroupID. A null or one-character number
        /// gives null without touching Project; otherwise Project must be set.
        /// </summary>
        [NotMapped]
        public virtual LBGroup LBGroup
        {
            get
            {
                if (this.PositionNumber is null || PositionNumber.Length < 2)
                {
                    return null;
                }
                // Substring(0, 2) is safe here because the length check above returned early for
                // shorter numbers.
                return this.Project.LBGroups.FirstOrDefault(lb => lb.LBGroupID == this.PositionNumber.Substring(0, 2));
            }
        }

        /// <summary>
        /// Returns the matched group's ID, which equals the two-character prefix, or an empty
        /// string when the number is too short or no group has that ID; a prefix naming no real
        /// group therefore shows as empty.
        /// </summary>
        [NotMapped]
        public String LBGroupNumber
        {
            get
            {
                if (this.PositionNumber is null || PositionNumber.Length < 2)
                {
                    return "";
                }
                LBGroup g = this.Project.LBGroups.FirstOrDefault(lb => lb.LBGroupID == this.PositionNumber.Substring(0, 2));
                if (g == null)
                {
                    return "";
                }
                return g.LBGroupID;
            }
        }

        /// <summary>
        /// Same lookup as LBGroup, returning the group's LongName, or an empty string for a short
        /// number or an unmatched prefix.
        /// </summary>
        [NotMapped]
        public String LBGroupName
        {
            get
            {
                if (this.PositionNumber is null || PositionNumber.Length < 2)
                {
                    return "";
                }
                LBGroup g = this.Project.LBGroups.FirstOrDefault(lb => lb.LBGroupID == this.PositionNumber.Substring(0, 2));
                if (g == null)
                {
                    return "";
                }
                return g.LongName;
            }
        }

        /// <summary>
        /// Unlike the two properties above, an unmatched prefix is still shown: "0312" without a
        /// group "03" gives "03", and with one it gives "03", two spaces and the group's LongName.
        /// </summary>
        [NotMapped]
        public String LBGroupNameWithNumber
        {
            get
            {
                if (this.PositionNumber is null || PositionNumber.Length < 2)
                {
                    return "";
                }
                LBGroup g = this.Project.LBGroups.FirstOrDefault(lb => lb.LBGroupID == this.PositionNumber.Substring(0, 2));
                if (g == null)
                {
                    return this.PositionNumber.Substring(0, 2);
                }
                return g.LBGroupID + "  " + g.LongName;
            }
        }
        #endregion key information

        #region references

        /// <summary>
        /// Key parts of the building step link; its BuildingStepID is a string, while the unit,
        /// classification and product group use Guid keys.
        /// </summary>
        public Guid? BuildingStepRow_ProjectID { get; private set; }
        public String BuildingStepRow_BuildingStepID { get; private set; }
        public virtual BuildingStep BuildingStepRow { get; private set; }
        /// <summary>
        /// Compares the stored key columns, not the object, with the incoming row's keys. When both
        /// match, including clearing a link that is already empty, it returns without touching
        /// DocumentationNeedsUpdate. Any real change, also to null, stores row and keys and
        /// recomputes the flag from DescriptionCount, which needs Project.
        /// </summary>
        public void SetBuildingStep(BuildingStep buildingStep)
        {
            if (this.BuildingStepRow_ProjectID == buildingStep?.ProjectID && this.BuildingStepRow_BuildingStepID == buildingStep?.BuildingStepID)
            {
                //unchanged
                return;
            }

            this.BuildingStepRow = buildingStep;
            this.BuildingStepRow_ProjectID = buildingStep?.ProjectID;
            this.BuildingStepRow_BuildingStepID = buildingStep?.BuildingStepID;
            DocumentationNeedsUpdate = DescriptionCount > 0;
        }

        /// <summary>
        /// Long text of the linked building step, or an empty string when none is linked;
        /// BuildingStepShort below gives the short text the same way.
        /// </summary>
        [NotMapped]
        public String BuildingStep
        {
            get
            {
                if (this.BuildingStepRow is null)
                {
                    return "";
                }

                return this.BuildingStepRow.LongText;
            }
        }

        [NotMapped]
        public String BuildingStepShort
        {
            get
            {
                if (this.BuildingStepRow is null)
                {
                    return "";
                }

                return this.BuildingStepRow.ShortText;
            }
        }


        public Guid? ClassificationRow_ProjectID { get; private set; }
        public Guid? ClassificationRow_PositionClassificationID { get; private set; }
        public virtual PositionClassification ClassificationRow { get; private set; }
        /// <summary>
        /// Same change test and flag handling as SetBuildingStep, keyed by ProjectID and
        /// PositionClassificationID.
        /// </summary>
        public void SetClassification(PositionClassification positionClassification)
        {
            if (this.ClassificationRow_ProjectID == positionClassification?.ProjectID && this.ClassificationRow_PositionClassificationID == positionClassification?.PositionClassificationID)
            {
                //unchanged
                return;
            }
            this.ClassificationRow = positionClassification;
            this.ClassificationRow_ProjectID = positionClassification?.ProjectID;
            this.ClassificationRow_PositionClassificationID = positionClassification?.PositionClassificationID;
            DocumentationNeedsUpdate = DescriptionCount > 0;
        }
        /// <summary>
        /// SortString and ShortText joined by one space; ClassificationWithSortString below joins
        /// the same parts with two. Without a classification all three classification texts return
        /// the resource title Title_NoClassification instead of an empty string.
        /// </summary>
        [NotMapped]
        public String Classification
        {
            get
            {
                if (ClassificationRow == null)
                {
                    return QuickCalc.Properties.Resources.Title_NoClassification;
                }
                return this.ClassificationRow.SortString + " " + ClassificationRow.ShortText;
            }
        }
        [NotMapped]
        public String ClassificationWithSortString
        {
            get
            {
                if (ClassificationRow == null)
                {
                    return QuickCalc.Properties.Resources.Title_NoClassification;
                }
                return this.ClassificationRow.SortString + "  " + ClassificationRow.ShortText;
            }
        }
        /// <summary>
        /// Long text of the linked classification, with the same resource title fallback as the two
        /// properties above.
        /// </summary>
        [NotMapped]
        public String ClassificationLong
        {
            get
            {
                if (ClassificationRow == null)
                {
                    return QuickCalc.Properties.Resources.Title_NoClassification;
                }
                return this.ClassificationRow.LongText;
            }
        }

        public Guid? UnitRow_ProjectID { get; private set; }
        public Guid? UnitRow_UnitID { get; private set; }
        public virtual Unit UnitRow { get; private set; }

        /// <summary>
        /// Same change test and flag handling as SetBuildingStep; both key parts must match to
        /// skip, the order of the two comparisons makes no difference.
        /// </summary>
        public void SetUnit(Unit unit)
        {
            if (this.UnitRow_UnitID == unit?.UnitID && this.UnitRow_ProjectID == unit?.ProjectID)
            {
                //unchanged
                return;
            }

            this.UnitRow = unit;
            this.UnitRow_ProjectID = unit?.ProjectID;
            this.UnitRow_UnitID = unit?.UnitID;
            DocumentationNeedsUpdate = DescriptionCount > 0;
        }

        /// <summary>
        /// Unit string of the linked unit, used by ToString; an empty string when no unit is
        /// linked.
        /// </summary>
        [NotMapped]
        public String Unit
        {
            get
            {
                if (this.UnitRow is null)
                {
                    return "";
                }
                return this.UnitRow.UnitString;
            }
        }

        /// <summary>
        /// Factor and FactorString are plain mapped columns, not routed through CurrentPriceSet
        /// like the price factor strings further down.
        /// </summary>
        public double Factor { get; set; }
        public string FactorString { get; set; }
        public string LBNumber { get; set; }
        public string FromCompany { get; set; }

        //FlagRow property
        public Guid? FlagRow_ProjectID { get; internal set; }
        /// <summary>
        /// The flag key columns have internal setters, so code in the same assembly can change the
        /// keys without the navigation; SetFlag sets navigation and both keys together.
        /// </summary>
        public Guid? FlagRow_FlagID { get; internal set; }
        public virtual Flag FlagRow { get; private set; }
        /// <summary>
        /// Unlike the other link setters, this stores unconditionally and does not recompute
        /// DocumentationNeedsUpdate, so changing the flag here does not mark documentation as
        /// outdated.
        /// </summary>
        public void SetFlag(Flag flag)
        {
            FlagRow = flag;
            FlagRow_ProjectID = flag?.ProjectID;
            FlagRow_FlagID = flag?.FlagID;
        }
        //ProductGroup property
        public Guid? ProductGroup_ProjectID { get; internal set; }
        /// <summary>
        /// Key parts of the product group link, with internal setters like the flag keys.
        /// </summary>
        public Guid? ProductGroup_ProductGroupID { get; internal set; }
        public virtual ProductGroup ProductGroup { get; private set; }
        /// <summary>
        /// Same change test as SetBuildingStep. When Project.UseProductGroups is set, the product
        /// group also decides CurrentPriceSet and WantedPriceGroup, so changing it can switch which
        /// values the routed price properties read and write.
        /// </summary>
        public void SetProductGroup(ProductGroup productGroup)
        {
            if (this.ProductGroup_ProjectID == productGroup?.ProjectID && this.ProductGroup_ProductGroupID == productGroup?.ProductGroupID)
            {
                //unchanged
                return;
            }
            this.ProductGroup = productGroup;
            this.ProductGroup_ProjectID = productGroup?.ProjectID;
            this.ProductGroup_ProductGroupID = productGroup?.ProductGroupID;
            DocumentationNeedsUpdate = DescriptionCount > 0;
        }

        /// <summary>
        /// Runs the full PositionDescriptions filter over the project's description links on every
        /// read.
        /// </summary>
        [NotMapped]
        public Int32 DescriptionCount
        {
            get
            {
                return PositionDescriptions.Count();
            }
        }
        /// <summary>
        /// Filled on the first read and kept until RefreshCachedValues; descriptions linked or
        /// unlinked later do not change it until then.
        /// </summary>
        [NotMapped]
        public Int32 DescriptionCountCache
        {
            get
            {
                if (this.descriptionCountCache == null)
                {
                    this.descriptionCountCache = this.DescriptionCount;
                }
                return (int)this.descriptionCountCache;
            }
        }
        /// <summary>
        /// Filters the project's whole ItemDescriptions list on every read into a new List: only
        /// entries whose parent type is Position, whose parent keys are this position's, and whose
        /// description belongs to the same project are kept. Adding to or removing from the
        /// returned list does not change the project's links.
        /// </summary>
        [NotMapped]
        public virtual List<ItemHasDescription> PositionDescriptions
        {
            get
            {
                return this.Project.ItemDescriptions.Where(d => d.ParentType == DescriptionParent.Position && d.Parent_ItemID == this.PositionID && d.Parent_ProjectID == this.ProjectID && d.Description_ProjectID == this.ProjectID).ToList();
            }
        }
        /// <summary>
        /// Sorted by the description's MatchText rather than by its name; an entry without a
        /// Description yields a null name and sorts under a null key.
        /// </summary>
        public List<string> DescriptionNames
        {
            get
            {
                return this.PositionDescriptions.OrderBy(ed => ed.Description?.MatchText).Select(ed => ed.Description?.Name).ToList();
            }
        }

        /// <summary>
        /// Within this class it is assigned by the constructor, the three text setters and the
        /// change branches of SetBuildingStep, SetClassification, SetUnit and SetProductGroup, each
        /// time recomputed from DescriptionCount.
        /// </summary>
        public bool DocumentationNeedsUpdate { get; set; }

        [NotMapped]
        public String Flag
        {
            get
            {
                if (FlagRow == null)
                {
                    return "";
                }
                return this.FlagRow.Name;
            }
        }

        /// <summary>
        /// Counts all image links in PositionImages, the same list ImageNames reads.
        /// </summary>
        [NotMapped]
        public int ImageCount { get { return this.PositionImages.Count; } }
        public virtual ObservableListSource<PositionHasImage> PositionImages { get; set; }
        /// <summary>
        /// Ordered by each link's SortIndex; each link must have its Image loaded, because
        /// Image.Description is read without a null check.
        /// </summary>
        public List<string> ImageNames
        {
            get
            {
                return this.PositionImages.OrderBy(img => img.SortIndex).Select(img => img.Image.Description).ToList();
            }
        }
        /// <summary>
        /// Not stored. CurrentPriceSet returns it while the project has no CurrentData or is in
        /// PositionEditMode, so an editor sets it to choose which price set the routed properties
        /// edit; left null, those edits go to the _Default columns.
        /// </summary>
        [NotMapped]
        public PriceSet EditPriceSet { get; set; }

        /// <summary>
        /// Overload for callers that do not need to know whether the set was created; the isNew
        /// result is dropped.
        /// </summary>
        public PriceSet GetOrAddPriceSet(PriceGroup priceGroup)
        {
            bool isNew = false;
            return GetOrAddPriceSet(priceGroup, out isNew);
        }
        /// <summary>
        /// Looks in the group's own PriceSets for one whose Position is this instance and returns
        /// it with isNew false. Otherwise a new PriceSet is linked to project, position and group
        /// and appended to Project.PriceSets and priceGroup.PriceSets, so a second call finds it
        /// instead of creating a duplicate. Nothing is written to the database here, and a null
        /// group throws, unlike GetPriceSet.
        /// </summary>
        public PriceSet GetOrAddPriceSet(PriceGroup priceGroup, out bool isNew)
        {
            isNew = false;
            //try to find matching PriceSet
            PriceSet item = priceGroup.PriceSets.FirstOrDefault(p => p.Position == this);
            if (item != null)
            {
                return item;
            }

            isNew = true;
            item = new PriceSet();
            item.SetProject(this.Project);
            item.SetPosition(this);
            item.SetPriceGroup(priceGroup);
            this.Project.PriceSets.Add(item);
            priceGroup.PriceSets.Add(item);

            return item;
        }
        /// <summary>
        /// Lookup only, it never creates a set; a null group gives null instead of throwing.
        /// </summary>
        public PriceSet GetPriceSet(PriceGroup priceGroup)
        {
            if (priceGroup == null)
            {
                return null;
            }
            return priceGroup.PriceSets.FirstOrDefault(p => p.Position == this);
        }

        /// <summary>
        /// Returns a deferred query that is evaluated when enumerated, so it reflects the price
        /// sets at that time. It matches a set by the position's key columns rather than by object,
        /// and each group is listed once however many of its sets refer to this position.
        /// </summary>
        public IEnumerable<PriceGroup> GetAllUsedPriceGroups()
        {
            return Project.PriceGroups.Where(pg => pg.PriceSets.Where(ps => ps.Position_ProjectID == this.ProjectID && ps.Position_PositionID == this.PositionID).Count() > 0);
        }
        /// <summary>
        /// Decides where each routed price property reads and writes. It is null without a project,
        /// without a PositionsPrices list, or when the QuickCalcSettings flag App_UsePriceGroups is
        /// off. While the project has no CurrentData or is in PositionEditMode it returns
        /// EditPriceSet. Otherwise it goes from the product group, or from the LB group when
        /// UseProductGroups is false, to that group's PriceGroup and returns its first set for this
        /// PositionID.
        /// </summary>
        [NotMapped]
        public PriceSet CurrentPriceSet
        {
            get
            {
                if (this.Project == null || PositionsPrices == null || !QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups)
                {
                    return null;
                }
                // This check comes before the group lookup, so in edit mode the product and LB
                // groups have no effect and a null EditPriceSet sends edits to the _Default
                // columns.
                if (this.Project.CurrentData == null || this.Project.CurrentData.PositionEditMode)
                {
                    return EditPriceSet;
                }
                if (this.Project.UseProductGroups)
                {
                    if (this.ProductGroup == null)
                    {
                        return null;
                    }
                    // A missing PriceGroup or a PriceGroup_PriceGroupID of Guid.Empty both end the
                    // lookup with null, so the _Default columns are used for that position.
                    if (this.ProductGroup.PriceGroup is null || this.ProductGroup.PriceGroup_PriceGroupID == System.Guid.Empty)
                    {
                        return null;
                    }
                    // The set is matched on PositionID only, not on ProjectID; a group without a
                    // set for this position also gives null.
                    return this.ProductGroup.PriceGroup.PriceSets.FirstOrDefault(p => p.Position_PositionID == this.PositionID);
                }
                else
                {
                    if (this.LBGroup == null)
                    {
                        return null;
                    }
                    if (this.LBGroup.PriceGroup is null || this.LBGroup.PriceGroup_PriceGroupID == System.Guid.Empty)
                    {
                        return null;
                    }
                    return this.LBGroup.PriceGroup.PriceSets.FirstOrDefault(p => p.Position_PositionID == this.PositionID);
                }
            }
        }
        /// <summary>
        /// Name of the current set's price group, or the resource Title_Default when no set
        /// applies. CurrentPriceSet is recomputed on every access, here twice.
        /// </summary>
        [NotMapped]
        public String CurrentPriceSetString
        {
            get
            {
                if (CurrentPriceSet != null)
                {
                    return CurrentPriceSet.PriceGroup.Name;
                }
                else
                {
                    return QuickCalc.Properties.Resources.Title_Default;
                }
            }
        }
        /// <summary>
        /// The price group this position should use by its product group or LB group, ignoring the
        /// settings flag and edit mode that CurrentPriceSet checks. When that group is missing or
        /// has no PriceGroup, it falls back to the project's price group whose PriceGroupID is
        /// Guid.Empty, or null if the project has none. Project must be set.
        /// </summary>
        [NotMapped]
        public PriceGroup WantedPriceGroup
        {
            get
            {
                if (this.Project.UseProductGroups)
                {
                    if ((this.ProductGroup != null && this.ProductGroup.PriceGroup != null))
                    {
                        return this.ProductGroup.PriceGroup;
                    }
                    else
                    {
                        return this.Project.PriceGroups.FirstOrDefault(p => p.PriceGroupID == Guid.Empty);
                    }
                }
                else
                {
                    if ((this.LBGroup != null && this.LBGroup.PriceGroup != null))
                    {
                        return this.LBGroup.PriceGroup;
                    }
                    else
                    {
                        return this.Project.PriceGroups.FirstOrDefault(p => p.PriceGroupID == Guid.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Name of WantedPriceGroup, or the resource Title_Default when there is none;
        /// WantedPriceGroup is recomputed on each access.
        /// </summary>
        [NotMapped]
        public String WantedPriceGroupString
        {
            get
            {
                if (WantedPriceGroup != null)
                {
                    return WantedPriceGroup.Name;
                }
                else
                {
                    return QuickCalc.Properties.Resources.Title_Default;
                }
            }
        }
        /// <summary>
        /// With a current set, true when the set's group is the wanted group. Without one, true
        /// only when there is no wanted group or it is the Guid.Empty fallback; for example an LB
        /// group pointing at a real price group while App_UsePriceGroups is off gives false.
        /// </summary>
        [NotMapped]
        public bool UsesWantedPriceGroup
        {
            get
            {
                if (CurrentPriceSet != null)
                {
                    return CurrentPriceSet.PriceGroup == WantedPriceGroup;
                }
                else
                {
                    return WantedPriceGroup == null || WantedPriceGroup.PriceGroupID == Guid.Empty;
                }
            }
        }
        // virtual

        public virtual ObservableListSource<PriceSet> PositionsPrices { get; set; }


        /// <summary>
        /// Maps an Addition property name to its SetX method, so CopyPropertyValueFromOtherPosition
        /// can pass a reflected property name straight through. Names must match exactly, including
        /// the spelling AddWageAvarageRow, and any other name throws.
        /// </summary>
        public void SetAddition(string addRow, Addition add)
        {
            switch (addRow)
            {
                case "Add1Row":
                    SetAdd1(add);
                    break;
                case "Add2Row":
                    SetAdd2(add);
                    break;
                case "Add3Row":
                    SetAdd3(add);
                    break;
                case "Add4Row":
                    SetAdd4(add);
                    break;
                case "Add5Row":
                    SetAdd5(add);
                    break;
                case "Add6Row":
                    SetAdd6(add);
                    break;
                case "AddWageAvarageRow":
                    SetAddWageAverage(add);
                    break;
                case "AddWagesRow":
                    SetAddWages(add);
                    break;
                case "AddOtherRow":
                    SetAddOther(add);
                    break;
                default:
                    throw new Exception(addRow + " not implemented");
            }
        }

        /// <summary>
        /// Copies the value of one property, named as in the property grid, from another position,
        /// for example a catalogue position. A linked entity is taken over as its counterpart in
        /// this position's project. With save the position is written to the database.
        /// </summary>
        public void CopyPropertyValueFromOtherPosition(string propertyName, Position other, bool save)
        {
            // Only public properties of Position are found by name; an unknown name or a null
            // other position returns without any change and without saving.
            var prop = typeof(Position).GetProperty(propertyName);
            if (prop == null || other == null)
                return;
            // The value is read from the other position through the same property, so a routed
            // price property yields that position's current set or _Default value.
            var value = prop.GetValue(other);
            var curData = Project.CurrentData;
            // Linked entity types are recognised by the property type and go through their SetX
            // method, so navigation and key columns change together and the change test and flag
            // logic of those setters apply.
            if (prop.PropertyType == typeof(Addition))
                SetAddition(propertyName, (value as Addition).FindOrClone(Project, curData));
            else if (prop.PropertyType == typeof(Unit))
                SetUnit((value as Unit).FindOrClone(Project, curData));
            else if (prop.PropertyType == typeof(Flag))
                SetFlag((value as Flag).FindOrClone(Project, curData));
            else if (prop.PropertyType == typeof(BuildingStep))
                SetBuildingStep((value as BuildingStep).FindOrClone(Project, curData));
            else if (prop.PropertyType == typeof(PositionClassification))
                SetClassification((value as PositionClassification).FindOrClone(Project, curData));
            else if (prop.PropertyType == typeof(ProductGroup))
                SetProductGroup((value as ProductGroup).FindOrClone(Project, curData));
            else if (prop.CanWrite && (prop.PropertyType.IsValueType || prop.PropertyType == typeof(string)))
                prop.SetValue(this, value);
            else
                return;
            // Values of other types, such as collections, Project or PriceSet, hit the plain
            // return above and are neither copied nor saved. Writable value-type and string
            // properties are copied by SetValue, and a routed property writes into this position's
            // current set or _Default column. Saving only happens when save is set and CurrentData
            // exists.
            if (save)
                curData?.UpdateEntityInDb(this, Project);
        }


        #endregion references

        #region price


        /// <summary>
        /// Mapped to the BaseDate column; the unmapped BaseDate below reads and writes it only
        /// while no price set is current.
        /// </summary>
        [Column("BaseDate")]
        public DateTime BaseDate_Default { get; set; }

        /// <summary>
        /// Like every routed property in this region, getter and setter each evaluate
        /// CurrentPriceSet again and then use either that PriceSet or the _Default column. A value
        /// written while one set is current therefore stays in that set; after a change of edit
        /// mode, product group or LB group the same property can read a different value.
        /// </summary>
        [NotMapped]
        public DateTime BaseDate
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return this.BaseDate_Default;
                }
                else
                {
                    return CurrentPriceSet.Date;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    this.BaseDate_Default = value;
                }
                else
                {
                    CurrentPriceSet.Date = value;
                }
            }
        }

        /// <summary>
        /// Stored wage average of the position itself, used whenever CurrentPriceSet is null.
        /// </summary>
        [Column("WageAvarage")]
        public Double WageAvarage_Default { get; set; }
        [Column("WageAvarageFactorString")]
        public String WageAvarageFactorString_Default { get; set; }

        /// <summary>
        /// The Category attribute groups this value with its addition and text in a property grid;
        /// the other price parts use their own category names the same way.
        /// </summary>
        [NotMapped]
        [Category("WageAverage")]
        public Double WageAvarage
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return WageAvarage_Default;
                }
                else
                {
                    return CurrentPriceSet.WageAvarage;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    WageAvarage_Default = value;
                }
                else
                {
                    CurrentPriceSet.WageAvarage = value;
                }
            }
        }

        /// <summary>
        /// Routed factor string of the wage average; RecalculatePricesFromCalcStrings evaluates it
        /// into WageAvarage.
        /// </summary>
        [NotMapped]
        public String WageAvarageFactorString
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return WageAvarageFactorString_Default;
                }
                else
                {
                    return CurrentPriceSet.WageAvarageFactorString;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    WageAvarageFactorString_Default = value;
                }
                else
                {
                    CurrentPriceSet.WageAvarageFactorString = value;
                }
            }
        }

        /// <summary>
        /// Additions are stored on the position, not on the price set, so the same multiplicator
        /// applies to a current set's value and to the _Default value.
        /// </summary>
        public Guid? AddWageAvarageRow_ProjectID { get; private set; }
        public String AddWageAvarageRow_AdditionID { get; private set; }
        [Category("WageAverage")]
        public virtual Addition AddWageAvarageRow { get; private set; }
        /// <summary>
        /// Sets navigation and both keys with no change test and no flag update; null clears the
        /// link.
        /// </summary>
        public void SetAddWageAverage(Addition addition)
        {
            this.AddWageAvarageRow = addition;
            this.AddWageAvarageRow_ProjectID = addition?.ProjectID;
            this.AddWageAvarageRow_AdditionID = addition?.AdditionID;
        }

        [Category("WageAverage")]
        public String WageAvarageText { get; set; }
        /// <summary>
        /// Scales the routed WageAvarage by Project.BML, so 2.5 with BML 40 gives 100; without a
        /// project the unscaled value is returned.
        /// </summary>
        [NotMapped]
        public double WageAvarageValue
        {
            get
            {
                if (this.Project == null)
                {
                    return WageAvarage;
                }
                else
                {
                    return WageAvarage * this.Project.BML;
                }
            }
        }

        /// <summary>
        /// Applies the addition on top of the BML scaling: 2.5 × 40 × 1.1 = 110. A zero wage
        /// average or a missing addition skips the multiplicator, and without a project neither
        /// factor applies, even when an addition is set.
        /// </summary>
        [NotMapped]
        public double WageAvarageValueInclAdd
        {
            get
            {
                if (WageAvarage != 0 && this.AddWageAvarageRow != null && this.Project != null)
                {
                    return WageAvarage * this.Project.BML * this.AddWageAvarageRow.ValueMultiplicator;
                }
                else if (this.Project != null)
                {
                    return WageAvarage * this.Project.BML;
                }
                else
                {
                    return WageAvarage;
                }
            }
        }

        /// <summary>
        /// Same multiplicator without BML: 2.5 × 1.1 = 2.75; zero or no addition returns the value
        /// unchanged.
        /// </summary>
        [NotMapped]
        public double WageAvarageInclAdd
        {
            get
            {
                if (WageAvarage != 0 && this.AddWageAvarageRow != null)
                {
                    return WageAvarage * this.AddWageAvarageRow.ValueMultiplicator;
                }
                else
                {
                    return WageAvarage;
                }
            }
        }

        /// <summary>
        /// This and the other _Default derived values read the mapped column directly, bypassing
        /// CurrentPriceSet, so they give the position's own values even while a price set is
        /// current.
        /// </summary>
        [NotMapped]
        public double WageAvarageValue_Default
        {
            get
            {
                if (this.Project == null)
                {
                    return WageAvarage_Default;
                }
                else
                {
                    return WageAvarage_Default * this.Project.BML;
                }
            }
        }

        /// <summary>
        /// Same cases as WageAvarageValueInclAdd on the stored column: 2.5 × 40 × 1.1 = 110 with a
        /// project and an addition.
        /// </summary>
        [NotMapped]
        public double WageAvarageValueInclAdd_Default
        {
            get
            {
                if (WageAvarage_Default != 0 && this.AddWageAvarageRow != null && this.Project != null)
                {
                    return WageAvarage_Default * this.Project.BML * this.AddWageAvarageRow.ValueMultiplicator;
                }
                else if (this.Project != null)
                {
                    return WageAvarage_Default * this.Project.BML;
                }
                else
                {
                    return WageAvarage_Default;
                }
            }
        }

        [NotMapped]
        public double WageAvarageInclAdd_Default
        {
            get
            {
                if (WageAvarage_Default != 0 && this.AddWageAvarageRow != null)
                {
                    return WageAvarage_Default * this.AddWageAvarageRow.ValueMultiplicator;
                }
                else
                {
                    return WageAvarage_Default;
                }
            }
        }

        /// <summary>
        /// Stored wages price of the position itself, used whenever CurrentPriceSet is null.
        /// </summary>
        [Column("PriceWages")]
        public Double PriceWages_Default { get; set; }
        [Column("PriceWagesFactorString")]
        public string PriceWagesFactorString_Default { get; set; }

        [Category("PriceWages")]
        [NotMapped]
        public Double PriceWages
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return PriceWages_Default;
                }
                else
                {
                    return CurrentPriceSet.PriceWages;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    PriceWages_Default = value;
                }
                else
                {
                    CurrentPriceSet.PriceWages = value;
                }
            }
        }

        [NotMapped]
        public string PriceWagesFactorString
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return PriceWagesFactorString_Default;
                }
                else
                {
                    return CurrentPriceSet.PriceWagesFactorString;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    PriceWagesFactorString_Default = value;
                }
                else
                {
                    CurrentPriceSet.PriceWagesFactorString = value;
                }
            }
        }

        /// <summary>
        /// Key parts of the wages addition; SetAddWages, SetAddition and RefreshFromDb assign the
        /// navigation.
        /// </summary>
        public Guid? AddWagesRow_ProjectID { get; private set; }
        public String AddWagesRow_AdditionID { get; private set; }
        [Category("PriceWages")]
        public virtual Addition AddWagesRow { get; private set; }
        public void SetAddWages(Addition addition)
        {
            this.AddWagesRow = addition;
            this.AddWagesRow_ProjectID = addition?.ProjectID;
            this.AddWagesRow_AdditionID = addition?.AdditionID;
        }
        [Category("PriceWages")]
        public String WagesText { get; set; }

        /// <summary>
        /// Multiplies the routed PriceWages by AddWagesRow.ValueMultiplicator, so 20 × 1.15 = 23; a
        /// zero price or no addition returns the value unchanged. PriceOther and Price1 to Price6
        /// follow the same rule with their own additions.
        /// </summary>
        [NotMapped]
        public Double PriceWagesInclAdd
        {
            get
            {
                if (PriceWages != 0 && this.AddWagesRow != null)
                {
                    return PriceWages * this.AddWagesRow.ValueMultiplicator;
                }
                else
                {
                    return PriceWages;
                }
            }
        }

        /// <summary>
        /// Same rule on the stored column, using the same addition as the routed value.
        /// </summary>
        [NotMapped]
        public double PriceWagesInclAdd_Default
        {
            get
            {
                if (PriceWages_Default != 0 && this.AddWagesRow != null)
                {
                    return PriceWages_Default * this.AddWagesRow.ValueMultiplicator;
                }
                else
                {
                    return PriceWages_Default;
                }
            }
        }

        /// <summary>
        /// Stored other price of the position itself, used whenever CurrentPriceSet is null.
        /// </summary>
        [Column("PriceOther")]
        public Double PriceOther_Default { get; set; }
        [Column("PriceOtherFactorString")]
        public String PriceOtherFactorString_Default { get; set; }

        [NotMapped]
        [Category("PriceOther")]
        public Double PriceOther
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return PriceOther_Default;
                }
                else
                {
                    return CurrentPriceSet.PriceOther;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    PriceOther_Default = value;
                }
                else
                {
                    CurrentPriceSet.PriceOther = value;
                }
            }
        }

        [NotMapped]
        public String PriceOtherFactorString
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return PriceOtherFactorString_Default;
                }
                else
                {
                    return CurrentPriceSet.PriceOtherFactorString;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    PriceOtherFactorString_Default = value;
                }
                else
                {
                    CurrentPriceSet.PriceOtherFactorString = value;
                }
            }
        }

        /// <summary>
        /// Key parts of the addition for the other price.
        /// </summary>
        public Guid? AddOtherRow_ProjectID { get; private set; }
        public String AddOtherRow_AdditionID { get; private set; }
        [Category("PriceOther")]
        public virtual Addition AddOtherRow { get; private set; }
        public void SetAddOther(Addition addition)
        {
            this.AddOtherRow = addition;
            this.AddOtherRow_ProjectID = addition?.ProjectID;
            this.AddOtherRow_AdditionID = addition?.AdditionID;
        }

        [Category("PriceOther")]
        public String OtherText { get; set; }

        /// <summary>
        /// PriceOther × AddOtherRow.ValueMultiplicator, or PriceOther unchanged when it is zero or
        /// no addition is set.
        /// </summary>
        [NotMapped]
        public Double PriceOtherInclAdd
        {
            get
            {
                if (PriceOther != 0 && this.AddOtherRow != null)
                {
                    return PriceOther * this.AddOtherRow.ValueMultiplicator;
                }
                else
                {
                    return PriceOther;
                }
            }
        }

        public double PriceOtherInclAdd_Default
        {
            get
            {
                if (PriceOther_Default != 0 && this.AddOtherRow != null)
                {
                    return PriceOther_Default * this.AddOtherRow.ValueMultiplicator;
                }
                else
                {
                    return PriceOther_Default;
                }
            }
        }

        /// <summary>
        /// Stored first price part; Price2 to Price6 below repeat this column, routed value, factor
        /// string, addition and text pattern unchanged.
        /// </summary>
        [Column("Price1")]
        public Double Price1_Default { get; set; }
        [Column("Price1FactorString")]
        public String Price1FactorString_Default { get; set; }

        [NotMapped]
        [Category("Price1")]
        public Double Price1
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price1_Default;
                }
                else
                {
                    return CurrentPriceSet.Price1;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price1_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price1 = value;
                }
            }
        }

        /// <summary>
        /// Routed factor string of Price1; OverwritePriceCalcStringsWithValues and
        /// RecalculatePricesFromCalcStrings move values between it and Price1.
        /// </summary>
        [NotMapped]
        public String Price1FactorString
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price1FactorString_Default;
                }
                else
                {
                    return CurrentPriceSet.Price1FactorString;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price1FactorString_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price1FactorString = value;
                }
            }
        }

        public Guid? Add1Row_ProjectID { get; private set; }
        public String Add1Row_AdditionID { get; private set; }
        [Category("Price1")]
        public virtual Addition Add1Row { get; private set; }
        /// <summary>
        /// Sets navigation and both keys together; null clears the link, as the constructor does.
        /// </summary>
        public void SetAdd1(Addition addition)
        {
            this.Add1Row = addition;
            this.Add1Row_ProjectID = addition?.ProjectID;
            this.Add1Row_AdditionID = addition?.AdditionID;
        }
        [Category("Price1")]
        public String Text1 { get; set; }

        /// <summary>
        /// Price1 × Add1Row.ValueMultiplicator, for example 10 × 1.2 = 12; zero or no addition
        /// returns Price1 unchanged.
        /// </summary>
        [NotMapped]
        public Double Price1InclAdd
        {
            get
            {
                if (Price1 != 0 && this.Add1Row != null)
                {
                    return Price1 * this.Add1Row.ValueMultiplicator;
                }
                else
                {
                    return Price1;
                }
            }
        }

        /// <summary>
        /// Same as Price1InclAdd on the stored column, still with Add1Row, since additions are not
        /// kept per price set.
        /// </summary>
        [NotMapped]
        public Double Price1InclAdd_Default
        {
            get
            {
                if (Price1_Default != 0 && this.Add1Row != null)
                {
                    return Price1_Default * this.Add1Row.ValueMultiplicator;
                }
                else
                {
                    return Price1_Default;
                }
            }
        }

        /// <summary>
        /// Stored second price part; together with Price1 and the wages it forms the foreign totals
        /// below.
        /// </summary>
        [Column("Price2")]
        public Double Price2_Default { get; set; }
        [Column("Price2FactorString")]
        public String Price2FactorString_Default { get; set; }

        [NotMapped]
        [Category("Price2")]
        public Double Price2
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price2_Default;
                }
                else
                {
                    return CurrentPriceSet.Price2;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price2_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price2 = value;
                }
            }
        }

        [NotMapped]
        public String Price2FactorString
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price2FactorString_Default;
                }
                else
                {
                    return CurrentPriceSet.Price2FactorString;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price2FactorString_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price2FactorString = value;
                }
            }
        }

        public Guid? Add2Row_ProjectID { get; private set; }
        public String Add2Row_AdditionID { get; private set; }
        [Category("Price2")]
        public virtual Addition Add2Row { get; private set; }
        public void SetAdd2(Addition addition)
        {
            this.Add2Row = addition;
            this.Add2Row_ProjectID = addition?.ProjectID;
            this.Add2Row_AdditionID = addition?.AdditionID;
        }
        [Category("Price2")]
        public String Text2 { get; set; }

        /// <summary>
        /// Price2 × Add2Row.ValueMultiplicator, or Price2 unchanged when zero or without an
        /// addition.
        /// </summary>
        [NotMapped]
        public Double Price2InclAdd
        {
            get
            {
                if (Price2 != 0 && this.Add2Row != null)
                {
                    return Price2 * this.Add2Row.ValueMultiplicator;
                }
                else
                {
                    return Price2;
                }
            }
        }

        [NotMapped]
        public Double Price2InclAdd_Default
        {
            get
            {
                if (Price2_Default != 0 && this.Add2Row != null)
                {
                    return Price2_Default * this.Add2Row.ValueMultiplicator;
                }
                else
                {
                    return Price2_Default;
                }
            }
        }

        /// <summary>
        /// Stored third price part; Price3 to Price6 belong to the other totals below.
        /// </summary>
        [Column("Price3")]
        public Double Price3_Default { get; set; }
        [Column("Price3FactorString")]
        public String Price3FactorString_Default { get; set; }

        [NotMapped]
        [Category("Price3")]
        public Double Price3
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price3_Default;
                }
                else
                {
                    return CurrentPriceSet.Price3;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price3_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price3 = value;
                }
            }
        }

        [NotMapped]
        public String Price3FactorString
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price3FactorString_Default;
                }
                else
                {
                    return CurrentPriceSet.Price3FactorString;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price3FactorString_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price3FactorString = value;
                }
            }
        }

        public Guid? Add3Row_ProjectID { get; private set; }
        public String Add3Row_AdditionID { get; private set; }
        [Category("Price3")]
        public virtual Addition Add3Row { get; private set; }
        public void SetAdd3(Addition addition)
        {
            this.Add3Row = addition;
            this.Add3Row_ProjectID = addition?.ProjectID;
            this.Add3Row_AdditionID = addition?.AdditionID;
        }
        [Category("Price3")]
        public String Text3 { get; set; }

        /// <summary>
        /// Price3 × Add3Row.ValueMultiplicator, or Price3 unchanged when zero or without an
        /// addition.
        /// </summary>
        [NotMapped]
        public Double Price3InclAdd
        {
            get
            {
                if (Price3 != 0 && this.Add3Row != null)
                {
                    return Price3 * this.Add3Row.ValueMultiplicator;
                }
                else
                {
                    return Price3;
                }
            }
        }

        [NotMapped]
        public Double Price3InclAdd_Default
        {
            get
            {
                if (Price3_Default != 0 && this.Add3Row != null)
                {
                    return Price3_Default * this.Add3Row.ValueMultiplicator;
                }
                else
                {
                    return Price3_Default;
                }
            }
        }

        /// <summary>
        /// Stored fourth price part, used when no price set is current.
        /// </summary>
        [Column("Price4")]
        public Double Price4_Default { get; set; }
        [Column("Price4FactorString")]
        public String Price4FactorString_Default { get; set; }

        [NotMapped]
        [Category("Price4")]
        public Double Price4
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price4_Default;
                }
                else
                {
                    return CurrentPriceSet.Price4;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price4_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price4 = value;
                }
            }
        }

        [NotMapped]
        public String Price4FactorString
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price4FactorString_Default;
                }
                else
                {
                    return CurrentPriceSet.Price4FactorString;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price4FactorString_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price4FactorString = value;
                }
            }
        }

        public Guid? Add4Row_ProjectID { get; private set; }
        public String Add4Row_AdditionID { get; private set; }
        [Category("Price4")]
        public virtual Addition Add4Row { get; private set; }
        public void SetAdd4(Addition addition)
        {
            this.Add4Row = addition;
            this.Add4Row_ProjectID = addition?.ProjectID;
            this.Add4Row_AdditionID = addition?.AdditionID;
        }
        [Category("Price4")]
        public String Text4 { get; set; }

        /// <summary>
        /// Price4 × Add4Row.ValueMultiplicator, or Price4 unchanged when zero or without an
        /// addition.
        /// </summary>
        [NotMapped]
        public Double Price4InclAdd
        {
            get
            {
                if (Price4 != 0 && this.Add4Row != null)
                {
                    return Price4 * this.Add4Row.ValueMultiplicator;
                }
                else
                {
                    return Price4;
                }
            }
        }

        [NotMapped]
        public Double Price4InclAdd_Default
        {
            get
            {
                if (Price4_Default != 0 && this.Add4Row != null)
                {
                    return Price4_Default * this.Add4Row.ValueMultiplicator;
                }
                else
                {
                    return Price4_Default;
                }
            }
        }

        /// <summary>
        /// Stored fifth price part, used when no price set is current.
        /// </summary>
        [Column("Price5")]
        public Double Price5_Default { get; set; }
        [Column("Price5FactorString")]
        public String Price5FactorString_Default { get; set; }

        [NotMapped]
        [Category("Price5")]
        public Double Price5
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price5_Default;
                }
                else
                {
                    return CurrentPriceSet.Price5;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price5_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price5 = value;
                }
            }
        }

        [NotMapped]
        public String Price5FactorString
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price5FactorString_Default;
                }
                else
                {
                    return CurrentPriceSet.Price5FactorString;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price5FactorString_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price5FactorString = value;
                }
            }
        }

        public Guid? Add5Row_ProjectID { get; private set; }
        public String Add5Row_AdditionID { get; private set; }
        [Category("Price5")]
        public virtual Addition Add5Row { get; private set; }
        public void SetAdd5(Addition addition)
        {
            this.Add5Row = addition;
            this.Add5Row_ProjectID = addition?.ProjectID;
            this.Add5Row_AdditionID = addition?.AdditionID;
        }
        [Category("Price5")]
        public String Text5 { get; set; }

        /// <summary>
        /// Price5 × Add5Row.ValueMultiplicator, or Price5 unchanged when zero or without an
        /// addition.
        /// </summary>
        [NotMapped]
        public Double Price5InclAdd
        {
            get
            {
                if (Price5 != 0 && this.Add5Row != null)
                {
                    return Price5 * this.Add5Row.ValueMultiplicator;
                }
                else
                {
                    return Price5;
                }
            }
        }

        [NotMapped]
        public Double Price5InclAdd_Default
        {
            get
            {
                if (Price5_Default != 0 && this.Add5Row != null)
                {
                    return Price5_Default * this.Add5Row.ValueMultiplicator;
                }
                else
                {
                    return Price5_Default;
                }
            }
        }

        /// <summary>
        /// Stored sixth price part, used when no price set is current.
        /// </summary>
        [Column("Price6")]
        public Double Price6_Default { get; set; }
        [Column("Price6FactorString")]
        public String Price6FactorString_Default { get; set; }

        [NotMapped]
        [Category("Price6")]
        public Double Price6
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price6_Default;
                }
                else
                {
                    return CurrentPriceSet.Price6;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price6_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price6 = value;
                }
            }
        }

        [NotMapped]
        public String Price6FactorString
        {
            get
            {
                if (CurrentPriceSet == null)
                {
                    return Price6FactorString_Default;
                }
                else
                {
                    return CurrentPriceSet.Price6FactorString;
                }
            }
            set
            {
                if (CurrentPriceSet == null)
                {
                    Price6FactorString_Default = value;
                }
                else
                {
                    CurrentPriceSet.Price6FactorString = value;
                }
            }
        }

        public Guid? Add6Row_ProjectID { get; private set; }
        public String Add6Row_AdditionID { get; private set; }
        [Category("Price6")]
        public virtual Addition Add6Row { get; private set; }
        public void SetAdd6(Addition addition)
        {
            this.Add6Row = addition;
            this.Add6Row_ProjectID = addition?.ProjectID;
            this.Add6Row_AdditionID = addition?.AdditionID;
        }
        [Category("Price6")]
        public String Text6 { get; set; }

        /// <summary>
        /// Price6 × Add6Row.ValueMultiplicator, or Price6 unchanged when zero or without an
        /// addition.
        /// </summary>
        [NotMapped]
        public Double Price6InclAdd
        {
            get
            {
                if (Price6 != 0 && this.Add6Row != null)
                {
                    return Price6 * this.Add6Row.ValueMultiplicator;
                }
                else
                {
                    return Price6;
                }
            }
        }

        [NotMapped]
        public Double Price6InclAdd_Default
        {
            get
            {
                if (Price6_Default != 0 && this.Add6Row != null)
                {
                    return Price6_Default * this.Add6Row.ValueMultiplicator;
                }
                else
                {
                    return Price6_Default;
                }
            }
        }
        /// <summary>
        /// Sum of all nine price parts with their additions; only the wage-average part is scaled
        /// by BML. Example: WageAvarage 1, BML 40, Price1 10 with multiplicator 1.2 and everything
        /// else 0 gives 40 + 12 = 52.
        /// </summary>
        [NotMapped]
        public Double PriceTotalInclAdd
        {
            get
            {
                return this.WageAvarageValueInclAdd + PriceWagesInclAdd
                  + PriceOtherInclAdd
                  + Price1InclAdd + Price2InclAdd + Price3InclAdd + Price4InclAdd + Price5InclAdd + Price6InclAdd;
            }
        }

        /// <summary>
        /// Same sum without additions. It equals PriceWagesTotal plus PriceOtherTotal, because
        /// those two split the nine parts between them.
        /// </summary>
        [NotMapped]
        public Double PriceTotal
        {
            get
            {
                return this.WageAvarageValue + PriceWages
                    + PriceOther
                    + Price1 + Price2 + Price3 + Price4 + Price5 + Price6;
            }
        }
        /// <summary>
        /// Null means not yet computed; RefreshCachedValues fills it directly.
        /// </summary>
        [NotMapped]
        private double? priceTotalCache = null;
        /// <summary>
        /// Computed once from the routed values current at the first read and kept until
        /// RefreshCachedValues; later price edits or a switch of CurrentPriceSet do not change it
        /// until then.
        /// </summary>
        [NotMapped]
        public Double PriceTotalCache
        {
            get
            {
                if (this.priceTotalCache is null)
                {
                    this.priceTotalCache = this.WageAvarageValue + PriceWages
                        + PriceOther
                        + Price1 + Price2 + Price3 + Price4 + Price5 + Price6;
                }
                return (double)this.priceTotalCache;
            }
        }

        /// <summary>
        /// Wage part of the total: the BML-scaled wage average, the wages price, Price1 and Price2.
        /// PriceForeignTotal is the same set without the wage average.
        /// </summary>
        [NotMapped]
        public Double PriceWagesTotal
        {
            get
            {
                return this.WageAvarageValue + PriceWages + Price1 + Price2;
            }
        }

        /// <summary>
        /// The wage part with each member's addition applied, the wage average also scaled by BML.
        /// </summary>
        [NotMapped]
        public Double PriceWagesInclAddTotal
        {
            get
            {
                return this.WageAvarageValueInclAdd + PriceWagesInclAdd + Price1InclAdd + Price2InclAdd;
            }
        }


        /// <summary>
        /// Wages, Price1 and Price2 only; adding WageAvarageValue gives PriceWagesTotal.
        /// </summary>
        [NotMapped]
        public Double PriceForeignTotal
        {
            get
            {
                return PriceWages + Price1 + Price2;
            }
        }

        [NotMapped]
        public Double PriceForeignInclAddTotal
        {
            get
            {
                return PriceWagesInclAdd + Price1InclAdd + Price2InclAdd;
            }
        }

        /// <summary>
        /// The remaining parts: PriceOther and Price3 to Price6, so this plus PriceWagesTotal gives
        /// PriceTotal.
        /// </summary>
        [NotMapped]
        public Double PriceOtherTotal
        {
            get
            {
                return this.PriceOther + Price3 + Price4 + Price5 + Price6;
            }
        }

        [NotMapped]
        public Double PriceOtherInclAddTotal
        {
            get
            {
                return this.PriceOtherInclAdd + Price3InclAdd + Price4InclAdd + Price5InclAdd + Price6InclAdd;
            }
        }

        /// <summary>
        /// The _Default totals mirror the totals above on the stored columns only, ignoring any
        /// current price set; additions and BML still apply exactly as above.
        /// </summary>
        [NotMapped]
        public Double PriceTotalInclAdd_Default
        {
            get
            {
                return WageAvarageValueInclAdd_Default + PriceWagesInclAdd_Default
                  + PriceOtherInclAdd_Default
                  + Price1InclAdd_Default + Price2InclAdd_Default + Price3InclAdd_Default + Price4InclAdd_Default + Price5InclAdd_Default + Price6InclAdd_Default;
            }
        }

        [NotMapped]
        public Double PriceTotal_Default
        {
            get
            {
                return this.WageAvarageValue_Default + PriceWages_Default
                    + PriceOther_Default
                    + Price1_Default + Price2_Default + Price3_Default + Price4_Default + Price5_Default + Price6_Default;
            }
        }

        [NotMapped]
        public Double PriceWagesTotal_Default
        {
            get
            {
                return this.WageAvarageValue_Default + PriceWages_Default + Price1_Default + Price2_Default;
            }
        }

        [NotMapped]
        public Double PriceWagesInclAddTotal_Default
        {
            get
            {
                return this.WageAvarageValueInclAdd_Default + PriceWagesInclAdd_Default + Price1InclAdd_Default + Price2InclAdd_Default;
            }
        }


        [NotMapped]
        public Double PriceForeignTotal_Default
        {
            get
            {
                return PriceWages_Default + Price1_Default + Price2_Default;
            }
        }

        [NotMapped]
        public Double PriceForeignInclAddTotal_Default
        {
            get
            {
                return PriceWagesInclAdd_Default + Price1InclAdd_Default + Price2InclAdd_Default;
            }
        }

        [NotMapped]
        public Double PriceOtherTotal_Default
        {
            get
            {
                return this.PriceOther_Default + Price3_Default + Price4_Default + Price5_Default + Price6_Default;
            }
        }

        [NotMapped]
        public Double PriceOtherInclAddTotal_Default
        {
            get
            {
                return this.PriceOtherInclAdd_Default + Price3InclAdd_Default + Price4InclAdd_Default + Price5InclAdd_Default + Price6InclAdd_Default;
            }
        }

        /// <summary>
        /// Replaces each factor string with its current number formatted by double.ToString, which
        /// follows the current culture. The first nine assignments go through the routing and so
        /// hit the current set or the _Default columns; unless onlyCurrentPriceSet is set, each set
        /// in PositionsPrices is then rewritten too. While a set is current, neither part rewrites
        /// the _Default columns.
        /// </summary>
        public void OverwritePriceCalcStringsWithValues(bool onlyCurrentPriceSet = false)
        {
            WageAvarageFactorString = WageAvarage.ToString();
            PriceWagesFactorString = PriceWages.ToString();
            PriceOtherFactorString = PriceOther.ToString();
            Price1FactorString = Price1.ToString();
            Price2FactorString = Price2.ToString();
            Price3FactorString = Price3.ToString();
            Price4FactorString = Price4.ToString();
            Price5FactorString = Price5.ToString();
            Price6FactorString = Price6.ToString();
            if (!onlyCurrentPriceSet)
            {
                foreach (PriceSet set in this.PositionsPrices)
                {
                    set.WageAvarageFactorString = set.WageAvarage.ToString();
                    set.PriceWagesFactorString = set.PriceWages.ToString();
                    set.PriceOtherFactorString = set.PriceOther.ToString();
                    set.Price1FactorString = set.Price1.ToString();
                    set.Price2FactorString = set.Price2.ToString();
                    set.Price3FactorString = set.Price3.ToString();
                    set.Price4FactorString = set.Price4.ToString();
                    set.Price5FactorString = set.Price5.ToString();
                    set.Price6FactorString = set.Price6.ToString();
                }
            }
        }

        /// <summary>
        /// The reverse of the method above: each factor string is evaluated by RpnCalc.Evaluate and
        /// the result stored in the matching price, routed the same way, then for each set in
        /// PositionsPrices unless onlyCurrentPriceSet is set.
        /// </summary>
        public void RecalculatePricesFromCalcStrings(bool onlyCurrentPriceSet = false)
        {
            try
            {
                // All assignments run in order inside one try, so if an expression throws, the
                // parts before it keep their new values and the rest keep their old ones.
                WageAvarage = RpnCalc.Evaluate(WageAvarageFactorString, null);
                PriceWages = RpnCalc.Evaluate(PriceWagesFactorString, null);
                PriceOther = RpnCalc.Evaluate(PriceOtherFactorString, null);
                Price1 = RpnCalc.Evaluate(Price1FactorString, null);
                Price2 = RpnCalc.Evaluate(Price2FactorString, null);
                Price3 = RpnCalc.Evaluate(Price3FactorString, null);
                Price4 = RpnCalc.Evaluate(Price4FactorString, null);
                Price5 = RpnCalc.Evaluate(Price5FactorString, null);
                Price6 = RpnCalc.Evaluate(Price6FactorString, null);
                if (!onlyCurrentPriceSet)
                {
                    foreach (PriceSet set in this.PositionsPrices)
                    {
                        set.WageAvarage = RpnCalc.Evaluate(set.WageAvarageFactorString, null);
                        set.PriceWages = RpnCalc.Evaluate(set.PriceWagesFactorString, null);
                        set.PriceOther = RpnCalc.Evaluate(set.PriceOtherFactorString, null);
                        set.Price1 = RpnCalc.Evaluate(set.Price1FactorString, null);
                        set.Price2 = RpnCalc.Evaluate(set.Price2FactorString, null);
                        set.Price3 = RpnCalc.Evaluate(set.Price3FactorString, null);
                        set.Price4 = RpnCalc.Evaluate(set.Price4FactorString, null);
                        set.Price5 = RpnCalc.Evaluate(set.Price5FactorString, null);
                        set.Price6 = RpnCalc.Evaluate(set.Price6FactorString, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the position number and not rethrown, so callers
                // get no signal that the recalculation stopped early.
                QuickCalc.Globals.TheInstance.LogException(ex, "error recalculating price in " + this.PositionNumber, true);
            }
        }
        #endregion price


        /// <summary>
        /// For number "0312", name "Wall" and unit "m2" this gives "0312-Wall [m2]"; a missing unit
        /// gives empty brackets.
        /// </summary>
        public override String ToString()
        {
            return this.PositionNumber + "-" + Name + " [" + Unit + "]";
        }


        /// <summary>
        /// After the context reloads this entity, each navigation property is set again by looking
        /// up its key columns in the project's in-memory lists, so the objects match the reloaded
        /// keys; a key with no match leaves the navigation null. Project must be set. With
        /// recursive, each linked object is then refreshed itself. If the context refresh returns
        /// false, nothing is relinked and false is returned.
        /// </summary>
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            if (ctx.RefreshEntityFromDb<Position>(this))
            {
                bool result = true;

                this.AddWageAvarageRow = GetAddition(this.AddWageAvarageRow_AdditionID, this.AddWageAvarageRow_ProjectID);
                this.AddWagesRow = GetAddition(this.AddWagesRow_AdditionID, this.AddWagesRow_ProjectID);
                this.AddOtherRow = GetAddition(this.AddOtherRow_AdditionID, this.AddOtherRow_ProjectID);
                this.Add1Row = GetAddition(this.Add1Row_AdditionID, this.Add1Row_ProjectID);
                this.Add2Row = GetAddition(this.Add2Row_AdditionID, this.Add2Row_ProjectID);
                this.Add3Row = GetAddition(this.Add3Row_AdditionID, this.Add3Row_ProjectID);
                this.Add4Row = GetAddition(this.Add4Row_AdditionID, this.Add4Row_ProjectID);
                this.Add5Row = GetAddition(this.Add5Row_AdditionID, this.Add5Row_ProjectID);
                this.Add6Row = GetAddition(this.Add6Row_AdditionID, this.Add6Row_ProjectID);
                // Each lookup matches both key parts, so a row with the same ID in another project
                // is not taken.
                this.BuildingStepRow = this.Project.BuildingSteps.FirstOrDefault(b => b.BuildingStepID == this.BuildingStepRow_BuildingStepID && b.ProjectID == this.BuildingStepRow_ProjectID);
                this.FlagRow = this.Project.Flags.FirstOrDefault(f => f.FlagID == this.FlagRow_FlagID && f.ProjectID == this.FlagRow_ProjectID);
                this.ClassificationRow = this.Project.PositionClassifications.FirstOrDefault(pc => pc.PositionClassificationID == this.ClassificationRow_PositionClassificationID && pc.ProjectID == this.ClassificationRow_ProjectID);
                this.ProductGroup = this.Project.ProductGroups.FirstOrDefault(pg => pg.ProductGroupID == this.ProductGroup_ProductGroupID && pg.ProjectID == this.ProductGroup_ProjectID);
                this.UnitRow = this.Project.Units.FirstOrDefault(u => u.UnitID == this.UnitRow_UnitID && u.ProjectID == this.UnitRow_ProjectID);

                // The linked objects are refreshed after relinking, so the rows that match the
                // reloaded keys are the ones refreshed; null links are skipped.
                if (recursive)
                {
                    this.AddWageAvarageRow?.RefreshFromDb(ctx);
                    this.AddWagesRow?.RefreshFromDb(ctx);
                    this.AddOtherRow?.RefreshFromDb(ctx);
                    this.Add1Row?.RefreshFromDb(ctx);
                    this.Add2Row?.RefreshFromDb(ctx);
                    this.Add3Row?.RefreshFromDb(ctx);
                    this.Add4Row?.RefreshFromDb(ctx);
                    this.Add5Row?.RefreshFromDb(ctx);
                    this.Add6Row?.RefreshFromDb(ctx);
                    this.BuildingStepRow?.RefreshFromDb(ctx);
                    this.FlagRow?.RefreshFromDb(ctx);
                    this.ClassificationRow?.RefreshFromDb(ctx);
                    this.ProductGroup?.RefreshFromDb(ctx);
                    this.UnitRow?.RefreshFromDb(ctx);
                }
                return result;
            }
            return false;
        }
        /// <summary>
        /// Builds a SQL fragment that points a foreign key pair at this position; with the default
        /// base it reads " PositionRow_ProjectID = '…', PositionRow_PositionID = '…'" with both
        /// Guids in their default hyphenated form. The leading space and the comma let callers
        /// splice it into a longer statement.
        /// </summary>
        public override string GetForeignSQL(string ForeignKeyBase = "PositionRow")
        {

            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_PositionID = '{this.PositionID}'";
        }

        /// <summary>
        /// Matches both the string AdditionID and the project ID and returns the first match or
        /// null; null keys only match an addition whose own keys are null.
        /// </summary>
        Addition GetAddition(String addID, Guid? prjID)
        {
            return this.Project.Additions.FirstOrDefault(a => a.AdditionID == addID && a.ProjectID == prjID);
        }

        /// <summary>
        /// A negative value means no cached count, so UsageCount counts anew on every read.
        /// </summary>
        [NotMapped]
        private int usageCount = -1;
        /// <summary>
        /// Counts the project's element positions whose Position has this PositionID; entries
        /// without a Position are filtered out first so the ID comparison never reads a null
        /// Position.
        /// </summary>
        [NotMapped]
        public int UsageCount
        {
            get
            {
                if (usageCount < 0)
                {
                    return this.Project.ElementPositions.Where(ep => ep.Position != null).Where(ep => ep.Position.PositionID == this.PositionID).Count();
                }
                else
                {
                    return usageCount;
                }
            }
        }
        /// <summary>
        /// Resets the field to the not-cached value and returns a freshly computed count.
        /// </summary>
        public int RecalcUsageCount()
        {
            usageCount = -1;
            return UsageCount;
        }

        /// <summary>
        /// Returns one element per referencing entry, without removing duplicates, so an element
        /// that uses the position twice appears twice.
        /// </summary>
        public List<Element> GetUsedInElementsList()
        {
            return this.Project.ElementPositions.Where(ep => ep.Position != null && ep.Position.PositionID == this.PositionID).Select(ep => ep.Element).ToList();
        }
        /// <summary>
        /// Null means not yet computed; DescriptionCountCache fills it on first read.
        /// </summary>
        [NotMapped]
        private int? descriptionCountCache = null;

        /// <summary>
        /// Recomputes both caches from the current values, so PriceTotalCache and
        /// DescriptionCountCache reflect price and description edits made since they were filled.
        /// </summary>
        public void RefreshCachedValues()
        {
            this.priceTotalCache = this.PriceTotal;
            this.descriptionCountCache = this.DescriptionCount;
        }
    }
}
