/*
 * Adds two non-nullable boolean columns to Variables on upgrade; Down drops them in reverse order.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BooleanVariables : DbMigration
    {
        public override void Up()
        {
            // The false default fills existing rows, since the columns allow no null.
            AddColumn("dbo.Variables", "IsBooleanVariable", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Variables", "ValueBoolean", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Variables", "ValueBoolean");
            DropColumn("dbo.Variables", "IsBooleanVariable");
        }
    }
}
