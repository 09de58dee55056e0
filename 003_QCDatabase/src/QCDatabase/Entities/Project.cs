/*
 * Project is the root entity of a calculation. It owns every child list (elements, positions,
 * variables, attributes, descriptions and the rest) and reports price totals by summing its
 * element-position links. Default attributes, variables, categories and position classifications
 * are merged in from a Defaults.xml file: one node per kind is picked by name and language, and
 * its children are upserted. Project variables are mirrored into a lower-cased name-to-value
 * dictionary, which is rebuilt whenever the Variables collection changes or a value is set through
 * the helpers here. Renaming a variable or changing its description rewrites the factor strings of
 * the affected elements, first in the database through CurrentData and then in memory.
 */
using Newtonsoft.Json;
using QuickCalc;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Z.EntityFramework.Plus;

namespace QCDatabase.Entities
{
    /// <summary>
    /// Root entity that owns all of a project's child collections, with customer and licence data
    /// read through to the global activation object. Child items are linked back through their own
    /// SetProject calls rather than through any code in this class.
    /// </summary>
    public class Project : QCDbItem
    {
        /// <summary>
        /// Builds a fresh, unsaved project with a new key, empty child lists and default settings.
        /// Discount starts at 0, so each discounted sum equals its plain counterpart until Discount
        /// is changed.
        /// </summary>
        public Project()
        {
            // Generate ID for new Project
            ProjectID = Guid.NewGuid();
            // Stamps the project with the schema version the running program uses.
            DBVersion = Globals.DBVersion;

            // Initialize new sub-lists
            Elements = new ObservableListSource<Element>();
            Positions = new ObservableListSource<Position>();
            PositionImages = new ObservableListSource<PositionHasImage>();
            Units = new ObservableListSource<Unit>();
            BuildingSteps = new ObservableListSource<BuildingStep>();
            PositionClassifications = new ObservableListSource<PositionClassification>();
            ElementPositions = new ObservableListSource<ElementHasPosition>();
            ElementCategories = new ObservableListSource<ElementCategory>();
            ElementGroups = new ObservableListSource<ElementGroup>();
            ElementImages = new ObservableListSource<ElementHasImage>();
            LBGroups = new ObservableListSource<LBGroup>();
            Additions = new ObservableListSource<Addition>();
            Variables = new ObservableListSource<Variable>();
            // Subscribing here means every Add or Remove on this list rebuilds the VariableList
            // cache. Setting a Value on a variable that is already in the list does not fire this
            // event, so such changes must be followed by RefreshVariableList.
            Variables.CollectionChanged += Variables_CollectionChanged;
            TextVariables = new ObservableListSource<TextVariable>();
            Descriptions = new ObservableListSource<Description>();
            ItemDescriptions = new ObservableListSource<ItemHasDescription>();
            DescriptionImages = new ObservableListSource<DescriptionHasImage>();
            Images = new ObservableListSource<Image>();
            Notes = new ObservableListSource<Note>();
            NoteImages = new ObservableListSource<NoteHasImage>();
            CheckListItems = new ObservableListSource<CheckListItem>();
            ProjectAttributes = new ObservableListSource<ProjectAttribute>();
            ProjectImages = new ObservableListSource<ProjectHasImage>();
            ProjectConstraints = new ObservableListSource<ProjectConstraint>();
            PriceSets = new ObservableListSource<PriceSet>();
            PriceGroups = new ObservableListSource<PriceGroup>();
            ProductGroups = new ObservableListSource<ProductGroup>();
            PrintParameters = new ObservableListSource<PrintParameter>();
            Flags = new ObservableListSource<Flag>();

            // Initialize default properties
            Name = "";
            Description = "";
            LongName = "";
            Note = "";
            VAT = 20.0;
            BML = 42.0;
            Discount = 0.0;
            ConstraintsActive = false;
            // Both timestamps take the local clock at construction time.
            PriceBase = DateTime.Now;
            CurrencyUnit = "EUR";
            CurrencyUnitShort = "€";
            LastEdit = DateTime.Now;

            // Initialize Bitmap Cache
            BitmapCache = new Dictionary<string, Bitmap>();
            UseProductGroups = false;
        }

        #region Properties

        /// <summary>
        /// Primary key by Entity Framework's "class name + ID" convention. It is assigned
        /// client-side in the constructor, so it is known before the first save.
        /// </summary>
        public Guid ProjectID { get; set; }

        public int DBVersion { get; set; }

