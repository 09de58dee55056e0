/*
 * An Entity Framework 6 migration that changes the key of Positions from (PositionNumber,
 * ProjectID) to a new GUID PositionID plus ProjectID. Up first deletes orphaned and half-null link
 * rows, then drops the constraints and indexes on the columns it will change, and adds the GUID
 * columns. It copies each old number-based reference over to its GUID and rebuilds the key,
 * indexes and foreign keys on the new columns. It also adds the LogEntries and Sessions tables and
 * Projects.DBVersion. Down runs the same steps in reverse, turning GUIDs back into position
 * numbers before PositionID is dropped.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Position_PrimKey_Update : DbMigration
    {
        /// <summary>
        /// Steps run in order, and each one depends on the ones before it: data cleanup, then
        /// dropping constraints and indexes, then column changes, then rebuilding the keys.
        /// </summary>
        public override void Up()
        {
            
            // Delete data with failed reference
            Sql("DELETE t1 FROM PriceSets t1 LEFT JOIN Projects t2 ON t1.ProjectID = t2.ProjectID WHERE t2.ProjectID IS NULL");

            // Each of these deletes keeps only rows whose ProjectID matches a Projects row; the
            // LEFT JOIN leaves t2.ProjectID null exactly for rows with no matching project.
            Sql("DELETE t1 FROM ElementHasPositions t1 LEFT JOIN Projects t2 ON t1.ProjectID = t2.ProjectID WHERE t2.ProjectID IS NULL");

            // Positions orphans are removed only after their PriceSets and ElementHasPositions
            // rows, which still have foreign keys to Positions at this point.
            Sql("DELETE t1 FROM Positions t1 LEFT JOIN Projects t2 ON t1.ProjectID = t2.ProjectID WHERE t2.ProjectID IS NULL");

            Sql("DELETE t1 FROM ElementHasDescriptions t1 LEFT JOIN Projects t2 ON t1.ProjectID = t2.ProjectID WHERE t2.ProjectID IS NULL");

            Sql("DELETE t1 FROM ElementHasImages t1 LEFT JOIN Projects t2 ON t1.ProjectID = t2.ProjectID WHERE t2.ProjectID IS NULL");

            Sql("DELETE t1 FROM Elements t1 LEFT JOIN Projects t2 ON t1.ProjectID = t2.ProjectID WHERE t2.ProjectID IS NULL");


            // Rows with a null key part are deleted because later steps either cannot map them to
            // a PositionID or make these columns NOT NULL, which SQL Server refuses while nulls
            // remain.
            Sql("DELETE FROM dbo.PriceSets WHERE  dbo.PriceSets.Position_PositionNumber is null OR dbo.PriceSets.Position_ProjectID is null");

            // Covers every ElementHasPositions column made NOT NULL further down, plus
            // Position_PositionNumber, which the GUID lookup needs.
            Sql("DELETE FROM dbo.ElementHasPositions WHERE dbo.ElementHasPositions.Element_ElementID is null OR dbo.ElementHasPositions.Element_ProjectID is null OR dbo.ElementHasPositions.Position_PositionNumber is null OR dbo.ElementHasPositions.Position_ProjectID is null");

            Sql("DELETE FROM dbo.ElementHasImages WHERE dbo.ElementHasImages.Element_ElementID is null OR dbo.ElementHasImages.Element_ProjectID is null OR dbo.ElementHasImages.Image_ImageID is null OR dbo.ElementHasImages.Image_ProjectID is null");

            Sql("DELETE FROM dbo.ElementHasDescriptions WHERE dbo.ElementHasDescriptions.Element_ElementID is null OR dbo.ElementHasDescriptions.Element_ProjectID is null OR dbo.ElementHasDescriptions.Description_DescriptionID is null OR dbo.ElementHasDescriptions.Description_ProjectID is null");

            Sql("DELETE FROM dbo.DescriptionHasImages WHERE dbo.DescriptionHasImages.Description_DescriptionID is null OR dbo.DescriptionHasImages.Description_ProjectID is null OR dbo.DescriptionHasImages.Image_ImageID is null OR dbo.DescriptionHasImages.Image_ProjectID is null");

            // ProjectHasImages.ProjectID is also cleared of nulls here, although only the Image
            // columns are altered later.
            Sql("DELETE FROM dbo.ProjectHasImages WHERE dbo.ProjectHasImages.ProjectID is null OR dbo.ProjectHasImages.Image_ImageID is null OR dbo.ProjectHasImages.Image_ProjectID is null");



            // Remove Foreign Key Constraints to Position and Project

            DropForeignKey("dbo.PriceSets", new[] { "Position_PositionNumber", "Position_ProjectID" }, "dbo.Positions");

            // Both foreign keys on Position_PositionNumber must go before that column is dropped
            // and before the Positions primary key they point to is replaced.
            DropForeignKey("dbo.ElementHasPositions", new[] { "Position_PositionNumber", "Position_ProjectID" }, "dbo.Positions");


            // Remove old indexes
            DropIndex("dbo.PriceSets", new[] { "Position_PositionNumber", "Position_ProjectID" });

            // SQL Server will not drop a column that an index still covers, so both composite
            // indexes go first.
            DropIndex("dbo.ElementHasPositions", new[] { "Position_PositionNumber", "Position_ProjectID" });



            // Add new PositionID columns to Positions, PriceSets, ElementHasPositions

            AddColumn("dbo.Positions", "PositionID", c => c.Guid(nullable: false, defaultValueSql: "newsequentialid()"));

            // The Positions column added just above is NOT NULL with a default, so existing rows
            // get sequential GUIDs at once. These link columns start nullable so they can be added
            // to tables that already hold rows, then filled by the updates below.
            AddColumn("dbo.PriceSets", "Position_PositionID", c => c.Guid(nullable: true));

            AddColumn("dbo.ElementHasPositions", "Position_PositionID", c => c.Guid(nullable: true));

            

            // Insert correct Position references info new db columns which not on PK
            Sql("UPDATE EP SET EP.Position_PositionID = P.PositionID FROM dbo.ElementHasPositions as EP INNER JOIN dbo.Positions as P ON EP.Position_PositionNumber = P.PositionNumber AND EP.Position_ProjectID = P.ProjectID");

            // Example: a price set with (PositionNumber "A1", ProjectID P) takes the PositionID of
            // the Positions row ("A1", P). Rows with no match keep a null Position_PositionID.
            Sql("UPDATE PS SET PS.Position_PositionID = P.PositionID FROM dbo.PriceSets as PS INNER JOIN dbo.Positions as P ON PS.Position_PositionNumber = P.PositionNumber AND PS.Position_ProjectID = P.ProjectID");


            // This must come after both updates, which still join on the old number column.
            DropColumn("dbo.PriceSets", "Position_PositionNumber");

            DropColumn("dbo.ElementHasPositions", "Position_PositionNumber");

            // The old key must be dropped before PositionNumber is altered, because a key column
            // cannot be changed in place, and before the new key is added.
            DropPrimaryKey("dbo.Positions");
            // This key is recreated at the end. Up re-adds it without cascade delete, while Down
            // restores it with cascade delete.
            DropForeignKey("dbo.ProjectHasImages", "ProjectID", "dbo.Projects");
            // These indexes cover columns whose nullability changes below, so they are dropped
            // here and rebuilt after the AlterColumn calls.
            DropIndex("dbo.DescriptionHasImages", new[] { "Description_DescriptionID", "Description_ProjectID" });
            DropIndex("dbo.DescriptionHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            DropIndex("dbo.ElementHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" });
            DropIndex("dbo.ElementHasDescriptions", new[] { "Element_ElementID", "Element_ProjectID" });
            DropIndex("dbo.ElementHasImages", new[] { "Element_ElementID", "Element_ProjectID" });
            DropIndex("dbo.ElementHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            DropIndex("dbo.ElementHasPositions", new[] { "Element_ElementID", "Element_ProjectID" });
            DropIndex("dbo.ProjectHasImages", new[] { "Image_ImageID", "Image_ProjectID" });


            // LogEntries is created with no foreign keys. SessionID, EntityID and ProjectID are
            // plain GUID columns, and MethodName is stored as an int.
            CreateTable(
                "dbo.LogEntries",
                c => new
                    {
                        LogEntryID = c.Guid(nullable: false),
                        SessionID = c.Guid(nullable: false),
                        TimeStamp = c.DateTime(nullable: false),
                        MethodName = c.Int(nullable: false),
                        TypeName = c.String(),
                        MethodParameters = c.String(),
                        EntityID = c.Guid(nullable: false),
                        ProjectID = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.LogEntryID);
            
            // Sessions likewise has only its own primary key, with no constraint tying its GUIDs
            // to other tables.
            CreateTable(
                "dbo.Sessions",
                c => new
                    {
                        SessionID = c.Guid(nullable: false),
                        StartTime = c.DateTime(nullable: false),
                        ClientID = c.Guid(nullable: false),
                        ProjectID = c.Guid(nullable: false),
                        PriceCatalogueID = c.Guid(nullable: false),
                        AssemblyVersion = c.String(),
                        StoredImportNames = c.String(),
                    })
                .PrimaryKey(t => t.SessionID);
            
            // Existing Projects rows need a value for this non-nullable int when it is added.
            AddColumn("dbo.Projects", "DBVersion", c => c.Int(nullable: false));
            // PositionNumber drops to 40 characters and becomes nullable now that it is no longer
            // part of the key. Any stored value longer than 40 characters would make this alter
            // fail.
            AlterColumn("dbo.Positions", "PositionNumber", c => c.String(maxLength: 40));
            // Each NOT NULL change below relies on the null-row deletes at the start of Up.
            AlterColumn("dbo.DescriptionHasImages", "Description_DescriptionID", c => c.String(nullable: false, maxLength: 128));
            AlterColumn("dbo.DescriptionHasImages", "Description_ProjectID", c => c.Guid(nullable: false));
            AlterColumn("dbo.DescriptionHasImages", "Image_ImageID", c => c.Guid(nullable: false));
            AlterColumn("dbo.DescriptionHasImages", "Image_ProjectID", c => c.Guid(nullable: false));
            AlterColumn("dbo.ElementHasDescriptions", "Description_DescriptionID", c => c.String(nullable: false, maxLength: 128));
            AlterColumn("dbo.ElementHasDescriptions", "Description_ProjectID", c => c.Guid(nullable: false));
            AlterColumn("dbo.ElementHasDescriptions", "Element_ElementID", c => c.Guid(nullable: false));
            AlterColumn("dbo.ElementHasDescriptions", "Element_ProjectID", c => c.Guid(nullable: false));
            AlterColumn("dbo.ElementHasImages", "Element_ElementID", c => c.Guid(nullable: false));
            AlterColumn("dbo.ElementHasImages", "Element_ProjectID", c => c.Guid(nullable: false));
            AlterColumn("dbo.ElementHasImages", "Image_ImageID", c => c.Guid(nullable: false));
            AlterColumn("dbo.ElementHasImages", "Image_ProjectID", c => c.Guid(nullable: false));
            AlterColumn("dbo.ElementHasPositions", "Element_ElementID", c => c.Guid(nullable: false));
            AlterColumn("dbo.ElementHasPositions", "Element_ProjectID", c => c.Guid(nullable: false));
            // Position_PositionID stays nullable in both link tables, so links whose position
            // number had no match survive with no position.
            AlterColumn("dbo.ElementHasPositions", "Position_ProjectID", c => c.Guid(nullable: false));
            AlterColumn("dbo.ProjectHasImages", "Image_ImageID", c => c.Guid(nullable: false));
            AlterColumn("dbo.ProjectHasImages", "Image_ProjectID", c => c.Guid(nullable: false));
            // The new key is added only after PositionID has been filled for every existing row.
            AddPrimaryKey("dbo.Positions", new[] { "PositionID", "ProjectID" });
            // Indexes are rebuilt before the foreign keys that use the same column pairs.
            CreateIndex("dbo.PriceSets", new[] { "Position_PositionID", "Position_ProjectID" });
            CreateIndex("dbo.DescriptionHasImages", new[] { "Description_DescriptionID", "Description_ProjectID" });
            CreateIndex("dbo.DescriptionHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            CreateIndex("dbo.ElementHasDescriptions", new[] { "Element_ElementID", "Element_ProjectID" });
            CreateIndex("dbo.ElementHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" });
            CreateIndex("dbo.ElementHasImages", new[] { "Element_ElementID", "Element_ProjectID" });
            CreateIndex("dbo.ElementHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            CreateIndex("dbo.ElementHasPositions", new[] { "Element_ElementID", "Element_ProjectID" });
            CreateIndex("dbo.ElementHasPositions", new[] { "Position_PositionID", "Position_ProjectID" });
            CreateIndex("dbo.ProjectHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            AddForeignKey("dbo.ProjectHasImages", "ProjectID", "dbo.Projects", "ProjectID");
            // Deleting a Position cascades to its price sets. ElementHasPositions on the next line
            // gets no cascade, so a Position that still has element links cannot be deleted.
            AddForeignKey("dbo.PriceSets", new[] { "Position_PositionID", "Position_ProjectID" }, "dbo.Positions", new[] { "PositionID", "ProjectID" }, cascadeDelete: true);
            AddForeignKey("dbo.ElementHasPositions", new[] { "Position_PositionID", "Position_ProjectID" }, "dbo.Positions", new[] { "PositionID", "ProjectID" });
        }
        
        /// <summary>
        /// Drops constraints, indexes and the key first, because every column they cover is altered
        /// or renamed below.
        /// </summary>
        public override void Down()
        {
            // Remove Foreign Key Constraints to Position and Project
            DropForeignKey("dbo.ElementHasPositions", new[] { "Position_PositionID", "Position_ProjectID" }, "dbo.Positions");
            // The foreign keys must go before the Positions key they reference is dropped a few
            // lines down.
            DropForeignKey("dbo.PriceSets", new[] { "Position_PositionID", "Position_ProjectID" }, "dbo.Positions");
            DropForeignKey("dbo.ProjectHasImages", "ProjectID", "dbo.Projects");

            // Remove old indexes
            DropIndex("dbo.ProjectHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            // Dropped here so that Position_PositionID can change type and be renamed, and
            // Element_* can become nullable again.
            DropIndex("dbo.ElementHasPositions", new[] { "Position_PositionID", "Position_ProjectID" });
            DropIndex("dbo.ElementHasPositions", new[] { "Element_ElementID", "Element_ProjectID" });
            DropIndex("dbo.ElementHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            DropIndex("dbo.ElementHasImages", new[] { "Element_ElementID", "Element_ProjectID" });
            DropIndex("dbo.ElementHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" });
            DropIndex("dbo.ElementHasDescriptions", new[] { "Element_ElementID", "Element_ProjectID" });
            DropIndex("dbo.DescriptionHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            DropIndex("dbo.DescriptionHasImages", new[] { "Description_DescriptionID", "Description_ProjectID" });
            DropIndex("dbo.PriceSets", new[] { "Position_PositionID", "Position_ProjectID" });

            // Dropped before PositionNumber is altered and before PositionID is removed, since
            // both are affected.
            DropPrimaryKey("dbo.Positions");

            AlterColumn("dbo.ProjectHasImages", "Image_ProjectID", c => c.Guid());
            AlterColumn("dbo.ProjectHasImages", "Image_ImageID", c => c.Guid());
            AlterColumn("dbo.ElementHasPositions", "Position_ProjectID", c => c.Guid());
            // Changing the GUID column to a string keeps each GUID as text, so the update below
            // can CONVERT it back and match it against Positions.PositionID.
            AlterColumn("dbo.ElementHasPositions", "Position_PositionID", c => c.String(maxLength: 128));
            AlterColumn("dbo.ElementHasPositions", "Element_ProjectID", c => c.Guid());
            AlterColumn("dbo.ElementHasPositions", "Element_ElementID", c => c.Guid());
            AlterColumn("dbo.ElementHasImages", "Image_ProjectID", c => c.Guid());
            AlterColumn("dbo.ElementHasImages", "Image_ImageID", c => c.Guid());
            AlterColumn("dbo.ElementHasImages", "Element_ProjectID", c => c.Guid());
            AlterColumn("dbo.ElementHasImages", "Element_ElementID", c => c.Guid());
            AlterColumn("dbo.ElementHasDescriptions", "Element_ProjectID", c => c.Guid());
            AlterColumn("dbo.ElementHasDescriptions", "Element_ElementID", c => c.Guid());
            AlterColumn("dbo.ElementHasDescriptions", "Description_ProjectID", c => c.Guid());
            AlterColumn("dbo.ElementHasDescriptions", "Description_DescriptionID", c => c.String(maxLength: 128));
            AlterColumn("dbo.DescriptionHasImages", "Image_ProjectID", c => c.Guid());
            AlterColumn("dbo.DescriptionHasImages", "Image_ImageID", c => c.Guid());
            AlterColumn("dbo.DescriptionHasImages", "Description_ProjectID", c => c.Guid());
            AlterColumn("dbo.DescriptionHasImages", "Description_DescriptionID", c => c.String(maxLength: 128));
            // PositionNumber must be NOT NULL again before it can rejoin the primary key.
            AlterColumn("dbo.Positions", "PositionNumber", c => c.String(nullable: false, maxLength: 128));
            // PriceSets gets the same string conversion as ElementHasPositions, here as NOT NULL.
            AlterColumn("dbo.PriceSets", "Position_PositionID", c => c.String(nullable: false, maxLength: 128));
            // Put the position numbers back into the link columns while PositionID still exists.
            Sql("UPDATE EP SET EP.Position_PositionID = P.PositionNumber FROM dbo.ElementHasPositions as EP INNER JOIN dbo.Positions as P ON CONVERT(uniqueidentifier, EP.Position_PositionID) = P.PositionID AND EP.Position_ProjectID = P.ProjectID");
            // After the two updates, the link columns hold position numbers, though the columns
            // still carry the Position_PositionID name until the renames.
            Sql("UPDATE PS SET PS.Position_PositionID = P.PositionNumber FROM dbo.PriceSets as PS INNER JOIN dbo.Positions as P ON CONVERT(uniqueidentifier, PS.Position_PositionID) = P.PositionID AND PS.Position_ProjectID = P.ProjectID");
            // Dropped only after both updates have read it.
            DropColumn("dbo.Positions", "PositionID");
            DropColumn("dbo.Projects", "DBVersion");
            DropTable("dbo.Sessions");
            DropTable("dbo.LogEntries");
            // The restored key relies on PositionNumber being NOT NULL, which is set above.
            AddPrimaryKey("dbo.Positions", new[] { "PositionNumber", "ProjectID" });
            // The renames must run before the index and foreign key calls below, which name
            // Position_PositionNumber.
            RenameColumn(table: "dbo.ElementHasPositions", name: "Position_PositionID", newName: "Position_PositionNumber");
            RenameColumn(table: "dbo.PriceSets", name: "Position_PositionID", newName: "Position_PositionNumber");
            CreateIndex("dbo.ProjectHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            CreateIndex("dbo.ElementHasPositions", new[] { "Position_PositionNumber", "Position_ProjectID" });
            CreateIndex("dbo.ElementHasPositions", new[] { "Element_ElementID", "Element_ProjectID" });
            CreateIndex("dbo.ElementHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            CreateIndex("dbo.ElementHasImages", new[] { "Element_ElementID", "Element_ProjectID" });
            CreateIndex("dbo.ElementHasDescriptions", new[] { "Element_ElementID", "Element_ProjectID" });
            CreateIndex("dbo.ElementHasDescriptions", new[] { "Description_DescriptionID", "Description_ProjectID" });
            CreateIndex("dbo.DescriptionHasImages", new[] { "Image_ImageID", "Image_ProjectID" });
            CreateIndex("dbo.DescriptionHasImages", new[] { "Description_DescriptionID", "Description_ProjectID" });
            // Example: a price set whose column now holds "A1" with ProjectID P is indexed and
            // then linked to the Positions row ("A1", P).
            CreateIndex("dbo.PriceSets", new[] { "Position_PositionNumber", "Position_ProjectID" });
            AddForeignKey("dbo.ElementHasPositions", new[] { "Position_PositionNumber", "Position_ProjectID" }, "dbo.Positions", new[] { "PositionNumber", "ProjectID" });
            AddForeignKey("dbo.PriceSets", new[] { "Position_PositionNumber", "Position_ProjectID" }, "dbo.Positions", new[] { "PositionNumber", "ProjectID" }, cascadeDelete: true);
            // Restores cascade delete from Projects to ProjectHasImages, which Up had re-added
            // without it.
            AddForeignKey("dbo.ProjectHasImages", "ProjectID", "dbo.Projects", "ProjectID", cascadeDelete: true);
        }
    }
}
