namespace QCDatabase.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class ConsolidateDescriptions : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ConsolidateDescriptions));
        
        string IMigrationMetadata.Id
        {
            get { return "202102181314427_ConsolidateDescriptions"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
