/*
 * Wraps one image record (an ELETBBILD row) belonging to a root element description. It is keyed
 * by catalogue ID, element type, element ID, description ID and image ID, all taken from the
 * parent description and its RootElement. As in the description class, ReadData uses the cached
 * row or looks it up by key. CommitData creates the row for a new image or fetches the existing
 * one, copies the base fields into it and saves it. Duplicate copies the image within the
 * catalogue, DuplicateInToProject copies it under a project element description, and each adds the
 * copy to the target's image list.
 */
using System;
using System.Data;
using QCLegacy;

namespace QuickCalc
{
    public class RootElementDescriptionImage : DescriptionImage
    {
        /// <summary>
        /// Catalogue ID of the owning root element, forming the first part of every row lookup key.
        /// </summary>
        private string _CatID;

        /// <summary>
        /// The parent description's element must be a RootElement with a catalogue, because its IDs
        /// form the lookup key. Without a matching row the image stays new, so CommitData will
        /// create it.
        /// </summary>
        public RootElementDescriptionImage(RootElementDescription eleDesc, string imgID)
        {
            DB = eleDesc.DB;

            _ParentDescription = eleDesc;
            _DescriptionID = eleDesc.DescriptionID;
            _CatID = (eleDesc.ParentElement as RootElement).RootElementCatalogue.ID;
            _ElementID = (eleDesc.ParentElement as RootElement).ElementID;
            _ElementTyp = (eleDesc.ParentElement as RootElement).ElementTyp;
            _ImageID = imgID;

            if (DB.GetRootElementDescriptionImageRow(eleDesc, imgID) != null)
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
        /// <summary>
        /// Used when the row is already in hand, as in GetImages. The image ID comes from the row's
        /// GRAFIKID column and no extra lookup is made.
        /// </summary>
        public RootElementDescriptionImage(RootElementDescription eleDesc, QCLegacy.QuickCalcABKDB.ABKData.ELETBBILDRow descImgRow)
        {
            DB = eleDesc.DB;

            ImageRow = descImgRow;
            _ParentDescription = eleDesc;
            _DescriptionID = eleDesc.DescriptionID;
            _CatID = (eleDesc.ParentElement as RootElement).RootElementCatalogue.ID;
            _ElementID = (eleDesc.ParentElement as RootElement).ElementID;
            _ElementTyp = (eleDesc.ParentElement as RootElement).ElementTyp;

            if (descImgRow != null)
            {
                IsNewDataRow = false;
                _ImageID = descImgRow.GRAFIKID;
                ReadData();
            }
        }

        public override bool ReadData()
        {
            // Only the ID-based constructor leaves ImageRow null, so its reads go through a keyed
            // lookup every time.
            if (ImageRow == null)
            {
                DataRow pdimgrow = DB.GetRootElementDescriptionImageRow(_CatID, _ElementTyp, _ElementID, _DescriptionID, _ImageID);
                ReadGeneralData(pdimgrow);
            }
            else
            {
                ReadGeneralData(ImageRow);
            }

            return true;
        }
        public override bool CommitData()
        {
            DataRow pdimgrow = null;

            if (IsNewDataRow)
            {
                // The row is created with the image ID given to the constructor, and no ID is
                // generated here.
                pdimgrow = DB.CreateNewRootElementDescriptionImageRow(_ParentDescription as RootElementDescription, _ImageID);
                if (pdimgrow == null)
                {
                    Globals.TheInstance.SendTraceMsg("Error creating new RootElementDescriptionImageRow");
                    return false;
                }
                // Cleared only after creation succeeds, so a failed attempt can be retried by
                // calling CommitData again.
                IsNewDataRow = false;
            }
            else
            {
                pdimgrow = DB.GetRootElementDescriptionImageRow(_CatID, _ElementTyp, _ElementID, _DescriptionID, _ImageID);
            }

            // Base image fields are written into the row, and the save result becomes the method's
            // result.
            CommitGeneralData(pdimgrow);

            return DB.SaveRootElementDescriptionImageRow(pdimgrow as QCLegacy.QuickCalcABKDB.ABKData.ELETBBILDRow);
        }

        public override DescriptionImage Duplicate(string newImgID = null, Description newParent = null)
        {
            // Rules for the copy's ID: no ID and no new parent gives a full 36-character GUID
            // string, because the copy sits beside the original. No ID with a new parent keeps
            // this image's ID, and an explicit ID is used unchanged.
            if ((newImgID == null) && (newParent == null))
                newImgID = Guid.NewGuid().ToString();
            else if ((newImgID == null) && (newParent != null))
                newImgID = ImageID;

            DescriptionImage newImg = DB.DuplicateRootElementDescriptionImage(this, newImgID, newParent as RootElementDescription);
            if (newImg != null)
            {
                newImg.ReadData();                          // Load the newly created data into the new image object
                // The copy joins this image's own description when no new parent is given,
                // otherwise the new parent's image list.
                if (newParent == null)
                    ParentDescription.Images.Add(newImg);
                else
                    newParent.Images.Add(newImg);
                newImg.ReadData();
            }
            return newImg;
        }

        public ProjectElementDescriptionImage DuplicateInToProject(ProjectElementDescription desc)
        {
            // When the database copy returns null, nothing is added and null is returned.
            ProjectElementDescriptionImage newImg = DB.DuplicateRootElementDescriptionImageIntoProject(this, desc);
            if (newImg != null)
            {
                desc.Images.Add(newImg);
            }
            return newImg;
        }
    }
}