        public ProjectTypes ProjectType { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string LongName { get; set; }
        public string Note { get; set; }
        public double VAT { get; set; }
        public double BML { get; set; }
        public double Discount { get; set; }
        public bool UseDiscount { get; set; }
        public DateTime PriceBase { get; set; }
        public string CurrencyUnit { get; set; }
        public string CurrencyUnitShort { get; set; }
        public bool ConstraintsActive { get; set; }
        public DateTime LastEdit { get; set; }

        public bool UseProductGroups { get; set; }

        //abgezogen: positionen die konstrainted oder nicht aktiv sind
        [NotMapped]
        public double ProjectSumInclAdd
        {
            // Sums PriceTotalInclAdd × link Factor × element Factor over every link that is not
            // inactive and whose element is not optional. Constrained links are excluded only
            // while ConstraintsActive is true. Example: link A with price 100, factor 2 and
            // element factor 1.5 gives 300; link B with price 50 on an optional element is
            // skipped, so the result is 300. The sum is recomputed on every read, with no caching.
            get
            {
                if (ConstraintsActive)
                    return ElementPositions.Where(pos => !pos.IsConstrained && !pos.IsInActive && !pos.Element.IsOptional).Sum(pos => pos.Position.PriceTotalInclAdd * pos.Factor * pos.Element.Factor);
                else
                    return ElementPositions.Where(pos => !pos.Element.IsOptional && !pos.IsInActive).Sum(pos => pos.Position.PriceTotalInclAdd * pos.Factor * pos.Element.Factor);
            }
        }

        [NotMapped]
        public double ProjectSum
        {
            // Same filter and weighting as ProjectSumInclAdd, but it uses PriceTotal, the position
            // price without additions.
            get
            {
                if (ConstraintsActive)
                    return ElementPositions.Where(pos => !pos.IsConstrained && !pos.IsInActive && !pos.Element.IsOptional).Sum(pos => pos.Position.PriceTotal * pos.Factor * pos.Element.Factor);
                else
                    return ElementPositions.Where(pos => !pos.Element.IsOptional && !pos.IsInActive).Sum(pos => pos.Position.PriceTotal * pos.Factor * pos.Element.Factor);
            }
        }

        [NotMapped]
        public double ProjectSumInclAddWithDiscount
        {
            // Applies Discount as a percentage multiplier (1 + Discount/100) to the
            // ProjectSumInclAdd figure. Example: a sum of 300 with Discount = -10 gives 300 × 0.9
            // = 270. A positive Discount raises the total.
            get
            {
                if (ConstraintsActive)
                    return ElementPositions.Where(pos => !pos.IsConstrained && !pos.IsInActive && !pos.Element.IsOptional).Sum(pos => pos.Position.PriceTotalInclAdd * pos.Factor * pos.Element.Factor) * (1.0 + Discount / 100.0);
                else
                    return ElementPositions.Where(pos => !pos.Element.IsOptional && !pos.IsInActive).Sum(pos => pos.Position.PriceTotalInclAdd * pos.Factor * pos.Element.Factor) * (1.0 + Discount / 100.0);
            }
        }

        [NotMapped]
        public double ProjectSumWithDiscount
        {
            // The undiscounted ProjectSum figure scaled by (1 + Discount/100). With Discount 0 it
            // equals ProjectSum.
            get
            {
                if (ConstraintsActive)
                    return ElementPositions.Where(pos => !pos.IsConstrained && !pos.IsInActive && !pos.Element.IsOptional).Sum(pos => pos.Position.PriceTotal * pos.Factor * pos.Element.Factor) * (1.0 + Discount / 100.0);
                else
                    return ElementPositions.Where(pos => !pos.Element.IsOptional && !pos.IsInActive).Sum(pos => pos.Position.PriceTotal * pos.Factor * pos.Element.Factor) * (1.0 + Discount / 100.0);
            }
        }

        [NotMapped]
        public Dictionary<string, Bitmap> BitmapCache { get; set; }

        [NotMapped]
        public int CountOptionalElements
        {
            get
            {
                // Counts optional elements directly in Elements, whether or not they have any
                // positions.
                return Elements.Count(e => e.IsOptional);
            }
        }

        [NotMapped]
        public double NFL
        {
            // Reads the cached project variable named "nfl" and returns 0 when it is absent. Cache
            // keys are lower-cased, so a variable named "NFL" or "Nfl" also matches. The next
            // three properties follow the same pattern for "ubr", "bgfl" and "whg".
            get
            {
                if (VariableList.ContainsKey("nfl"))
                    return VariableList["nfl"];
                else
                    return 0;
            }
        }

        public double UBR
        {
            get
            {
                if (VariableList.ContainsKey("ubr"))
                    return VariableList["ubr"];
                else
                    return 0;
            }
        }

        public double BGFL
        {
            get
            {
                if (VariableList.ContainsKey("bgfl"))
                    return VariableList["bgfl"];
                else
                    return 0;
            }
        }

        public double WHG
        {
            get
            {
                if (VariableList.ContainsKey("whg"))
                    return VariableList["whg"];
                else
                    return 0;
            }
        }

        // General custom informations
        public string SerialNumber
        {
            get
            {
                // Read live from the global activation object on every access and never stored
                // with the project.
                return Globals.TheInstance.Activation.SerialNumber;
            }
        }
        #endregion

        #region Lists

        /// <summary>
        /// The lists are virtual so that Entity Framework can substitute proxies for lazy loading.
        /// The constructor's empty lists only serve projects built in code.
        /// </summary>
        public virtual ObservableListSource<Element> Elements { get; set; }
        public virtual ObservableListSource<ElementHasPosition> ElementPositions { get; set; }
        public virtual ObservableListSource<ElementHasImage> ElementImages { get; set; }
        public virtual ObservableListSource<Position> Positions { get; set; }
        public virtual ObservableListSource<PositionHasImage> PositionImages { get; set; }
        public virtual ObservableListSource<ItemHasDescription> ItemDescriptions { get; set; }
        public virtual ObservableListSource<Unit> Units { get; set; }
        public virtual ObservableListSource<BuildingStep> BuildingSteps { get; set; }
        public virtual ObservableListSource<PositionClassification> PositionClassifications { get; set; }
        public virtual ObservableListSource<ElementCategory> ElementCategories { get; set; }
        public virtual ObservableListSource<ElementGroup> ElementGroups { get; set; }
        public virtual ObservableListSource<LBGroup> LBGroups { get; set; }
        public virtual ObservableListSource<Addition> Additions { get; set; }
        public virtual ObservableListSource<Variable> Variables { get; set; }
        public virtual ObservableListSource<TextVariable> TextVariables { get; set; }
        public virtual ObservableListSource<Description> Descriptions { get; set; }
        public virtual ObservableListSource<Image> Images { get; set; }
        public virtual ObservableListSource<DescriptionHasImage> DescriptionImages { get; set; }
        public virtual ObservableListSource<Note> Notes { get; set; }
        public virtual ObservableListSource<NoteHasImage> NoteImages { get; set; }
        public virtual ObservableListSource<CheckListItem> CheckListItems { get; set; }
        public virtual ObservableListSource<ProjectAttribute> ProjectAttributes { get; set; }
        public virtual ObservableListSource<ProjectHasImage> ProjectImages { get; set; }
        public virtual ObservableListSource<ProjectConstraint> ProjectConstraints { get; set; }
        public virtual ObservableListSource<PrintParameter> PrintParameters { get; set; }
        public virtual ObservableListSource<Flag> Flags { get; set; }

        public virtual ObservableListSource<PriceGroup> PriceGroups { get; set; }
        public virtual ObservableListSource<PriceSet> PriceSets { get; set; }

        // Product Groups
        public virtual ObservableListSource<ProductGroup> ProductGroups { get; set; }

        #endregion Lists

        #region Activation Info

        [NotMapped]
        public string CustomerInfoLine1
        {
            get
            {
                // Each of these customer properties passes through to
                // Globals.TheInstance.Activation, so every project shows the same values, and
                // changing them only affects that global object.
                return Globals.TheInstance.Activation.CustomerInfoLine1;
            }
        }

        [NotMapped]
        public string CustomerInfoLine2
        {
            get
            {
                return Globals.TheInstance.Activation.CustomerInfoLine2;
            }
        }

        [NotMapped]
        public string CustomerInfoLine3
        {
            get
            {
                return Globals.TheInstance.Activation.CustomerInfoLine3;
            }
        }

        [NotMapped]
        public string CustomerInfoLine4
        {
            get
            {
                return Globals.TheInstance.Activation.CustomerInfoLine4;
            }
        }

        [NotMapped]
        public string CustomerName
        {
            get
            {
                return Globals.TheInstance.Activation.CustomerName;
            }
        }

        [NotMapped]
        public string CustomerEmail
        {
            get
            {
                return Globals.TheInstance.Activation.CustomerEmail;
            }
        }

        [NotMapped]
        public Bitmap CustomerLogo
        {
            get
            {
                return Globals.TheInstance.Activation.CustomerLogo;
            }
        }

        #endregion Activation Info

        public override string ToString()
        {
            // Produces text such as "ProjectType - Name (3 Elements, 5 Positions)", with the
            // enum's name first. It reads Elements and Positions, which may trigger lazy loading
            // on a proxy.
            return ProjectType + " - " + Name + " (" + Elements.Count + " Elements, " + Positions.Count + " Positions)";
        }

        #region Related Methods
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            // Hands the reload to the context. The recursive flag is not used here.
            return ctx.RefreshEntityFromDb(this);
        }

