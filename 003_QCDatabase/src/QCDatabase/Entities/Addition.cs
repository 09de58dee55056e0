using QCDatabase.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    /// <summary>
    /// Attribute placement before the doc comment has no effect on serialization.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Aufschlag
    /// </summary>
    public class Addition : QCDbItem
    {
        /// <summary>
        /// Neue Aufschlag erstellen
        /// </summary>
        public Addition()
        {
            // Defaults give a 0 % surcharge, so ValueMultiplicator starts at 1 and applying a new
            // addition changes nothing.
            Value = 0;
            ValueString = "0";
            Description = "";
        }
        /// <summary>
        /// Aufschlag als flaches Kopie des Objektes zurück
        /// </summary>
        /// <returns>neues Objekt</returns>
        public Addition ShallowCopy()
        {
            // The copy keeps the AdditionID and the project, so it is the same key as the source.
            return (Addition)MemberwiseClone();
        }

        #region Keys
        /// <summary>
        /// Eindeutige ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [StringLength(4)]
        public string AdditionID { get; set; }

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
        /// Aufschlag Ttext
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Prozentwert welchen man damit zurechnen will
        /// </summary>
        public double Value { get; set; }
        /// <summary>
        /// Prozentwert als String (in diesemString können Variablen definiert werden um einen Part auf den Andere Aufschläge drauffallen automatisch zu erhöhen
        /// </summary>
        public string ValueString { get; set; }
        #endregion
        #region Computed values


        /// <summary>
        /// Aufschlagsfaktor (Value + 100%)
        /// </summary>
        [NotMapped]
        public double ValueMultiplicator
        {
            get
            {
                // Value is a percentage, e.g. 15 gives 1.15 and -10 gives 0.9. Anything below -100
                // makes the factor negative.
                return 1 + (Value / 100);
            }
        }

        #endregion

        /// <summary>
        /// Gibt diesen Aufschlag als Text zurück
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Value.ToString uses the current culture, so the decimal separator depends on the
            // machine.
            return AdditionID + " - " + Description + " (" + Value.ToString() + ")";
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
        public override string GetForeignSQL(string ForeignKeyBase = "AddRow")
        {
            // Quotes in the four-character ID are doubled for the SQL literal.
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_AdditionID = '{this.AdditionID?.Replace("'", "''")}'";
        }
        #endregion
    }
}
