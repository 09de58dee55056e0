using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    /// <summary>
    /// Einheit
    /// </summary>
    [Serializable]
    public class Unit : QCDbItem
    {
        /// <summary>
        /// Neue Einheit erstellen
        /// </summary>
        public Unit()
        {
            // The key is generated here, so a freshly constructed unit already has a unique ID
            // before it is attached to a project.
            UnitID = Guid.NewGuid();
        }

        /// <summary>
        /// Gibt ein flaches Kopie des Objektes zurück
        /// </summary>
        /// <returns>neues Objekt</returns>
        public Unit ShallowCopy()
        {
            // MemberwiseClone copies field by field, so the copy keeps the same UnitID and
            // ProjectID and shares the Project reference; saving it as a new row would collide on
            // the composite key unless the ID is changed.
            return (Unit)MemberwiseClone();
        }

        /// <summary>
        /// Eindeutige ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public Guid UnitID { get; set; }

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
            // Reference and key are set together so the key columns stay in step with the
            // navigation property even before the context resolves it; a null project throws here.
            Project = project;
            ProjectID = project.ProjectID;
        }
        #endregion

        /// <summary>
        /// Einheit als Text
        /// </summary>
        public string UnitString { get; set; }


        /// <summary>
        /// Gibt die Einheit als Text zurück
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return UnitString;
        }

        /// <summary>
        /// Aktualisiert das Element aus der Datenbank
        /// </summary>
        /// <returns></returns>
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            // Refreshing a unit has nothing below it, so the recursive flag is ignored.
            return ctx.RefreshEntityFromDb(this);
        }

        #region Abstract Base implementation
        /// <summary>
        /// Gibt den SQL String für die Verlinkung in eine andere Tabelle aus
        /// </summary>
        /// <param name="ForeignKeyBase">Basisname des Foreign-Keys (z.B. Elementname für die Spalte Element_ElementID, Element_ProjectID</param>
        /// /// <returns></returns>
        public override string GetForeignSQL(string ForeignKeyBase = "UnitRow")
        {
            // Both key columns are written, because the key is composite (UnitID plus ProjectID).
            // Guids print without quotes inside them, so no escaping is needed.
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_UnitID = '{this.UnitID}'";
        }
        #endregion
    }
}