        public override string GetForeignSQL(string ForeignKeyBase = "ProjectRow")
        {
            // Returns a SQL condition fragment with a leading space, for example "
            // ProjectRow_ProjectID = '<guid>'". The column name is ForeignKeyBase followed by
            // "_ProjectID".
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}'";
        }

        #endregion

        #region Project Attributes

        // Add a project attribute
        public ProjectAttribute AddAttribute(string attrName, string attrValue, ProjectAttributeType attrType, string attrSelValues = null)
        {
            // Upsert keyed on the exact, case-sensitive attribute name. An existing attribute gets
            // its value and type overwritten, while SelectionValues is replaced only when a
            // non-null list is passed. A new attribute is filled in completely before it is added
            // to ProjectAttributes, so list listeners see a finished item.
            bool isNewAttr = false;
            ProjectAttribute attribute = ProjectAttributes.FirstOrDefault(a => a.Name == attrName);
            if (attribute == null)
            {
                attribute = new ProjectAttribute();
                attribute.Name = attrName;
                attribute.SetProject(this);
                isNewAttr = true;
            }

            attribute.Value = attrValue;
            attribute.AttributeType = attrType;
            if (attrSelValues != null)
                attribute.SelectionValues = attrSelValues;

            if (isNewAttr)
                ProjectAttributes.Add(attribute);

            return attribute;
        }

        // Add a project string attribute
        public ProjectAttribute AddAttribute(string attrName, string attrValue)
        {
            return AddAttribute(attrName, attrValue, ProjectAttributeType.String, null);
        }

        // Add a project bool attribute
        public ProjectAttribute AddAttribute(string attrName, bool attrValue)
        {
            // bool.ToString gives "True" or "False", which GetAttributeBooleanValue reads back
            // with Boolean.Parse.
            return AddAttribute(attrName, attrValue.ToString(), ProjectAttributeType.Boolean, null);
        }

        // Add a project integer attribute
        public ProjectAttribute AddAttribute(string attrName, int attrValue)
        {
            return AddAttribute(attrName, attrValue.ToString(), ProjectAttributeType.Integer, null);
        }

        // Add a project double attribute
        public ProjectAttribute AddAttribute(string attrName, double attrValue)
        {
            // Double.ToString and the later Double.Parse both use the current culture, so a value
            // written under one culture is read back as intended only under a culture with the
            // same decimal separator.
            return AddAttribute(attrName, attrValue.ToString(), ProjectAttributeType.Double, null);
        }

        // Add a project DateTime attribute
        public ProjectAttribute AddAttribute(string attrName, DateTime attrValue)
        {
            // Stored with the current culture's default date format; GetAttributeDateTimeValue
            // reads it back with DateTime.TryParse.
            return AddAttribute(attrName, attrValue.ToString(), ProjectAttributeType.DateTime, null);
        }

        // Get a string attribute value identified by the attribute name
        public string GetAttributeStringValue(string attrName)
        {
            ProjectAttribute attribute = ProjectAttributes.FirstOrDefault(a => a.Name == attrName);
            // Returns null both when the name is unknown and when the attribute exists with a
            // different type.
            if (attribute == null || attribute.AttributeType != ProjectAttributeType.String)
                return null;
            else
                return attribute.Value;
        }

