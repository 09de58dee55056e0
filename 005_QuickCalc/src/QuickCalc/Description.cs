/*
 * Holds the text fields of a description that belongs to an element, loading them from a data row
 * and writing them back to it. Subclasses supply ReadData, CommitData and GetImages.
 * ReadGeneralData and CommitGeneralData copy the shared columns and clear IsDirty, which each
 * property setter sets. A commit can push this description's text and images to other descriptions
 * with the same ID that hang under a different parent element. LongTextWithVariablesReplaced fills
 * braced placeholders from the project's text variable list.
 */
using static QCLegacy.QuickCalcABKDB.ABKData;
using QuickCalcABKDBExtensions;
using System.Collections.Generic;
using System.Linq;
using QuickCalc;

namespace QCLegacy
{
	public abstract class Description
	{
		internal DB DB;
		internal string _ElementTyp;
		internal double _ElementID;
		internal System.Data.DataRow DescriptionRow;
		internal Element _ParentElement;

		public abstract Description Duplicate(string newDescID = null, Element newParent = null);
		public abstract bool ReadData();
		public abstract bool CommitData(bool copyProperties = true);
		public abstract void GetImages();
		public abstract bool IsConstrained { get; }

		internal string _DescriptionID = "";
		internal string _Name = "";
		internal string _LongText = "";
		internal string _BuildingStep = "";
		internal string _MatchText = "";
		internal string _Print = "";

		public Description()
		{
		}

		#region Main Properties

		#region Meta Data Description

		public bool IsNewDataRow { get; internal set; }

		public bool IsDirty { get; internal set; }

		#endregion Meta Data Description

		public override string ToString()
		{
			if (!string.IsNullOrEmpty(Name))
				return Name;

			return $"{_ElementTyp}-{_DescriptionID}";
		}

		/// <summary>
		/// TBNR is always read. The other columns overwrite their field only when not null, so a
		/// null column keeps the earlier value, which is an empty string on a fresh object.
		/// GetImages runs before IsDirty is cleared.
		/// </summary>
		internal bool ReadGeneralData(System.Data.DataRow positionRow)
		{
			_DescriptionID = positionRow["TBNR"].ToString();

			if (!positionRow.IsNull("TBTITEL"))
				_Name = positionRow["TBTITEL"].ToString();
			if (!positionRow.IsNull("TBLANGTEXT"))
				_LongText = positionRow["TBLANGTEXT"].ToString();

			if (!positionRow.IsNull("TBBAUSTUFE"))
				_BuildingStep = positionRow["TBBAUSTUFE"].ToString();
			if (!positionRow.IsNull("TBMATCH"))
				_MatchText = positionRow["TBMATCH"].ToString();
			if (!positionRow.IsNull("TBTITELPRT"))
				_Print = positionRow["TBTITELPRT"].ToString();

			GetImages();

			IsDirty = false;
			return true;
		}

		/// <summary>
		/// Writes every text field, even empty ones, but never TBNR, so the row's ID is left
		/// untouched. Copy targets are committed with copyProperties false, which stops the copy
		/// from spreading again from each target.
		/// </summary>
		internal bool CommitGeneralData(System.Data.DataRow positionRow, bool copyProperties)
		{
			positionRow["TBTITEL"] = _Name;
			positionRow["TBLANGTEXT"] = _LongText;

			positionRow["TBBAUSTUFE"] = _BuildingStep;
			positionRow["TBMATCH"] = _MatchText;
			positionRow["TBTITELPRT"] = _Print;

			IsDirty = false;

			if (copyProperties)
				CopyDescriptionProperties();

			return true;
		}

		/// <summary>
		/// Project descriptions search their parent's project version. Any other description casts
		/// its parent to RootElement and searches that catalogue. Targets share this DescriptionID
		/// but sit under a different parent element. Print is not copied.
		/// </summary>
		private void CopyDescriptionProperties()
		{
			List<Description> copyTo = new List<Description>();
			if (this is ProjectElementDescription)
			{
				copyTo = ParentElement.ProjectVersion.AllDescriptions.Where(d => d.DescriptionID == DescriptionID && d.ParentElement.ElementID != ParentElement.ElementID).ToList();
			}
			else
			{
				copyTo = (ParentElement as RootElement).RootElementCatalogue.AllDescriptions.Where(d => d.DescriptionID == DescriptionID && d.ParentElement.ElementID != ParentElement.ElementID).ToList();
			}

			foreach (var desc in copyTo)
			{
				desc.BuildingStep = BuildingStep;
				desc.LongText = LongText;
				desc.MatchText = MatchText;
				desc.Name = Name;

				// Walking backwards keeps the indices valid, because each DeleteImage call removes
				// its entry from desc.Images. Passing false avoids a commit per deleted image.
				for (int i = desc.Images.Count - 1; i >= 0; i--)
				{
					desc.DeleteImage(desc.Images[i], false);
				}

				foreach (var img in Images)
				{
					img.Duplicate(null, desc);
				}

				// One commit with copying switched off saves the target. GetImages then reloads
				// its list so it shows the duplicated images.
				desc.CommitData(false);

				desc.GetImages();
			}
		}

