/*
 * Defines an Entity Framework 6 code-first migration that adds a join table linking positions to
 * descriptions within a project, and removes it again on rollback. Up creates the table with its
 * keys, foreign keys and indexes, and Down removes them in the reverse order. The migration's Id
 * is a constant, and its Source and Target model snapshots are read from resource strings in the
 * generated partial class.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PositionDescriptions : DbMigration
    {
        public override void Up()
        {
            // Each row is keyed by its own GUID plus ProjectID. The Description and Position
            // foreign keys are column pairs that match those tables' composite keys, and only the
            // Projects foreign key cascades deletes to these rows.
            CreateTable(
                "dbo.PositionHasDescriptions",
                c => new
                    {
                        PositionHasDescriptionID = c.Guid(nullable: false),
                        Description_DescriptionID = c.Guid(nullable: false),
                        Position_PositionID = c.Int(nullable: false),
                        OtherText = c.String(),
                        Description_ProjectID = c.Guid(nullable: false),
                        Position_ProjectID = c.Guid(nullable: false),
                        ProjectID = c.Guid(nullable: false),
                        Guid = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => new { t.PositionHasDescriptionID, t.ProjectID })
                .ForeignKey("dbo.Descriptions", t => new { t.Description_DescriptionID, t.Description_ProjectID })
                .ForeignKey("dbo.Positions", t => new { t.Position_PositionID, t.Position_ProjectID })
                .ForeignKey("dbo.Projects", t => t.ProjectID, cascadeDelete: true)
                .Index(t => t.ProjectID)
                .Index(t => new { t.Position_PositionID, t.Position_ProjectID })
                .Index(t => new { t.Description_DescriptionID, t.Description_ProjectID });
            
        }
        
        public override void Down()
        {
            // The foreign keys and indexes are dropped first, and the table itself comes last.
            DropForeignKey("dbo.PositionHasDescriptions", "ProjectID", "dbo.Projects");
            DropForeignKey("dbo.PositionHasDescriptions", new[] { "Position_PositionID", "Position_ProjectID" }, "dbo.Positions");
            DropForeignKey("dbo.PositionHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" }, "dbo.Descriptions");
            DropIndex("dbo.PositionHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" });
            DropIndex("dbo.PositionHasDescriptions", new[] { "Position_PositionID", "Position_ProjectID" });
            DropIndex("dbo.PositionHasDescriptions", new[] { "ProjectID" });
            DropTable("dbo.PositionHasDescriptions");
        }
    }
}