        // Get a bool attribute value identified by the attribute name
        public bool GetAttributeBooleanValue(string attrName)
        {
            ProjectAttribute attribute = ProjectAttributes.FirstOrDefault(a => a.Name == attrName);
            // Returns false for an unknown name or a different type. Boolean.Parse throws a
            // FormatException if the stored text is not "true" or "false" in any letter case.
            if (attribute == null || attribute.AttributeType != ProjectAttributeType.Boolean)
                return false;
            else
                return Boolean.Parse(attribute.Value);
        }

        // Get an Int attribute value identified by the attribute name
        public int GetAttributeIntValue(string attrName)
        {
            ProjectAttribute attribute = ProjectAttributes.FirstOrDefault(a => a.Name == attrName);
            // Returns 0 for an unknown name or a different type. Int32.Parse throws on text that
            // is not an integer, for example "3.5".
            if (attribute == null || attribute.AttributeType != ProjectAttributeType.Integer)
                return 0;
            else
                return Int32.Parse(attribute.Value);
        }

        // Get a double attribute value identified by the attribute name
        public double GetAttributeDoubleValue(string attrName)
        {
            ProjectAttribute attribute = ProjectAttributes.FirstOrDefault(a => a.Name == attrName);
            // Returns 0.0 for an unknown name or a different type, and parses with the current
            // culture.
            if (attribute == null || attribute.AttributeType != ProjectAttributeType.Double)
                return 0.0;
            else
                return Double.Parse(attribute.Value);
        }

        // Get a DateTime attribute value identified by the attribute name
        public DateTime GetAttributeDateTimeValue(string attrName)
        {
            ProjectAttribute attribute = ProjectAttributes.FirstOrDefault(a => a.Name == attrName);
            // The current time is the fallback only when the attribute is missing. The type is not
            // checked, and if the text fails to parse, TryParse sets result to DateTime.MinValue.
            DateTime result = DateTime.Now;
            if (attribute != null)
                DateTime.TryParse(attribute.Value, out result);
            return result;
        }

        // Get a selection attribute value identified by the attribute name
        public string GetAttributeSelectionValue(string attrName)
        {
            ProjectAttribute attribute = ProjectAttributes.FirstOrDefault(a => a.Name == attrName);
            if (attribute == null || attribute.AttributeType != ProjectAttributeType.Selection)
                return null;
            else
                return attribute.Value;
        }

        // Get the selectable values of a selection attribute
        public List<string> GetAttributeSelectionValues(string attrName)
        {
            ProjectAttribute attribute = ProjectAttributes.FirstOrDefault(a => a.Name == attrName);
            // Selection choices are stored as one pipe-separated string, so "Low|Mid|High" becomes
            // ["Low", "Mid", "High"]. Null means the attribute is missing, is not a selection, or
            // has no choices.
            if (attribute == null || attribute.AttributeType != ProjectAttributeType.Selection || attribute.SelectionValues == null)
                return null;
            else
                return attribute.SelectionValues.Split('|').ToList();
        }

        // Gets default attribute values from xml file
        public int InitializeDefaultAttributes(string language = "", string name = "QuickCalc", string fileName = "")
        {
            // An empty language falls back to the UI culture name (for example "de-AT"), and an
            // empty file name falls back to Defaults.xml in the common app-data directory. Returns
            // how many child nodes carried a Name attribute, including ones that already existed,
            // or 0 when the file is missing.
            if (String.IsNullOrWhiteSpace(language))
                language = Thread.CurrentThread.CurrentUICulture.Name;
            if (String.IsNullOrWhiteSpace(fileName))
                fileName = Globals.TheInstance.CommonAppDataDirectory + "\\Defaults.xml";

            // Load XML File with groups and default values
            int defaultCount = 0;
            if (!File.Exists(fileName))
                return defaultCount;

            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            var attributesNodes = doc.DocumentElement.SelectNodes("/xml/Attributes");
            XmlNode defaultAttrs = null;
            // Among /xml/Attributes nodes whose Name matches, a node whose Language equals the
            // requested one (ignoring case) wins at once. Otherwise the last node without a
            // Language is used. The match is on the full culture name, so "de" does not match
            // "de-AT". Example: with nodes (no Language) and (Language="en-US"), en-US picks the
            // second node and fr-FR picks the first.
            foreach (XmlNode attrNode in attributesNodes)
            {
                if (attrNode.Attributes["Name"] != null && attrNode.Attributes["Name"].Value == name)
                {
                    if (attrNode.Attributes["Language"] == null)
                        defaultAttrs = attrNode;
                    if (attrNode.Attributes["Language"] != null && attrNode.Attributes["Language"].Value.ToLower() == language.ToLower())
                    {
                        defaultAttrs = attrNode;
                        break;
                    }
                }
            }

            if (defaultAttrs != null)
            {
                foreach (XmlNode attrNode in defaultAttrs.ChildNodes)
                {
                    if (attrNode.Attributes["Name"] != null)
                    {
                        defaultCount++;
                        string attrName = attrNode.Attributes["Name"].Value;
                        // Attributes already in the project are updated in place rather than
                        // duplicated, and matching is by exact name.
                        ProjectAttribute atr = ProjectAttributes.FirstOrDefault(a => a.Name == attrName);
                        if (atr == null)
                        {
                            atr = new ProjectAttribute();
                            atr.SetProject(this);
                            atr.Name = attrName;
                            ProjectAttributes.Add(atr);
                        }
                        // This only ever sets the system flag. An attribute that is already marked
                        // keeps its flag even if the XML no longer says "system".
                        if (attrNode.Attributes["Type"] != null && attrNode.Attributes["Type"].Value.ToLower().Equals("system"))
                            atr.IsSysAttribute = true;

                        // set local name
                        XmlNode attrSubNode = attrNode.SelectSingleNode("LocalName");
                        if (attrSubNode != null)
                            atr.LocalName = attrSubNode.InnerText;
                        else
                            atr.LocalName = atr.Name;

                        // set attribute type
                        string attrType = "text";
                        if (attrNode.Attributes["ValueType"] != null)
                            attrType = attrNode.Attributes["ValueType"].Value;
                        // ValueType defaults to "text". An unrecognised ValueType leaves the
                        // attribute's current type unchanged, and "float" is treated the same as
                        // "double".
                        switch (attrType.ToLower())
                        {
                            case "text":
                                atr.AttributeType = ProjectAttributeType.String;
                                break;

                            case "datetime":
                                atr.AttributeType = ProjectAttributeType.DateTime;
                                break;

                            case "bool":
                                atr.AttributeType = ProjectAttributeType.Boolean;
                                break;

                            case "selection":
                                atr.AttributeType = ProjectAttributeType.Selection;
                                // Selection choices come from the Selection child, in the same
                                // pipe-separated form that GetAttributeSelectionValues splits.
                                attrSubNode = attrNode.SelectSingleNode("Selection");
                                if (attrSubNode != null)
                                    atr.SelectionValues = attrSubNode.InnerText;
                                break;

                            case "int":
                                atr.AttributeType = ProjectAttributeType.Integer;
                                break;

                            case "double":
                            case "float":
                                atr.AttributeType = ProjectAttributeType.Double;
                                break;

                            default:
                                break;
                        }

                        // set default attribute value
                        attrSubNode = attrNode.SelectSingleNode("Value");
                        // A Value child overwrites the value of an existing attribute too. Running
                        // this again therefore resets user-entered values that have XML defaults.
                        if (attrSubNode != null)
                            atr.Value = attrSubNode.InnerText;

                        // set attribute group
                        attrSubNode = attrNode.SelectSingleNode("Group");
                        if (attrSubNode != null)
                            atr.Group = attrSubNode.InnerText;
                    }
                }
            }

            return defaultCount;
        }

