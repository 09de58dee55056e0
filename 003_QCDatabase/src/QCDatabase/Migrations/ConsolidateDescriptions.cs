/*
 * Merges the two description link tables, ElementHasDescriptions and PositionHasDescriptions, into
 * one ItemHasDescriptions table and tags each row with ParentType 1 for elements or 2 for
 * positions. Up creates the new table, copies both old tables into it, then drops the old
 * constraints, indexes and tables. Down runs the same steps in reverse, splitting rows by
 * ParentType. In each direction the copy must run while both the old and new tables exist, so the
 * order of steps matters.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ConsolidateDescriptions : DbMigration
    {
        /// <summary>
        /// Rows keep their link IDs and ProjectID, so the composite primary key values are the same
        /// before and after the merge.
        /// </summary>
        public override void Up()
        {
            // Parent_ProjectID and Parent_ItemID get no foreign key because they can point at
            // either Elements or Positions, and ParentType tells which. The true defaults on the
            // print flags apply only to inserts that leave them out; the copies below always
            // supply them.
            CreateTable(
                "dbo.ItemHasDescriptions",
                c => new
                    {
                        ItemHasDescriptionID = c.Guid(nullable: false),
                        ProjectID = c.Guid(nullable: false),
                        SortIndex = c.Int(nullable: false),
                        Print = c.Boolean(nullable: false, defaultValue: true),
                        PrintTitle = c.Boolean(nullable: false, defaultValue: true),
                        PrintLongText = c.Boolean(nullable: false, defaultValue: true),
                        PrintImages = c.Boolean(nullable: false, defaultValue: true),
                        Parent_ProjectID = c.Guid(),
                        Parent_ItemID = c.Guid(),
                        ParentType = c.Int(nullable: false),
                        Description_ProjectID = c.Guid(nullable: false),
                        Description_DescriptionID = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => new { t.ItemHasDescriptionID, t.ProjectID })
                .ForeignKey("dbo.Descriptions", t => new { t.Description_DescriptionID, t.Description_ProjectID })
                .ForeignKey("dbo.Projects", t => t.ProjectID, cascadeDelete: true)
                .Index(t => t.ProjectID)
                .Index(t => new { t.Description_DescriptionID, t.Description_ProjectID });
            
            // Copies element links with the constant 1 in ParentType. "Print" is quoted so it is
            // read as a column name. This must run before the source table is dropped.
            Sql("INSERT INTO dbo.ItemHasDescriptions (ItemHasDescriptionID, ProjectID, SortIndex, \"Print\", PrintTitle, PrintLongText, PrintImages, Parent_ProjectID, Parent_ItemID, Description_ProjectID, Description_DescriptionID, ParentType) SELECT ElementHasDescriptionID, ProjectID, SortIndex, \"Print\", PrintTitle, PrintLongText, PrintImages, Element_ProjectID, Element_ElementID, Description_ProjectID, Description_DescriptionID, 1 FROM dbo.ElementHasDescriptions");
            // Copies position links with ParentType 2. If an ID and ProjectID pair already came
            // from the element table, the primary key rejects it and the migration fails.
            // PositionHasDescriptions.Text is not in this column list.
            Sql("INSERT INTO dbo.ItemHasDescriptions (ItemHasDescriptionID, ProjectID, SortIndex, \"Print\", PrintTitle, PrintLongText, PrintImages, Parent_ProjectID, Parent_ItemID, Description_ProjectID, Description_DescriptionID, ParentType) SELECT PositionHasDescriptionID, ProjectID, SortIndex, \"Print\", PrintTitle, PrintLongText, PrintImages, Position_ProjectID, Position_PositionID, Description_ProjectID, Description_DescriptionID, 2 FROM dbo.PositionHasDescriptions");
            // Foreign keys go first, then indexes, then the tables, so nothing still references a
            // column when it is removed.
            DropForeignKey("dbo.PositionHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" }, "dbo.Descriptions");
            DropForeignKey("dbo.PositionHasDescriptions", new[] { "Position_PositionID", "Position_ProjectID" }, "dbo.Positions");
            DropForeignKey("dbo.PositionHasDescriptions", "ProjectID", "dbo.Projects");
            DropForeignKey("dbo.ElementHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" }, "dbo.Descriptions");
            DropForeignKey("dbo.ElementHasDescriptions", new[] { "Element_ElementID", "Element_ProjectID" }, "dbo.Elements");
            DropForeignKey("dbo.ElementHasDescriptions", "ProjectID", "dbo.Projects");
            DropIndex("dbo.PositionHasDescriptions", new[] { "ProjectID" });
            DropIndex("dbo.PositionHasDescriptions", new[] { "Position_PositionID", "Position_ProjectID" });
            DropIndex("dbo.PositionHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" });
            DropIndex("dbo.ElementHasDescriptions", new[] { "ProjectID" });
            DropIndex("dbo.ElementHasDescriptions", new[] { "Element_ElementID", "Element_ProjectID" });
            DropIndex("dbo.ElementHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" });
            DropTable("dbo.PositionHasDescriptions");
            DropTable("dbo.ElementHasDescriptions");
        }
        
        /// <summary>
        /// Both old tables are created with only primary keys, then given indexes and foreign keys.
        /// The rows are copied back, and ItemHasDescriptions is dropped last.
        /// </summary>
        public override void Down()
        {
            // The old print flags have no default values. Parent columns are NOT NULL here, while
            // they are nullable in ItemHasDescriptions, so a row with a null parent makes the
            // insert fail.
            CreateTable(
                "dbo.ElementHasDescriptions",
                c => new
                    {
                        ElementHasDescriptionID = c.Guid(nullable: false),
                        ProjectID = c.Guid(nullable: false),
                        SortIndex = c.Int(nullable: false),
                        Print = c.Boolean(nullable: false),
                        PrintTitle = c.Boolean(nullable: false),
                        PrintLongText = c.Boolean(nullable: false),
                        PrintImages = c.Boolean(nullable: false),
                        Element_ProjectID = c.Guid(nullable: false),
                        Element_ElementID = c.Guid(nullable: false),
                        Description_ProjectID = c.Guid(nullable: false),
                        Description_DescriptionID = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => new { t.ElementHasDescriptionID, t.ProjectID });
            
            // Text has no counterpart in ItemHasDescriptions and is left out of the copy, so
            // restored rows hold null there.
            CreateTable(
                "dbo.PositionHasDescriptions",
                c => new
                    {
                        PositionHasDescriptionID = c.Guid(nullable: false),
                        ProjectID = c.Guid(nullable: false),
                        SortIndex = c.Int(nullable: false),
                        Print = c.Boolean(nullable: false),
                        PrintTitle = c.Boolean(nullable: false),
                        PrintLongText = c.Boolean(nullable: false),
                        PrintImages = c.Boolean(nullable: false),
                        Text = c.String(),
                        Position_ProjectID = c.Guid(nullable: false),
                        Position_PositionID = c.Guid(nullable: false),
                        Description_ProjectID = c.Guid(nullable: false),
                        Description_DescriptionID = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => new { t.PositionHasDescriptionID, t.ProjectID });
            
            // Indexes and foreign keys exist before the copy, so each copied row is checked
            // against Elements, Positions, Descriptions and Projects. A parent ID with no match in
            // the target table makes the insert fail.
            CreateIndex("dbo.ElementHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" });
            CreateIndex("dbo.ElementHasDescriptions", new[] { "Element_ElementID", "Element_ProjectID" });
            CreateIndex("dbo.ElementHasDescriptions", "ProjectID");
            CreateIndex("dbo.PositionHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" });
            CreateIndex("dbo.PositionHasDescriptions", new[] { "Position_PositionID", "Position_ProjectID" });
            CreateIndex("dbo.PositionHasDescriptions", "ProjectID");
            // Only the Projects foreign key cascades deletes. The element, position and
            // description keys do not, which matches how Up dropped them.
            AddForeignKey("dbo.ElementHasDescriptions", "ProjectID", "dbo.Projects", "ProjectID", cascadeDelete: true);
            AddForeignKey("dbo.ElementHasDescriptions", new[] { "Element_ElementID", "Element_ProjectID" }, "dbo.Elements", new[] { "ElementID", "ProjectID" });
            AddForeignKey("dbo.ElementHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" }, "dbo.Descriptions", new[] { "DescriptionID", "ProjectID" });
            AddForeignKey("dbo.PositionHasDescriptions", "ProjectID", "dbo.Projects", "ProjectID", cascadeDelete: true);
            AddForeignKey("dbo.PositionHasDescriptions", new[] { "Position_PositionID", "Position_ProjectID" }, "dbo.Positions", new[] { "PositionID", "ProjectID" });
            AddForeignKey("dbo.PositionHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" }, "dbo.Descriptions", new[] { "DescriptionID", "ProjectID" });
            // Only rows with ParentType 1 or 2 come back. A row with any other value, for example
            // 3, matches neither WHERE clause and is lost when the table is dropped.
            Sql("INSERT INTO dbo.ElementHasDescriptions (ElementHasDescriptionID, ProjectID, SortIndex, \"Print\", PrintTitle, PrintLongText, PrintImages, Element_ProjectID, Element_ElementID, Description_ProjectID, Description_DescriptionID) SELECT ItemHasDescriptionID, ProjectID, SortIndex, \"Print\", PrintTitle, PrintLongText, PrintImages, Parent_ProjectID, Parent_ItemID, Description_ProjectID, Description_DescriptionID FROM dbo.ItemHasDescriptions WHERE ParentType=1");
            // The original ID is reused as PositionHasDescriptionID, so links keep the same keys
            // they had before Up ran.
            Sql("INSERT INTO dbo.PositionHasDescriptions (PositionHasDescriptionID, ProjectID, SortIndex, \"Print\", PrintTitle, PrintLongText, PrintImages, Position_ProjectID, Position_PositionID, Description_ProjectID, Description_DescriptionID) SELECT ItemHasDescriptionID, ProjectID, SortIndex, \"Print\", PrintTitle, PrintLongText, PrintImages, Parent_ProjectID, Parent_ItemID, Description_ProjectID, Description_DescriptionID FROM dbo.ItemHasDescriptions WHERE ParentType=2");
            // The constraints and indexes are removed before the table, in the same order Up used
            // for the old tables.
            DropForeignKey("dbo.ItemHasDescriptions", "ProjectID", "dbo.Projects");
            DropForeignKey("dbo.ItemHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" }, "dbo.Descriptions");
            DropIndex("dbo.ItemHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" });
            DropIndex("dbo.ItemHasDescriptions", new[] { "ProjectID" });
            DropTable("dbo.ItemHasDescriptions");
        }
    }
}
