/*
 * Adds and removes the PositionHasImages table, which links an image to a position within a
 * project, as an Entity Framework code-first migration step. Up creates the table with its keys
 * and indexes, and Down undoes them in reverse order.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PositionImages : DbMigration
    {
        public override void Up()
        {
            // The primary key pairs the row ID with ProjectID, and the image and position foreign
            // keys are also ID-plus-project pairs. Only the Projects key cascades, so deleting a
            // project deletes its rows here.
            CreateTable(
                "dbo.PositionHasImages",
                c => new
                    {
                        PositionHasImageID = c.Guid(nullable: false),
                        Image_ImageID = c.Guid(nullable: false),
                        ProjectID = c.Guid(nullable: false),
                        Image_ProjectID = c.Guid(nullable: false),
                        Position_PositionID = c.Guid(nullable: false),
                        Position_ProjectID = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => new { t.PositionHasImageID, t.ProjectID })
                .ForeignKey("dbo.Images", t => new { t.Image_ImageID, t.Image_ProjectID })
                .ForeignKey("dbo.Positions", t => new { t.Position_PositionID, t.Position_ProjectID })
                .ForeignKey("dbo.Projects", t => t.ProjectID, cascadeDelete: true)
                .Index(t => t.ProjectID)
                .Index(t => new { t.Position_PositionID, t.Position_ProjectID })
                .Index(t => new { t.Image_ImageID, t.Image_ProjectID });
            
        }
        
        public override void Down()
        {
            // The foreign keys and indexes are dropped before DropTable, reversing the order used
            // in Up.
            DropForeignKey("dbo.PositionHasImages", "ProjectID", "dbo.Projects");
            DropForeignKey("dbo.PositionHasImages", new[] { "Position_PositionID", "Position_ProjectID" }, "dbo.Positions");
            DropForeignKey("dbo.PositionHasImages", new[] { "Image_ImageID", "Image_ProjectID" }, "dbo.Images");
            DropIndex("dbo.PositionHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            DropIndex("dbo.PositionHasImages", new[] { "Position_PositionID", "Position_ProjectID" });
            DropIndex("dbo.PositionHasImages", new[] { "ProjectID" });
            DropTable("dbo.PositionHasImages");
        }
    }
}
