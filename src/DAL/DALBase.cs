using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace CitizenPortalLib.DAL
{
    /// <summary>
    /// Base of the data-access classes: the factory that makes a Database, and the connection
    /// string, read from the environment variable CITIZENPORTAL_DB.
    /// </summary>
    class DALBase
    {
        protected DatabaseProviderFactory Factory = new DatabaseProviderFactory();

        protected string ConnectionString = Environment.GetEnvironmentVariable("CITIZENPORTAL_DB");
    }
}
