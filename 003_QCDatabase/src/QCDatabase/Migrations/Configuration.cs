/*
 * Configures Entity Framework migrations for QCData: schema changes are applied automatically,
 * even when they lose data, and Seed adds nothing.
 */
namespace QCDatabase.Migrations
{
    using QCDatabase.Entities;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    internal sealed class Configuration : DbMigrationsConfiguration<QCDatabase.QCData>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = true;
            AutomaticMigrationDataLossAllowed = true;
            ContextKey = "QCDatabase.QCData";
            // Measured in seconds, giving each migration command ten minutes.
            CommandTimeout = 600;
        }

        protected override void Seed(QCData context)
        {
            // This method will be called after migrating to the latest version.
        }
    }
}
