using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace QCDatabase.Entities
{
    /// <summary>
    /// Attribute order before the doc comment does not affect serialization.
    /// </summary>
    [Serializable]
    /// <summary>
    /// LBGruppe
    /// </summary>
    public class LBGroup : QCDbItem
    {
        /// <summary>
        /// Neue LBGruppe erstellen
        /// </summary>
        public LBGroup()
        { }

        /// <summary>
        /// Gruppe als flaches Kopie des Objektes zurück
        /// </summary>
        /// <returns>neues Objekt</returns>
        public LBGroup ShallowCopy()
        {
            // The copy shares the LBGroupID, the project and the PriceGroup reference with the
            // original.
            return (LBGroup)MemberwiseClone();
        }

        #region Keys

        /// <summary>
        /// Eindeutige ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [StringLength(4)]
        public string LBGroupID { get; set; }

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
        #region PriceGroup Navigation Property
        /// <summary>
        /// Projekt ID (Linkt auf das Projekt der Preisgruppe die dieser LBGruppe zugeordnet ist)
        /// </summary>
        public Guid? PriceGroup_ProjectID { get; private set; }

        /// <summary>
        /// PriceGroup ID (Einindeutige ID innerhalb des referenzierten Projektes) (Linkt auf die Preisgruppe die dieser LBGruppe zugeordnet ist)
        /// </summary>
        public Guid? PriceGroup_PriceGroupID { get; private set; }

        /// <summary>
        /// Preisgruppe die dieser LBGruppe zugeordnet ist
        /// </summary>
        public virtual PriceGroup PriceGroup { get; private set; }

        /// <summary>
        /// Preisgruppe markieren
        /// </summary>
        /// <param name="priceGroup"></param>
        public void SetPriceGroup(PriceGroup priceGroup)
        {
            // Null is allowed and clears both foreign-key columns, detaching the price group.
            PriceGroup = priceGroup;
            PriceGroup_ProjectID = priceGroup?.ProjectID;
            PriceGroup_PriceGroupID = priceGroup?.PriceGroupID;
        }
        #endregion
        #endregion

        #region Normal Properties

        /// <summary>
        /// Langtext
        /// </summary>
        public string LongName { get; set; }

        #endregion

        #region Computed values
        /// <summary>
        /// Gibt die Summe der Kosten der Positionen die mit Aufschlag dieser Gruppe zugeordnet sind
        /// </summary>
        [NotMapped]
        public double PriceTotalInclAdd
        {
            // Positions are matched through their own LBGroup, not through the element's group.
            // Each contributes price times position factor times element factor, for example 50 *
            // 4 * 1 = 200. Optional elements are excluded here.
            get
            {
                return Project.ElementPositions.Where(p => p.Position.LBGroup == this && !p.IsConstrained && !p.IsInActive && !p.Element.IsOptional).Sum(p => (p.Position.PriceTotalInclAdd * p.Factor) * p.Element.Factor);
            }
        }
        /// <summary>
        /// Gibt die Summe der Kosten der Positionen die mit Aufschlag dieser Gruppe zugeordnet sind und optional sind
        /// </summary>
        [NotMapped]
        public double PriceTotalInclAddOptionalOnly
        {
            // The optional-only counterpart; each position falls into exactly one of the two
            // totals.
            get
            {
                return Project.ElementPositions.Where(p => p.Position.LBGroup == this && !p.IsConstrained && !p.IsInActive && p.Element.IsOptional).Sum(p => (p.Position.PriceTotalInclAdd * p.Factor) * p.Element.Factor);
            }
        }
        #endregion
        /// <summary>
        /// Gibt diese Gruppe als Text zurück
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The hyphen separates the short code from the long name in displays.
            return LBGroupID + "-" + LongName;
        }

        /// <summary>
        /// Aktualisiert das Element aus der Datenbank
        /// </summary>
        /// <returns></returns>
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            // The recursive flag is ignored, so only this row is reloaded.
            return ctx.RefreshEntityFromDb(this);
        }

        #region Abstract Base implementation
        /// <summary>
        /// Gibt den SQL String für die Verlinkung in eine andere Tabelle aus
        /// </summary>
        /// <param name="ForeignKeyBase">Basisname des Foreign-Keys (z.B. Elementname für die Spalte Element_ElementID, Element_ProjectID</param>
        /// /// <returns></returns>
        public override string GetForeignSQL(string ForeignKeyBase = "LBGroupRow")
        {
            // Quotes in the string key are doubled to keep the SQL literal intact.
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_LBGroupID = \'{this.LBGroupID?.Replace("'", "''")}\'";
        }
        #endregion
    }
}
