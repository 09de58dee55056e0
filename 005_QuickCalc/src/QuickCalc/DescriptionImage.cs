/*
 * Holds one image attached to a description: its ID, label, format and raw bytes, read from and
 * written back to a data row. Subclasses provide ReadData, CommitData and Duplicate, and share the
 * general column handling. Committing an image also reloads and commits its parent description, so
 * ParentDescription must be set before a commit.
 */
using System.Drawing;
using QCLegacy;

namespace QuickCalc
{
	public abstract class DescriptionImage
	{
		internal DB DB;
		internal string _ElementTyp;
		internal double _ElementID;
		public System.Data.DataRow ImageRow;
		internal Description _ParentDescription;
		internal byte[] _Image;

		public abstract bool ReadData();
		public abstract bool CommitData();
		public abstract DescriptionImage Duplicate(string newImgID = null, Description newParent = null);

		internal string _ImageID = "";
		internal string _Description = "";
		internal string _Format = "";

		public DescriptionImage()
		{
		}

		#region Main Properties

		#region Meta Data Description

		public bool IsNewDataRow { get; internal set; }

		public bool IsDirty { get; internal set; }

		#endregion Meta Data Description


		public override string ToString()
		{
			if (!string.IsNullOrEmpty(Description))
				return Description;

			return _ImageID;
		}

		/// <summary>
		/// GRAFIKID is always read. BEZ, FORMAT and GRAF are read only when not null, and the GRAF
		/// value is cast directly to a byte array.
		/// </summary>
		internal bool ReadGeneralData(System.Data.DataRow positionRow)
		{
			_ImageID = positionRow["GRAFIKID"].ToString();
			if (!positionRow.IsNull("BEZ"))
                _Description = positionRow["BEZ"].ToString();
			if (!positionRow.IsNull("FORMAT"))
                _Format = positionRow["FORMAT"].ToString();

			if (!positionRow.IsNull("GRAF"))
				_Image = (byte[])positionRow["GRAF"];

			IsDirty = false;
			return true;
		}
		/// <summary>
		/// GRAFIKID is not written. The parent then reloads its images and commits with
		/// copyProperties left at true. That commit can copy the description's text and images to
		/// matching descriptions elsewhere.
		/// </summary>
		internal bool CommitGeneralData(System.Data.DataRow positionRow)
		{
            positionRow["BEZ"] = _Description;
            positionRow["FORMAT"] = _Format;

			positionRow["GRAF"] = _Image;

			IsDirty = false;

			ParentDescription.GetImages();
			ParentDescription.CommitData();

			return true;
		}

		#endregion Main Properties

		#region Getters and Setters for all Properties

		public string ImageID { get { return _ImageID; } }
		internal string _DescriptionID;
		public Description ParentDescription
		{
			get { return _ParentDescription; }
			set { _ParentDescription = value; IsDirty = true; }
		}
		public string Description
		{
			get { return _Description; }
			set { _Description = value; IsDirty = true; }
		}

		public string Format
		{
			get { return _Format; }
			set { _Format = value; IsDirty = true; }
		}

		public Bitmap Image
		{
			get
			{
				// A PDF format, in any case, or missing bytes yields null. Callers that need PDF
				// content have to use ImageRaw.
				if (Format.ToLower().Equals("pdf") || _Image == null)
					return null;

                return Helpers.ImageFromBinary(_Image);
			}
			set
			{
                _Image = Helpers.ToBinary(value);
				IsDirty = true;
			}
		}

        /// <summary>
        /// Reads and writes the stored bytes directly, with no bitmap conversion.
        /// </summary>
        public byte[] ImageRaw
        {
            get { return _Image; }
            set
            {
                _Image = value;
                IsDirty = true;
            }
        }
		#endregion Getters and Setters for all Properties
	}
}
