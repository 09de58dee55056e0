using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    /// <summary>
    /// Elementkategorie
    /// </summary>
    [Serializable]
    public class ElementCategory : QCDbItem
    {
        /// <summary>
        /// Neue Elementkategorie erstellen
        /// </summary>
        public ElementCategory()
        {
            // A new ID is generated on construction, so every category starts with a unique key
            // within its project.
            ElementCategoryID = Guid.NewGuid();
        }

        /// <summary>
        /// Kategorie als flaches Kopie des Objektes zurück
        /// </summary>
        /// <returns>neues Objekt</returns>
        public ElementCategory ShallowCopy()
        {
            // The copy shares the ID, the ProjectID and the Project reference with the source, so
            // it is the same row unless the key is replaced.
            return (ElementCategory)MemberwiseClone();
        }

        #region Keys
        /// <summary>
        /// Eindeutige ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public Guid ElementCategoryID { get; set; }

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
            // Setting the navigation property and the key column together keeps both consistent;
            // passing null throws when the ID is read.
            Project = project;
            ProjectID = project.ProjectID;
        }
        #endregion
        #endregion
        #region Normal Properties
        /// <summary>
        /// Beschreibung
        /// </summary>
        public string Description { get; set; }
        #endregion

        /// <summary>
        /// Gibt diese Kategorie als Text zurück
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Null when no description has been set, so list displays may show an empty entry.
            return Description;
        }

        /// <summary>
        /// Aktualisiert das Element aus der Datenbank
        /// </summary>
        /// <returns></returns>
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            // No dependent data is reloaded, whatever the recursive flag says.
            return ctx.RefreshEntityFromDb(this);
        }

        #region Abstract Base implementation
        /// <summary>
        /// Gibt den SQL String für die Verlinkung in eine andere Tabelle aus
        /// </summary>
        /// <param name="ForeignKeyBase">Basisname des Foreign-Keys (z.B. Elementname für die Spalte Element_ElementID, Element_ProjectID</param>
        /// /// <returns></returns>
        public override string GetForeignSQL(string ForeignKeyBase = "CategoryRow")
        {
            // The composite key needs both columns. Guid values contain no quotes, so they go into
            // the SQL literal unescaped.
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_ElementCategoryID = '{this.ElementCategoryID}'";
        }
        #endregion
    }
}
