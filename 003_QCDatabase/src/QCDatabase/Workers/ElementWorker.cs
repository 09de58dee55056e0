using QCDatabase.Extensions.EFExtensions;
using QCDatabase.Lookups;
using QCDatabase.Tools;
using RefactorThis.GraphDiff;
using System.Data.SqlClient;
using static QCDatabase.Tools.ErrorTools;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using static QCDatabase.Materials.Material;
using static QCDatabase.Elements.NormedUnitHeader;
using static QCDatabase.SerialNumbers.SequenceTable;
using QCDatabase.Extensions.ObjectExtension;
using QCDatabase.Extensions.EFExtensions.GraphDiff;
using QCDatabase.Workers;
using QCDatabase.Elements;

namespace QCDatabase.Workers
{
    /// <summary>
    /// ElementWorker holds no state, and constructing it has no side effects.
    /// </summary>
    public class ElementWorker
    {
        #region Constructors
        public ElementWorker()
        {
        }
        #endregion Constructors
    }
}
