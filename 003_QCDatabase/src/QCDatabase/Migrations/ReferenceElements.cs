/*
 * Lets an element in dbo.Elements point to another element of the same table through a nullable
 * composite foreign key on ElementID and ProjectID, and adds a FactorFromReference flag.
 */
namespace QCDatabase.Migrations
{
	using System;
	using System.Data.Entity.Migrations;
	
	public partial class ReferenceElements : DbMigration
	{
		public override void Up()
		{
			// The false default lets this non-null column be added to rows that already exist.
			AddColumn("dbo.Elements", "FactorFromReference", c => c.Boolean(nullable: false, defaultValue: false));
			AddColumn("dbo.Elements", "ReferenceElementRow_ProjectID", c => c.Guid());
			AddColumn("dbo.Elements", "ReferenceElementRow_ElementID", c => c.Guid());
			CreateIndex("dbo.Elements", new[] { "ReferenceElementRow_ElementID", "ReferenceElementRow_ProjectID" });
			AddForeignKey("dbo.Elements", new[] { "ReferenceElementRow_ElementID", "ReferenceElementRow_ProjectID" }, "dbo.Elements", new[] { "ElementID", "ProjectID" });
		}
		
		public override void Down()
		{
			// The key and index go before the columns they cover, the reverse of Up.
			DropForeignKey("dbo.Elements", new[] { "ReferenceElementRow_ElementID", "ReferenceElementRow_ProjectID" }, "dbo.Elements");
			DropIndex("dbo.Elements", new[] { "ReferenceElementRow_ElementID", "ReferenceElementRow_ProjectID" });
			DropColumn("dbo.Elements", "ReferenceElementRow_ElementID");
			DropColumn("dbo.Elements", "ReferenceElementRow_ProjectID");
			DropColumn("dbo.Elements", "FactorFromReference");
		}
	}
}
