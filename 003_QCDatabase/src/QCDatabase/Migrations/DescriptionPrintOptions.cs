/*
 * Extends two description link tables with print flags as an Entity Framework migration: Up adds
 * the same four non-nullable boolean columns to PositionHasDescriptions and
 * ElementHasDescriptions, and Down removes them. Its generated partial half supplies the migration
 * id and stored model snapshots that the migrator compares.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DescriptionPrintOptions : DbMigration
    {
        public override void Up()
        {
            // The false default fills rows that already exist, since a NOT NULL column cannot be
            // added to a populated table without one.
            AddColumn("dbo.PositionHasDescriptions", "Print", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.PositionHasDescriptions", "PrintTitle", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.PositionHasDescriptions", "PrintLongText", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.PositionHasDescriptions", "PrintImages", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ElementHasDescriptions", "Print", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ElementHasDescriptions", "PrintTitle", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ElementHasDescriptions", "PrintLongText", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ElementHasDescriptions", "PrintImages", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            // Drops the eight columns in reverse order of Up; any flag values stored since then
            // are lost.
            DropColumn("dbo.ElementHasDescriptions", "PrintImages");
            DropColumn("dbo.ElementHasDescriptions", "PrintLongText");
            DropColumn("dbo.ElementHasDescriptions", "PrintTitle");
            DropColumn("dbo.ElementHasDescriptions", "Print");
            DropColumn("dbo.PositionHasDescriptions", "PrintImages");
            DropColumn("dbo.PositionHasDescriptions", "PrintLongText");
            DropColumn("dbo.PositionHasDescriptions", "PrintTitle");
            DropColumn("dbo.PositionHasDescriptions", "Print");
        }
    }
}
