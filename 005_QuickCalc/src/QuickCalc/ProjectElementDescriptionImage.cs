/*
 * Represents an image attached to a project element description, stored as a KELETBBILD row. Its
 * key is the parent description's project, version, element and description values plus an image
 * ID. ReadData uses the held ImageRow when present and otherwise looks the row up by that key.
 * CommitData creates the row on first use, writes general data and saves. Duplicate copies the row
 * through the database layer and rereads the copy.
 */
using QCLegacy.QuickCalcABKDB;
using QCLegacy.QuickCalcABKDB.ABKDataTableAdapters;
using static QCLegacy.QuickCalcABKDB.ABKData;
using QCLegacy;

using System;
using System.Data;

namespace QuickCalc
{
	public class ProjectElementDescriptionImage : DescriptionImage
	{
		/// <summary>
		/// These are taken from the parent description's element and version and are used in the
		/// image row lookup key.
		/// </summary>
		private string _prjVersionName;
		private string _prjNumber;
		private string _avaNumber;

		/// <summary>
		/// A missing row leaves IsNewDataRow true, so CommitData later creates a record under
		/// imgID.
		/// </summary>
		public ProjectElementDescriptionImage(ProjectElementDescription eleDesc, string imgID)
		{
			DB = eleDesc.DB;
            _ParentDescription = eleDesc;
            _DescriptionID = eleDesc.DescriptionID;
			_prjNumber = (eleDesc.ParentElement as ProjectElement).ProjectVersion.Project.ProjectNumber;
			_avaNumber = (eleDesc.ParentElement as ProjectElement).ProjectVersion.Project.AvaNumber;
			_prjVersionName = (eleDesc.ParentElement as ProjectElement).ProjectVersion.Name;
			_ElementID = (eleDesc.ParentElement as ProjectElement).ElementID;
			_ElementTyp = (eleDesc.ParentElement as ProjectElement).ElementTyp;
			_ImageID = imgID;

            var vr = DB.GetProjectElementDescriptionImageRow(eleDesc, imgID);

			if (vr != null)
			{
                IsNewDataRow = false;
				ReadData();
			}
			else
            {
                _ImageID = imgID;
                IsNewDataRow = true;
			}

		}

		public ProjectElementDescriptionImage(ProjectElementDescription eleDesc, KELETBBILDRow descImgRow)
		{
			DB = eleDesc.DB;
            _ParentDescription = eleDesc;
            _DescriptionID = eleDesc.DescriptionID;
			_prjNumber = (eleDesc.ParentElement as ProjectElement).ProjectVersion.Project.ProjectNumber;
			_avaNumber = (eleDesc.ParentElement as ProjectElement).ProjectVersion.Project.AvaNumber;
			_prjVersionName = (eleDesc.ParentElement as ProjectElement).ProjectVersion.Name;
			_ElementID = (eleDesc.ParentElement as ProjectElement).ElementID;
			_ElementTyp = (eleDesc.ParentElement as ProjectElement).ElementTyp;
			// The image ID is read from the row's GRAFIKID column.
			_ImageID = descImgRow.GRAFIKID;
            ImageRow = descImgRow;

			if (descImgRow != null)
			{
                IsNewDataRow = false;
				_ImageID = descImgRow.GRAFIKID;
				ReadData();
			}
		}

		public override bool ReadData()
		{
			DataRow textRow;

			if (ImageRow == null)
            {
                textRow = DB.GetProjectElementDescriptionImageRow(this._prjNumber, this._avaNumber, this._prjVersionName, this._ElementTyp, this._ElementID, this._DescriptionID, this._ImageID);
            }
            else
            {
                textRow = ImageRow;
            }

			ReadGeneralData(textRow);

			return true;
		}

		/// <summary>
		/// Creates the row on first commit. Otherwise it fetches the row by key, writes general
		/// data, and returns the save result.
		/// </summary>
		public override bool CommitData()
		{
			DataRow textRow = null;

			if (IsNewDataRow)
			{
				// new record must be created
				textRow = DB.CreateNewProjectElementDescriptionImageRow(_ParentDescription as ProjectElementDescription, _ImageID);

				if (textRow == null)
				{
					Globals.TheInstance.SendTraceMsg("Error creating new RootElementDescriptionImageRow");
					return false;
				}


				IsNewDataRow = false;
			}
			else
			{
				textRow = DB.GetProjectElementDescriptionImageRow(this._prjNumber, this._avaNumber, this._prjVersionName, this._ElementTyp, this._ElementID, this._DescriptionID, _ImageID);
			}

			CommitGeneralData(textRow);


			return DB.SaveProjectElementDescriptionImageRow(textRow as KELETBBILDRow);
        }

		public override DescriptionImage Duplicate(string newImgID = null, Description newParent = null)
		{
			// With neither argument, a full GUID string becomes the new ID. With only a parent,
			// the source ID is reused. An explicit ID is kept as passed.
			if (newImgID == null && newParent == null)
			{
				newImgID = Guid.NewGuid().ToString();
			}
			else if (newImgID == null && newParent != null)
			{
				newImgID = this.ImageID;
			}

			DescriptionImage descImgSource = DB.DuplicateProjectElementDescriptionImage(this, newImgID, newParent as ProjectElementDescription);

			if (descImgSource != null)
			{
				// The copy is reread so its fields reflect the duplicated row.
				descImgSource.ReadData();
			}

			return descImgSource;
		}
	}
}
