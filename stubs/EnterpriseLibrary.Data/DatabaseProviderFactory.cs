// Stand-in for Enterprise Library's DatabaseProviderFactory: only the Create call the DAL makes.
namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// Makes a Database for a PostgreSQL connection string.
    /// </summary>
    public class DatabaseProviderFactory
    {
        public Database Create(string connectionString)
        {
            return new Database(connectionString);
        }
    }
}
