/*
 * Models a project element as an Entity Framework entity keyed by ElementID and ProjectID, with a
 * calculated factor, text that can embed the element's own variables, and links to positions,
 * images and lookup rows. RpnCalc evaluates FactorString against the project's variables plus an
 * optional reference element's value. Setting the factor pushes a recalculation to each element
 * referencing this one, and with CurrentData present the result is written by hand-built SQL.
 * Element variables are cached in three dictionaries that RefreshVariableList rebuilds together.
 * Price totals sum position figures times link factors over links neither inactive nor
 * constrained.
 */
using QuickCalc;
using RefactorThis.GraphDiff;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.RegularExpressions;
using System.Net;
using Newtonsoft.Json;
using Telerik.WinControls.Data;
using System.Runtime.InteropServices;
using Z.EntityFramework.Plus;

namespace QCDatabase.Entities
{
    public class Element : QCDbItem
    {
        /// <summary>
        /// Raised at the end of ChangeVariableName, after the factor strings, name and note have
        /// been rewritten in the database and in memory.
        /// </summary>
        public event VarRenamedEvent OnVarRenamed;
        /// <summary>
        /// Raised at the end of ChangeVariableDescription, unless the database update of the
        /// affected links reported no rows.
        /// </summary>
        public event VarDescriptionChangedEvent OnVarDescriptionChanged;

        static readonly Regex ElementNameRegex = new Regex(@"\{(\w+)\}", RegexOptions.Compiled);

        /// <summary>
        /// Parameterless constructor: the element has no project, so ReferencingElements is empty
        /// while Factor is set. Group, category and unit stay null.
        /// </summary>
        public Element()
        {
            ElementID = Guid.NewGuid();
            NameColumn = QuickCalc.Properties.Resources.Title_Element;
            LongTextColumn = "";
            NoteColumn = "";
            Factor = 0;
            FactorString = "0";
            // Int32.MaxValue places a new element after every existing one when sorting by
            // SortIndex.
            SortIndex = Int32.MaxValue;
            IsLocked = false;
            IsOptional = false;
            DocumentationNeedsUpdate = true;
            AddedDate = DateTime.Now;
            ElementPositions = new ObservableListSource<ElementHasPosition>();
            ElementImages = new ObservableListSource<ElementHasImage>();
        }

        /// <summary>
        /// Attaches the element to a project and defaults group, category and unit to the first
        /// entry of each project collection. FirstOrDefault leaves a row null when its collection
        /// is empty.
        /// </summary>
        public Element(Project prj)
        {
            ElementID = Guid.NewGuid();
            // Project is assigned before Factor below, because the Factor setter reads
            // ReferencingElements and that list queries Project.Elements.
            Project = prj;
            NameColumn = QuickCalc.Properties.Resources.Title_Element;
            LongTextColumn = "";
            NoteColumn = "";
            Factor = 0;
            FactorString = "0";
            SortIndex = Int32.MaxValue;
            IsLocked = false;
            IsOptional = false;
            DocumentationNeedsUpdate = true;
            AddedDate = DateTime.Now;
            // The navigation properties are assigned directly here rather than through
            // SetElementGroup, SetCategory and SetUnit.
            GroupRow = prj.ElementGroups.FirstOrDefault();
            CategoryRow = prj.ElementCategories.FirstOrDefault();
            UnitRow = prj.Units.FirstOrDefault();
            ElementPositions = new ObservableListSource<ElementHasPosition>();
            ElementImages = new ObservableListSource<ElementHasImage>();
        }

        // return a shallow copy of this element
        public Element ShallowCopy()
        {
            // MemberwiseClone copies field values only, so the copy keeps the same ElementID and
            // shares the position and image collections, the event subscribers and the cached
            // variable dictionaries with this instance.
            return (Element)this.MemberwiseClone();
        }

        #region DB properties
        /// <summary>
        /// ElementID and ProjectID together form the composite key, so the same ElementID may exist
        /// in different projects.
        /// </summary>
        [Key, Column(Order = 1)]
        public Guid ElementID { get; set; }
        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        public virtual Project Project { get; private set; }
        /// <summary>
        /// Keeps the navigation property and ProjectID in step, since ProjectID has a private
        /// setter. A null project throws when ProjectID is read.
        /// </summary>
        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        [NotMapped]
        public string ElementIDString { get { return this.ElementID.ToString(); } }
        public int SortIndex { get; set; }

