using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace CitizenPortalLib.DAL
{
    /// <summary>
    /// Builds the commands of the DAL's inserts from a data structure and the names of the fields
    /// to send.
    /// </summary>
    class QueryBuilder : DALBase
    {
        /// <summary>
        /// A stored-procedure command for SPName with one parameter "@" + field for each name in
        /// fields, valued from that public field of dataObject and sent as AnsiString like every
        /// other value of the DAL.
        /// </summary>
        internal DbCommand GetInsertCommandV3(object dataObject, string SPName, string[] fields)
        {
            Database DataBase = Factory.Create(ConnectionString);
            DbCommand Command = DataBase.GetStoredProcCommand(SPName);
            foreach (string Field in fields)
            {
                object Value = dataObject.GetType().GetField(Field).GetValue(dataObject);
                DataBase.AddInParameter(Command, "@" + Field, DbType.AnsiString, Value);
            }

            return Command;
        }
    }
}
