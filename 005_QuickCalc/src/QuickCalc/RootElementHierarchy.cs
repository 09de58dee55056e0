/*
 * Holds one node of a root element catalogue's hierarchy: its own ID, its parent's ID, a number, a
 * name, and an element link given by type and ID. ReadData copies values out of the ELEHIER row,
 * and CommitData copies them back, first creating the row when the node is new. The properties
 * change only the in-memory fields until CommitData runs. The parent node object is resolved
 * through the catalogue during reading, so ParentHierarchy reflects the parent ID at read time,
 * not later changes to ParentID.
 */
using QCLegacy;

namespace QuickCalc
{
    public class RootElementHierarchy
    {
        private QCLegacy.QuickCalcABKDB.ABKData.ELEHIERRow _HierarchyRow;
        public bool IsNewDataRow { get; private set; }

        /// <summary>
        /// Owning catalogue, which supplies both database access and the lookup of the parent node.
        /// </summary>
        private RootElementCatalogue _catalogue;

        private double _ParentID;
        private double _ID;
        /// <summary>
        /// String fields start empty, so ToString and CommitData see empty text for a node that was
        /// never read.
        /// </summary>
        private string _Number = "";
        private string _Name = "";
        private double _ElementID;
        private string _ElementTyp = "";

        private RootElementHierarchy _ParentHierarchy;

        /// <summary>
        /// Loads the node with this ID from the catalogue. If none exists, only the ID is kept and
        /// the node is marked new for CommitData to create.
        /// </summary>
        public RootElementHierarchy(RootElementCatalogue cat, double hierID)
        {
            _catalogue = cat;

            _HierarchyRow = cat.DB.GetRootElementHierarchyRow(cat.ID, hierID);
            if (_HierarchyRow != null)
            {
                ReadData();
                IsNewDataRow = false;
            }
            else
            {
                IsNewDataRow = true;
                _ID = hierID;
            }
        }

        /// <summary>
        /// Wraps a row that was already fetched, skipping the lookup.
        /// </summary>
        public RootElementHierarchy(RootElementCatalogue cat, QCLegacy.QuickCalcABKDB.ABKData.ELEHIERRow hierRow)
        {
            _catalogue = cat;

            _HierarchyRow = hierRow;
            if (_HierarchyRow != null)
            {
                ReadData();
                IsNewDataRow = false;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public bool ReadData()
        {
            _ID = _HierarchyRow.ELEHIER_ID;
            // Each nullable column is copied only when set, so a null column keeps the field's
            // current value, which is empty text or 0 for a fresh object.
            if (!_HierarchyRow.IsELEHIER_PARENTIDNull())
                _ParentID = _HierarchyRow.ELEHIER_PARENTID;
            if (!_HierarchyRow.IsELEHIER_NRNull())
                _Number = _HierarchyRow.ELEHIER_NR;
            if (!_HierarchyRow.IsELEHIER_BEZNull())
                _Name = _HierarchyRow.ELEHIER_BEZ;
            if (!_HierarchyRow.IsELEHIER_ELETYPNull())
                _ElementTyp = _HierarchyRow.ELEHIER_ELETYP;
            if (!_HierarchyRow.IsELEHIER_ELEIDNull())
                _ElementID = _HierarchyRow.ELEHIER_ELEID;

            // A parent ID of -1 marks a top-level node and leaves ParentHierarchy unset. Any other
            // value is resolved through the catalogue.
            if (_ParentID != -1)
            {
                _ParentHierarchy = _catalogue.GetHierarchy(_ParentID);
            }

            return true;
        }

        public bool CommitData()
        {
            if (IsNewDataRow)
            {
                // The new row is created under this catalogue with the node's current ID.
                _HierarchyRow = _catalogue.DB.CreateNewRootElementHierarchyRow(_catalogue, _ID);
                if (_HierarchyRow == null)
                {
                    Globals.TheInstance.SendTraceMsg("Error creating new RootElementHierarchyRow");
                    return false;
                }
                IsNewDataRow = false;
            }

            // Every field is written back, ID included, so a changed ID or ParentID is saved, but
            // ParentHierarchy is not refreshed until ReadData runs again.
            _HierarchyRow.ELEHIER_ID = _ID;
            _HierarchyRow.ELEHIER_PARENTID = _ParentID;
            _HierarchyRow.ELEHIER_BEZ = _Name;
            _HierarchyRow.ELEHIER_ELETYP = _ElementTyp;
            _HierarchyRow.ELEHIER_ELEID = _ElementID;
            _HierarchyRow.ELEHIER_NR = _Number;

            return _catalogue.DB.SaveRootElementHierarchyRow(_HierarchyRow);
        }

        /// <summary>
        /// The setter changes only the stored ID, and the parent object stays as last read.
        /// </summary>
        public double ParentID
        {
            get { return _ParentID; }
            set { _ParentID = value; }
        }
        public double ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public double ElementID
        {
            get { return _ElementID; }
            set { _ElementID = value; }
        }
        public string ElementTyp
        {
            get { return _ElementTyp; }
            set { _ElementTyp = value; }
        }

        public RootElementHierarchy ParentHierarchy
        {
            get { return _ParentHierarchy; }
        }
    }
}
