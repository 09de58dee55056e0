namespace QCDatabase.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity.Migrations.Utilities;
    using System.Data.Entity.Spatial;
    using System.Linq.Expressions;
    using System.Resources;
    
    [GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class PositionImages : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PositionImages));
        
        string IMigrationMetadata.Id
        {
            get { return "202101261250121_PositionImages"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return Resources.GetString("Source"); }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