        /// <summary>
        /// Uses the same file and node-selection rules as InitializeDefaultAttributes, but reads
        /// /xml/Variables, and each child is keyed by its ID attribute. Returns the number of
        /// children that have an ID.
        /// </summary>
        public int InitializeDefaultVariables(string language = "", string name = "QuickCalc", string fileName = "")
        {
            if (String.IsNullOrWhiteSpace(language))
                language = Thread.CurrentThread.CurrentUICulture.Name;
            if (String.IsNullOrWhiteSpace(fileName))
                fileName = Globals.TheInstance.CommonAppDataDirectory + "\\Defaults.xml";

            // Load XML File with groups and default values
            int defaultCount = 0;
            if (!File.Exists(fileName))
                return defaultCount;

            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            var variablesNodes = doc.DocumentElement.SelectNodes("/xml/Variables");
            XmlNode defaultVars = null;
            foreach (XmlNode varNode in variablesNodes)
            {
                if (varNode.Attributes["Name"] != null && varNode.Attributes["Name"].Value == name)
                {
                    if (varNode.Attributes["Language"] == null)
                        defaultVars = varNode;
                    if (varNode.Attributes["Language"] != null && varNode.Attributes["Language"].Value.ToLower() == language.ToLower())
                    {
                        defaultVars = varNode;
                        break;
                    }
                }
            }

            if (defaultVars != null)
            {
                foreach (XmlNode varNode in defaultVars.ChildNodes)
                {
                    if (varNode.Attributes["ID"] != null)
                    {
                        defaultCount++;
                        string varName = varNode.Attributes["ID"].Value;
                        // The lookup is case-sensitive and, unlike AddVariable, is not limited to
                        // ParentType Project.
                        Variable var = Variables.FirstOrDefault(v => v.VariableName == varName);
                        if (var == null)
                        {
                            var = new Variable();
                            var.SetProject(this);
                            var.VariableName = varName;
                            // Adding the variable here rebuilds the cache before Value is set
                            // further down, so the cache is rebuilt again once the value is set.
                            Variables.Add(var);
                        }
                        if (varNode.Attributes["Type"] != null && varNode.Attributes["Type"].Value.ToLower().Equals("system"))
                            var.IsSystemVariable = true;

                        // set description
                        XmlNode varSubNode = varNode.SelectSingleNode("Description");
                        if (varSubNode != null)
                            var.Description = varSubNode.InnerText;

                        // set unit
                        varSubNode = varNode.SelectSingleNode("Unit");
                        if (varSubNode != null)
                            var.SetUnit(this.AddUnit(varSubNode.InnerText));

                        // set variable value
                        varSubNode = varNode.SelectSingleNode("Value");
                        if (varSubNode != null)
                        {
                            double val = 0.0;
                            // Text that does not parse yields 0, because TryParse sets val to 0 on
                            // failure. ValueString is then rebuilt from the parsed number, so it
                            // is not a copy of the original XML text.
                            Double.TryParse(varSubNode.InnerText, out val);
                            var.Value = val;
                            var.ValueString = val.ToString();
                            RefreshVariableList();
                        }
                    }
                }
            }

            return defaultCount;
        }

