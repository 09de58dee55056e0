using QuickCalc;
using System.Data.Entity.Infrastructure;

namespace QCDatabase
{


    // This class is a replacement of the default parameterless constructor which cannot be called.
    public class MigrationsContextFactory : IDbContextFactory<QCData>
    {
        public QCData Create()
        {
            // Entity Framework migration tools call Create whenever they need a context, and each
            // call builds it on a new SqlClient connection.
            return new QCData(Globals.TheInstance.GetNewDbConnection("", "System.Data.SqlClient"), true, false, true);
        }
    }


}
