using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using Newtonsoft.Json;
using RefactorThis.GraphDiff;
using QCDatabase.Tools;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using QCDatabase.Workers;

namespace QCDatabase
{
}
