/*
 * Entity Framework 6 code-based migration that adds price groups, price sets and product groups to
 * the schema and links them to the existing Projects, Positions and LBGroups tables. Up creates
 * the three new tables, each keyed by its own ID plus ProjectID. It then adds nullable reference
 * columns, indexes and foreign keys to the existing tables. Down undoes this in reverse: foreign
 * keys first, then indexes, columns and finally tables, because a table cannot be dropped while a
 * constraint still references it. The Id and the source and target model snapshots come from the
 * companion partial class through its resource manager.
 */
namespace QCDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PriceSets : DbMigration
    {
        /// <summary>
        /// PriceGroups must be created first, because the PriceSets and ProductGroups foreign keys,
        /// and the ones added to LBGroups, all point at its composite key.
        /// </summary>
        public override void Up()
        {
            // The key pairs PriceGroupID with ProjectID, so referencing tables need two columns.
            // The Projects foreign key has no cascade, so deleting a project fails while any of
            // its price groups remain.
            CreateTable(
                "dbo.PriceGroups",
                c => new
                    {
                        PriceGroupID = c.Guid(nullable: false),
                        ProjectID = c.Guid(nullable: false),
                        PriceGroupNumber = c.String(),
                        UserName = c.String(),
                    })
                .PrimaryKey(t => new { t.PriceGroupID, t.ProjectID })
                .ForeignKey("dbo.Projects", t => t.ProjectID)
                .Index(t => t.ProjectID);
            
            // Both the Positions and PriceGroups references are non-nullable and cascade on
            // delete, so removing a position or a price group also removes its price sets.
            // Position_PositionNumber is capped at 128 characters so it can take part in an index
            // and a composite key. An unbounded string column could not.
            CreateTable(
                "dbo.PriceSets",
                c => new
                    {
                        PriceSetID = c.Guid(nullable: false),
                        ProjectID = c.Guid(nullable: false),
                        PriceGroup_PriceGroupID = c.Guid(nullable: false),
                        PriceGroup_ProjectID = c.Guid(nullable: false),
                        Position_PositionNumber = c.String(nullable: false, maxLength: 128),
                        Position_ProjectID = c.Guid(nullable: false),
                        CheckDate = c.DateTime(nullable: false),
                        Price = c.Double(nullable: false),
                        SPIName = c.String(),
                        PriceMax = c.Double(nullable: false),
                        IPIName = c.String(),
                        Value1 = c.Double(nullable: false),
                        Value1Name = c.String(),
                        Value2 = c.Double(nullable: false),
                        Value2Name = c.String(),
                        Value3 = c.Double(nullable: false),
                        Value3Name = c.String(),
                        Value4 = c.Double(nullable: false),
                        Value4Name = c.String(),
                        Value5 = c.Double(nullable: false),
                        Value5Name = c.String(),
                        Value6 = c.Double(nullable: false),
                        Value6Name = c.String(),
                        Value7 = c.Double(nullable: false),
                        UserName = c.String(),
                    })
                .PrimaryKey(t => new { t.PriceSetID, t.ProjectID })
                .ForeignKey("dbo.Positions", t => new { t.Position_PositionNumber, t.Position_ProjectID }, cascadeDelete: true)
                .ForeignKey("dbo.PriceGroups", t => new { t.PriceGroup_PriceGroupID, t.PriceGroup_ProjectID }, cascadeDelete: true)
                .ForeignKey("dbo.Projects", t => t.ProjectID)
                .Index(t => t.ProjectID)
                .Index(t => new { t.PriceGroup_PriceGroupID, t.PriceGroup_ProjectID })
                .Index(t => new { t.Position_PositionNumber, t.Position_ProjectID });
            
            // The price group reference is nullable, so a product group may exist without a price
            // group. Unlike PriceSets and PriceGroups, this table cascades on project deletion but
            // not on price group deletion.
            CreateTable(
                "dbo.ProductGroups",
                c => new
                    {
                        ProductGroupID = c.Guid(nullable: false),
                        ProjectID = c.Guid(nullable: false),
                        PriceGroup_PriceGroupID = c.Guid(),
                        PriceGroup_ProjectID = c.Guid(),
                        ProductGroupNumber = c.String(),
                        Description = c.String(),
                        UserName = c.String(),
                    })
                .PrimaryKey(t => new { t.ProductGroupID, t.ProjectID })
                .ForeignKey("dbo.PriceGroups", t => new { t.PriceGroup_PriceGroupID, t.PriceGroup_ProjectID })
                .ForeignKey("dbo.Projects", t => t.ProjectID, cascadeDelete: true)
                .Index(t => t.ProjectID)
                .Index(t => new { t.PriceGroup_PriceGroupID, t.PriceGroup_ProjectID });
            
            // The new flag on Projects is non-nullable.
            AddColumn("dbo.Projects", "UseProductGroups", c => c.Boolean(nullable: false));
            // These reference columns are nullable so that existing LBGroups and Positions rows
            // stay valid without a group assigned. The column names follow the same
            // Navigation_KeyColumn pattern as the new tables.
            AddColumn("dbo.LBGroups", "PriceGroup_ProjectID", c => c.Guid());
            AddColumn("dbo.LBGroups", "PriceGroup_PriceGroupID", c => c.Guid());
            AddColumn("dbo.Positions", "ProductGroup_ProjectID", c => c.Guid());
            AddColumn("dbo.Positions", "ProductGroup_ProductGroupID", c => c.Guid());
            // Each new reference pair gets an index before the matching foreign key is added
            // below. Index column order follows the referenced key: group ID first, then
            // ProjectID.
            CreateIndex("dbo.LBGroups", new[] { "PriceGroup_PriceGroupID", "PriceGroup_ProjectID" });
            CreateIndex("dbo.Positions", new[] { "ProductGroup_ProductGroupID", "ProductGroup_ProjectID" });
            // These foreign keys declare no cascade, so a product group or price group cannot be
            // deleted while positions or LBGroups still reference it.
            AddForeignKey("dbo.Positions", new[] { "ProductGroup_ProductGroupID", "ProductGroup_ProjectID" }, "dbo.ProductGroups", new[] { "ProductGroupID", "ProjectID" });
            AddForeignKey("dbo.LBGroups", new[] { "PriceGroup_PriceGroupID", "PriceGroup_ProjectID" }, "dbo.PriceGroups", new[] { "PriceGroupID", "ProjectID" });
        }
        
        /// <summary>
        /// All foreign keys are dropped before any index, column or table. Otherwise dropping a
        /// referenced table or column would be blocked by the remaining constraints.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.PriceSets", "ProjectID", "dbo.Projects");
            DropForeignKey("dbo.PriceGroups", "ProjectID", "dbo.Projects");
            DropForeignKey("dbo.LBGroups", new[] { "PriceGroup_PriceGroupID", "PriceGroup_ProjectID" }, "dbo.PriceGroups");
            DropForeignKey("dbo.PriceSets", new[] { "PriceGroup_PriceGroupID", "PriceGroup_ProjectID" }, "dbo.PriceGroups");
            DropForeignKey("dbo.Positions", new[] { "ProductGroup_ProductGroupID", "ProductGroup_ProjectID" }, "dbo.ProductGroups");
            DropForeignKey("dbo.ProductGroups", "ProjectID", "dbo.Projects");
            DropForeignKey("dbo.ProductGroups", new[] { "PriceGroup_PriceGroupID", "PriceGroup_ProjectID" }, "dbo.PriceGroups");
            DropForeignKey("dbo.PriceSets", new[] { "Position_PositionNumber", "Position_ProjectID" }, "dbo.Positions");
            // The indexes are removed only after their foreign keys are gone, since they back
            // those key columns.
            DropIndex("dbo.ProductGroups", new[] { "PriceGroup_PriceGroupID", "PriceGroup_ProjectID" });
            DropIndex("dbo.ProductGroups", new[] { "ProjectID" });
            DropIndex("dbo.Positions", new[] { "ProductGroup_ProductGroupID", "ProductGroup_ProjectID" });
            DropIndex("dbo.PriceSets", new[] { "Position_PositionNumber", "Position_ProjectID" });
            DropIndex("dbo.PriceSets", new[] { "PriceGroup_PriceGroupID", "PriceGroup_ProjectID" });
            DropIndex("dbo.PriceSets", new[] { "ProjectID" });
            DropIndex("dbo.PriceGroups", new[] { "ProjectID" });
            DropIndex("dbo.LBGroups", new[] { "PriceGroup_PriceGroupID", "PriceGroup_ProjectID" });
            DropColumn("dbo.Positions", "ProductGroup_ProductGroupID");
            DropColumn("dbo.Positions", "ProductGroup_ProjectID");
            DropColumn("dbo.LBGroups", "PriceGroup_PriceGroupID");
            DropColumn("dbo.LBGroups", "PriceGroup_ProjectID");
            DropColumn("dbo.Projects", "UseProductGroups");
            // Tables are dropped in reverse dependency order. ProductGroups and PriceSets
            // referenced PriceGroups, so PriceGroups goes last.
            DropTable("dbo.ProductGroups");
            DropTable("dbo.PriceSets");
            DropTable("dbo.PriceGroups");
        }
    }
}
