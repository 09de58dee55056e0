using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace QCDatabase.Entities
{
    /// <summary>
    /// ElementGruppe
    /// </summary>
    [Serializable]
    public class ElementGroup : QCDbItem
    {
        /// <summary>
        /// Neue ElementGruppe erstellen
        /// </summary>
        public ElementGroup()
        { }
        /// <summary>
        /// Gruppe als flaches Kopie des Objektes zurück
        /// </summary>
        /// <returns>neues Objekt</returns>
        public ElementGroup ShallowCopy()
        {
            // The copy keeps the four-character group ID and project, so it names the same
            // database row as the source.
            return (ElementGroup)MemberwiseClone();
        }

        #region Keys

        /// <summary>
        /// Eindeutige ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [StringLength(4)]
        public string ElementGroupID { get; set; }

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
            // The key column follows the reference so the pair never disagree; a null project
            // throws.
            Project = project;
            ProjectID = project.ProjectID;
        }
        #endregion

        #endregion

        #region Normal Properties

        /// <summary>
        /// Langtext
        /// </summary>
        public string Description { get; set; }

        #endregion

        #region Computed values
        /// <summary>
        /// Gibt die Summe der Kosten der Positionen die mit Aufschlag dieser Gruppe zugeordnet sind
        /// </summary>
        [NotMapped]
        public double PriceTotalInclAdd
        {
            // Only non-optional, active, unconstrained positions whose element belongs to this
            // group are counted. Each one adds position price times position factor times element
            // factor, e.g. 100 * 2 * 1.5 = 300. An empty set sums to 0.
            get
            {
                return Project.ElementPositions.Where(p => p.Element.GroupRow == this && !p.IsConstrained && !p.IsInActive && !p.Element.IsOptional).Sum(p => (p.Position.PriceTotalInclAdd * p.Factor) * p.Element.Factor);
            }
        }
        /// <summary>
        /// Gibt die Summe der Kosten der Positionen die mit Aufschlag dieser Gruppe zugeordnet sind und optional sind
        /// </summary>
        [NotMapped]
        public double PriceTotalInclAddOptionalOnly
        {
            // The same filter as the main total, but limited to optional elements, so the two sums
            // never overlap and together cover every active, unconstrained position.
            get
            {
                return Project.ElementPositions.Where(p => p.Element.GroupRow == this && !p.IsConstrained && !p.IsInActive && p.Element.IsOptional).Sum(p => (p.Position.PriceTotalInclAdd * p.Factor) * p.Element.Factor);
            }
        }

        #endregion

        /// <summary>
        /// Gibt diese Gruppe als Text zurück
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The ID comes first so that groups sort and read by their short code.
            return ElementGroupID + " " + Description;
        }

        /// <summary>
        /// Aktualisiert das Element aus der Datenbank
        /// </summary>
        /// <returns></returns>
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb(this);
        }

        #region Abstract Base implementation
        /// <summary>
        /// Gibt den SQL String für die Verlinkung in eine andere Tabelle aus
        /// </summary>
        /// <param name="ForeignKeyBase">Basisname des Foreign-Keys (z.B. Elementname für die Spalte Element_ElementID, Element_ProjectID</param>
        /// /// <returns></returns>
        public override string GetForeignSQL(string ForeignKeyBase = "GroupRow")
        {
            // The string key is escaped by doubling single quotes so that it stays a single SQL
            // literal; a null ID yields an empty literal.
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_ElementGroupID = \'{this.ElementGroupID?.Replace("'", "''")}\'";
        }
        #endregion
    }
}