		#endregion Main Properties

		#region The actual Images associated to the Description

		public List<DescriptionImage> Images { get; internal set; }

		/// <summary>
		/// The image is removed from Images, and optionally committed, only when the database
		/// delete reports success. On failure it returns false and leaves the list as it was.
		/// </summary>
		public bool DeleteImage(DescriptionImage img, bool commitAfter = true)
		{
			if (this is ProjectElementDescription)
			{
				if (DB.DeleteProjectElementDescriptionImage(img as ProjectElementDescriptionImage))
				{
					Images.Remove(img);
					if (commitAfter) CommitData();
					return true;
				}

				return false;
			}

			if (DB.DeleteRootElementDescriptionImage(img as RootElementDescriptionImage))
			{
				Images.Remove(img);
				if (commitAfter) CommitData();
				return true;
			}

			return false;
		}

		#endregion The actual Images associated to the Description

		public string LongTextWithVariablesReplaced
		{
			get
			{
				Dictionary<string, string> dict;
				if (this is RootElementDescription)
					dict = (ParentElement as RootElement).RootElementCatalogue.RootProject.TextVariableList;
				else
					dict = (ParentElement as ProjectElement).ProjectVersion.Project.TextVariableList;

				string LongTextWithVariablesReplaced = LongText;
				// Captures the text between each pair of braces. The lookup uses the lowercased
				// name, but the replace uses the placeholder as written. For example, "Wall
				// {Height} m" with key "height" mapped to "2.5" gives "Wall 2.5 m". Unknown names
				// stay in place.
				foreach (string s in System.Text.RegularExpressions.Regex.Matches(LongTextWithVariablesReplaced, @"\{([^}]*)\}").Cast<System.Text.RegularExpressions.Match>().Select(x => x.Groups[1].Value).ToList())
				{
					if (dict.ContainsKey(s.ToLower()))
						LongTextWithVariablesReplaced = LongTextWithVariablesReplaced.Replace("{" + s + "}", dict[s.ToLower()]);
				}

				return LongTextWithVariablesReplaced;
			}
		}

		#region Getters and Setters for all Properties

		/// <summary>
		/// Read-only; among the shown members only ReadGeneralData assigns it.
		/// </summary>
		public string DescriptionID
		{
			get { return _DescriptionID; }
		}

		public Element ParentElement
		{
			get { return _ParentElement; }
			set { _ParentElement = value; IsDirty = true; }
		}
		public string Name
		{
			get { return _Name; }
			set { _Name = value; IsDirty = true; }
		}
		public string LongText
		{
			get { return _LongText; }
			set { _LongText = value; IsDirty = true; }
		}
		public string BuildingStep
		{
			get { return _BuildingStep; }
			set
			{
				_BuildingStep = value;
				IsDirty = true;
			}
		}
		public string BuildingStepString
		{
			get
			{
                // Without a DescriptionRow the name comes from the parent's project. Otherwise
                // root descriptions ask their ELETBRow, using the root project's row, and all
                // others ask their KELETBRow.
                if (DescriptionRow == null)
                {
                    return ParentElement.ProjectVersion.Project.GetBuildingStepName(_BuildingStep);
                }
                if (this is RootElementDescription) return (DescriptionRow as ELETBRow).GetBuildingStepName(DB.ABKDataBase, (ParentElement as RootElement).RootElementCatalogue.RootProject.ProjectRow);

                return (DescriptionRow as KELETBRow).GetBuildingStepName(DB.ABKDataBase);
            }
		}
		public string MatchText { get { return _MatchText; } set { _MatchText = value; IsDirty = true; } }
		public string Print
		{
			get { return _Print; }
			set { _Print = value; IsDirty = true; }
		}

		#endregion Getters and Setters for all Properties
	}
}