        [Column("Name")]
        public string NameColumn { get; set; }
        [NotMapped]
        public string Name
        {
            // Formats the stored name with the element's variables only when it has any. If
            // formatting throws, the raw stored text is shown instead of an error. The cache used
            // here is only as fresh as the last RefreshVariableList call.
            get
            {
                if (VariableList.Count > 0)
                {   
                    try
                    {
                        return NameColumn.FormatWithVariables(VariableDictionary);
                    }
                    catch (System.Exception ex)
                    {
                        return NameColumn;
                    }
                }
                return NameColumn;
            }
        }
        [Column("LongText")]
        public string LongTextColumn { get; set; }
        [NotMapped]
        public string LongText
        {
            // Same rule as Name: formatted with the cached element variables, falling back to the
            // stored text when there are none or when formatting throws.
            get
            {
                if (VariableList.Count > 0)
                {
                    try
                    {
                        return LongTextColumn.FormatWithVariables(VariableDictionary);
                    }
                    catch (System.Exception ex)
                    {
                        return LongTextColumn;
                    }
                }
                return LongTextColumn;
            }
        }
        [Column("Note")]
        public string NoteColumn { get; set; }
        [NotMapped]
        public string Note {
            // Same rule as Name and LongText, applied to the note column.
            get
            {
                if (VariableList.Count > 0)
                {
                    try
                    {
                        return NoteColumn.FormatWithVariables(VariableDictionary);
                    }
                    catch (System.Exception ex)
                    {
                        return NoteColumn;
                    }
                }
                return NoteColumn;
            } }
        /// <summary>
        /// Lets a caller test a candidate text before storing it. On success the formatted text is
        /// returned with true; if formatting throws, the input comes back unchanged with false.
        /// </summary>
        public bool TryTextVarReplacement(string newName, out string name)
        {
            try
            {
                name = newName.FormatWithVariables(VariableDictionary);
                return true;
            }
            catch
            {
                name = newName;
                return false;
            }
        }

