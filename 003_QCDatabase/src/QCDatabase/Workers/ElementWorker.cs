/*
 * Declares a worker class whose only member is an empty parameterless constructor, so it holds no
 * state.
 */
using QCDatabase.Tools;
using RefactorThis.GraphDiff;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using QCDatabase.Workers;

namespace QCDatabase.Workers
{
    public class ElementWorker
    {
        #region Constructors
        public ElementWorker()
        {
        }
        #endregion Constructors
    }
}
