using System;
using Solrovia.Emcs.ConfigurationContracts;

namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// This class monitors the EMCS site time zone database
    /// </summary>
    public class SiteTimeZoneMonitor : ConfigurationMonitor<SiteTimeZones>, ISiteTimeZones
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SiteTimeZoneMonitor"/> class.
        /// </summary>
        public SiteTimeZoneMonitor()
            : base(EmcsConfigurationChangeTypes.ProtocolService)
        {
        }

        /// <summary>
        /// Gets the time zone.
        /// </summary>
        /// <param name="siteId">The site id.</param>
        /// <returns></returns>
        public TimeZoneInfo GetTimeZone(long siteId)
        {
            // Returns null when no configuration is loaded or the site lookup yields none.
            TimeZoneInfo property = null;

            this.CurrentDataLock.EnterReadLock();
            try
            {
                if (this.CurrentConfigurationData != null)
                {
                    property = this.CurrentConfigurationData.GetTimeZone(siteId);
                }
            }
            finally
            {
                this.CurrentDataLock.ExitReadLock();
            }

            return property;
        }

        /// <summary>
        /// Converts the time to UTC.
        /// </summary>
        /// <param name="siteId">The site id.</param>
        /// <param name="localTime">The local time.</param>
        /// <returns></returns>
        public DateTime ConvertTimeToUtc(long siteId, DateTime localTime)
        {
            // With no configuration this returns default(DateTime), not localTime, so callers
            // cannot tell a failed conversion from a real result.
            DateTime property = new DateTime();

            this.CurrentDataLock.EnterReadLock();
            try
            {
                if (this.CurrentConfigurationData != null)
                {
                    // The conversion runs under the read lock so the time-zone data cannot be
                    // swapped mid-call.
                    property = this.CurrentConfigurationData.ConvertTimeToUtc(siteId, localTime);
                }
            }
            finally
            {
                this.CurrentDataLock.ExitReadLock();
            }

            return property;
        }

        /// <summary>
        /// Converts the time from UTC.
        /// </summary>
        /// <param name="siteId">The site id.</param>
        /// <param name="utcTime">The UTC time.</param>
        /// <returns></returns>
        public DateTime ConvertTimeFromUtc(long siteId, DateTime utcTime)
        {
            // Same fallback as ConvertTimeToUtc: default(DateTime) when no configuration is
            // loaded.
            DateTime property = new DateTime();

            this.CurrentDataLock.EnterReadLock();
            try
            {
                if (this.CurrentConfigurationData != null)
                {
                    property = this.CurrentConfigurationData.ConvertTimeFromUtc(siteId, utcTime);
                }
            }
            finally
            {
                this.CurrentDataLock.ExitReadLock();
            }

            return property;
        }

        #region IDisposable Implementation
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
    }
}
