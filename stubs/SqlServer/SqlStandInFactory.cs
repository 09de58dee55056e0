// Stands in for: System.Data.SqlClient.SqlClientFactory (SQL Server's ADO.NET provider factory).
// Registered in App.config under the invariant name "SqlServerStandIn"; everything it makes
// hands its work to PostgreSQL through Npgsql.
using System.Data.Common;

namespace SqlServerStandIn
{
    public sealed class SqlStandInFactory : DbProviderFactory
    {
        public const string InvariantName = "SqlServerStandIn";

        public static readonly SqlStandInFactory Instance = new SqlStandInFactory();

        private SqlStandInFactory()
        {
        }

        public override bool CanCreateDataSourceEnumerator => false;

        public override DbConnection CreateConnection() => new SqlStandInConnection();

        public override DbCommand CreateCommand() => new SqlStandInCommand();

        public override DbParameter CreateParameter() => new SqlStandInParameter();

        public override DbDataAdapter CreateDataAdapter() => new SqlStandInDataAdapter();

        public override DbCommandBuilder CreateCommandBuilder() => new SqlStandInCommandBuilder();

        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();
    }
}