        // Gets default categories from xml file
        public int InitializeDefaultCategories(string language = "", string name = "QuickCalc", string fileName = "")
        {
            // Uses the same file and node-selection rules, reading /xml/Categories. Only
            // categories whose Description is not yet present are created, and nothing else about
            // existing ones is changed. The count includes categories that already existed.
            if (String.IsNullOrWhiteSpace(language))
                language = Thread.CurrentThread.CurrentUICulture.Name;
            if (String.IsNullOrWhiteSpace(fileName))
                fileName = Globals.TheInstance.CommonAppDataDirectory + "\\Defaults.xml";

            // Load XML File with groups and default values
            int defaultCount = 0;
            if (!File.Exists(fileName))
                return defaultCount;

            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            var categoriesNodes = doc.DocumentElement.SelectNodes("/xml/Categories");
            XmlNode defaultCategories = null;
            foreach (XmlNode catNode in categoriesNodes)
            {
                if (catNode.Attributes["Name"] != null && catNode.Attributes["Name"].Value == name)
                {
                    if (catNode.Attributes["Language"] == null)
                        defaultCategories = catNode;
                    if (catNode.Attributes["Language"] != null && catNode.Attributes["Language"].Value.ToLower() == language.ToLower())
                    {
                        defaultCategories = catNode;
                        break;
                    }
                }
            }

            if (defaultCategories != null)
            {
                foreach (XmlNode catNode in defaultCategories.ChildNodes)
                {
                    if (catNode.Attributes["Name"] != null)
                    {
                        defaultCount++;
                        string catName = catNode.Attributes["Name"].Value;
                        ElementCategory cat = ElementCategories.FirstOrDefault(c => c.Description == catName);
                        if (cat == null)
                        {
                            cat = new ElementCategory();
                            cat.SetProject(this);
                            cat.Description = catName;
                            ElementCategories.Add(cat);
                        }
                    }
                }
            }

            return defaultCount;
        }

        // Gets default classifications of position (Leistungsgruppen) from xml file
        public int InitializeDefaultClassifications(string language = "", string name = "ÖNORM B 1801", string fileName = "")
        {
            if (String.IsNullOrWhiteSpace(language))
                language = Thread.CurrentThread.CurrentUICulture.Name;
            if (String.IsNullOrWhiteSpace(fileName))
                fileName = Globals.TheInstance.CommonAppDataDirectory + "\\Defaults.xml";

            // Load XML File with groups and default values
            int defaultCount = 0;
            if (!File.Exists(fileName))
                return defaultCount;

            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            var classificationsNodes = doc.DocumentElement.SelectNodes("/xml/PositionClassifications");
            XmlNode defaultClassifications = null;
            foreach (XmlNode cNode in classificationsNodes)
            {
                if (cNode.Attributes["Name"] != null && cNode.Attributes["Name"].Value == name)
                {
                    if (cNode.Attributes["Language"] == null)
                        defaultClassifications = cNode;
                    if (cNode.Attributes["Language"] != null && cNode.Attributes["Language"].Value.ToLower() == language.ToLower())
                    {
                        defaultClassifications = cNode;
                        break;
                    }
                }
            }

            if (defaultClassifications != null)
            {
                foreach (XmlNode cNode in defaultClassifications.ChildNodes)
                {
                    if (cNode.Attributes["SortString"] != null)
                    {
                        defaultCount++;

                        Guid classID = Guid.Empty;
                        PositionClassification pc = null;
                        if (cNode.Attributes["ID"] != null)
                        {
                            // A classification whose ID already exists in the project is left
                            // untouched. If there is no ID, or the ID does not parse, a new
                            // classification is created.
                            Guid.TryParse(cNode.Attributes["ID"].Value, out classID);
                            pc = PositionClassifications.FirstOrDefault(c => c.PositionClassificationID == classID);
                        }
                        if (pc == null)
                        {
                            pc = new PositionClassification();
                            pc.SortString = cNode.Attributes["SortString"].Value;

                            pc.SetProject(this);

                            if (cNode.Attributes["ShortText"] != null)
                                pc.ShortText = cNode.Attributes["ShortText"].Value;

                            if (cNode.Attributes["LongText"] != null)
                                pc.LongText = cNode.Attributes["LongText"].Value;

                            if (cNode.Attributes["ParentSortString"] != null)
                            {
                                string parentSortString = cNode.Attributes["ParentSortString"].Value;
                                // The parent is looked up among classifications already in the
                                // list, so a parent node must appear in the XML before its
                                // children. If it does not, SetParent receives null.
                                pc.SetParent(this.PositionClassifications.FirstOrDefault(c => c.SortString == parentSortString));
                            }

                            PositionClassifications.Add(pc);
                        }
                    }
                }
            }

            return defaultCount;
        }

        #endregion

        #region Variables

        // Search for variable in project
        public Variable GetVariable(string varName)
        {
            // Case-insensitive name lookup, limited to this project's project-level variables. It
            // works on a ToList snapshot, and a null varName throws when ToLower is called.
            return Variables.ToList().FirstOrDefault(v => v.VariableName.ToLower() == varName.ToLower() && v.ProjectID == this.ProjectID && v.ParentType == VariableType.Project);
        }

        // Add a new project variable or set the value of an existing one
        public Variable AddVariable(string varName, double val, out bool isNewVar, bool isSysVal = false)
        {
            // Check if variable present
            isNewVar = false;
            // Like GetVariable, the lookup compares lower-cased names.
            Variable newVar = Variables.FirstOrDefault(v => v.VariableName.ToLower() == varName.ToLower() && v.ProjectID == this.ProjectID && v.ParentType == VariableType.Project);

            // Only a newly created variable receives the isSysVal flag, its parent type and a
            // ParentID equal to this project's key. Updating an existing variable changes only its
            // value.
            if (newVar == null)
            {
                // Add variable to project
                newVar = new Variable();
                newVar.VariableName = varName;
                newVar.IsSystemVariable = isSysVal;
                newVar.SetProject(this);
                newVar.ParentType = VariableType.Project;
                newVar.ParentID = ProjectID;
                isNewVar = true;
            }

            // Value is set before the Add below, so the cache rebuild fired by Add captures the
            // new value. For an existing variable there is no Add, so the cache is rebuilt
            // directly.
            newVar.Value = val;
            newVar.ValueString = val.ToString();
            if (isNewVar)
                Variables.Add(newVar);
            else
                RefreshVariableList();

            return newVar;
        }

