/*
 * Renames IsInActive to PosInActive and adds two condition columns; Down reverses both.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PosConditions : DbMigration
    {
        public override void Up()
        {
            // Renaming keeps the stored values, which a drop and add would lose.
            RenameColumn("dbo.ElementHasPositions", "IsInActive", "PosInActive");
            AddColumn("dbo.ElementHasPositions", "UseConditions", c => c.Boolean(nullable: false, defaultValue: false));
            // Conditions is nullable with no default, so existing rows hold null.
            AddColumn("dbo.ElementHasPositions", "Conditions", c => c.String());
        }
        
        public override void Down()
        {
            RenameColumn("dbo.ElementHasPositions", "PosInActive", "IsInActive");
            DropColumn("dbo.ElementHasPositions", "Conditions");
            DropColumn("dbo.ElementHasPositions", "UseConditions");
        }
    }
}
