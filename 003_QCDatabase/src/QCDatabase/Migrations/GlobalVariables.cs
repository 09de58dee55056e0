/*
 * Reworks the dbo.Variables table so each variable gets a generated GUID key, keeps its former
 * text key as VariableName, and can be tied to a parent through ParentID and ParentType. In both
 * directions keys and indexes are dropped before the columns they cover change, then rebuilt last.
 */
namespace QCDatabase.Migrations
{
	using System;
	using System.Data.Entity.Migrations;
	
	public partial class GlobalVariables : DbMigration
	{
		public override void Up()
		{
			DropIndex("dbo.Variables", new[] { "ProjectID" });
			DropPrimaryKey("dbo.Variables");
			AddColumn("dbo.Variables", "VariableName", c => c.String(maxLength: 25));
            // This must run before VariableID is dropped, so each row's existing text ID survives
            // as its name.
            Sql("UPDATE dbo.Variables SET VariableName = VariableID WHERE VariableName IS NULL");
			DropColumn("dbo.Variables", "VariableID");
			// The newId() default gives every existing row a fresh GUID, so a non-null column can
			// be added to a filled table.
			AddColumn("dbo.Variables", "VariableID", c => c.Guid(nullable: false, defaultValueSql: "newId()"));
			AddColumn("dbo.Variables", "ParentID", c => c.Guid());
			AddColumn("dbo.Variables", "ParentType", c => c.Int(nullable: false, defaultValue: 0));
			AddPrimaryKey("dbo.Variables", new[] { "VariableID", "ProjectID" });
			CreateIndex("dbo.Variables", new[] { "VariableName", "ProjectID", "ParentID" }, unique: true, name: "IX_GlobalVariable");
		}
		
		public override void Down()
		{
			DropIndex("dbo.Variables", "IX_GlobalVariable");
			DropPrimaryKey("dbo.Variables");
			// Widening to 36 characters first lets the GUID text fit before the names are copied
			// back.
			AlterColumn("dbo.Variables", "VariableID", c => c.String(nullable: false, maxLength: 36));
            Sql("UPDATE dbo.Variables SET VariableID = VariableName WHERE VariableName IS NOT NULL");
			AlterColumn("dbo.Variables", "VariableID", c => c.String(nullable: false, maxLength: 25));
			DropColumn("dbo.Variables", "ParentID");
			DropColumn("dbo.Variables", "VariableName");
            DropColumn("dbo.Variables", "ParentType");
			AddPrimaryKey("dbo.Variables", new[] { "VariableID", "ProjectID" });
			CreateIndex("dbo.Variables", "ProjectID");
        }
	}
}