        // Add a new project variable or set the value of an existing one
        public Variable AddVariable(string varName, double val, bool isSysVal = false)
        {
            // Convenience overload that discards the flag telling whether the variable was newly
            // created.
            return AddVariable(varName, val, out _, isSysVal);
        }

        // Add system variable to project
        public Variable AddSysVariable(string varName, double val)
        {
            // Creates or updates a variable with the system flag set. The flag is applied only
            // when the variable is created.
            return AddVariable(varName, val, true);
        }

        // Change description in all Elements where Variable is used
        public void ChangeVariableDescription(Variable var, string oldDescription)
        {
            // Factor strings refer to a description as "[=text]". Elements are selected because
            // they reference the variable by "{name}", and then their description tokens are
            // replaced. Example: "[=Floor area]*2" becomes "[=Net floor area]*2". The database is
            // updated first, with single quotes doubled for SQL. If no rows change, the in-memory
            // factor strings are left as they are.
            List<Element> elements = VariableInUse(var);
            if (elements.Count > 0)
            {
                string sql = string.Format("UPDATE Elements SET FactorString = REPLACE(FactorString, '{0}', '{1}') WHERE ElementID IN ({2}) AND ProjectID='{3}'",
                                    ("[=" + oldDescription + "]").Replace("'", "''"), ("[=" + var.Description + "]").Replace("'", "''"), string.Join(",", elements.Select(e => "'" + e.ElementID.ToString() + "'").ToList()), ProjectID);
                int result = CurrentData.ExecuteSQL(sql);
                if (result <= 0)
                    return;
            }

            // Repeats the database replacement on the loaded elements so that they match what was
            // written.
            foreach (Element e in elements)
                e.FactorString = e.FactorString.Replace("[=" + oldDescription + "]", "[=" + var.Description + "]");
        }

        // Change variable name in all Elements where Variable is used
        public void ChangeVariableName(Variable var, string oldName)
        {
            // Must be called after var.VariableName already holds the new name, because the old
            // name is used to find the affected elements. For example, "{nfl}*1.2" becomes
            // "{nfl2}*1.2". CurrentData must be set whenever any element uses the variable.
            List<Element> elements = VariableInUse(oldName);
            if (elements.Count > 0)
            {
                string sql = string.Format("UPDATE Elements SET FactorString = REPLACE(FactorString, '{0}', '{1}') WHERE ElementID IN ({2}) AND ProjectID='{3}'",
                                    ("{" + oldName + "}").Replace("'", "''"), ("{" + var.VariableName + "}").Replace("'", "''"), string.Join(",", elements.Select(e => "'" + e.ElementID.ToString() + "'").ToList()), ProjectID);
                int result = CurrentData.ExecuteSQL(sql);
                if (result <= 0)
                    return;
            }

            foreach (Element e in elements)
                e.FactorString = e.FactorString.Replace("{" + oldName + "}", "{" + var.VariableName + "}");
        }


        // Check if Variable is in use in any Element
        public List<Element> VariableInUse(Variable var)
        {
            // The match is an ordinal, case-sensitive Contains on "{name}", whereas variable
            // lookups ignore case. "{NFL}" is therefore not found for a variable named "nfl".
            return Elements.Where(e => e.FactorString.Contains("{" + var.VariableName + "}")).ToList();
        }

        public List<Element> VariableInUse(string varName)
        {
            return Elements.Where(e => e.FactorString.Contains("{" + varName + "}")).ToList();
        }

        // Return all project variable
        public List<Variable> GetVariables()
        {
            // Returns a new list on each call, filtered to project-level variables only.
            return Variables.Where(v => v.ParentType == VariableType.Project).ToList();
        }

        // Variable Caching

