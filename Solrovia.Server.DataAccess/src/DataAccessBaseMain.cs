/*
 * Runs stored procedures and SQL text against SQL Server and returns DataSets, scalars or
 * stored-procedure return values, and builds a set of query methods on those calls. Each execute
 * call first checks whether the instance was built with an empty connection string and, if so,
 * hands the call to a DummyDataAccess. Otherwise it creates a SqlCommandPreparer, which either
 * opens its own connection or joins the given transaction, builds one command, and on disposal
 * closes any connection it opened and logs the elapsed time. A per-thread flag decides whether the
 * preparer also logs the start of each call with its parameter values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Management;
using Solrovia.Messaging;
using Solrovia.Utilities;
using System.Configuration;

namespace Solrovia.Server
{
    public class DataAccessBaseMain : IDataAccessBasic, IDataAccessSpecific
    {
        /// <summary>
        /// Thread-static, so each thread starts with null, which LogSpStart reads as true; turning
        /// logging off on one thread leaves other threads unaffected.
        /// </summary>
        [ThreadStatic]
        private static bool? logSpStart;

        /// <summary>
        /// The DatabaseType constructor uses these member names as keys into the configuration's
        /// connectionStrings section.
        /// </summary>
        public enum DatabaseType { Undefined, Config, Log, Master };

        /// <summary>
        /// An empty or null connection string selects the dummy path: every execute method checks
        /// the dummy field first and never opens a connection. The string is still parsed so that
        /// DatabaseName is its Initial Catalog; for example, "Data Source=s;Initial Catalog=Cfg"
        /// gives "Cfg".
        /// </summary>
        protected DataAccessBaseMain(string connectionString)
        {
            this.ConnectionString = connectionString;
            if (string.IsNullOrEmpty(connectionString)) this.dummy = new DummyDataAccess(); // no SQL Server configured
            var scb = new SqlConnectionStringBuilder();
            scb.ConnectionString = this.ConnectionString;
            this.DatabaseName = scb.InitialCatalog;
        }

        /// <summary>
        /// Joins a caller's transaction: commands run on that transaction's connection, and the
        /// preparer leaves that connection open. ConnectionString and DatabaseName stay null and
        /// the dummy field is never set, so every call goes to SQL Server.
        /// </summary>
        protected DataAccessBaseMain(SqlTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentException("Transaction can not be null if this constructor is used");
            this.Transaction = transaction;
        }

        /// <summary>
        /// Looks up the connection string by the enum member's name; for example, DatabaseType.Log
        /// reads the "Log" entry. A missing entry makes the indexer return null, and the
        /// constructor then throws NullReferenceException.
        /// </summary>
        public DataAccessBaseMain(DataAccessBaseMain.DatabaseType databaseType) : 
            this(ConfigurationManager.ConnectionStrings[databaseType.ToString()].ConnectionString)
        {}

        /// <summary>
        /// Reads the current thread's flag, treating an unset flag as true and storing that value.
        /// </summary>
        private static bool LogSpStart
        {
            get
            {
                if (!logSpStart.HasValue)
                    logSpStart = true;
                return logSpStart.Value;
            }
        }

        public string ConnectionString { get; set; }

        public SqlTransaction Transaction { get; set; }

        public string DatabaseName { get; private set; }

        private readonly DummyDataAccess dummy;

        /// <summary>
        /// Turns start logging off for the calling thread only and returns a DisposableAction whose
        /// action sets the flag back to true, not to its earlier value. Preparers read the flag
        /// when they are created, so it must be off before the call is made.
        /// </summary>
        public static DisposableAction DisableLoggingSpStart()
        {
            logSpStart = false;
            return new DisposableAction(() => logSpStart = true);
        }

        /// <summary>
        /// Uses the transaction when one is set and the connection string otherwise; the log flag
        /// is captured here, once per call.
        /// </summary>
        private SqlCommandPreparer createSqlCommandPreparer(string spName)
        {
            return Transaction != null
                ? new SqlCommandPreparer(spName, LogSpStart, Transaction)
                : new SqlCommandPreparer(spName, LogSpStart, ConnectionString);
        }

        /// <summary>
        /// Adds a ReturnValue parameter so that the value of the procedure's RETURN statement can
        /// be read back after ExecuteNonQuery; any result sets are discarded.
        /// </summary>
        private static object executeReturnObject(SqlCommand cmd)
        {
            var dataParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Variant);
            dataParameter.Direction = ParameterDirection.ReturnValue;
            cmd.ExecuteNonQuery();

            var parameterT = cmd.Parameters["@RETURN_VALUE"];
            return parameterT.Value;
        }

        /// <summary>
        /// Called only on the object[] path, where BuildCommand asks the server for the procedure's
        /// parameters; each result set becomes one table in the DataSet, in order.
        /// </summary>
        private static DataSet fillDatasetUsingParams(SqlCommandPreparer preparer, CommandType commandType, object[] values, int timeout)
        {
            using (var cmd = preparer.BuildCommand(commandType, timeout, values))
            {
                var adapter = new SqlDataAdapter { SelectCommand = cmd };
                var results = new DataSet { Locale = System.Globalization.CultureInfo.CurrentCulture };
                // The preparer's connection is already open or belongs to the transaction, so Fill
                // leaves it open, and the preparer closes its own connection on disposal.
                adapter.Fill(results);
                return results;
            }
        }

        /// <summary>
        /// Attaches caller-built SqlParameters instead of deriving them; a null array gives a
        /// command with no parameters, which ExecuteScriptDataSet relies on.
        /// </summary>
        private static DataSet fillDatasetUsingSqlParameters(SqlCommandPreparer preparer, CommandType commandType, SqlParameter[] parameters, int timeout)
        {
            using (var cmd = preparer.BuildCommand(commandType, timeout, parameters))
            {
                // executing the command and filling the DataSet  
                var results = new DataSet { Locale = System.Globalization.CultureInfo.CurrentCulture };
                var adapter = new SqlDataAdapter { SelectCommand = cmd };

                adapter.Fill(results);

                return results;
            }
        }

        /// <summary>
        /// Always a text command. The scalar is unboxed directly, so T must match the column's CLR
        /// type exactly: a tinyint result needs T = byte. For a value type T, no row (null) or a
        /// NULL value (DBNull) throws.
        /// </summary>
        private static T executeTypedValue<T>(SqlCommandPreparer preparer, SqlParameter[] parameters, int timeout)
        {
            using (var cmd = preparer.BuildCommand(CommandType.Text, timeout, parameters))
            {
                return (T)cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// The default timeout is 30 seconds, as in every overload that takes no timeout.
        /// </summary>
        public DataSet ExecuteSpParamsDataSet(string spName, params object[] parameterValues)
        {
            return ExecuteSpParamsDataSetWithTimeout(spName, 30, parameterValues);
        }

        public DataSet ExecuteSpParamsDataSetWithTimeout(string spName, int timeout, params object[] parameterValues)
        {
            // Every public execute method starts with this check; while a dummy is set, nothing
            // here touches SQL Server.
            if (dummy != null) return dummy.ExecuteSpParamsDataSetWithTimeout(spName, timeout, parameterValues);
            // The using block closes the connection only after Fill has read every result set, so
            // the returned DataSet no longer depends on it.
            using (var preparer = this.createSqlCommandPreparer(spName))
            {
                return fillDatasetUsingParams(preparer, CommandType.StoredProcedure, parameterValues, timeout);
            }
        }

        public DataSet ExecuteSpSqlParametersDataSet(string spName, SqlParameter[] parameters, int timeout = 30)
        {
            if (dummy != null) return dummy.ExecuteSpSqlParametersDataSet(spName, parameters, timeout);
            using (var preparer = createSqlCommandPreparer(spName))
            {
                return fillDatasetUsingSqlParameters(preparer, CommandType.StoredProcedure, parameters, timeout);
            }
        }

        /// <summary>
        /// The script is sent as text. A batch holding only a procedure name, such as
        /// "dbo.GetServiceStatus", runs that procedure with no arguments, and several methods below
        /// rely on this.
        /// </summary>
        public DataSet ExecuteScriptDataSet(string sqlScript, int timeout = 30)
        {
            if (dummy != null) return dummy.ExecuteScriptDataSet(sqlScript, timeout);
            using (var preparer = createSqlCommandPreparer(sqlScript))
            {
                return fillDatasetUsingSqlParameters(preparer, CommandType.Text, null, timeout);
            }
        }

        /// <summary>
        /// Runs a scalar script with optional parameters; see executeTypedValue for the cast rules.
        /// </summary>
        public T ExecuteScriptT<T>(string sqlScript, SqlParameter[] parameters, int timeout = 30)
        {
            if (dummy != null) return dummy.ExecuteScriptT<T>(sqlScript, parameters, timeout);
            using (var preparer = createSqlCommandPreparer(sqlScript))
            {
                return executeTypedValue<T>(preparer, parameters, timeout);
            }
        }

        public void ExecuteSpParamsVoid(string spName, params object[] parameterValues)
        {
            this.ExecuteSpParamsVoidWithTimeout(spName, 30, parameterValues);
        }

        public void ExecuteSpParamsVoidWithTimeout(string spName, int timeout, params object[] parameterValues)
        {
            if (dummy != null) { dummy.ExecuteSpParamsVoidWithTimeout(spName, timeout, parameterValues); return; }
            using (var preparer = this.createSqlCommandPreparer(spName))
            {
                using (var cmd = preparer.BuildCommand(CommandType.StoredProcedure, timeout, parameterValues))
                {
                    // The result sets and the row count are discarded.
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the procedure's RETURN value rather than any result set.
        /// </summary>
        public object ExecuteSpSqlParametersObject(string spName, SqlParameter[] parameters, int timeout = 30)
        {
            if (dummy != null) return dummy.ExecuteSpSqlParametersObject(spName, parameters, timeout);
            using (var preparer = createSqlCommandPreparer(spName))
            {
                using (var cmd = preparer.BuildCommand(CommandType.StoredProcedure, timeout, parameters))
                {
                    return executeReturnObject(cmd);
                }
            }
        }

        /// <summary>
        /// Uses a fixed 30-second timeout. Returns the first column of the first row unboxed to T,
        /// so for GetAlveVikId the procedure must yield a bigint.
        /// </summary>
        public T ExecuteSpParamsT<T>(string spName, params object[] parameterValues)
        {
            if (dummy != null) return dummy.ExecuteSpParamsT<T>(spName, parameterValues);
            using (var preparer = this.createSqlCommandPreparer(spName))
            {
                using (var cmd = preparer.BuildCommand(CommandType.StoredProcedure, 30, parameterValues))
                {
                    return (T)cmd.ExecuteScalar();
                }
            }
        }

        public virtual DataTable GetExternalConnections()
        {
            // Only the first result set is used.
            return this.ExecuteScriptDataSet("dbo.GetExternalConnections").Tables[0];
        }

        public virtual DataSet GetExternalConnection(int id)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetExternalConnection", id);
        }

        public DataTable GetAvailableSitesInOneNode(string alveVikType, long nodeId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetAvailableSitesInOneNode", alveVikType, nodeId).Tables[0];
        }

        public DataTable GetSystemIds()
        {
            // Passes a null array, so the procedure is called with no parameters.
            return this.ExecuteSpSqlParametersDataSet("dbo.GetSystemIds", null).Tables[0];
        }

        public virtual DataTable GetBlacklistedControllers()
        {
            var dataSet = this.ExecuteScriptDataSet("dbo.GetBlackListedController");

            // Rows are removed from the first table in place; see FilterBlacklistedControllers.
            return DataAccessHelpers.FilterBlacklistedControllers(dataSet);
        }

        public DataTable GetRegion(int regionId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetRegion", regionId).Tables[0];
        }

        public DataTable GetPortsOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetPortsOfOneSite", siteId).Tables[0];
        }

        public DataTable GetDirectlyConnectedControllers()
        {
            return this.ExecuteScriptDataSet("dbo.GetControllersDirectlyConnected").Tables[0];
        }

        public DataTable GetAreasOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetAreasOfOneSite", siteId).Tables[0];
        }

        public DataTable GetDevicesOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetDevicesOfOneSite", siteId).Tables[0];
        }

        public DataTable GetExternalConnectionSiteRanges(NodeType nodeType, ushort systemId, uint logicalId)
        {
            // The node type is sent as the string from mapToExternalConnection; for example,
            // NodeType.Gms becomes "GMS".
            return this.ExecuteSpParamsDataSet("dbo.GetExternalConnectionSiteRanges", mapToExternalConnection(nodeType), systemId, logicalId).Tables[0];
        }

        public long GetAlveVikId(string nodeTypeName, long nodeId, string objectTypeName, int logicalId)
        {
            // The arguments map by position to the procedure's parameters, in their declared
            // order.
            return this.ExecuteSpParamsT<long>("dbo.GetAlveVikId", nodeTypeName, nodeId, objectTypeName, logicalId);
        }

        public DataTable GetAlveVikDetails(long id)
        {
            return ExecuteSpParamsDataSet("dbo.GetAlveVikDetails", id).Tables[0];
        }

        public ushort GetSystemIdOfProtocolService(int protocolServiceId)
        {
            var solroviaId = GetAlveVikId("ProtocolService", protocolServiceId, "None", 0);
            // A negative id returns 0xff without querying; an id of 0 or more goes on to the
            // scalar function.
            return solroviaId < 0 ? (ushort)0xff : GetSystemIdOfAlveVik(solroviaId);
        }

        public ushort GetSystemIdOfAlveVik(long objectDbId)
        {
            // The function's result is read as a byte, so it must return tinyint; the byte then
            // widens to ushort.
            return this.ExecuteScriptT<byte>("select dbo.GetSystemIdOfAlveVik(@id)", new[] { new SqlParameter("@id", objectDbId) });
        }

        /// <summary>
        /// Three node types map to names that differ from their enum text; every other member is
        /// sent under its enum name unchanged.
        /// </summary>
        private static string mapToExternalConnection(NodeType nodeType)
        {
            switch (nodeType)
            {
                case NodeType.Gms:
                    return "GMS";
                case NodeType.RiaReceiver :
                    return "DigitalReceiver";
                case NodeType.ContactId :
                    return "ContactID";
                default :
                    return nodeType.ToString();
            }
        }

        public DataTable GetServerStaticInfo()
        {
            return this.ExecuteScriptDataSet("dbo.GetServerSystemInfo").Tables[0];
        }

        /// <summary>
        /// Returns an empty DataSet for a blank publication, for a missing distribution row, or on
        /// any SqlException. Otherwise it holds copies of the first three tables from
        /// GetReplicationInfo; fewer than three tables throws IndexOutOfRangeException, which is
        /// not caught.
        /// </summary>
        public DataSet GetServerDynamicInfo(string publication)
        {
            var result = new DataSet();
            if (string.IsNullOrWhiteSpace(publication))
                return result;
            try
            {
                var dist = ExecuteSpParamsDataSet("dbo.GetDistributionDatabase");
                if(dist.Tables.Count == 0)
                    return result;
                var dataTable = dist.Tables[0];
                if(dataTable.Rows.Count == 0)
                    return result;
                // A NULL or non-string value becomes null through the as cast and is sent as
                // DBNull by populateCommandParameters.
                var distributionDatabase = dist.Tables[0].Rows[0]["distribution_db"] as string;
                var dataSet = this.ExecuteSpParamsDataSet("dbo.GetReplicationInfo", distributionDatabase, DatabaseName, publication);
                // Copy is needed because a DataTable can belong to only one DataSet; adding the
                // original table would throw.
                result.Tables.Add(dataSet.Tables[0].Copy());
                result.Tables.Add(dataSet.Tables[1].Copy());
                result.Tables.Add(dataSet.Tables[2].Copy());
            }
            catch (SqlException)
            {
            }
            // SqlExceptions can come only from the two queries, which run before any table is
            // added, so in that case the result is still empty.
            return result;
        }

        public DataSet GetDatabaseStaticInfo()
        {
            // The batch switches to the bracket-quoted database before listing files, so the rows
            // describe that database's files.
            var query = string.Format("use {0}; select DB_NAME() AS DbName, physical_name AS FileName from sys.database_files", quoteIdentifier(DatabaseName));
            return this.ExecuteScriptDataSet(query);
        }

        public DataSet GetDatabaseDynamicInfo()
        {
            // Returns four result sets: total and free size in MB, the summed I/O counters from
            // fn_virtualfilestats, and the connection count. Size counts 8 KB pages, so 1280 pages
            // give 10.0 MB. The name appears twice, once bracket-quoted for use and once as a
            // string literal with single quotes doubled, so "a'b" becomes "a''b".
            var query = string.Format(@"use {0}; select
	sum(size/128.0) AS TotalSizeMb,
	sum(size/128.0 - CAST(FILEPROPERTY(name, 'SpaceUsed') AS INT)/128.0) AS FreeSizeMb 
	from sys.database_files; 

	declare @dbId int
	select @dbId = database_id from master.sys.databases where name = '{1}';
	select sum(NumberReads) as NumberReads, sum(BytesRead) as BytesRead, sum(NumberWrites) as NumberWrites, sum(BytesWritten) as BytesWritten from fn_virtualfilestats(@dbId, NULL);
	select count(*) as NumConnections from sys.sysprocesses where dbid = @dbId", quoteIdentifier(DatabaseName), (DatabaseName ?? string.Empty).Replace("'", "''"));
            return ExecuteScriptDataSet(query);
        }

        /// <summary>
        /// Doubles each closing bracket so the name cannot end the identifier early; for example,
        /// "a]b" becomes "[a]]b]", and null gives "[]".
        /// </summary>
        private static string quoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Covers one command's lifetime: create the preparer, build the command, execute it, then
        /// dispose. With a connection string it opens a connection in the constructor and closes it
        /// in Dispose; with a transaction it uses the transaction's connection and never closes it.
        /// Dispose always logs the end line with the milliseconds since construction, whether or
        /// not start logging is on.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        public class SqlCommandPreparer : IDisposable
        {
            private readonly DateTime start;

            private readonly string spName;

            private readonly bool logStart;

            private readonly string spPrintableName;

            private readonly SqlConnection sqlConnection;

            private readonly SqlTransaction sqlTransaction;

            private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

            /// <summary>
            /// The connection opens at once, so a bad connection string or an unreachable server
            /// throws here, before any command is built.
            /// </summary>
            public SqlCommandPreparer(string spName, bool logStart, string connectionString) : this(spName, logStart)
            {
                this.sqlConnection = new SqlConnection(connectionString);
                sqlConnection.Open();
            }

            public SqlCommandPreparer(string spName, bool logStart, SqlTransaction transaction) :
                this(spName, logStart)
            {
                this.sqlTransaction = transaction;
            }
            /// <summary>
            /// Shared setup for both public constructors; the flag decides whether BuildCommand
            /// logs the start line.
            /// </summary>
            private SqlCommandPreparer(string spName, bool logParameters)
            {
                this.spName = spName;
                this.logStart = logParameters;
                // Log lines show only the first CRLF-delimited line, cut to 50 characters, so a
                // multi-line script logs a short label, and a 70-character first line keeps its
                // first 50 characters.
                var parts = this.spName.Split(new[] { "\r\n" }, StringSplitOptions.None);
                this.spPrintableName = parts[0].Substring(0, Math.Min(parts[0].Length, 50));
                // Local time; the span from here to Dispose is what the "Sp End" line reports.
                this.start = DateTime.Now;
            }
            /// <summary>
            /// Used for stored procedures called with positional values, which are matched to the
            /// parameters the server reports for the procedure.
            /// </summary>
            public SqlCommand BuildCommand(CommandType commandType, int timeout, object[] values)
            {
                if (logStart)
                    log.Debug(() => this.spStartToString(parametersToStrings(values)));

                SqlCommand cmd = this.sqlTransaction != null
                                     ? prepareSqlCommand(this.sqlTransaction, this.spName)
                                     : prepareSqlCommand(this.sqlConnection, this.spName);

                cmd.CommandType = commandType;
                cmd.CommandTimeout = timeout;
                // Must come after CommandType is set, because DeriveParameters works only on a
                // stored-procedure command.
                populateCommandParameters(cmd, values);
                return cmd;
            }

            public SqlCommand BuildCommand(CommandType commandType, int timeout, SqlParameter[] parameters)
            {
                if (logStart)
                    log.Debug(() => this.spStartToString(sqlParametersToStrings(parameters)));

                SqlCommand cmd = this.sqlTransaction != null
                                     ? prepareSqlCommand(this.sqlTransaction, this.spName)
                                     : prepareSqlCommand(this.sqlConnection, this.spName);
                cmd.CommandType = commandType;
                cmd.CommandTimeout = timeout;

                // Null means no parameters, as ExecuteScriptDataSet and ExecuteScriptVoid pass it.
                if (parameters != null)
                    foreach (var param in parameters)
                        cmd.Parameters.Add(param);

                return cmd;
            }

            [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
            public void Dispose()
            {
                // Closes only a connection this preparer opened; a transaction's connection stays
                // open for its owner.
                if (this.sqlConnection != null) sqlConnection.Close();
                log.Debug(() => string.Format("Sp End: {0} {1}", spPrintableName, (int)(DateTime.Now - start).TotalMilliseconds));
            }

            private static SqlCommand prepareSqlCommand(SqlConnection cn, string spName)
            {
                if(cn == null)
                    throw new ArgumentNullException("cn");
                if(string.IsNullOrEmpty(spName))
                    throw new ArgumentNullException("storedProcedure");
                return new SqlCommand(spName, cn);
            }

            /// <summary>
            /// Sets both the transaction's connection and the transaction itself, since SqlClient
            /// requires the transaction on any command run over a connection with a pending
            /// transaction.
            /// </summary>
            private static SqlCommand prepareSqlCommand(SqlTransaction transaction, string spName)
            {
                if (transaction == null)
                    throw new ArgumentNullException("transaction");
                if (string.IsNullOrEmpty(spName))
                    throw new ArgumentNullException("storedProcedure");
                return new SqlCommand(spName, transaction.Connection, transaction);
            }

            private static void populateCommandParameters(SqlCommand cmd, object[] values)
            {
                // DeriveParameters costs one extra round trip to the server and lists the return
                // value first; removing index 0 leaves only the declared parameters, in order.
                SqlCommandBuilder.DeriveParameters(cmd);
                cmd.Parameters.RemoveAt(0);
        
                if (values != null)
                {
                    // Values fill parameters by position: with (@a, @b) and values {5, null}, @a
                    // gets 5 and @b gets DBNull. Fewer values leave the later parameters unset,
                    // and more values than parameters throw from the indexer.
                    for (int i = 0; i < values.Length; i++)
                    {
                        cmd.Parameters[i].Value = values[i] ?? DBNull.Value;
                    }            
                }
            }

            /// <summary>
            /// Null logs as an empty string; other values go through the 80-character cut.
            /// </summary>
            private static string parameterToString(object parameterValue)
            {
                return parameterValue == null ? string.Empty : parameterValueToString(parameterValue);
            }
        
            private static IEnumerable<string> parametersToStrings(object[] parameters)
            {
                return parameters == null ? new List<string>() : parameters.Select(parameterToString);
            }

            private static string sqlParameterToString(SqlParameter parameter)
            {
                // A null entry logs as "?=null"; otherwise the entry logs as name=value, for
                // example "@id=42".
                return parameter == null ? "?=null" : parameter.ParameterName + "=" + parameterValueToString(parameter.Value);
            }

            private static IEnumerable<string> sqlParametersToStrings(SqlParameter[] parameters)
            {
                return parameters == null ? new List<string>() : parameters.Select(sqlParameterToString);
            }

            private static string parameterValueToString(object value)
            {
                if(value == null)
                    return string.Empty;
                string s = value.ToString();
                // Keeps log lines bounded: a 200-character value logs only its first 80
                // characters.
                if (s.Length > 80)
                    s = s.Substring(0, 80);
                return s;
            }

            /// <summary>
            /// Builds "Sp Start:" followed by the label and the values joined with commas in
            /// parameter order.
            /// </summary>
            private string spStartToString(IEnumerable<string> parameterStrings)
            {
                var result = new StringBuilder();
                result.AppendFormat("Sp Start: {0} ", spPrintableName);
                result.Append(" " + string.Join(",", parameterStrings));
                return result.ToString();
            }
        }
    }
}
