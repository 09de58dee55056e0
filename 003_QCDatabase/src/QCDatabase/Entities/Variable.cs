using QCDatabase;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Net;

namespace QCDatabase.Entities
{
    /// <summary>
    /// Attribute placement has no effect on serialization.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Variable
    /// </summary>
    public class Variable : QCDbItem
    {
        /// <summary>
        /// Eindeutige ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public Guid VariableID { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Neue Variable erstellen
        /// </summary>
        public Variable()
        { }

        /// <summary>
        /// Gibt ein flaches Kopie des Objektes zurück
        /// </summary>
        /// <returns>neues Objekt</returns>
        public Variable ShallowCopy()
        {
            // The copy shares the VariableID, the parent link and the UnitRow, so it refers to the
            // same database row.
            return (Variable)MemberwiseClone();
        }

        #region Project Navigation Property
        /// <summary>
        /// Projekt ID (Linkt auf das Projekt dem dieses Element gehört)
        /// </summary>
        [Key]
        [Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        /// <summary>
        /// Projekt
        /// </summary>
        public virtual Project Project { get; private set; }
        /// <summary>
        /// Markiert dieses Elemenmt als Teil des angegebenen Projektes
        /// </summary>
        /// <param name="project">Projekt</param>
        public void SetProject(Project project)
        {
            // The key follows the reference; a null project throws.
            Project = project;
            ProjectID = project.ProjectID;
        }
        #endregion

        #region Normal Properties
        /// <summary>
        /// Text ohne benachrichtigung von Update (z.B. beim Laden)
        /// </summary>
        [StringLength(25)]
        [Column("VariableName")]
        public string VariableNameColumn { get; private set; }

        /// <summary>
        /// Name
        /// </summary>
        [NotMapped]
        public string VariableName
        {
            // This reads the mapped column directly, so loading from the database never triggers
            // the rename notifications.
            get
            {
                return VariableNameColumn;
            }
            set
            {
                //ersten Durchlauf beim erstellen überschreiben
                if (String.IsNullOrWhiteSpace(VariableNameColumn))
                {
                    // An empty or whitespace name counts as the first assignment, so no parent is
                    // notified when the variable is created.
                    VariableNameColumn = value;
                }
                else if (VariableNameColumn != value)
                {
                    // The parent is looked up before the name changes, and the old name is kept so
                    // the parent can rewrite formulas that used it.
                    QCDbItem parent = GetParentItem();
                    string preValue = VariableNameColumn;

                    // The new name is stored before the parent is notified, so the parent already
                    // sees the new name on this variable.
                    VariableNameColumn = value;

                    // This cast has no null check; an element parent missing from Project.Elements
                    // throws. Other parent types get no notification.
                    switch (ParentType)
                    {
                        case VariableType.Element:
                            (parent as Element).ChangeVariableName(this, preValue);
                            break;

                        case VariableType.Project:
                            (parent as Project).ChangeVariableName(this, preValue);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Beschreibung ohne benachrichtigung von Update (z.B. beim Laden)
        /// </summary>
        [Column("Description")]
        public string DescriptionColumn { get; private set; }

        /// <summary>
        /// Beschreibung
        /// </summary>
        [NotMapped]
        public string Description
        {
            // The column is read as is, without notification.
            get
            {
                return DescriptionColumn;
            }
            set
            {
                // Notification happens only when the value actually changes; here, unlike the name
                // setter, a missing parent is tolerated through the null-conditional calls.
                if (DescriptionColumn != value)
                {
                    QCDbItem parent = GetParentItem();
                    string preValue = DescriptionColumn;

                    DescriptionColumn = value;

                    switch (ParentType)
                    {
                        case VariableType.Element:
                            (parent as Element)?.ChangeVariableDescription(this, preValue);
                            break;

                        case VariableType.Project:
                            (parent as Project)?.ChangeVariableDescription(this, preValue);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Kategorie
        /// </summary>
        public string Category { get; set; }


        /// <summary>
        /// Ist die Variable ein Wahrheitswert
        /// </summary>
        public bool IsBooleanVariable { get; set; }

        /// <summary>
        /// Wahrheitswert wenn IsBooleanVariable = True
        /// </summary>
        public bool ValueBoolean { get; set; }

        /// <summary>
        /// Wert
        /// </summary>
        public double Value { get; set; }
        /// <summary>
        /// Wert als Formel String
        /// </summary>
        public string ValueString { get; set; }
        /// <summary>
        /// Wert als Formel String für HTML, farbliche markierung der Kommentare inklusive
        /// </summary>
        [NotMapped]
        public string ValueStringHTML
        {
            // A boolean variable shows the localized true/false text instead of its formula.
            get
            {
                if (IsBooleanVariable)
                {
                    return ValueBoolean ? QuickCalc.Properties.Resources.String_True : QuickCalc.Properties.Resources.String_False;
                }
                // The formula is HTML-encoded first, so the tags inserted afterwards are not
                // escaped. Bracketed comments are coloured, and line breaks become br tags.
                return WebUtility.HtmlEncode(ValueString ?? "")
                .Replace("[", $"<font color=\"{QuickCalc.Helpers.ColorToHTML(QuickCalc.Properties.QuickCalcSettings.Default.ReportColorComment)}\">[")
                .Replace("]", "]</font>")
                .Replace(Environment.NewLine, "<br />");
            }
        }


        #region Unit Navigation Property
        /// <summary>
        /// Project ID (Linkt auf das Projekt dem dieses Unit angehört)
        /// </summary>
        public Guid? UnitRow_ProjectID { get; private set; }

        /// <summary>
        /// Unit ID (Eindeutige ID innerhalb des referenzierten Projektes) (Linkt auf die Einheit)
        /// </summary>
        public Guid? UnitRow_UnitID { get; private set; }

        /// <summary>
        ///  Einheit als Unit
        /// </summary>
        public Unit UnitRow { get; private set; }

        /// <summary>
        /// Einheit markieren
        /// </summary>
        /// <param name="unit"></param>
        public void SetUnit(Unit unit)
        {
            // Null clears the unit and both of its key columns.
            UnitRow = unit;
            UnitRow_ProjectID = unit?.ProjectID;
            UnitRow_UnitID = unit?.UnitID;
        }
        #endregion

        /// <summary>
        /// Einheit als Text
        /// </summary>
        [NotMapped]
        public string Unit
        {
            get
            {
                // An empty string is returned rather than null, so ToString and displays can
                // append the unit directly.
                if (UnitRow == null)
                {
                    return "";
                }
                else
                {
                    return UnitRow.UnitString;
                }
            }
        }

        /// <summary>
        /// Ist die Variable eine Systemvariable
        /// </summary>
        public bool IsSystemVariable { get; set; }

        /// <summary>
        /// Elternobjekt dieser Variable (oder null)
        /// </summary>
        public Guid? ParentID { get; set; }

        /// <summary>
        /// Elternobjekttyp dieser Variable (oder null)
        /// </summary>
        public VariableType ParentType { get; set; }

        /// <summary>
        /// Gibt das eigentliche Elternobjekt zurück
        /// </summary>
        /// <returns></returns>
        public QCDbItem GetParentItem()
        {
            // An element parent is searched by ID among the project's elements and can be null if
            // it is not found; any other type returns null.
            switch (ParentType)
            {
                case VariableType.Project:
                    return Project;
                case VariableType.Element:
                    return Project.Elements.FirstOrDefault(e => e.ElementID == ParentID);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Elternobjekt dieser Variable setzen (Null erlaubt)
        /// </summary>
        public bool SetParentItem(QCDbItem parentitem)
        {
            // Only Project and Element parents are accepted; null or any other type returns false
            // and leaves ParentType and ParentID unchanged.
            if (parentitem != null)
            {
                if (parentitem is Project)
                {
                    ParentType = VariableType.Project;
                    ParentID = (parentitem as Project).ProjectID;
                    return true;
                }
                else if (parentitem is Element)
                {
                    ParentType = VariableType.Element;
                    ParentID = (parentitem as Element).ElementID;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region OverrideMethods
        /// <summary>
        /// Variable als Text zurückgeben
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A boolean variable shows its true/false text without a unit.
            if (IsBooleanVariable)
            {
                return (VariableName + " - " + Description + "(" + (ValueBoolean ? QuickCalc.Properties.Resources.String_True : QuickCalc.Properties.Resources.String_False) + ")");
            }
            else
            {
                // Value.ToString follows the current culture, and the unit is appended without a
                // space.
                return (VariableName + " - " + Description + "(" + Value.ToString() + ")" + Unit);
            }
        }

        /// <summary>
        /// Aktualisiert das Element aus der Datenbank
        /// </summary>
        /// <returns></returns>
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            // The recursive flag is ignored.
            return ctx.RefreshEntityFromDb(this);
        }

        /// <summary>
        /// Gibt den SQL String für die Verlinkung in eine andere Tabelle aus
        /// </summary>
        /// <param name="ForeignKeyBase">Basisname des Foreign-Keys (z.B. Elementname für die Spalte Element_ElementID, Element_ProjectID</param>
        /// /// <returns></returns>
        public override string GetForeignSQL(string ForeignKeyBase = "VariableRow")
        {
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_VariableID = '{this.VariableID}'";
        }
        #endregion
    }


    /// <summary>
    /// Vergleicht Projektvariablen über den Namen
    /// </summary>
    public class VariableNameEqualityComparer : IEqualityComparer<Variable>
    {
        /// <summary>
        /// Vergleicht Projektvariablen über den Namen
        /// </summary>
        public bool Equals(Variable x, Variable y)
        {
            // Null never equals anything, not even another null.
            if (x == null || y == null) return false;
            // The comparison ignores case, so "Area" and "AREA" count as duplicates. A null name
            // throws.
            return x.VariableName.ToLower() == y.VariableName.ToLower();
        }

        /// <summary>
        /// Variablenname::GetHashCode
        /// </summary>
        public int GetHashCode(Variable obj)
        {
            // The hash uses the same lower-casing as Equals, so equal names hash alike; a null
            // name throws.
            return obj.VariableName.ToLower().GetHashCode();
        }
    }
}
