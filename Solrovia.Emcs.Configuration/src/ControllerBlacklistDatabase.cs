namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Reflection;

    using Solrovia.Diagnostics;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    ///     The Controller Blacklist Configuration Database Class
    /// </summary>
    public sealed class ControllerBlacklistDatabase : ConfigurationDatabase, IDeviceBlacklist
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ControllerBlacklistDatabase" /> class
        ///     using a database connection
        /// </summary>
        public ControllerBlacklistDatabase()
            : base("GetBlackListedController", EmcsConfigurationChangeTypes.LineCardBlacklist)
        {
            // The monitor must exist before the first load, because UpdateDataFromTable applies
            // data to it.
            initialize();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ControllerBlacklistDatabase" /> class
        ///     using an existing database transaction.
        /// </summary>
        /// <param name="transaction">The transaction within which to do the operation.</param>
        public ControllerBlacklistDatabase(SqlTransaction transaction)
            : base("GetBlackListedController", transaction, EmcsConfigurationChangeTypes.LineCardBlacklist)
        {
            initialize();
        }

        private void initialize()
        {
            blacklist = new ControllerBlacklistMonitor();

            // Loads the table first, then pushes it into the monitor. Without the second step the
            // blacklist starts empty until a change notification arrives.
            LoadConfiguration();

            UpdateDataFromTable(ConfigurationTable);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Builds a complete new blacklist and applies it in one step, so readers see either the
        /// old list or the new one and never a partial list.
        /// </summary>
        protected override void UpdateDataFromTable(DataTable incomingData)
        {
            // Create a new instance of the controller blacklist data
            var blacklistData = new ControllerBlacklist();

            // Go through the new table data
            foreach (DataRow row in incomingData.Rows)
            {
                var entry = new BlacklistEntry();

                try
                {
                    // A null PhysicalId becomes a null SiteId. A value that is not an int throws
                    // InvalidCastException, and that row is skipped.
                    object physicalId = row["PhysicalId"];

                    if (physicalId == DBNull.Value)
                        entry.SiteId = null;
                    else
                        entry.SiteId = (int)physicalId;

                    // The as casts give null for DBNull or for non-string values instead of
                    // throwing.
                    entry.SerialNumber = row["SerialNumber"] as string;

                    entry.IPAddress = row["IpAddress"] as string;
                }
                catch (InvalidCastException exception)
                {
                    log.Error("Device Blacklist Cast Error : ", exception);

                    // Skip to the next captures row
                    continue;
                }

                blacklistData.Blacklist.Add(entry);
            }

            // Store the new configuration data
            blacklist.ApplyConfiguration(blacklistData);
        }

        public bool IsDeviceBlacklisted(LogicalAddress deviceAddress, string serialNumber, string address)
        {
            return blacklist.IsDeviceBlacklisted(deviceAddress, serialNumber, address);
        }

        /// <summary>
        ///     Override of the IDisposable.dispose
        /// </summary>
        /// <param name="disposing">true if we releasing resources</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Only managed resources are released when disposing, and the finaliser path
                    // skips this. The base class is always disposed, even if this step throws.
                    blacklist.Dispose();
                }
            }
            catch (Exception e)
            {
                log.Error("SiteTimeZoneDatabase Dispose exception : ", e);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        ///     The C# - style destructor for the class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ControllerBlacklistDatabase()
        {
            Dispose(false);

            DebuggingAsserter<ControllerBlacklistDatabase>.DisplayAlertIfDebuggee(this);
        }

        #endregion

        #region Variables

        private ControllerBlacklistMonitor blacklist;

        /// <summary>
        ///     A static reference to the EmcsConfiguration logger.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
