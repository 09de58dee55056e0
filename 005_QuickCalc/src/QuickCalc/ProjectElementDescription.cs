/*
 * Represents a text description of a project element, stored as a KELETB row under the element's
 * key plus a description ID. The key parts are copied from the parent ProjectElement in the
 * constructors. ReadData prefers the row held in DescriptionRow over a fresh database lookup.
 * CommitData creates the row on first use and generates an ID if none was set. Images are loaded
 * from the row's child KELETBBILD rows and copied along when a description is duplicated.
 */
using QCLegacy.QuickCalcABKDB;
using QCLegacy.QuickCalcABKDB.ABKDataTableAdapters;
using QuickCalcABKDBExtensions;
using System;
using System.Data;
using System.Linq;
using static QCLegacy.QuickCalcABKDB.ABKData;
using QCLegacy;

namespace QuickCalc
{
		public class ProjectElementDescription : Description
	{
		/// <summary>
		/// These are copied from the parent element and, with element type, element ID and
		/// description ID, are used to look up the row.
		/// </summary>
		private string _prjVersionName;
		private string _prjNumber;
		private string _avaNumber;

		/// <summary>
		/// A missing row leaves IsNewDataRow true, so the first CommitData creates the record under
		/// descID.
		/// </summary>
		public ProjectElementDescription(ProjectElement element, string descID)
		{
			DB = element.ProjectVersion.Project.DB;
            _DescriptionID = descID;
			_prjVersionName = element.ProjectVersion.Name;
			_prjNumber = element.ProjectVersion.Project.ProjectNumber;
			_avaNumber = element.ProjectVersion.Project.AvaNumber;
			_ElementID = element.ElementID;
			_ElementTyp = element.ElementTyp;
            this._ParentElement = element;

			var vr = DB.GetProjectElementDescriptionRow(element, descID);
			if (vr != null)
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
        /// When a row is given, the description ID comes from its TBNR column. With a null row,
        /// IsNewDataRow is not changed here.
        /// </summary>
        public ProjectElementDescription(ProjectElement element, KELETBRow eleDescRow)
		{
			DB = element.ProjectVersion.Project.DB;
			_prjVersionName = element.ProjectVersion.Name;
			_prjNumber = element.ProjectVersion.Project.ProjectNumber;
			_avaNumber = element.ProjectVersion.Project.AvaNumber;
			_ElementID = element.ElementID;
			_ElementTyp = element.ElementTyp;
			this._ParentElement = element;
            this.DescriptionRow = eleDescRow;

            if (eleDescRow != null)
			{
                IsNewDataRow = false;
				_DescriptionID = eleDescRow.TBNR;
				ReadData();
			}
        }

		public override bool ReadData()
		{
			DataRow textRow;

			if (DescriptionRow == null)
            {
                textRow = DB.GetProjectElementDescriptionRow(this._prjNumber, this._avaNumber, this._prjVersionName, this._ElementTyp, this._ElementID, this._DescriptionID);
            }
            else
            {
                textRow = DescriptionRow;
            }
			ReadGeneralData(textRow);

			return true;
        }

		/// <summary>
		/// For a new record, a blank ID is replaced by the first 8 characters of a fresh GUID
		/// string, which are hex digits before the first hyphen. The return value is the save
		/// result. copyProperties is passed on to CommitGeneralData.
		/// </summary>
		public override bool CommitData(bool copyProperties=true)
		{
			DataRow textRow = null;

			if (IsNewDataRow)
			{
				// new record must be created
				if (string.IsNullOrWhiteSpace(_DescriptionID)) _DescriptionID = Guid.NewGuid().ToString().Substring(0, 8);
				textRow = DB.CreateNewProjectElementDescriptionRow((ProjectElement)_ParentElement, _DescriptionID);

				if (textRow == null)
				{
					Globals.TheInstance.SendTraceMsg("Error creating new ProjectElementDescriptionRow");
					return false;
				}

				IsNewDataRow = false;
			}
			else
			{
				textRow = DB.GetProjectElementDescriptionRow(this._prjNumber, this._avaNumber, this._prjVersionName, this._ElementTyp, this._ElementID, this._DescriptionID);
			}

			CommitGeneralData(textRow, copyProperties);

			return DB.SaveProjectElementDescriptionRow(textRow as KELETBRow);
        }

		public override bool IsConstrained
		{
			get
			{
				// False when project constraints are off or the version has no constraint list.
				if (!this.ParentElement.ProjectVersion.Project.ConstraintsActive
					|| this.ParentElement.ProjectVersion.Constraints == null)
				{
					return false;
				}

				Constraint cnstr;
				// True when no project constraint matches this description's building step and the
				// parent's group number.
				cnstr = this.ParentElement.ProjectVersion.Project.Constraints.FirstOrDefault(c => c.BuildingStep == this.BuildingStep && c.Group == this.ParentElement.GroupNumber);
				return (cnstr == null);
			}
		}

		public override Description Duplicate(string newDescID = null, Element newParent = null)
		{
			// A fresh 8-character ID is used only when both arguments are null. Any other
			// combination reuses this description's own ID.
			if (newDescID == null && newParent == null)
			{
				newDescID = Guid.NewGuid().ToString().Substring(0, 8);
			}
			else
			{
                newDescID = this.DescriptionID;
			}

			Description eleDescSource = DB.DuplicateProjectElementDescription(this, newDescID, newParent as ProjectElement);
            if (eleDescSource != null)
			{
                // The copy is read before its images are added, and reread after them by the
                // following call.
                eleDescSource.ReadData();
                foreach (var img in this.Images)
                {
                    eleDescSource.Images.Add(img.Duplicate(null, eleDescSource));
                }

                // Das ist doppelt gemacht, da beim letzten Read die Images noch nicht vorhanden waren.
                eleDescSource.ReadData();
            }

            return eleDescSource;
		}

		public override void GetImages()
		{
			if (DescriptionRow == null)
			{
				throw new Exception("NOT IMPLEMENTED");
			}

			// Replaces Images with one wrapper per child KELETBBILD row. Throws when
			// DescriptionRow is null.
			Images = new System.Collections.Generic.List<DescriptionImage>();
			foreach (var dPic in (DescriptionRow as KELETBRow).GetKELETBBILDRows())
			{
				this.Images.Add(new ProjectElementDescriptionImage(this, dPic));
			}
		}
	}
}
