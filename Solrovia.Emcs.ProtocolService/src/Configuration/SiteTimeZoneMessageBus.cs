/*
 * Keeps a lookup from site id to timezone id and answers timezone queries and time conversions
 * from it. UpdateDataFromTable, an override, turns each incoming DataTable into a fresh
 * SiteTimeZones object and hands it whole to a SiteTimeZoneMonitor. GetTimeZone and both
 * conversion methods pass straight through to that monitor. Dispose releases the monitor before
 * base disposal, and the finalizer calls Dispose(false).
 */
namespace Solrovia.Emcs.ProtocolService.Configuration
{
    using System;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Reflection;

    using Solrovia.Diagnostics;
    using Solrovia.Emcs.Configuration;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.MessageBus.Enums;
    using Solrovia.Emcs.MessageBus.Interfaces;

    /// <summary>
    /// Grabs and maintains the configuration list of site timezones.
    /// </summary>
    public sealed class SiteTimeZoneMessageBus : ConfigurationMessageBus, ISiteTimeZones
    {
        // logging instance
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// New data reaches this monitor only through ApplyConfiguration in UpdateDataFromTable,
        /// and every query here reads from it.
        /// </summary>
        private readonly SiteTimeZoneMonitor siteLookup;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SiteTimeZoneMessageBus(IConfigurationManager configurationManager)
            : base(configurationManager, MethodName.GetSiteTimeZones, EmcsConfigurationChangeTypes.TimeZones)
        {
            this.siteLookup = new SiteTimeZoneMonitor();
        }

        /// <summary>
        /// Updates the configuration.
        /// </summary>
        /// <param name="incomingData">The incoming data.</param>
        protected override void UpdateDataFromTable(DataTable incomingData)
        {
            // A new lookup is built for each table, so the monitor receives one complete set in a
            // single call.
            SiteTimeZones lookup = new SiteTimeZones();

            // incomingData must be non-null and have SiteId and TimeZoneId columns, since
            // DataRow.IsNull by column name throws ArgumentException for a missing column.
            foreach (DataRow row in incomingData.Rows)
            {
                if (!row.IsNull("SiteId") && !row.IsNull("TimeZoneId"))
                {
                    // These casts need SiteId stored as Int64 and TimeZoneId as string; any other
                    // type raises InvalidCastException, which is not caught here.
                    long siteId = (long)row["SiteId"];
                    string timeZoneId = (string)row["TimeZoneId"];

                    // When a site id repeats, the first row wins: rows (5, "A") then (5, "B")
                    // leave site 5 mapped to "A".
                    if (!lookup.SiteLookup.ContainsKey(siteId))
                        lookup.SiteLookup.Add(siteId, timeZoneId);
                }
                else
                {
                    // This runs when either column is DBNull; if SiteId is the null one, DBNull
                    // formats as empty text in the message.
                    string errMsg = string.Format(CultureInfo.InvariantCulture, "No timezone specified for site {0}.", row["SiteId"]);
                    log.Error(errMsg);
                }
            }

            // Rows skipped above get no entry in the applied lookup.
            this.siteLookup.ApplyConfiguration(lookup);
        }

        /// <summary>
        /// Gets the time zone information for a specific site.
        /// </summary>
        /// <param name="siteId">The site to find it for.</param>
        /// <returns>The time zone information.</returns>
        public TimeZoneInfo GetTimeZone(long siteId)
        {
            return this.siteLookup.GetTimeZone(siteId);
        }

        public DateTime ConvertTimeToUtc(long siteId, DateTime localTime)
        {
            return this.siteLookup.ConvertTimeToUtc(siteId, localTime);
        }

        public DateTime ConvertTimeFromUtc(long siteId, DateTime utcTime)
        {
            return this.siteLookup.ConvertTimeFromUtc(siteId, utcTime);
        }

        /// <summary>
        /// Disposes the class.
        /// </summary>
        /// <param name="disposing">True to Dispose managed resources (as well as unmanaged ones).</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                try
                {
                    // The finalizer passes false, so the finalizer path never touches the managed
                    // monitor.
                    if (disposing)
                    {
                        this.siteLookup.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Errors from disposing the monitor are logged and swallowed, so the base
                    // disposal in finally still runs.
                    log.Error("SiteTimeZoneMessageBus Dispose exception : ", ex);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~SiteTimeZoneMessageBus()
        {
            this.Dispose(false);
            DebuggingAsserter<SiteTimeZoneMessageBus>.DisplayAlertIfDebuggee(this);
        }
    }
}
