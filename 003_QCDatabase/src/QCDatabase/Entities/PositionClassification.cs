using QCDatabase.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace QCDatabase.Entities
{
    /// <summary>
    /// Positionsklassifikation bzw. Kostengruppe
    /// </summary>
    [Serializable]
    public class PositionClassification : QCDbItem
    {
        /// <summary>
        /// Neue Kostengruppe erstellen
        /// </summary>
        public PositionClassification()
        {
            // The Guid key is assigned on construction, so a new classification is unique before
            // it is saved.
            PositionClassificationID = Guid.NewGuid();
        }

        /// <summary>
        /// Kostengruppe als flaches Kopie des Objektes zurück
        /// </summary>
        /// <returns>neues Objekt</returns>
        public PositionClassification ShallowCopy()
        {
            // The copy shares the ID, the Parent and the Project with the source.
            return (PositionClassification)MemberwiseClone();
        }

        #region Keys

        /// <summary>
        /// Eindeutige ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public Guid PositionClassificationID { get; set; }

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
        /// Sortierung
        /// </summary>
        public string SortString { get; set; }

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
        /// Hierarchieebene
        /// </summary>
        [NotMapped]
        public int HierarchyLevel
        {
            // Top-level classifications have level 0, and each ancestor adds 1, so a grandchild is
            // at level 2. A cycle in the Parent chain would loop forever.
            get
            {
                int level = 0;
                for (PositionClassification parent = Parent; parent != null; parent = parent.Parent)
                {
                    level++;
                }
                return level;
            }
        }


        #region Parent Navigation Property
        /// <summary>
        /// Eltern Kostengruppe (null wenn oberste Kostengruppe)
        /// </summary>
        public PositionClassification Parent { get; private set; }

        /// <summary>
        /// Project ID (Linkt auf das Projekt der Eltern Kostengruppe)
        /// </summary>
        public Guid? Parent_ProjectID { get; private set; }

        /// <summary>
        /// PositionClassification ID (Eindeutige ID innerhalb des referenzierten Projektes) (Linkt auf die Eltern Kostengruppe)
        /// </summary>
        public Guid? Parent_PositionClassificationID { get; private set; }

        /// <summary>
        /// Eltern Kostengruppe markieren
        /// </summary>
        /// <param name="positionClassification"></param>
        public void SetParent(PositionClassification positionClassification)
        {
            // Null makes this a top-level classification and clears both parent key columns.
            Parent = positionClassification;
            Parent_ProjectID = positionClassification?.ProjectID;
            Parent_PositionClassificationID = positionClassification?.PositionClassificationID;
        }
        #endregion

        #endregion
        /// <summary>
        /// Gibt diese Kostengruppe als Text zurück
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return SortString + " " + ShortText;
        }

        /// <summary>
        /// Aktualisiert das Element aus der Datenbank
        /// </summary>
        /// <returns></returns>
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            // Children are not refreshed, even when recursive is true.
            return ctx.RefreshEntityFromDb(this);
        }

        #region Abstract Base implementation
        /// <summary>
        /// Gibt den SQL String für die Verlinkung in eine andere Tabelle aus
        /// </summary>
        /// <param name="ForeignKeyBase">Basisname des Foreign-Keys (z.B. Elementname für die Spalte Element_ElementID, Element_ProjectID</param>
        /// /// <returns></returns>
        public override string GetForeignSQL(string ForeignKeyBase = "PositionClassificationRow")
        {
            // Guid values need no quote escaping.
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_PositionClassificationID = '{this.PositionClassificationID}'";
        }
        #endregion

        #region Computed values
        /// <summary>
        /// Gibt den Gesamtpreis mit Aufschlag aller Kindobjekte inklusive diesem zurück
        /// </summary>
        [NotMapped]
        public double PriceTotalInclAddRecursive
        {
            // This classification's own total plus each child's recursive total. For example, own
            // 100 plus children of 40 and 60 gives 200. The cost grows with depth, and a parent
            // cycle would never terminate.
            get
            {
                double price = PriceTotalInclAdd;

                // Children are found by scanning every classification in the project, so each
                // level costs a full pass over the list.
                foreach (PositionClassification cChild in Project.PositionClassifications.Where(p => p.Parent == this))
                {
                    price += cChild.PriceTotalInclAddRecursive;
                }

                return price;
            }
        }

        /// <summary>
        /// Gibt die Summe der Kosten der Positionen die mit Aufschlag dieser Kostengruppe zugeordnet sind
        /// </summary>
        [NotMapped]
        public double PriceTotalInclAdd
        {
            get
            {
                // Unlike the groups, there is no optional-only sum here; optional elements are
                // left out entirely.
                return Project.ElementPositions.Where(p => p.Position.ClassificationRow == this && !p.IsConstrained && !p.IsInActive && !p.Element.IsOptional).Sum(p => (p.Position.PriceTotalInclAdd * p.Factor) * p.Element.Factor);
            }
        }
        #endregion

    }
}
