using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    /// <summary>
    /// TextVariable
    /// </summary>
    [Serializable]
    public class TextVariable : QCDbItem
    {
        /// <summary>
        /// Neue TextVariable erstellen
        /// </summary>
        public TextVariable()
        { }

        /// <summary>
        /// Gibt ein flaches Kopie des Objektes zurück
        /// </summary>
        /// <returns>neues Objekt</returns>
        public TextVariable ShallowCopy()
        {
            // The copy shares the TextVariableID and the project, so it is the same key as the
            // source.
            return (TextVariable)MemberwiseClone();
        }

        #region Keys
        /// <summary>
        /// Eindeutige ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [StringLength(25)]
        public string TextVariableID { get; set; }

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
        public Project Project { get; private set; }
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

        /// <summary>
        /// Text
        /// </summary>
        public string Text { get; set; }


        /// <summary>
        /// Gibt diese Variable als Text zurück
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Null text appears as empty parentheses.
            return TextVariableID + " (" + Text + ")";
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
        public override string GetForeignSQL(string ForeignKeyBase = "TextVariableRow")
        {
            // The ID is a free string up to 25 characters, so quotes are doubled before it goes
            // into SQL.
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_TextVariableID = '{this.TextVariableID?.Replace("'", "''")}'";
        }
        #endregion
    }
}