        public Guid? UnitRow_ProjectID { get; internal set; }
        public Guid? UnitRow_UnitID { get; internal set; }
        public virtual Unit UnitRow { get; private set; }
        /// <summary>
        /// Sets the unit row and both foreign key parts together. A null unit clears all three.
        /// </summary>
        public void SetUnit(Unit unit)
        {
            UnitRow = unit;
            UnitRow_ProjectID = unit?.ProjectID;
            UnitRow_UnitID = unit?.UnitID;
        }
        [NotMapped]
        public string Unit { get { return UnitRow != null ? UnitRow.UnitString : ""; } }
        [Column("Factor")]
        public double FactorColumn { get; set; }
        [NotMapped]
        public double Factor {
            // When the factor is taken from a reference, the reference's own Factor is returned
            // and the stored column is ignored. A self-reference falls back to the stored column.
            get {
                if (FactorFromReference && ReferenceElementRow != null && ReferenceElementRow != this)
                    return ReferenceElementRow.Factor;
                return FactorColumn;
            }
            // The value always goes to the stored column. Each element that references this one
            // then re-evaluates its factor string, which reads this element's new value through
            // ReferenceFactor.
            set
            {
                FactorColumn = value;
                foreach (Element rE in ReferencingElements)
                    rE.CalculateFactor(true);
            }
        }
        [Column("FactorString")]
        public string FactorStringColumn { get; set; }
        [NotMapped]
        public string FactorString
        {
            // Follows the same reference rule as Factor, so while the reference is active, callers
            // read the reference's formula. The setter still writes only this element's column.
            get
            {
                if (FactorFromReference && ReferenceElementRow != null && ReferenceElementRow != this)
                    return ReferenceElementRow.FactorString;
                return FactorStringColumn;
            }
            set { FactorStringColumn = value; }
        }
        public bool FactorFromReference { get; set; }
        public Guid? ReferenceElementRow_ProjectID { get; internal set; }
        public Guid? ReferenceElementRow_ElementID { get; internal set; }
        [NotifyParentProperty(true)]
        public virtual Element ReferenceElementRow { get; private set; }
        /// <summary>
        /// Allows only one level of reference. The condition groups as (element != null &amp;&amp;
        /// ReferencingElements.Count &gt; 0) || element == this, so an element that others
        /// reference can't take a reference but can still clear one. Returns false without changing
        /// anything when refused.
        /// </summary>
        public bool SetReferenceElement(Element element)
        {
            // can't reference element if this element is referenced by other elements, or if it's self-reference
            if (element != null && ReferencingElements.Count > 0 || element == this)
                return false;

            // remove reference name if reference is removed
            if (element == null)
            {
                // {=RefElementValue} [=Cuurent Reference]
                string regexString = "{" + QuickCalc.Globals.ReferenceElementValueVarName + "} \\[=([^}]*)\\]";
                // On removal, the marker "{ref} [=name]" is replaced by the numeric reference
                // value. This runs before ReferenceElementRow is cleared below, so ReferenceFactor
                // still yields the old reference's factor, and the formula keeps the number it had
                // been using.
                FactorString = Regex.Replace(FactorString, regexString, ReferenceFactor.ToString());
            }
            else
            {
                // {=RefElementValue} [=Cuurent Reference]
                string regexString = "{" + QuickCalc.Globals.ReferenceElementValueVarName + "} \\[=([^}]*)\\]";
                // On assignment, the bracketed text after the reference variable is rewritten to
                // the new reference's current Name. A factor string without the marker is left
                // unchanged.
                FactorString = Regex.Replace(FactorString, regexString, "{" + QuickCalc.Globals.ReferenceElementValueVarName + "} [=" + element.Name + "]");
            }

            ReferenceElementRow = element;
            ReferenceElementRow_ProjectID = element?.ProjectID;
            ReferenceElementRow_ElementID = element?.ElementID;

            // set factor from reference element
            if (element == null)
                FactorFromReference = false;
            // Re-evaluates with the new ReferenceFactor. Through the Factor setter, this also
            // updates any referencing elements.
            CalculateFactor(true);
            return true;
        }
        /// <summary>
        /// updates the reference element name in the factor string;
        /// returns true if something changed
        /// </summary>
        /// <param name="curData">current data, if present, save changes to db table immediately</param>
        /// <returns>returns true if something changed</returns>
        public bool UpdateReferenceNameInCalcString(QCCurrentData curData = null)
        {
            // updates name of reference element in FactorString, id element is not null
            if (ReferenceElementRow == null) return false;
            // The returned value is true whenever a reference exists, even when the regex finds
            // nothing to replace.
            string regexString = "{" + QuickCalc.Globals.ReferenceElementValueVarName + "} \\[=([^}]*)\\]";
            FactorString = Regex.Replace(FactorString, regexString, "{" + QuickCalc.Globals.ReferenceElementValueVarName + "} [=" + ReferenceElementRow.Name + "]");
            if (curData != null)
            {
                // Single quotes in the text are doubled by SqlEscape before being embedded in the
                // literal. The row is matched by both key parts.
                string sql = $"UPDATE Elements SET FactorString='{SqlEscape(FactorString)}' WHERE ProjectID='{ProjectID}' AND ElementID='{ElementID}'";
                curData.ExecuteSQL(sql);
            }
            return true;
        }
        [NotMapped]
        public List<Element> ReferencingElements {
            // Scans every element of the project on each call and returns a new list. Without a
            // project the list is empty.
            get
            {
                if (Project != null)
                    return Project.Elements.Where(e => e.ReferenceElementRow == this).ToList();
                else
                    return new List<Element>();
            }
        }
        [NotMapped]
        public double ReferenceFactor
        {
            // The reference's effective Factor, or 0 when there is no reference. Formulas and
            // SetReferenceElement read this.
            get
            {
                if (ReferenceElementRow != null)
                    return ReferenceElementRow.Factor;
                return 0;
            }
        }
        /// <summary>
        /// Passes the factor string to RpnCalc.PreProcSubstituteVariables with the project
        /// variables, the reference value and an empty format string, and stores the result back.
        /// Blank strings are left as they are.
        /// </summary>
        public void ReplaceVariablesInFactorWithValues()
        {
            if (string.IsNullOrWhiteSpace(FactorString))
                return;
            var tempVars = new Dictionary<string, double>(Project.VariableList);
            // The reference value is added under the lower-cased reference variable name.
            // Dictionary.Add throws if the project variables already hold that key.
            tempVars.Add(QuickCalc.Globals.ReferenceElementValueVarName.ToLower(), ReferenceFactor);
            FactorString = RpnCalc.PreProcSubstituteVariables(FactorString, tempVars, "");
        }
        /// <summary>
        /// Evaluates either the given string or, when that is blank, FactorString. Both blank
        /// returns 0 without touching Factor. With setFactor false it is a dry run that returns the
        /// value only.
        /// </summary>
        public double CalculateFactor(bool setFactor = true, string factorString=null)
        {
            if (string.IsNullOrWhiteSpace(factorString))
                factorString = FactorString;
            if (string.IsNullOrWhiteSpace(factorString))
                return 0;
            // Refreshes the element's variable cache, although the evaluation below uses the
            // project's VariableList plus the reference value.
            RefreshVariableList();
            var tempVars = new Dictionary<string, double>(Project.VariableList);
            tempVars.Add(QuickCalc.Globals.ReferenceElementValueVarName.ToLower(), ReferenceFactor);
            double newFactor = RpnCalc.Evaluate(factorString, tempVars);
            if (setFactor)
            {
                // Goes through the Factor setter, so elements referencing this one are
                // recalculated in turn before the database write below.
                Factor = newFactor;

                // save to db
                if (Project?.CurrentData != null)
                {
                    // ToString uses the current culture, so a decimal comma is turned into a point
                    // for the SQL literal: 1,5 becomes 1.5.
                    string SqlString = $"UPDATE Elements SET Factor={Factor.ToString().Replace(',', '.')}, FactorString='{SqlEscape(FactorString)}' WHERE ProjectID='{ProjectID}' AND ElementID='{ElementID}'";
                    Project?.CurrentData.ExecuteSQL(SqlString, null);
                }
            }
            return newFactor;
        }
        [NotMapped]
        public string FactorStringFormatedHTML {
            // Substitutes variables formatted with "N2" and HTML-encodes the result. It then
            // colours every bracketed comment with the report comment colour and turns line breaks
            // into <br />. Brackets are unaffected by HtmlEncode, so they can still be matched
            // after encoding.
            get
            {
                if (String.IsNullOrWhiteSpace(FactorString))
                    return "";
                var tempVars = new Dictionary<string, double>(Project.VariableList);
                tempVars.Add(QuickCalc.Globals.ReferenceElementValueVarName.ToLower(), ReferenceFactor);
                return WebUtility.HtmlEncode(RpnCalc.PreProcSubstituteVariables(FactorString, tempVars, "N2")).Replace("[", string.Format("<font color=\"{0}\">[", Helpers.ColorToHTML(QuickCalc.Properties.QuickCalcSettings.Default.ReportColorComment))).Replace("]", "]</font>").Replace(Environment.NewLine, "<br />");
            }
        }
        [FieldEdit(AttributeType = FieldEditAttributeType.Bool, IsEditVisible = true)]
        public bool IsOptional { get; set; }
        public bool IsLocked { get; set; }
        public bool DocumentationNeedsUpdate { get; set; }
        public DateTime AddedDate { get; set; }
        public Guid OriginalCatalogueID { get; set; }

