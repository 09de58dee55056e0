/*
 * Adds a nullable text Category column to Variables; Down drops it, discarding any stored
 * categories.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class VariableCategory : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Variables", "Category", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Variables", "Category");
        }
    }
}
