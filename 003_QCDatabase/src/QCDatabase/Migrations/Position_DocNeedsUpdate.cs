/*
 * Migration that adds a non-nullable DocumentationNeedsUpdate flag to Positions and drops it on
 * rollback.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Position_DocNeedsUpdate : DbMigration
    {
        public override void Up()
        {
            // Existing positions start with false through the default.
            AddColumn("dbo.Positions", "DocumentationNeedsUpdate", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Positions", "DocumentationNeedsUpdate");
        }
    }
}