        public Guid? CategoryRow_ProjectID { get; internal set; }
        public Guid? CategoryRow_ElementCategoryID { get; internal set; }
        public virtual ElementCategory CategoryRow { get; private set; }
        /// <summary>
        /// Sets the category row and both foreign key parts together. A null category clears all
        /// three.
        /// </summary>
        public void SetCategory(ElementCategory category)
        {
            CategoryRow = category;
            CategoryRow_ProjectID = category?.ProjectID;
            CategoryRow_ElementCategoryID = category?.ElementCategoryID;
        }
        [NotMapped]
        public string Category { get { return CategoryRow == null ? "" : CategoryRow.Description;  } }

        public Guid? GroupRow_ProjectID { get; internal set; }
        public string GroupRow_ElementGroupID { get; internal set; }
        public virtual ElementGroup GroupRow { get; private set; }
        /// <summary>
        /// Sets the group row and both key parts together. Unlike the other lookups, the group key
        /// is a string.
        /// </summary>
        public void SetElementGroup(ElementGroup elementGroup)
        {
            GroupRow = elementGroup;
            GroupRow_ProjectID = elementGroup?.ProjectID;
            GroupRow_ElementGroupID = elementGroup?.ElementGroupID;
        }
        [NotMapped]
        public string GroupID { get { return GroupRow == null ?  "" : GroupRow.ElementGroupID; } } // for backward compal with spreadsheets wchich are stored as txt
        [NotMapped]
        public string GroupName { get { return GroupRow == null ? "" : GroupRow.Description; } }

        public Guid? FlagRow_ProjectID { get; internal set; }
        public Guid? FlagRow_FlagID { get; internal set; }
        public virtual Flag FlagRow { get; private set; }
        /// <summary>
        /// Sets the flag row and both foreign key parts together. A null flag clears all three.
        /// </summary>
        public void SetFlag(Flag flag)
        {
            FlagRow = flag;
            FlagRow_ProjectID = flag?.ProjectID;
            FlagRow_FlagID = flag?.FlagID;
        }
        [NotMapped]
        public string Flag { get { return FlagRow == null ? "" : FlagRow.Name; } }


