/*
 * Links an element to a position within a project and carries the quantity factor for that
 * pairing, plus a rule deciding whether the link is active. Activity comes either from the stored
 * PosInActive flag or, when UseConditions is set, from a list of variable conditions that must all
 * hold. The conditions are stored as one semicolon-separated Conditions string. ConditionsList is
 * parsed from that string on demand, and every add, remove or update writes the list back to the
 * string and reparses it. Setting a new element first rebinds each condition's variable to that
 * element, then serializes.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Telerik.WinControls.UI;
using QuickCalc;

	
namespace QCDatabase.Entities
{
    public class ElementHasPosition : QCDbItem
	{
        [NotMapped]
        private ObservableListSource<QCVariableCondition> _ConditionsList;
		
		public ElementHasPosition() 
		{ 
			ElementHasPositionID = System.Guid.NewGuid();
            IsInActive = false;
			Factor = 0;
			FactorString = "0";
            // Int32.MaxValue places a new link after any link with a smaller SortIndex when sorted
            // by it.
            SortIndex = Int32.MaxValue;
            Conditions = "";
		}

		public ElementHasPosition ShallowCopy()
        {
            return (ElementHasPosition)this.MemberwiseClone();
        }
        
		[Key, Column(Order = 1)]

		public System.Guid ElementHasPositionID { get; set; }
		
		[Key, Column(Order = 2)]
		public System.Guid ProjectID { get; private set; }

        [ForeignKey("ProjectID")]
		public virtual Project Project { get; private set; }

        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }



        public int SortIndex { get; set; }

        public bool PosInActive { get; set; }

        [NotMapped]
        public bool IsInActive { get { return UseConditions ? !IsActiveByCondition : PosInActive; } set { PosInActive = value; } }

        public bool UseConditions { get; set; }

        public string Conditions { get; set; }
        
        #region Condtions-Stuff
        [NotMapped]
        public ObservableListSource<QCVariableCondition> ConditionsList
        {
            get
            {
                // Besides a missing cache, an empty cache with a non-null Conditions also triggers
                // a reparse, so an empty or blank string is reparsed on every read.
                if(_ConditionsList == null || (_ConditionsList.Count == 0 && Conditions != null))
                    UpdateConditionsList();

                return _ConditionsList;
            }
        }

        public void UpdateConditionsList()
        {
            _ConditionsList = new ObservableListSource<QCVariableCondition>();
            if (!string.IsNullOrWhiteSpace(Conditions))
            {
                // Each segment becomes one condition built against the current Element, so "a;b"
                // yields two conditions. Split keeps empty segments, so "a;;b" passes an empty
                // string to the middle one.
                string[] conds = Conditions.Split(';');
                foreach (var cond in conds)
                {
                    QCVariableCondition v = new QCVariableCondition(Element, cond);
                    _ConditionsList.Add(v);
                }
            }
        }

        /// <summary>
        /// Übernimmt die Liste in Conditions
        /// </summary>
        private void SerializeConditionsListToConditionsString()
        {
            // Two items serialized as x and y give "x;;"? No: they give "x;y;", which is trimmed
            // to "x;y". The string is then reparsed, which replaces the cache with fresh condition
            // objects.
            string s = "";
            foreach (var item in _ConditionsList)
            {
                s += item.Serialize() + ";";
            }
            Conditions = s.TrimEnd(';');
            UpdateConditionsList();
        }

        public void AddCondition(QCVariableCondition c)
        {
            // Going through ConditionsList makes sure the cache is built before the add.
            ConditionsList.Add(c);
            SerializeConditionsListToConditionsString();
        }

        public void RemoveCondition(QCVariableCondition c)
        {
            ConditionsList.Remove(c);
            SerializeConditionsListToConditionsString();
        }

        public void UpdateCondition(QCVariableCondition c, bool serializeNow = true)
        {
            // Matches on VarConditionID. With no match, FirstOrDefault returns null, IndexOf
            // returns -1, and nothing is copied. This reads _ConditionsList directly, so the cache
            // must already exist.
            var x = _ConditionsList.IndexOf(_ConditionsList.FirstOrDefault(vc => vc.VarConditionID == c.VarConditionID));

            if (x >= 0)
            {
                _ConditionsList[x].Comparator = c.Comparator;
                _ConditionsList[x].Value = c.Value;
                _ConditionsList[x].ValueString = c.ValueString;
                _ConditionsList[x].Variable = c.Variable;
            }

            // Passing false lets a caller update several conditions and serialize once, as
            // SetElement does.
            if (serializeNow)
            SerializeConditionsListToConditionsString();
        }

        [NotMapped]
        public int ConditionCount
        {
            get
            {
                return ConditionsList.Count;
            }
        }
        #endregion

        #region Faktor-Stuf
        [NotMapped]
        public bool IsActive { get { return !IsInActive; } set { IsInActive = !value; } }
        public double Factor { get; set; } //Menge
        public string FactorString { get; set; } //Menge
        [NotMapped]
        public string FactorStringFormatedHTML
        {
            get
            {
                // Without a formula, the numeric Factor is shown. Otherwise the element's
                // variables are substituted with format N2, bracketed text is wrapped in a font
                // tag in the report comment colour, and newlines become HTML breaks. This needs
                // Element to be set.
                if (String.IsNullOrWhiteSpace(FactorString))
                    return Factor.ToString();
                else return RpnCalc.PreProcSubstituteVariables(FactorString, Element.VariableList, "N2")
                        .Replace("[", $"<font color=\"{QuickCalc.Helpers.ColorToHTML(QuickCalc.Properties.QuickCalcSettings.Default.ReportColorComment)}\">[")
                        .Replace("]", "]</font>")
                        .Replace(Environment.NewLine, "<br />");
            }

        }
        #endregion

        #region Element FK
        public virtual Element Element { get; private set; }
		public System.Guid? Element_ElementID { get; private set; }
		public System.Guid? Element_ProjectID { get; private set; }

		
		public void SetElement(Element element)
		{
            // Rebinds each condition's variable by name, ignoring case, to the new element's
            // variables; a name not found there leaves the variable null.
            foreach (var vc in ConditionsList)
            {
                if(vc.Variable != null)
                vc.Variable = element.GetVariables().FirstOrDefault(v => v.VariableName.ToLower() == vc.Variable.VariableName.ToLower());
                // vc is an entry of the cache itself, so the ID match always finds it. With
                // serializeNow false, Conditions is not rewritten once per condition.
                UpdateCondition(vc, false);
            }

            Element = element;
			Element_ProjectID = element?.ProjectID;
			Element_ElementID = element?.ElementID;


            // Serializing after Element is assigned makes the reparse in UpdateConditionsList
            // build the conditions against the new element.
            SerializeConditionsListToConditionsString();
		}
		#endregion
		
		#region Position FK
		public virtual Position Position { get; private set; }
		public System.Guid? Position_PositionID { get; private set; }
		public System.Guid? Position_ProjectID { get; private set; }

		
		public void SetPosition(Position position)
		{
			Position = position;
			Position_ProjectID = position?.ProjectID;
			Position_PositionID = position?.PositionID;
		}
        #endregion
        [NotMapped]
        public int ImageCount
        {
            get { 
                if(Position != null)
                     return Position.ImageCount;
            

                return 0;
            }
        }

        [NotMapped]
        public bool IsConstrained
        {
            get
            {
                // True only when project constraints are active and no constraint matches both
                // this position's building step and this element's group. A matching entry leaves
                // the link unconstrained.
                return Project.ConstraintsActive && Project.ProjectConstraints.FirstOrDefault(pc => pc.Step == Position.BuildingStepRow && pc.Group == Element.GroupRow) == null;
            }
        }

        [NotMapped]
        public bool IsActiveByCondition
        {
            get 
            {
                // An empty list counts as not active rather than vacuously true.
                if (ConditionsList.Count == 0)
                    return false;

                bool all_conditions_true = true;
                // The loop stops at the first false result, so later conditions are not checked.
                for (int i = 0; all_conditions_true && i < ConditionsList.Count; i++)
                {
                    all_conditions_true = ConditionsList[i].CheckConditionIsTrue();
                }

                return all_conditions_true;
            }
        }

        [NotMapped]
        public string PositionNumber
        {
            get
            {
                return Position?.PositionNumber;
            }
        }

        public override string ToString()
        {
            string isInactive = "";
            if (IsInActive)
                isInactive = "Inactive - ";
            // An inactive link with factor 2.5 prints as "Inactive - <element> - <position>
            // (2.5)".
            return isInactive + $"{Element?.ToString()}" + $" - {Position?.ToString()}" + $" ({Factor.ToString()})";
        }


        #region Base implementations...
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb(this);
        }

        public override string GetForeignSQL(string ForeignKeyBase = "ElementHasPositionRow")
        {
            return $" {ForeignKeyBase}_ProjectID = '{ProjectID}', {ForeignKeyBase}_ElementHasPositionID = '{ElementHasPositionID}'";
        }
        #endregion
    }
}
