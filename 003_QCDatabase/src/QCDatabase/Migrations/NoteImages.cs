/*
 * Adds a table linking notes to images within a project, with a display order for each link, and
 * removes it again on rollback. Up creates the table with its keys and indexes, and Down undoes
 * them in reverse order.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NoteImages : DbMigration
    {
        public override void Up()
        {
            // Each link is keyed by its own ID plus ProjectID. Notes and images are referenced by
            // two-column keys that pair their ID with a project ID. Only the Projects key cascades
            // on delete.
            CreateTable(
                "dbo.NoteHasImages",
                c => new
                    {
                        NoteHasImageID = c.Guid(nullable: false),
                        ProjectID = c.Guid(nullable: false),
                        Note_NoteID = c.Guid(nullable: false),
                        Note_ProjectID = c.Guid(nullable: false),
                        DisplayOrder = c.Int(nullable: false),
                        Image_ImageID = c.Guid(nullable: false),
                        Image_ProjectID = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => new { t.NoteHasImageID, t.ProjectID })
                .ForeignKey("dbo.Images", t => new { t.Image_ImageID, t.Image_ProjectID })
                .ForeignKey("dbo.Notes", t => new { t.Note_NoteID, t.Note_ProjectID })
                .ForeignKey("dbo.Projects", t => t.ProjectID, cascadeDelete: true)
                .Index(t => t.ProjectID)
                .Index(t => new { t.Note_NoteID, t.Note_ProjectID })
                .Index(t => new { t.Image_ImageID, t.Image_ProjectID });
        }
        
        public override void Down()
        {
            // The foreign keys and indexes are dropped before the table itself, reversing the
            // steps in Up.
            DropForeignKey("dbo.NoteHasImages", "ProjectID", "dbo.Projects");
            DropForeignKey("dbo.NoteHasImages", new[] { "Note_NoteID", "Note_ProjectID" }, "dbo.Notes");
            DropForeignKey("dbo.NoteHasImages", new[] { "Image_ImageID", "Image_ProjectID" }, "dbo.Images");
            DropIndex("dbo.NoteHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            DropIndex("dbo.NoteHasImages", new[] { "Note_NoteID", "Note_ProjectID" });
            DropIndex("dbo.NoteHasImages", new[] { "ProjectID" });
            DropTable("dbo.NoteHasImages");
        }
    }
}
