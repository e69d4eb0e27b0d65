using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;

using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Server;
using Solrovia.Utilities;

namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// Holds one configuration table loaded from a stored procedure; derived types map it into
    /// their own state through UpdateDataFromTable.
    /// </summary>
    public abstract class ConfigurationDatabase : DataAccessBaseMain, IConfigurationData, IDisposable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        private DataTable configurationData = new DataTable();
        private readonly ReaderWriterLock rwl = new ReaderWriterLock();

        private string dataProcedureName;
        private EmcsConfigurationChangeTypes changeType;

        protected abstract void UpdateDataFromTable(DataTable incomingData);
        
        /// <summary>
        /// Gets a copy of the configuration data table 
        /// </summary>
        protected  DataTable ConfigurationTable
        {
            get
            {
                // A timeout of -1 waits indefinitely for the lock.
                rwl.AcquireReaderLock(-1);
                try
                {
                    // Callers get a copy so they can work on it outside the lock without changing
                    // the shared table.
                    return configurationData.Copy();
                }
                finally
                {
                    rwl.ReleaseReaderLock();
                }
            }
        }

        /// <summary>
        /// Gets or sets the SQL connection failed flag for the class. This 
        /// flag is set this flag when a connection exception is generated and
        /// cleared when a new connection is successfully made.
        /// </summary>
        /// <value>The SQL connection failed.</value>
        public static bool SqlConnectionFailed
        {
            get;
            private set;
        }        

        public event EventHandler<DataUpdatedEventArgs> OnDataUpdated;

        protected ConfigurationDatabase(string storedProcedureName, EmcsConfigurationChangeTypes changeType)
            : base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
            initialize(storedProcedureName, changeType);
        }

        protected ConfigurationDatabase(string storedProcedureName, SqlTransaction transaction, EmcsConfigurationChangeTypes changeType)
            : base(transaction)
        {
            initialize(storedProcedureName, changeType);
        }

        protected virtual DataTable RequestConfigurationDataTable(string procedureName)
        {
            DataSet dataSet = ExecuteSpSqlParametersDataSet(procedureName, new List<SqlParameter>().ToArray(), 30);
            // The procedure must return at least one result set. Only the first is used.
            return dataSet.Tables[0];
        }            

        /// <summary>
        /// Loads the parameters from the database
        /// </summary>
        /// <remarks>
        /// <para>
        /// Called when the parameter table needs loading
        /// </para>
        /// <para>If a error occurs the parameter table will not be loaded.</para>
        /// </remarks>
        public void LoadConfiguration()
        {
            // The flag is static and shared by every instance. It is cleared before each attempt
            // and set again below if that attempt throws SqlException.
            if (SqlConnectionFailed)
            {
                log.Warn("Refreshing configuration data after SQL connection failed.");
                SqlConnectionFailed = false;
            }

            try
            {
                // The query runs before the writer lock is taken, so readers are not blocked while
                // the database is queried. If it throws, the previous table stays in place.
                DataTable configurationDataTable = RequestConfigurationDataTable(dataProcedureName);
                rwl.AcquireWriterLock(-1);
                try
                {
                    configurationData = configurationDataTable;
                }
                finally
                {
                    rwl.ReleaseWriterLock();
                }
            }
            catch (SqlException sqlException)
            {
                SqlConnectionFailed = true;
                log.Error("SQL LoadConfiguration() Error : " + sqlException.Message, sqlException);
            }
            finally
            {
                // This runs in finally, so it is logged after a caught SqlException as well as
                // after a successful load.
                log.Info("Configuration loaded : " + dataProcedureName);
            }
        }

        private void initialize(string storedProcedureName, EmcsConfigurationChangeTypes dallavanConfigurationChangeTypes)
        {
            if (storedProcedureName == null) throw new ArgumentNullException("storedProcedureName");
            
            configurationData.Locale = CultureInfo.InvariantCulture;
            dataProcedureName = storedProcedureName;
            changeType = dallavanConfigurationChangeTypes;
        }

        /// <summary>
        /// This function is allowed to be overriden to load certain configuration data only if
        /// required. Some configuration data does not have any affect until the related configuration
        /// has been loaded. This is because some configuration objects have a direct relationship
        /// with other configuration objects. This function allows for that derived classes can chose 
        /// to implemented with additional logic, for example data is only loaded from the server in
        /// the restart context. This avoids resource contention problems.
        /// </summary>
        public virtual void LoadConfiguration(EmcsConfigurationChangeTypes change)
        {
            // Change kinds are bit flags. A change with no bit in common with this store's kind,
            // including zero, returns without loading.
            if ((change & changeType) == 0)// Ensure we are only loading required configuration data
            {
                return;
            }

            try
            {
                LoadConfiguration();
                // LoadConfiguration() swallows SqlException, so this still runs after a failed
                // load, using the previous table.
                UpdateDataFromTable(ConfigurationTable);
                if (OnDataUpdated != null)
                {
                    // Each read of ConfigurationTable makes a fresh copy, so this is a different
                    // table instance from the one passed to UpdateDataFromTable.
                    OnDataUpdated(this, new DataUpdatedEventArgs(ConfigurationTable));
                }
            }
            catch (Exception exp)
            {
                // Catching everything here keeps failures in the load, the derived update or an
                // event handler from reaching the caller.
                log.Error("ConfigurationData.LoadConfiguration Critical exception : ", exp);
            }
        }
  
        /// <summary>
        /// Protected implementation of Dispose pattern. 
        /// </summary>
        /// <remarks>
        /// <para>
        /// Call the override of this method in the derived class passing
        /// the parameter to the base DataAccessBaseMain class.
        /// </para>
        /// </remarks>
        /// <param name="disposing">true if disposing, false if from finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Free other state (managed objects).
                configurationData.Dispose();
            }
        }

        /// <summary>
        /// IDisposable public Dispose 
        /// </summary>
        /// <remarks>
        /// <para>
        /// Use C# destructor syntax for finalization code.
        /// </para>
        /// <para>
        /// This destructor will run only if the Dispose method
        /// does not get called.
        /// </para>
        /// <para>
        /// Prevent finalizer from running by calling GC.SuppressFinalize(this)From the Dispose() method.
        /// </para>
        /// </remarks> 
        public void Dispose()
        {
            // Dispose of all managed and unmanaged resources.
            Dispose(true);
            // Ensure garbage collector does not run destructor once cleanup is complete.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This destructor will run only if the Dispose method does not get called.  
        /// </summary>
        /// <remarks>
        /// <para>
        /// To prevent the destructor form running by suppressing the destructor from being called by calling
        /// GC.SuppressFinalize(this) from Dispose public method.
        /// </para>
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ConfigurationDatabase()
        {
            // false keeps the finalizer from touching the table, which may already have been
            // finalized.
            Dispose(false);
            DebuggingAsserter<ConfigurationDatabase>.DisplayAlertIfDebuggee(this);
        }

    }
}
