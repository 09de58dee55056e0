/*
 * Links an element to a description within a project, keyed by its own generated ID plus the
 * project ID. The set methods assign each navigation property together with its foreign-key
 * values, so the keys stay in step with the objects, and a null element or description clears its
 * keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace QCDatabase.Entities
{
	public class ElementHasDescription : QCDbItem
	{
		public ElementHasDescription()
		{
			ElementHasDescriptionID = Guid.NewGuid();
		}

		/// <summary>
		/// Copies only field values, so the copy shares navigation objects such as Project with the
		/// original.
		/// </summary>
		public ElementHasDescription ShallowCopy()
		{
			return (ElementHasDescription)MemberwiseClone();
		}

		[Key]
		[Column(Order = 1)]
		public Guid ElementHasDescriptionID { get; set; }

		[Key]
		[Column(Order = 2)]
		public Guid ProjectID { get; private set; }

		[ForeignKey("ProjectID")]
		public virtual Project Project { get; private set; }

		/// <summary>
		/// project must not be null, since its ProjectID is read directly.
		/// </summary>
		public void SetProject(Project project)
		{
			this.Project = project;
			ProjectID = project.ProjectID;
		}

		public int SortIndex { get; set; }

		/// <summary>
		/// True only when constraints are active and no project constraint matches both the
		/// description's BuildingStepRow and the element's GroupRow; Project, Description and
		/// Element must be loaded.
		/// </summary>
		[NotMapped]
		public bool IsConstrained => Project.ConstraintsActive && Project.ProjectConstraints.FirstOrDefault(pc => pc.Step == Description.BuildingStepRow && pc.Group == Element.GroupRow) == null;

		public Guid? Element_ProjectID { get; private set; }

		public Guid? Element_ElementID { get; private set; }

		public virtual Element Element { get; private set; }

		public void SetElement(Element element)
		{
			Element = element;
			Element_ProjectID = element?.ProjectID;
			Element_ElementID = element?.ElementID;
		}

		public Guid? Description_ProjectID { get; private set; }

		public string Description_DescriptionID { get; private set; }

		public virtual Description Description { get; private set; }

		public void SetDescription(Description description)
		{
			Description = description;
			Description_ProjectID = description?.ProjectID;
			Description_DescriptionID = description?.DescriptionID;
		}

		public override string ToString()
		{
			return $"{Element} - {Description}";
		}

		/// <summary>
		/// recursive is ignored; only this entity is refreshed.
		/// </summary>
		public override bool RefreshFromDb(QCDatabase.QCData ctx, bool recursive = false)
		{
			return ctx.RefreshEntityFromDb(this);
		}

		/// <summary>
		/// Builds two SQL assignments from both key values, prefixing column names with
		/// ForeignKeyBase, as in ElementHasDescriptionRow_ProjectID = '…'.
		/// </summary>
		public override string GetForeignSQL(string ForeignKeyBase = "ElementHasDescriptionRow")
		{
			return $" {ForeignKeyBase}_ProjectID = '{this.ProjectID}', {ForeignKeyBase}_ElementHasDescriptionID = '{this.ElementHasDescriptionID}'";
		}
	}
}
