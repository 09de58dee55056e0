/*
 * Attaches an image to a project at a place given by SortIndex, keyed by its own ID together with
 * the project's ID. The image link is stored as a navigation plus its two key columns, which
 * SetImage fills together.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    public class ProjectHasImage : QCDbItem
    {
        public ProjectHasImage() : base()
        {
            ProjectHasImageID = Guid.NewGuid();
        }

        public ProjectHasImage ShallowCopy()
        {
            return (ProjectHasImage)this.MemberwiseClone();
        }

        [Key, Column(Order = 1)]
        public Guid ProjectHasImageID { get; set; }
        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        [ForeignKey("ProjectID")]
        public virtual Project Project { get; private set; }
        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }
        public int SortIndex { get; set; }

        public Guid? Image_ProjectID { get; private set; }
        public Guid? Image_ImageID { get; private set; }
        public virtual Image Image { get; private set; }
        /// <summary>
        /// Unlike the other link setters here, this one reads image.ProjectID directly, so it needs
        /// a non-null image and cannot be used to clear the link.
        /// </summary>
        public void SetImage(Image image)
        {
            Image = image;
            Image_ProjectID = image.ProjectID;
            Image_ImageID = image.ImageID;
        }
        public override string ToString()
        {
            // Both sides use null-conditional calls, so a missing project or image leaves that
            // side empty around the " - ".
            return Project?.ToString() + " - " + Image?.ToString();
        }
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb<ProjectHasImage>(this);
        }
        public override string GetForeignSQL(string ForeignKeyBase = "ProjectHasImageRow")
        {
            return " " + ForeignKeyBase + "_ProjectID = '" + ProjectID.ToString() + "', " + ForeignKeyBase + "_ProjectHasImageID = '" + ProjectHasImageID.ToString() + "'";
        }
    }
}
