/*
 * Links one element to one image inside a project. The entity's key is made of its own generated
 * ID plus the project ID. Each link to the project, element or image is set through a setter that
 * stores the navigation object together with its key columns. Passing null to the element or image
 * setter clears both of that link's key columns. The record can refresh itself through the data
 * context and can build a SQL assignment fragment from its key pair.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;

namespace QCDatabase.Entities
{
    public class ElementHasImage : QCDbItem
	{
		public ElementHasImage() { 
			// The GUID is created here, so a new instance already has its half of the key before
			// SetProject supplies ProjectID.
			ElementHasImageID = Guid.NewGuid();
		}

		public ElementHasImage ShallowCopy()
        {
            // MemberwiseClone copies field values, so the copy refers to the same Project, Element
            // and Image objects as the original.
            return (ElementHasImage)this.MemberwiseClone();
        }

		[System.ComponentModel.DataAnnotations.Key, System.ComponentModel.DataAnnotations.Schema.Column(Order = 1)]
		public System.Guid ElementHasImageID { get; set; }
		
		[System.ComponentModel.DataAnnotations.Key, System.ComponentModel.DataAnnotations.Schema.Column(Order = 2)]
		public System.Guid ProjectID { get; private set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("ProjectID")]
		public virtual Project Project { get; private set; }

        public void SetProject(Project project)
        {
            Project = project;
            // Unlike SetElement and SetImage, this reads project without a null check, so the
            // argument must be non-null.
            ProjectID = project.ProjectID;
        }

        public int SortIndex { get; set; }

		
		#region Element FK
		public System.Guid? Element_ProjectID { get; private set; }
		public System.Guid? Element_ElementID { get; private set; }
        public virtual Element Element { get; private set; }
		
		public void SetElement(Element element)
		{
			Element = element;
			Element_ProjectID = element?.ProjectID;
			Element_ElementID = element?.ElementID;
		}
		#endregion
		
		#region Image FK
		public System.Guid? Image_ProjectID { get; private set; }
		public System.Guid? Image_ImageID { get; private set; }
        public virtual Image Image { get; private set; }
		
		public void SetImage(Image image)
		{
			Image = image;
			Image_ProjectID = image?.ProjectID;
			Image_ImageID = image?.ImageID;
		}
		#endregion

        public override string ToString()
        {
            // Null links interpolate as empty text, so with neither link set this returns " - ".
            return $"{Element?.ToString()}" + $" - {Image?.ToString()}";
        }


        #region Base implementations...
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb(this);
        }

        public override string GetForeignSQL(string ForeignKeyBase = "ElementHasImageRow")
        {
            // With the default base, this yields ElementHasImageRow_ProjectID = '<guid>',
            // ElementHasImageRow_ElementHasImageID = '<guid>', with each GUID in its default
            // string form.
            return $" {ForeignKeyBase}_ProjectID = '{ProjectID}', {ForeignKeyBase}_ElementHasImageID = '{ElementHasImageID}'";
        }
        #endregion
    }
}
