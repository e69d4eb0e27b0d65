// Stand-in for the Microsoft Data Access Application Block's SqlHelper: runs a command on System.Data.SqlClient and
// fills a DataSet. Only the ExecuteDataset overloads the data access calls are here.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper()
        {
        }

        /// <summary>Opens a connection of its own, runs the command and closes the connection.</summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            return ExecuteDataset(connectionString, commandType, commandText, null);
        }

        /// <summary>As above, with the command's parameters (null adds none).</summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (var command = new SqlCommand(commandText, connection) { CommandType = commandType })
                {
                    addParameters(command, commandParameters);
                    return fill(command);
                }
            }
        }

        /// <summary>Runs the command on the transaction's connection, inside the transaction.</summary>
        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteDataset(transaction, commandType, commandText, null);
        }

        /// <summary>As above, with the command's parameters (null adds none).</summary>
        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (var command = new SqlCommand(commandText, transaction.Connection, transaction) { CommandType = commandType })
            {
                addParameters(command, commandParameters);
                return fill(command);
            }
        }

        private static void addParameters(SqlCommand command, SqlParameter[] commandParameters)
        {
            if (commandParameters == null) return;
            foreach (var parameter in commandParameters)
            {
                if (parameter == null) continue;
                // An unset input value is sent as DBNull, as the application block does.
                if ((parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput) && parameter.Value == null)
                    parameter.Value = System.DBNull.Value;
                command.Parameters.Add(parameter);
            }
        }

        private static DataSet fill(SqlCommand command)
        {
            var dataSet = new DataSet();
            using (var adapter = new SqlDataAdapter(command))
            {
                adapter.Fill(dataSet);
            }

            return dataSet;
        }
    }
}
