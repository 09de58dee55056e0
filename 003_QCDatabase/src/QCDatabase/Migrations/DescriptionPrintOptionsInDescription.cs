/*
 * Adds three non-nullable print flags to Descriptions and sets Print on every existing row; Down
 * drops only the three columns.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DescriptionPrintOptionsInDescription : DbMigration
    {
        public override void Up()
        {

            // Existing rows get PrintTitle false but PrintLongtext and PrintImages true.
            AddColumn("dbo.Descriptions", "PrintTitle", c => c.Boolean(nullable: false, defaultValue:false));
            AddColumn("dbo.Descriptions", "PrintLongtext", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Descriptions", "PrintImages", c => c.Boolean(nullable: false, defaultValue: true));

            // There is no WHERE clause, so every row's Print becomes 1.
            Sql(@"UPDATE dbo.Descriptions SET ""Print""=1");
        }
        
        public override void Down()
        {
            DropColumn("dbo.Descriptions", "PrintImages");
            DropColumn("dbo.Descriptions", "PrintLongtext");
            DropColumn("dbo.Descriptions", "PrintTitle");
        }
    }
}
