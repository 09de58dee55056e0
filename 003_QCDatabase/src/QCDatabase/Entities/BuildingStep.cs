using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace QCDatabase.Entities
{
    /// <summary>
    /// Bauabschnitt
    /// </summary>
    [Serializable]
    public class BuildingStep : QCDbItem
    {
        /// <summary>
        /// Neue Bauabschnitt erstellen
        /// </summary>
        public BuildingStep()
        { }
        /// <summary>
        /// Bauabschnitt als flaches Kopie des Objektes zurück
        /// </summary>
        /// <returns>neues Objekt</returns>
        public BuildingStep ShallowCopy()
        {
            // The copy keeps the step's string ID and project, so it is the same key as the
            // source.
            return (BuildingStep)MemberwiseClone();
        }

        #region Keys

        /// <summary>
        /// Eindeutige ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public string BuildingStepID { get; set; }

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

        #endregion

        #region Normal Properties

        /// <summary>
        /// Kurztext
        /// </summary>
        public string ShortText { get; set; }

        /// <summary>
        /// Langtext
        /// </summary>
        public string LongText { get; set; }

        #endregion

        #region Computed values
        /// <summary>
        /// Gibt die Summe der Kosten der Positionen die mit Aufschlag diesem Bauschnitt zugeordnet sind
        /// </summary>
        [NotMapped]
        public double PriceTotalInclAdd
        {
            // Positions are matched by the position's building step, and optional elements are
            // left out. The cost is price times position factor times element factor, e.g. 80 * 1
            // * 2 = 160.
            get
            {
                return Project.ElementPositions.Where(p => p.Position.BuildingStepRow == this && !p.IsConstrained && !p.IsInActive && !p.Element.IsOptional).Sum(p => (p.Position.PriceTotalInclAdd * p.Factor) * p.Element.Factor);
            }
        }
        /// <summary>
        /// Gibt die Summe der Kosten der Positionen die mit Aufschlag diesem Bauschnitt zugeordnet sind und optional sind
        /// </summary>
        [NotMapped]
        public double PriceTotalInclAddOptionalOnly
        {
            // Only optional elements are counted, so the main total and this one are disjoint.
            get
            {
                return Project.ElementPositions.Where(p => p.Position.BuildingStepRow == this && !p.IsConstrained && !p.IsInActive && p.Element.IsOptional).Sum(p => (p.Position.PriceTotalInclAdd * p.Factor) * p.Element.Factor);
            }
        }
        #endregion
        /// <summary>
        /// Gibt diesen Bauabschnitt als Text zurück
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null part shows as empty, because string concatenation treats null as an empty
            // string.
            return ShortText + " " + LongText;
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

        #region Abstract Base implementation
        /// <summary>
        /// Gibt den SQL String für die Verlinkung in eine andere Tabelle aus
        /// </summary>
        /// <param name="ForeignKeyBase">Basisname des Foreign-Keys (z.B. Elementname für die Spalte Element_ElementID, Element_ProjectID</param>
        /// /// <returns></returns>
        public override string GetForeignSQL(string ForeignKeyBase = "BuildingStepRow")
        {
            // The BuildingStepID has no length limit and may contain quotes, so quotes are doubled
            // before being embedded in SQL.
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_BuildingStepID = \'{this.BuildingStepID?.Replace("'", "''")}\'";
        }
        #endregion
    }
}
