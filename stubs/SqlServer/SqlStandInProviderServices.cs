// Stands in for: System.Data.Entity.SqlServer.SqlProviderServices (SQL Server's EF6 provider).
// Registered in App.config under the invariant name "SqlServerStandIn". Writes PostgreSQL for
// EF's command trees (PgSqlGenerator), creates and finds databases, and serves the migration
// SQL generator.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.Migrations.Sql;
using Npgsql;

namespace SqlServerStandIn
{
    public sealed class SqlStandInProviderServices : DbProviderServices
    {
        public static readonly SqlStandInProviderServices Instance = new SqlStandInProviderServices();

        private SqlStandInProviderServices()
        {
            AddDependencyResolver(new SingletonDependencyResolver<Func<MigrationSqlGenerator>>(
                () => new SqlStandInMigrationSqlGenerator(), SqlStandInFactory.InvariantName));
        }

        /// <summary>
        /// The fixed token is returned without opening the connection, while SQL Server's provider
        /// reads the server version to choose one.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => SqlStandInProviderManifest.Token;

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => new SqlStandInProviderManifest();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new SqlStandInCommand { IsNative = true };
            switch (commandTree)
            {
                case DbQueryCommandTree query:
                    command.CommandText = PgSqlGenerator.Query(query, out var types);
                    command.ResultTypes = types;
                    break;
                case DbModificationCommandTree modification:
                    var values = new List<SqlStandInParameter>();
                    command.CommandText = PgSqlGenerator.Modification(modification, values);
                    foreach (var p in values)
                        command.Parameters.Add(p);
                    break;
                default:
                    throw new NotSupportedException("Command tree " + commandTree.GetType().Name + " is not supported.");
            }
            foreach (var p in commandTree.Parameters)
                command.Parameters.Add(new SqlStandInParameter { ParameterName = p.Key, DbType = PgSqlGenerator.DbTypeOf(p.Value) });
            return CreateCommandDefinition(command);
        }

        private static NpgsqlConnection Maintenance(DbConnection connection)
        {
            var c = new NpgsqlConnection(((SqlStandInConnection)connection).NpgsqlConnectionString("postgres"));
            c.Open();
            return c;
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            using (var c = Maintenance(connection))
            using (var cmd = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = @name", c))
            {
                cmd.Parameters.AddWithValue("name", connection.Database);
                return cmd.ExecuteScalar() != null;
            }
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            // Only an empty database is created, and commandTimeout and storeItemCollection are
            // ignored. SQL Server's provider also creates the model's tables in the new database.
            using (var c = Maintenance(connection))
            using (var cmd = new NpgsqlCommand("CREATE DATABASE \"" + connection.Database.Replace("\"", "\"\"") + "\"", c))
                cmd.ExecuteNonQuery();
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            NpgsqlConnection.ClearAllPools();
            using (var c = Maintenance(connection))
            using (var cmd = new NpgsqlCommand("DROP DATABASE IF EXISTS \"" + connection.Database.Replace("\"", "\"\"") + "\"", c))
                cmd.ExecuteNonQuery();
        }
    }
}
