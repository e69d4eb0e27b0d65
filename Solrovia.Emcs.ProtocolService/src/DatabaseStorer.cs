/*
 * Runs a DatabaseCommand's stored procedure, then raises OnStoreProcedureComplete with that
 * command. StoredProcedureDataAccess is a thin wrapper that runs a procedure by name with
 * positional parameter values. It runs either inside a supplied SqlTransaction or over the Config
 * connection string.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Server;
using Solrovia.Utilities;

namespace Solrovia.Emcs.ProtocolService
{
    internal sealed class StoredProcedureDataAccess : DataAccessBaseMain
    {
        public StoredProcedureDataAccess(string connectionString) : base(connectionString) { }

        public StoredProcedureDataAccess(SqlTransaction transaction) : base(transaction) { }

        public void ExecuteStoredProcedure(string spName, params object[] parameterValues)
        {
            ExecuteSpParamsDataSet(spName, parameterValues);
        }
    }

    internal class DatabaseStorer : IDatabaseStorer
    {
        #region Private Members

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string connectionString;

        private readonly SqlTransaction transaction;
        #endregion Private Members

        #region Public Events

        public event EventHandler<DataStorerEventArgs> OnStoreProcedureComplete;

        #endregion Public Events

        #region Constructors

        public DatabaseStorer() : this(null)
        {
        }

        public DatabaseStorer(SqlTransaction transaction)
        {
            // The Config entry must exist, since the indexer returns null for an unknown name; it
            // is read even when a transaction is supplied.
            connectionString = ConfigurationManager.ConnectionStrings["Config"].ConnectionString;
            this.transaction = transaction;
        }
        #endregion Constructors

        #region Public Methods

        public void RunStoredProcedure(DatabaseCommand command)
        {
            try
            {
                StoredProcedureDataAccess data;

                // A supplied transaction takes precedence, so the procedure joins that transaction
                // instead of using the connection string.
                if (transaction != null)
                    data = new StoredProcedureDataAccess(transaction);
                else
                    data = new StoredProcedureDataAccess(connectionString);

                data.ExecuteStoredProcedure(command.StoredProcedureName.ToString(), command.GetStoredProcedureParameters());
                log.Debug(() => string.Format("RunStoredProcedure : {0}", command.StoredProcedureName.ToString()));
            }
            catch(SqlException ex)
            {
                // Only SqlException is logged and swallowed here; any other exception leaves the
                // method before the completion event is raised.
                log.Error("Database RunStoredProcedure exception : ", ex);
            }

            // The event is raised after a SqlException too, and its args carry only the command,
            // so handlers cannot tell success from failure from them.
            try
            {
                // Run this code anyway
                if (OnStoreProcedureComplete != null)
                    OnStoreProcedureComplete.Invoke(this, new DataStorerEventArgs(command));
            }
            catch(Exception ex) // OnStoreProcedureComplete is serious stuff if it has problems.
            {
                // Handler exceptions are logged and not rethrown.
                log.Error("Critical RunStoredProcedure exception : ", ex);
            }
        }
        #endregion Public Methods
    }
}
