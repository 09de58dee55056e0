/*
 * Joins one Description to one Image inside a project, with SortIndex giving its place among the
 * Description's DescriptionImages. The key and foreign key setters are private, so the Set methods
 * are the way to assign them. Each Set method stores the navigation object and copies its key
 * values in the same step, which keeps the reference and the columns in agreement.
 */
using QuickCalc;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing;
using System.Windows.Forms;

namespace QCDatabase.Entities
{
    public class DescriptionHasImage : QCDbItem
    {
        public DescriptionHasImage() : base()
        {
            DescriptionHasImageID = Guid.NewGuid();
        }

        public DescriptionHasImage ShallowCopy()
        {
            return (DescriptionHasImage)this.MemberwiseClone();
        }

        [Key, Column(Order = 1)]
        public Guid DescriptionHasImageID { get; set; }

        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        public virtual Project Project { get; private set; }
        /// <summary>
        /// Needs a non-null project, because its ProjectID is read at once.
        /// </summary>
        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        public Int32 SortIndex { get; set; }

        public Guid? Description_ProjectID { get; private set; }
        public string Description_DescriptionID { get; private set; }

        public virtual Description Description { get; private set; }
        /// <summary>
        /// Passing null clears both foreign key columns through the null-conditional reads,
        /// detaching the link from its Description.
        /// </summary>
        public void SetDescription(Description description)
        {
            Description = description;
            Description_ProjectID = description?.ProjectID;
            Description_DescriptionID = description?.DescriptionID;
        }

        public Guid? Image_ProjectID { get; private set; }
        public Guid? Image_ImageID { get; private set; }

        public virtual Image Image { get; private set; }
        public void SetImage(Image image)
        {
            Image = image;
            Image_ProjectID = image?.ProjectID;
            Image_ImageID = image?.ImageID;
        }

        public override string ToString()
        {
            // A missing Description or Image adds nothing, since null concatenates as an empty
            // string; with neither set the result is " - ".
            return this.Description?.ToString() + " - " + this.Image?.ToString();
        }


        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb(this);
        }

        public override string GetForeignSQL(string ForeignKeyBase = "DescriptionHasImageRow")
        {
            return string.Format(" {0}_ProjectID = '{1}', {0}_DescriptionHasImageID = '{2}'", ForeignKeyBase, ProjectID, DescriptionHasImageID);
        }

    }
}