        public virtual ObservableListSource<ElementHasPosition> ElementPositions
        { get; set; }
        [NotMapped]
        public string ElementPositionNumbers {
            get
            {
                // Joins the upper-cased position numbers, each in double quotes, with commas:
                // positions a1 and b2 give "A1","B2". No links give an empty string.
                return string.Join(",", ElementPositions.Select(ep => "\"" + ep.Position.PositionNumber.ToUpper() + "\"").ToList());
            }
        }
        [NotMapped]
        public string FirstPositionNumber
        {
            get
            {
                // Takes the link with the lowest SortIndex. OrderBy is stable, so on equal indexes
                // the first in list order wins. Without links the result is "".
                if (ElementPositions != null && ElementPositions.Count > 0)
                    return ElementPositions?.OrderBy(p=>p.SortIndex)?.First()?.PositionNumber;
                return "";
            }
        }
        [NotMapped]
        public int ElementPositionsWithConditionsCount
        {
            get
            {
                // Counts the links whose UseConditions flag is set.
                return ElementPositions.Count(ep => ep.UseConditions);
            }
        }
        [NotMapped]
        public int DescriptionCount { get { return ElementDescriptions.Count(); } }
        [NotMapped]
        public List<ItemHasDescription> ElementDescriptions
        {
            get
            {
                // Keeps descriptions whose parent is this element, matching the parent's ID and
                // project and the description's project. Each call returns a new list.
                return (from d in Project.ItemDescriptions where d.ParentType == Entities.DescriptionParent.Element && d.Parent_ItemID == this.ElementID && d.Parent_ProjectID == this.ProjectID && d.Description_ProjectID == this.ProjectID select d).ToList();

            }
        }
        [NotMapped]
        public List<string> DescriptionNames
        {
            get
            {
                // Sorted by the description's MatchText but returns the names.
                return (from d in ElementDescriptions orderby d.Description.MatchText select d.Description.Name).ToList();
            }
        }
        [NotMapped]
        public List<ItemHasDescription> All_Active_NotConstrained_Descriptions
        {
            get
            {
                // ElementDescriptions returns a fresh list, so appending the position descriptions
                // here changes no shared collection.
                var res = ElementDescriptions;
                // Only links that are active and not constrained add their position's
                // descriptions.
                foreach (var ep in ElementPositions.Where(e => e.IsActive && !e.IsConstrained))
                {
                    res.AddRange(ep.Position.PositionDescriptions);
                }
                return res;
            }
        }

        [NotMapped]
        public int ImageCount { get { return ElementImages.Count; } }
        public virtual ObservableListSource<ElementHasImage> ElementImages { get; set; }
        public List<string> ImageNames 
        {
            get
            {
                // A missing collection is replaced by an empty one so the query below can run.
                // Names come out in SortIndex order.
                if (ElementImages == null)
                    ElementImages = new ObservableListSource<ElementHasImage>();
                return (from d in ElementImages orderby d.SortIndex select d.Image.Description).ToList();
            }
        }

        [NotMapped]
        public double PriceTotal {
            get
            {
                try
                {
                    // Each link counts its position price times the link factor: prices 10 and 5
                    // with factors 2 and 1 give 25. Any exception makes the whole sum 0, not a
                    // partial sum.
                    return ElementPositions.Where(ep => !ep.IsInActive && !ep.IsConstrained).Sum(ep => ep.Position.PriceTotal * ep.Factor);
                }
                catch { return 0; }
            }
        }
        [NotMapped]
        public double PriceTotalInclAdd
        {
            get
            {
                try
                {
                    // Same filter and weighting as PriceTotal, using the price including
                    // additions.
                    return ElementPositions.Where(ep => !ep.IsInActive && !ep.IsConstrained).Sum(ep => ep.Position.PriceTotalInclAdd * ep.Factor);
                }
                catch {  return 0; }
            }
        }
        #region Sum Wages
        [NotMapped]
        public double SumWagesTotal
        {
            get
            {
                try
                {
                    // Links without a position are filtered out here before summing the position
                    // wage times the link factor. Any other exception still yields 0.
                    return ElementPositions.Where(ep => ep.Position!=null && !ep.IsInActive && !ep.IsConstrained).Sum(ep => ep.Position.WageAvarage * ep.Factor);
                }
                catch
                {
                    return 0;
                }
            }
        }
        [NotMapped]
        public double SumWagesTotalInclAdd
        {
            get
            {
                try
                {
                    // Same as SumWagesTotal, using the wage including additions.
                    return ElementPositions.Where(ep => ep.Position != null && !ep.IsInActive && !ep.IsConstrained).Sum(ep => ep.Position.WageAvarageInclAdd * ep.Factor);
                }
                catch
                {
                    return 0;
                }
            }
        }
        #endregion
        #region Price Wages
        [NotMapped]
        public double PriceWagesTotal
        {
            get
            {
                try
                {
                    // Same filter and weighting as PriceTotal, using the wage price of each
                    // position.
                    return ElementPositions.Where(ep => !ep.IsInActive && !ep.IsConstrained).Sum(ep => ep.Position.PriceWagesTotal * ep.Factor);
                }
                catch
                {
                    return 0;
                }
            }
        }
        [NotMapped]
        public double PriceWagesInclAddTotal
        {
            get
            {
                try
                {
                    // Same filter and weighting as PriceTotal, using the wage price including
                    // additions.
                    return ElementPositions.Where(ep => !ep.IsInActive && !ep.IsConstrained).Sum(ep => ep.Position.PriceWagesInclAddTotal * ep.Factor);
                }
                catch
                {
                    return 0;
                }
            }
        }
        #endregion
        #region Price Foreign
        [NotMapped]
        public double PriceForeignTotal
        {
            get
            {
                try
                {
                    // Same filter and weighting as PriceTotal, using the foreign price of each
                    // position.
                    return ElementPositions.Where(ep => !ep.IsInActive && !ep.IsConstrained).Sum(ep => ep.Position.PriceForeignTotal * ep.Factor);
                }
                catch
                {
                    return 0;
                }
            }
        }
        [NotMapped]
        public double PriceForeignInclAddTotal
        {
            get
            {
                try
                {
                    // Same filter and weighting as PriceTotal, using the foreign price including
                    // additions.
                    return ElementPositions.Where(ep => !ep.IsInActive && !ep.IsConstrained).Sum(ep => ep.Position.PriceForeignInclAddTotal * ep.Factor);
                }
                catch
                {
                    return 0;
                }
            }
        }
        #endregion
        #region Price Other
        [NotMapped]
        public double PriceOtherTotal
        {
            get
            {
                try
                {
                    // Same filter and weighting as PriceTotal, using the other price of each
                    // position.
                    return ElementPositions.Where(ep => !ep.IsInActive && !ep.IsConstrained).Sum(ep => ep.Position.PriceOtherTotal * ep.Factor);
                }
                catch
                {
                    return 0;
                }
            }
        }
        [NotMapped]
        public double PriceOtherInclAddTotal
        {
            get
            {
                try
                {
                    // Same filter and weighting as PriceTotal, using the other price including
                    // additions.
                    return ElementPositions.Where(ep => !ep.IsInActive && !ep.IsConstrained).Sum(ep => ep.Position.PriceOtherInclAddTotal * ep.Factor);
                }
                catch
                {
                    return 0;
                }
            }
        }
        #endregion
        #endregion
        public override string ToString()
        {
            // Displays the formatted Name, so any variable placeholders appear with their values.
            return Name;
        }

        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            // Delegates to the context; the recursive flag isn't used.
            return ctx.RefreshEntityFromDb(this);
        }

