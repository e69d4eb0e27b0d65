using System;
using System.Data;
using System.Reflection;
using System.Globalization;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;


namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// Implement the site lookup table that supplies site timezone information.
    /// </summary>
    public sealed class SiteTimeZoneDatabase : ConfigurationDatabase, ISiteTimeZones
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private SiteTimeZoneMonitor siteLookup;

     
        /// <summary>
        /// Create a new instance of the site configuration lookup.
        /// </summary>
        public SiteTimeZoneDatabase() 
            : base("dbo.GetSiteTimeZones", EmcsConfigurationChangeTypes.SiteTimeZonesUpdate) 
        {
            initialize();
        }

        /// <summary>
        /// Create a new instance of the site configuration using an
        /// existing transaction.
        /// </summary>
        /// <param name="transaction">An existing transaction object. The lifetime of the created object
        /// is tied to the lifetime of the supplied transactions.</param>
        public SiteTimeZoneDatabase(SqlTransaction transaction) 
            : base("dbo.GetSiteTimeZones", transaction, EmcsConfigurationChangeTypes.SiteTimeZonesUpdate) 
        {
            initialize();
        }

        /// <summary>
        /// The monitor must exist before loading, because UpdateDataFromTable applies the loaded
        /// table to it.
        /// </summary>
        private void initialize()
        {
            siteLookup = new SiteTimeZoneMonitor();

            LoadConfiguration();
            UpdateDataFromTable(ConfigurationTable);
        }


        /// <summary>
        /// Method called after the configuration has been loaded from the database.
        /// </summary>
        protected override void UpdateDataFromTable(DataTable incomingData)
        {
            // Builds a new site-to-time-zone map and swaps it in whole, so lookups never see a
            // partial map.
            var newConfig = new SiteTimeZones();
            foreach (DataRow row in incomingData.Rows)
            {
                // Rows with no site or no time zone are logged and left out, so lookups for that
                // site find no entry.
                if (!row.IsNull("SiteId") && !row.IsNull("TimeZoneId"))
                {
                    long siteId = (long)row["SiteId"];
                    string timeZone = (string)row["TimeZoneId"];

                    // If a site appears more than once, the first time zone wins.
                    if (!newConfig.SiteLookup.ContainsKey(siteId))
                        newConfig.SiteLookup.Add(siteId, timeZone);
                }
                else
                {
                    // When SiteId itself is null, this message prints an empty site value.
                    log.Error(String.Format(CultureInfo.InvariantCulture, "No timezone specified for site {0}.", row["SiteId"]));
                }
            }

            siteLookup.ApplyConfiguration(newConfig);
        }




        public TimeZoneInfo GetTimeZone(long siteId)
        {
            return siteLookup.GetTimeZone(siteId);
        }

        public DateTime ConvertTimeToUtc(long siteId, DateTime localTime)
        {
            return siteLookup.ConvertTimeToUtc(siteId, localTime);
        }

        public DateTime ConvertTimeFromUtc(long siteId, DateTime utcTime)
        {
            return siteLookup.ConvertTimeFromUtc(siteId, utcTime);
        }
    

        /// <summary>
        /// Explicitly releases all resources allocated by this item.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Dispose errors are logged rather than thrown, so base.Dispose always runs.
            try
            {
                if (disposing)
                {
                    siteLookup.Dispose();
                }
           
            }
            catch (Exception ex)
            {
                log.Error("SiteTimeZoneDatabase Dispose exception : ", ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~SiteTimeZoneDatabase()
        {
            // Finalizer path: only base cleanup runs, and a debugger alert reports a missed
            // Dispose.
            Dispose(false);
            DebuggingAsserter<SiteTimeZoneDatabase>.DisplayAlertIfDebuggee(this);
        }
    }
}
