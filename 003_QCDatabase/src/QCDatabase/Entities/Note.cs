using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    /// <summary>
    /// Notiz
    /// </summary>
    [Serializable]
    public class Note : QCDbItem
    {
        /// <summary>
        /// Neue Notiz erstellen
        /// </summary>
        public Note()
        {
            // The image list is created here, so NoteImages is never null on a newly built note.
            NoteID = Guid.NewGuid();
            NoteImages = new ObservableListSource<NoteHasImage>();
        }

        /// <summary>
        /// Notiz als flaches Kopie des Objektes zurück
        /// </summary>
        /// <returns>neues Objekt</returns>
        public Note ShallowCopy()
        {
            // The copy shares the NoteImages list with the original, so adding an image to one
            // adds it to both.
            return (Note)MemberwiseClone();
        }

        #region Keys
        /// <summary>
        /// Eindeutige ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public Guid NoteID { get; set; }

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
        /// Betreff
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Notiztext
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Zugehöriges Positionsblatt
        /// </summary>
        public string CrossReference { get; set; }
        #region ElementGroup Navigation Property
        /// <summary>
        /// ElementGroup ID (Eindeutige ID innerhalb des referenzierten Projektes) (Linkt auf die Elementgruppe)
        /// </summary>
        public string ElementGroupRow_ElementGroupID { get; private set; }

        /// <summary>
        /// Project ID (Linkt auf das Projekt dem dieses ElementGroup angehört)
        /// </summary>
        public Guid? ElementGroupRow_ProjectID { get; private set; }

        /// <summary>
        /// Elementgruppe als ElementGroup
        /// </summary>
        public virtual ElementGroup ElementGroupRow { get; private set; }

        /// <summary>
        /// Elementgruppe markieren
        /// </summary>
        /// <param name="elementGroup"></param>
        public void SetElementGroup(ElementGroup elementGroup)
        {
            // Null clears the element group and both of its key columns.
            ElementGroupRow = elementGroup;
            ElementGroupRow_ProjectID = elementGroup?.ProjectID;
            ElementGroupRow_ElementGroupID = elementGroup?.ElementGroupID;
        }
        #endregion
        /// <summary>
        /// Elementgruppe als Text
        /// </summary>
        [NotMapped]
        public string ElementGroup
        {
            // With no group this returns an empty string instead of null, so it can be bound
            // directly.
            get
            {
                if (ElementGroupRow == null)
                {
                    return "";
                }
                else
                {
                    return ElementGroupRow.Description;
                }
            }
        }

        #region LBGroup Navigation Property
        /// <summary>
        /// LBGroup ID (Eindeutige ID innerhalb des referenzierten Projektes) (Linkt auf die LBGruppe)
        /// </summary>
        public string LBGroupRow_LBGroupID { get; private set; }

        /// <summary>
        /// Project ID (Linkt auf das Projekt dem dieses LBGroup angehört)
        /// </summary>
        public Guid? LBGroupRow_ProjectID { get; private set; }

        /// <summary>
        /// LBGruppe als LBGroup
        /// </summary>
        public virtual LBGroup LBGroupRow { get; private set; }

        /// <summary>
        /// LBGruppe markieren
        /// </summary>
        /// <param name="lBGroup"></param>
        public void SetLBGroup(LBGroup lBGroup)
        {
            // Null clears the LB group link.
            LBGroupRow = lBGroup;
            LBGroupRow_ProjectID = lBGroup?.ProjectID;
            LBGroupRow_LBGroupID = lBGroup?.LBGroupID;
        }
        #endregion

        /// <summary>
        /// Bilder dieser Notiz
        /// </summary>
        public virtual ObservableListSource<NoteHasImage> NoteImages { get; set; }
        /// <summary>
        /// LB-Gruppe als LBText
        /// </summary>
        [NotMapped]
        public string LBGroup
        {
            // Shows the long name, or an empty string when no group is set.
            get
            {
                if (LBGroupRow == null)
                {
                    return "";
                }
                else
                {
                    return LBGroupRow.LongName;
                }
            }
        }
        #endregion

        /// <summary>
        /// Gibt diese Notiz als Text zurück
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The Guid comes first, so notes with the same subject stay distinguishable.
            return NoteID.ToString() + " - " + Subject;
        }

        /// <summary>
        /// Aktualisiert das Element aus der Datenbank
        /// </summary>
        /// <returns></returns>
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            // The images are not refreshed, whatever the recursive flag says.
            return ctx.RefreshEntityFromDb(this);
        }

        #region Abstract Base implementation
        /// <summary>
        /// Gibt den SQL String für die Verlinkung in eine andere Tabelle aus
        /// </summary>
        /// <param name="ForeignKeyBase">Basisname des Foreign-Keys (z.B. Elementname für die Spalte Element_ElementID, Element_ProjectID</param>
        /// /// <returns></returns>
        public override string GetForeignSQL(string ForeignKeyBase = "NoteRow")
        {
            // Guid keys need no quote escaping.
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_NoteID = '{this.NoteID}'";
        }
        #endregion
    }

    /// <summary>
    /// Verknüpft ein Bild mit einer Note
    /// </summary>
    [Serializable]
    public class NoteHasImage : QCDbItem
    {
        /// <summary>
        /// Neue NoteHasImage erstellen
        /// </summary>
        public NoteHasImage()
        {
            // The Guid key is assigned on construction.
            NoteHasImageID = Guid.NewGuid();
        }

        /// <summary>
        /// NoteHasImage als flaches Kopie des Objektes zurück
        /// </summary>
        /// <returns>neues Objekt</returns>
        public NoteHasImage ShallowCopy()
        {
            return (NoteHasImage)MemberwiseClone();
        }

        #region Keys
        /// <summary>
        /// Eindeutige ID
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public Guid NoteHasImageID { get; set; }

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
        [ForeignKey("ProjectID")]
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


        #region Note Navigation Property
        /// <summary>
        /// Project ID (Linkt auf das Projekt dem dieses Note angehört)
        /// </summary>
        public Guid? Note_ProjectID { get; private set; }

        /// <summary>
        /// Note ID (Eindeutige ID innerhalb des referenzierten Projektes) (Linkt auf die Note)
        /// </summary>
        public Guid? Note_NoteID { get; private set; }

        /// <summary>
        /// Note
        /// </summary>
        public virtual Note Note { get; private set; }

        /// <summary>
        /// Note markieren
        /// </summary>
        /// <param name="note"></param>
        public void SetNote(Note note)
        {
            // Null detaches the image link from its note.
            Note = note;
            Note_ProjectID = note?.ProjectID;
            Note_NoteID = note?.NoteID;
        }
        #endregion

        #region Other Properties
        /// <summary>
        /// Sortierung innerhalb der Notiz
        /// </summary>
        public int SortIndex { get; set; }
        #endregion

        #region Image Navigation Property
        /// <summary>
        /// Project ID (Linkt auf das Projekt dem dieses Image angehört)
        /// </summary>
        public Guid? Image_ProjectID { get; private set; }

        /// <summary>
        /// Image ID (Eindeutige ID innerhalb des referenzierten Projektes) (Linkt auf das Bild)
        /// </summary>
        public Guid? Image_ImageID { get; private set; }

        /// <summary>
        /// Bild
        /// </summary>
        public virtual Image Image { get; private set; }

        /// <summary>
        /// Bild markieren
        /// </summary>
        /// <param name="image"></param>
        public void SetImage(Image image)
        {
            // Unlike the other setters this one has no null-conditional, so passing null throws.
            Image = image;
            Image_ProjectID = image.ProjectID;
            Image_ImageID = image.ImageID;
        }
        #endregion

        /// <summary>
        /// Gibt diesen NoteHasImage als Text zurück
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Null project or image parts show as empty.
            return Project?.ToString() + " - " + Image?.ToString();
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
        public override string GetForeignSQL(string ForeignKeyBase = "NoteHasImageRow")
        {
            // Guid keys need no escaping.
            return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_NoteHasImageID = '{this.NoteHasImageID}'";
        }
        #endregion
    }
}