        public override string GetForeignSQL(string ForeignKeyBase="ElementRow")
        {
            // Builds a SET fragment for another table's foreign key to this element. The default
            // base gives " ElementRow_ProjectID = '…', ElementRow_ElementID = '…'".
            return String.Format(" {0}_ProjectID = '{1}', {0}_ElementID = '{2}'", ForeignKeyBase, ProjectID, ElementID);
        }

        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the text fits inside a SQL string literal: O'Neil
            // becomes O''Neil. Null stays null.
            return value?.Replace("'", "''");
        }

        #region variables
        [NotMapped]
        public Dictionary<string, double> VariableList
        {
            // Maps the lower-cased variable name to its value, built on first use. It stays
            // unchanged until RefreshVariableList runs again.
            get
            {
                if (_VariableList == null)
                    RefreshVariableList();
                return _VariableList;
            }
        }
        [NotMapped]
        public int VariableCount { get { return Project.Variables.Count(v => v.ParentType == Entities.VariableType.Element && v.ParentID == this.ElementID); } }
        public Dictionary<Guid, double> VariableListByID
        {
            // Same cached set as VariableList, keyed by VariableID.
            get
            {
                if (_VariableListByID == null)
                    RefreshVariableList();
                return _VariableListByID;
            }
        }
        public Dictionary<string, Variable> VariableDictionary
        {
            // Same cached set, keyed by lower-cased name and holding the Variable objects. Name,
            // LongText and Note format with it.
            get
            {
                if (_VariableDictionary == null)
                    RefreshVariableList();
                return _VariableDictionary;
            }
        }
        public List<Variable> GetVariables()
        {
            // Returns a new list of the project variables whose parent is this element. Unlike the
            // cached dictionaries, it is never stale.
            return Project.Variables.Where(v => v.ParentType == Entities.VariableType.Element && v.ParentID == this.ElementID).ToList();
        }
        public void RefreshVariableList()
        {
            // All three caches are rebuilt together from the same filter so they stay consistent.
            // ToDictionary throws if two of the element's variables differ only in letter case,
            // which is why the names are lower-cased first.
            _VariableList = Project.Variables.Where(v => v.ParentType == Entities.VariableType.Element && v.ParentID == this.ElementID).ToDictionary(p => p.VariableName.ToLower(), p => p.Value);
            _VariableListByID = Project.Variables.Where(v => v.ParentType == Entities.VariableType.Element && v.ParentID == this.ElementID).ToDictionary(p => p.VariableID, p => p.Value);
            _VariableDictionary = Project.Variables.Where(v => v.ParentType == Entities.VariableType.Element && v.ParentID == this.ElementID).ToDictionary(p => p.VariableName.ToLower(), p => p);
        }

        private Dictionary<string, double> _VariableList;
        private Dictionary<Guid, double> _VariableListByID;
        private Dictionary<string, Variable> _VariableDictionary;
        /// <summary>
        /// Finds links whose factor string contains "{name}", a case-sensitive match. With
        /// includeConditions, links whose conditions contain the variable ID are added too. A link
        /// matching both appears twice.
        /// </summary>
        public List<ElementHasPosition> VariableInUse(Variable var, bool includeConditions=true)
        {
            if (var == null)
                return new List<ElementHasPosition>();
            var res = ElementPositions.Where(e => e.FactorString.Contains("{" + var.VariableName + "}")).ToList();
            if (includeConditions)
                res.AddRange(ElementPositions.Where(e => e.Conditions != null && e.Conditions.Contains(var.VariableID.ToString())).ToList());
            return res;
        }
        /// <summary>
        /// Name-only form, used during a rename when the variable already carries its new name.
        /// Conditions aren't searched.
        /// </summary>
        public List<ElementHasPosition> VariableInUse(string varName)
        {
            return ElementPositions.Where(e => e.FactorString.Contains("{" + varName + "}")).ToList();
        }
        public bool VariableUsedInText(Variable var)
        {
            // Checks the "{name:" formatted form and the plain "{name}" form in the name, long
            // text and note.
            return (NameColumn.Contains("{" + var.VariableName + ":")) ||
                    (LongTextColumn.Contains("{" + var.VariableName + ":")) ||
                    (NoteColumn != null && NoteColumn.Contains("{" + var.VariableName + ":")) ||
                    (NoteColumn != null && NoteColumn.Contains("{" + var.VariableName + "}")) ||
                    (NameColumn.Contains("{" + var.VariableName + "}")) ||
                    (LongTextColumn.Contains("{" + var.VariableName + "}"));
        }
        /// <summary>
        /// True if the variable appears in the name, long text or note, or in any link's factor
        /// string or conditions.
        /// </summary>
        public bool VariableUsedAnywhere(Variable var)
        {
            return VariableUsedInText(var) || VariableInUse(var).Count > 0;
        }
        /// <summary>
        /// Rewrites the bracketed comment "[=old]" to "[=new]" in the affected links: "{h}
        /// [=Height]" becomes "{h} [=Wall height]".
        /// </summary>
        public void ChangeVariableDescription(Variable var, string oldDescription)
        {
            // in factor strings of all elements and positions
            var usedIn = VariableInUse(var);
            if (usedIn.Count > 0)
            {
                string sql = $"UPDATE ElementHasPositions SET FactorString = REPLACE(FactorString, '{SqlEscape(string.Format("[={0}]", oldDescription))}', '{SqlEscape(string.Format("[={0}]", var.Description))}') WHERE ElementHasPositionID IN ({string.Join(",", usedIn.Select(e => "'"+e.ElementHasPositionID.ToString()+"'").ToList())}) AND ProjectID='{ProjectID}'";
                // If the database update reports no rows, the method returns before the in-memory
                // strings are changed and before the event is raised. With no affected links, the
                // update is skipped and the event still fires.
                if (Project.CurrentData.ExecuteSQL(sql) <= 0)
                    return;
            }
            foreach (var e in usedIn)
            {
                e.FactorString = e.FactorString.Replace(string.Format("[={0}]", oldDescription), string.Format("[={0}]", var.Description));
            }
            OnVarDescriptionChanged?.Invoke(this, new VarEventArgs(var, "", oldDescription));
        }
        /// <summary>
        /// Renames the variable's placeholders in the link factor strings, then in the element's
        /// name and note. Each change is written to the database first and then applied to the
        /// in-memory copy.
        /// </summary>
        public void ChangeVariableName(Variable var, string oldName)
        {
            // in factor strings of all elements and positions
            var usedIn = VariableInUse(oldName);
            if (usedIn.Count > 0)
            {
                string sql = $"UPDATE ElementHasPositions SET FactorString = REPLACE(FactorString, '{SqlEscape(string.Format("{{{0}}}", oldName))}', '{SqlEscape(string.Format("{{{0}}}", var.VariableName))}') WHERE ElementHasPositionID IN ({string.Join(",", usedIn.Select(e => "'" + e.ElementHasPositionID.ToString() + "'").ToList())}) AND ProjectID='{ProjectID}'";
                // In-memory link strings are changed only when the database reports updated rows,
                // so the two stay in step.
                if (Project.CurrentData.ExecuteSQL(sql) > 0)
                {
                    foreach (var e in usedIn)
                    {
                        e.FactorString = e.FactorString.Replace(string.Format("{{{0}}}", oldName), string.Format("{{{0}}}", var.VariableName));
                    }
                }
            }

            // in element name, same as above, but name is backup for replacement
            string SqlString = $"UPDATE Elements SET Name = REPLACE(Name, '{SqlEscape(string.Format("{{{0}:", oldName))}', '{SqlEscape(string.Format("{{{0}:", var.VariableName))}') WHERE ElementID = '{ElementID}' AND ProjectID='{ProjectID}'";
            // The "{old:" form, a placeholder followed by a format part, is replaced before the
            // plain "{old}" form, so renaming w to width turns "{w:…" into "{width:…".
            Project.CurrentData.ExecuteSQL(SqlString);
            NameColumn = NameColumn.Replace(string.Format("{{{0}:", oldName), string.Format("{{{0}:", var.VariableName));
            SqlString = $"UPDATE Elements SET Name = REPLACE(Name, '{SqlEscape(string.Format("{{{0}}}", oldName))}', '{SqlEscape(string.Format("{{{0}}}", var.VariableName))}') WHERE ElementID = '{ElementID}' AND ProjectID='{ProjectID}'";
            Project.CurrentData.ExecuteSQL(SqlString);
            NameColumn = NameColumn.Replace(string.Format("{{{0}}}", oldName), string.Format("{{{0}}}", var.VariableName));

            // In element notes
            SqlString = $"UPDATE Elements SET Note = REPLACE(Note, '{SqlEscape(string.Format("{{{0}:", oldName))}', '{SqlEscape(string.Format("{{{0}:", var.VariableName))}') WHERE ElementID = '{ElementID}' AND ProjectID='{ProjectID}'";
            Project.CurrentData.ExecuteSQL(SqlString);
            NoteColumn = NoteColumn.Replace(string.Format("{{{0}:", oldName), string.Format("{{{0}:", var.VariableName));
            SqlString = $"UPDATE Elements SET Note = REPLACE(Note, '{SqlEscape(string.Format("{{{0}}}", oldName))}', '{SqlEscape(string.Format("{{{0}}}", var.VariableName))}') WHERE ElementID = '{ElementID}' AND ProjectID='{ProjectID}'";
            Project.CurrentData.ExecuteSQL(SqlString);
            NoteColumn = NoteColumn.Replace(string.Format("{{{0}}}", oldName), string.Format("{{{0}}}", var.VariableName));
            OnVarRenamed?.Invoke(this, new VarEventArgs(var, oldName, ""));
        }
        public void UpdatePositionFactorsFromFactorString(QCCurrentData curData)
        {
            // Evaluates each link factor string against the element's own variables, not the
            // project's. The result is stored on the link and written with one statement per link,
            // with a decimal comma turned into a point. curData must not be null.
            RefreshVariableList();
            foreach (var ep in ElementPositions)
            {
                ep.Factor = RpnCalc.Evaluate(ep.FactorString, VariableList);
                string SqlString = $"UPDATE ElementHasPositions SET Factor={ep.Factor.ToString().Replace(",", ".")} WHERE ProjectID='{ep.ProjectID}' AND ElementHasPositionID='{ep.ElementHasPositionID}'";
                curData.ExecuteSQL(SqlString);
            }
        }
        /// <summary>
        /// Updates an existing variable of this element with the same name, ignoring case, or
        /// creates one attached to the project and to this element. All fields are copied from the
        /// template. Only new variables are added to Project.Variables. The cache is rebuilds at
        /// the end so the new values show at once.
        /// </summary>
        public Variable AddVariable(Variable templateVar)
        {
            bool isNew = false;
            // The name match ignores case, like the lower-case variable cache keys.
            Variable var = GetVariables().FirstOrDefault(v => v.VariableName.ToLower() == templateVar.VariableName.ToLower());
            if (var == null)
            {
                isNew = true;
                var = new Variable { VariableName = templateVar.VariableName };
                var.SetProject(Project);
                var.SetParentItem(this);
            }
            var.Description = templateVar.Description;
            var.Category = templateVar.Category;
            var.Description = templateVar.Description;
            var.IsBooleanVariable = templateVar.IsBooleanVariable;
            var.Value = templateVar.Value;
            var.ValueString = templateVar.ValueString;
            var.ValueBoolean = templateVar.ValueBoolean;
            var.SetUnit(templateVar.UnitRow);
            if (isNew)
            {
                Project.Variables.Add(var);
            }
            RefreshVariableList();

            return var;
        }
        /// <summary>
        /// Deletes each variable of this element that is used nowhere, both from the project and
        /// from the database when CurrentData exists. The caches are then rebuilt so they no longer
        /// list the removed variables.
        /// </summary>
        public void RemoveUnusedVariables()
        {
            // Reads the cached dictionary, building it first if needed.
            // Removal from the project does not change this dictionary, so the loop can go on.
            foreach (var v in VariableDictionary.Values)
            {
                if (VariableUsedAnywhere(v)) continue;
                Project.Variables.Remove(v);
                Project.CurrentData?.RemoveEntityFromDb(v);
            }
            RefreshVariableList();
        }
        #endregion
    }
}
