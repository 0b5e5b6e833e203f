using System;
using System.Data;
using System.Linq;

namespace CitizenPortalLib.Tests
{
    static class TableValues
    {
        /// <summary>
        /// The values of one column, row by row, with DBNull as null.
        /// </summary>
        public static string[] Column(DataTable Table, string Name)
        {
            return Table.Rows.Cast<DataRow>().Select(Row => Row[Name] == DBNull.Value ? null : Convert.ToString(Row[Name])).ToArray();
        }
    }
}
