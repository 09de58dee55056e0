/*
 * Wraps one description record of a catalogue root element, keyed by catalogue ID, element type,
 * element ID and description ID, and moves its data between the typed ELETB row and the shared
 * Description base fields. Both constructors take the key from the parent RootElement. ReadData
 * then loads from the cached row or looks it up again, and CommitData creates or fetches the row
 * before writing and saving it. Images come from the row's ELETBBILD child rows. Duplicate copies
 * the description within the catalogue and DuplicateInToProject copies it into a project element,
 * and each also copies the images.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QCLegacy;

namespace QuickCalc
{
	public class RootElementDescription : Description
	{
		/// <summary>
		/// Catalogue ID of the parent element, kept as the first part of the row key used by the
		/// lookups in ReadData and CommitData.
		/// </summary>
		private string _CatID;

		/// <summary>
		/// Looks the description up by ID. When no row exists yet, the object stays marked new, so
		/// CommitData creates the row instead of updating one.
		/// </summary>
		public RootElementDescription(RootElement element, string descID)
		{
			DB = element.DB;
			_ParentElement = element;
			_CatID = element.RootElementCatalogue.ID;
			_ElementID = element.ElementID;
			_ElementTyp = element.ElementTyp;
			_DescriptionID = descID;

			if (DB.GetRootElementDescriptionRow(element, descID) != null)
			{
				IsNewDataRow = false;
				ReadData();
			}
			else
			{
				_DescriptionID = descID;
				IsNewDataRow = true;
			}
		}

		/// <summary>
		/// Wraps an already loaded row, so ReadData uses it directly without another lookup. The
		/// description ID comes from the row's TBNR column.
		/// </summary>
		public RootElementDescription(RootElement element, QCLegacy.QuickCalcABKDB.ABKData.ELETBRow eleDescRow)
		{
			DB = element.DB;
			DescriptionRow = eleDescRow;
			_ParentElement = element;
			_CatID = element.RootElementCatalogue.ID;
			_ElementID = element.ElementID;
			_ElementTyp = element.ElementTyp;

			if (eleDescRow != null)
			{
				IsNewDataRow = false;
				_DescriptionID = eleDescRow.TBNR;
				ReadData();
			}
		}

		public override bool ReadData()
		{
			// Without a cached row, which is the case after the ID-based constructor, the row is
			// fetched by its full four-part key on every read.
			if (DescriptionRow == null)
			{
				DataRow eled_row = DB.GetRootElementDescriptionRow(_CatID, _ElementTyp, _ElementID, _DescriptionID);
				ReadGeneralData(eled_row);
			}
			else
			{
				ReadGeneralData(DescriptionRow);
			}

			return true;
		}
		public override bool CommitData(bool copyProperties = true)
		{
			DataRow elebRow = null;

			if (IsNewDataRow)
			{
				// A new description without an ID gets the first eight characters of a new GUID,
				// which is the hex block before the first hyphen, such as 3f2a9c1b.
				if (String.IsNullOrWhiteSpace(_DescriptionID))
				{
					_DescriptionID = Guid.NewGuid().ToString().Substring(0, 8);
				}

				elebRow = DB.CreateNewRootElementDescriptionRow(_ParentElement as RootElement, _DescriptionID);
				if (elebRow == null)
				{
                    Globals.TheInstance.SendTraceMsg("Error creating new RootElementDescriptionRow");
					return false;
				}
				// Cleared only after the row exists, so a failed creation leaves the object new
				// and a later commit tries creation again.
				IsNewDataRow = false;
			}
			else
			{
				elebRow = DB.GetRootElementDescriptionRow(_CatID, _ElementTyp, _ElementID, _DescriptionID);
			}

			// Base fields are copied into the row before saving, and the result of the save is the
			// method's result.
			CommitGeneralData(elebRow, copyProperties);

			return DB.SaveRootElementDescriptionRow(elebRow as QCLegacy.QuickCalcABKDB.ABKData.ELETBRow);
		}

		public override bool IsConstrained
		{
			get
			{
				return false;
			}
		}

		public override void GetImages()
		{
			Images = new List<DescriptionImage>();

			// Rebuilds the image list from scratch from the child image rows of the cached
			// description row.
			foreach (QCLegacy.QuickCalcABKDB.ABKData.ELETBBILDRow imgRow in (DescriptionRow as QCLegacy.QuickCalcABKDB.ABKData.ELETBRow).GetELETBBILDRows())
			{
				Images.Add(new RootElementDescriptionImage(this, imgRow));
			}
		}

		/// <summary>
		/// Rules for the copy's ID: no ID and no new parent gives a fresh eight-character GUID
		/// prefix, because the copy sits beside the original. No ID with a new parent keeps the
		/// current ID, and an explicit ID is used unchanged.
		/// </summary>
		public override Description Duplicate(string newDescID = null, Element newParent = null)
		{
			if ((newDescID == null) && (newParent == null))
				newDescID = Guid.NewGuid().ToString().Substring(0, 8);
			else if ((newDescID == null) && (newParent != null))
				newDescID = DescriptionID;

			Description newDesc = DB.DuplicateRootElementDescription(this, newDescID, newParent as RootElement);
			if (newDesc != null)
			{
				newDesc.ReadData();				// Load the newly created data into the new description object
				// Passing the new description as the parent makes each image copy keep its own
				// image ID under that description.
				foreach (DescriptionImage image in Images)
				{
					newDesc.Images.Add(image.Duplicate(null, newDesc));
				}
				// The copy is attached to this element when no new parent was given, otherwise to
				// the new parent. That element's descriptions are then reloaded.
				if (newParent == null)
				{
					ParentElement.Descriptions.Add(newDesc);
					ParentElement.GetDescriptions();
				}
				else
				{
					newParent.Descriptions.Add(newDesc);
					newParent.GetDescriptions();
				}
				newDesc.ReadData();
			}
			return newDesc;
		}

		public ProjectElementDescription DuplicateInToProject(ProjectElement ele)
		{
			// Recursion goes at most one level deep: on the base element itself the type check
			// fails, so the copy goes ahead directly.
			if ((ele.ElementTyp != ele.ProjectVersion.BaseElement.ElementTyp) && (ele.ProjectVersion.BaseElement.Descriptions.FirstOrDefault(d => d.DescriptionID == DescriptionID) == null))
			{
				DuplicateInToProject(ele.ProjectVersion.BaseElement);
			}
			ProjectElementDescription newDesc = DB.DuplicateRootElementDescriptionIntoProject(this, ele);
			if (newDesc != null)
			{
				ele.Descriptions.Add(newDesc);
				// Each image is copied into the project description, which adds the copy to that
				// description's image list.
				foreach (DescriptionImage image in Images)
				{
					(image as RootElementDescriptionImage).DuplicateInToProject(newDesc);
				}
			}
			return newDesc;
		}
	}
}
