namespace QCDatabase.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class BooleanVariables : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BooleanVariables));
        
        string IMigrationMetadata.Id
        {
            get { return "202112170952411_BooleanVariables"; }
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
