/*
 * Holds one sort-ordered pairing of a Position and an Image inside a Project, keyed by its own ID
 * together with ProjectID. Each Set method assigns a navigation property and copies that object's
 * IDs into the matching key fields, so the two stay in step.
 */
using QCDatabase;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    public class PositionHasImage : QCDbItem
    {
        public PositionHasImage()
        {
            PositionHasImageID = Guid.NewGuid();
        }
        public PositionHasImage ShallowCopy()
        {
            // Copies fields only, so the copy keeps the same PositionHasImageID and shares the
            // Project, Position and Image objects with the original.
            return (PositionHasImage)this.MemberwiseClone();
        }

        [Key, Column(Order = 1)]
        public Guid PositionHasImageID { get; set; }

        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        [ForeignKey("ProjectID")]
        public virtual Project Project { get; private set; }
        public void SetProject(Project project)
        {
            Project = project;
            // The project must be non-null, because its ProjectID is read directly.
            ProjectID = project.ProjectID;
        }

        public int SortIndex { get; set; }


        public Guid? Position_ProjectID { get; private set; }
        public Guid? Position_PositionID { get; private set; }
        public virtual Position Position { get; private set; }
        public void SetPosition(Position position)
        {
            this.Position = position;
            // Passing null clears both key fields to null.
            this.Position_ProjectID = position?.ProjectID;
            this.Position_PositionID = position?.PositionID;
        }
        
        public Guid? Image_ProjectID { get; private set; }
        public Guid? Image_ImageID { get; private set; }
        public virtual Image Image { get; private set; }
        public void SetImage(Image image)
        {
            this.Image = image;
            this.Image_ProjectID = image?.ProjectID;
            this.Image_ImageID = image?.ImageID;
        }

        public override string ToString()
        {
            // With both null this yields " - ", since concatenation treats null as empty.
            return Position?.ToString() + " - " + Image?.ToString();
        }

        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb(this);
        }

        public override string GetForeignSQL(string ForeignKeyBase = "PositionHasImageRow")
        {
            // With the default base this gives " PositionHasImageRow_ProjectID = '…',
            // PositionHasImageRow_PositionHasImageID = '…'".
            return string.Format(" {0}_ProjectID = '{1}', {0}_PositionHasImageID = '{2}'", ForeignKeyBase, ProjectID, PositionHasImageID);
        }
    }
}