        private void Variables_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RefreshVariableList();
        }

        public void RefreshVariableList()
        {
            // Rebuilds the whole cache from project-level variables, with names lower-cased as
            // keys. ToDictionary throws an ArgumentException if two of them differ only in letter
            // case, for example "NFL" and "nfl".
            _VariableList = Variables.Where(v => v.ParentType == VariableType.Project).ToDictionary(p => p.VariableName.ToLower(), p => p.Value);
        }

        /// <summary>
        /// Stays null until the first read of VariableList or the first collection change, then
        /// holds the last snapshot that was built.
        /// </summary>
        Dictionary<string, double> _VariableList = null;
        [NotMapped]
        public Dictionary<string, double> VariableList
        {
            get
            {
                if (_VariableList == null)
                    RefreshVariableList();
                return _VariableList;
            }
        }

        #endregion

        #region Units

        /// <summary>
        /// Reuses a unit whose UnitString matches exactly, otherwise adds a new one. The new unit
        /// is added to Units before its text is set.
        /// </summary>
        public Unit AddUnit(string unitString, out bool isNewUnit)
        {
            isNewUnit = false;
            Unit unit = Units.FirstOrDefault(u=>u.UnitString == unitString);
            if (unit == null)
            {
                unit = new Unit();
                unit.SetProject(this);
                Units.Add(unit);
                isNewUnit = true;
            }

            unit.UnitString = unitString;
            return unit;
        }

        public Unit AddUnit(string unitString)
        {
            return AddUnit(unitString, out _);
        }

        #endregion

        #region Building Steps

        public BuildingStep AddBuildingStep(string stepName)
        {
            // Steps are matched on their LongText. A new step gets the smallest free ID in the
            // sequence "00", "01", …, "09", "10", …. Example: with "00" and "01" taken, the new
            // step gets "02". Numbers from 100 on have three digits.
            BuildingStep step = BuildingSteps.FirstOrDefault(s => s.LongText == stepName);
            if (step == null)
            {
                step = new BuildingStep();
                step.SetProject(this);

                int counter = 0;
                string stepID = "00";
                while (BuildingSteps.FirstOrDefault(s => s.BuildingStepID == stepID) != null)
                {
                    counter++;
                    stepID = counter.ToString();
                    if (stepID.Length == 1)
                        stepID = "0" + stepID;
                }
                step.BuildingStepID = stepID;

                BuildingSteps.Add(step);
            }

            step.LongText = stepName;
            return step;
        }

        #endregion

        #region Element Descriptions

        [NotMapped]
        public List<ItemHasDescription> AllNonOptionalItemDescriptions
        {
            // Builds a new list on each read. For each non-optional element it takes that
            // element's own unconstrained descriptions plus copies of the descriptions of its
            // active, unconstrained positions.
            get
            {
                List<ItemHasDescription> itemDescriptions = new List<ItemHasDescription>();
                
                foreach (Element e in Elements.Where(e => !e.IsOptional))
                {
                    itemDescriptions.AddRange(GetAllDescriptionsBoundToElement(e));
                }

                return itemDescriptions;
            }
        }

        [NotMapped]
        public List<ItemHasDescription> AllOptionalItemDescriptions
        {
            // Same assembly as AllNonOptionalItemDescriptions, but only for optional elements.
            get
            {
                List<ItemHasDescription> itemDescriptions = new List<ItemHasDescription>();
                
                foreach (Element e in Elements.Where(e => e.IsOptional))
                {
                    itemDescriptions.AddRange(GetAllDescriptionsBoundToElement(e));
                }

                return itemDescriptions;
            }
        }

        [NotMapped]
        public List<ItemHasDescription> AllItemDescriptions
        {
            get
            {
                // Combines both cases, covering every element whether optional or not.
                List<ItemHasDescription> itemDescriptions = new List<ItemHasDescription>();

                foreach (Element e in Elements)
                {
                    itemDescriptions.AddRange(GetAllDescriptionsBoundToElement(e));
                }

                return itemDescriptions;
            }
        }

        /// <summary>
        /// Descriptions of positions are wrapped in new ItemHasDescription objects whose parent is
        /// the element. This method does not add them to ItemDescriptions. Position links are
        /// filtered on IsActive and IsConstrained regardless of ConstraintsActive, unlike the price
        /// sums.
        /// </summary>
        private List<ItemHasDescription> GetAllDescriptionsBoundToElement(Element ele)
        {
            List<ItemHasDescription> itemDescriptions = new List<ItemHasDescription>();

            itemDescriptions.AddRange(ele.ElementDescriptions.Where(d => d.IsConstrained == false));

            foreach (ElementHasPosition eHp in ele.ElementPositions.Where(p => p.IsActive && !p.IsConstrained && p.Position.PositionDescriptions.Count > 0))
            {
                foreach (ItemHasDescription d in eHp.Position.PositionDescriptions.Where(pd => pd.IsConstrained == false))
                {
                    ItemHasDescription newItemDescription = new ItemHasDescription();
                    newItemDescription.SetProject(d.Project);
                    newItemDescription.SetParent(ele);
                    newItemDescription.SetDescription(d.Description);
                    itemDescriptions.Add(newItemDescription);
                }
            }

            return itemDescriptions;
        }

        /// <summary>
        /// A call that passes only the distinct argument binds to this overload rather than to the
        /// one with elementOptional, because C# prefers the overload that needs no omitted optional
        /// parameters.
        /// </summary>
        public IEnumerable<Description> GetAllElementDescriptions(bool distinct = true)
        {
            IEnumerable<Description> descriptions = ItemDescriptions.Where(d => d.ParentType == DescriptionParent.Element).Select(d => d.Description);
            return distinct ? descriptions.Distinct() : descriptions;
        }

        public IEnumerable<Description> GetAllElementDescriptions(bool distinct = true, bool elementOptional = false)
        {
            // Restricts the element descriptions to elements whose IsOptional equals
            // elementOptional exactly.
            IEnumerable<Description> descriptions = ItemDescriptions.Where(d => d.ParentType == DescriptionParent.Element && d.Element.IsOptional == elementOptional).Select(d => d.Description);
            return distinct ? descriptions.Distinct() : descriptions;
        }

        public IEnumerable<Description> GetAllElementPositionDescriptions(bool distinct = true)
        {
            IEnumerable<Description> descriptions = ItemDescriptions.Where(d => d.ParentType == DescriptionParent.Position).Select(d => d.Description);
            return distinct ? descriptions.Distinct() : descriptions;
        }

        public IEnumerable<Description> GetAllElementPositionDescriptions(bool distinct = true, bool positionActive = true, bool positionConstrained = false, bool elementOptional = false)
        {
            // Reads descriptions through the position links rather than through ItemDescriptions.
            // Each flag must match exactly, so positionActive = true excludes inactive links.
            IEnumerable<Description> descriptions = ElementPositions.Where(p => p.IsActive == positionActive && p.IsConstrained == positionConstrained && p.Element.IsOptional == elementOptional).SelectMany(p => p.Position.PositionDescriptions).Select(d => d.Description);
            return distinct ? descriptions.Distinct() : descriptions;
        }

        public List<Description> GetAllUsedDescriptions(bool distinct = true, bool positionActive = true, bool positionConstrained = false, bool elementOptional = false)
        {
            List<Description> bigList = GetAllElementDescriptions(distinct, elementOptional).ToList();
            bigList.AddRange(GetAllElementPositionDescriptions(distinct, positionActive, positionConstrained, elementOptional));
            // The final Distinct removes duplicates between the two parts and within each part.
            // The returned list is therefore de-duplicated even when distinct is false.
            return bigList.Distinct().ToList();
        }

        #endregion Element Descriptions

        #region Runtime Info

        // Access to database context
        [NotMapped]
        public QCCurrentData CurrentData { get; set; }

        #endregion

    }
}
