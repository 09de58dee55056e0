namespace QCDatabase.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class VariableCategory : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(VariableCategory));
        
        string IMigrationMetadata.Id
        {
            get { return "202202171027184_VariableCategory"; }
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
