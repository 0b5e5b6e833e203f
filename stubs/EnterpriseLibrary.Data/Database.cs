// Stand-in for Enterprise Library's Database: only the calls the DAL and QueryBuilder make, handing
// on to Npgsql against PostgreSQL.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Npgsql;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// Runs commands against one PostgreSQL connection string. A stored procedure is a function of
    /// the same name, called with its parameters by name.
    /// </summary>
    public class Database
    {
        private string m_ConnectionString;

        static Database()
        {
            // Runs a stored-procedure command as SELECT * FROM name(...), so a function's rows come
            // back as a result set.
            AppContext.SetSwitch("Npgsql.EnableStoredProcedureCompatMode", true);
        }

        public Database(string connectionString)
        {
            m_ConnectionString = connectionString;
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return new NpgsqlCommand(storedProcedureName) { CommandType = CommandType.StoredProcedure };
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return new NpgsqlCommand(query) { CommandType = CommandType.Text };
        }

        /// <summary>
        /// Null goes as DBNull. A value that is not a string given a string DbType goes as its
        /// invariant text, as SQL Server's client converts it.
        /// </summary>
        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            if (value == null)
            {
                value = DBNull.Value;
            }
            else if ((dbType == DbType.AnsiString || dbType == DbType.String) && !(value is string))
            {
                value = Convert.ToString(value, CultureInfo.InvariantCulture);
            }

            DbParameter Parameter = command.CreateParameter();
            Parameter.ParameterName = name;
            Parameter.DbType = dbType;
            Parameter.Value = value;
            command.Parameters.Add(Parameter);
        }

        /// <summary>
        /// Runs the command in a transaction of its own and reads every result set into memory, so
        /// the returned reader needs no open connection. A result of refcursors (how a function hands
        /// back several result sets) becomes one result set per cursor.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            List<DataTable> Tables = new List<DataTable>();
            using (NpgsqlConnection Connection = new NpgsqlConnection(m_ConnectionString))
            {
                Connection.Open();
                using (NpgsqlTransaction Transaction = Connection.BeginTransaction())
                {
                    command.Connection = Connection;
                    command.Transaction = Transaction;
                    List<string> Cursors = new List<string>();
                    using (DbDataReader Reader = command.ExecuteReader())
                    {
                        do
                        {
                            if (Reader.FieldCount == 1 && Reader.GetDataTypeName(0) == "refcursor")
                            {
                                while (Reader.Read())
                                {
                                    Cursors.Add(Reader.GetString(0));
                                }
                            }
                            else
                            {
                                Tables.Add(ReadTable(Reader));
                            }
                        }
                        while (Reader.NextResult());
                    }

                    foreach (string Cursor in Cursors)
                    {
                        // A cursor name is an identifier, not a value, so it is quoted rather than
                        // sent as a parameter.
                        string FetchQuery = "FETCH ALL FROM \"" + Cursor.Replace("\"", "\"\"") + "\"";
                        using (NpgsqlCommand Fetch = new NpgsqlCommand(FetchQuery, Connection, Transaction))
                        using (DbDataReader Reader = Fetch.ExecuteReader())
                        {
                            Tables.Add(ReadTable(Reader));
                        }
                    }

                    Transaction.Commit();
                }
            }

            return new DataTableReader(Tables.ToArray());
        }

        private static DataTable ReadTable(DbDataReader Reader)
        {
            DataTable Table = new DataTable();
            for (int i = 0; i < Reader.FieldCount; i++)
            {
                Table.Columns.Add(Reader.GetName(i), Reader.GetFieldType(i));
            }

            while (Reader.Read())
            {
                object[] Values = new object[Reader.FieldCount];
                Reader.GetValues(Values);
                Table.Rows.Add(Values);
            }

            return Table;
        }
    }
}
