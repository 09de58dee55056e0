using RefactorThis.GraphDiff;
using System.Data.Entity;

namespace QCDatabase.Tools
{
}
