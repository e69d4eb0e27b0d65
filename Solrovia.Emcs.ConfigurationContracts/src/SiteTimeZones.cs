/*
 * Maps site IDs to time zone ID strings and converts times between UTC and a site's local time.
 * Only the site lookup is persisted; the resolver field is marked NonSerialized, so it can be null
 * after deserialization, and GetTimeZone recreates it on first use. Both conversion methods
 * resolve the zone through GetTimeZone. When a site has no entry or its ID is not found, they log
 * a warning and fall back to the machine's own time zone. Dispose releases the resolver.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Xml.Serialization;
using Solrovia.Serialization;
using Solrovia.Diagnostics;
using Solrovia.Utilities;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ConfigurationContracts
{
    [Serializable]
    public class SiteTimeZones : ConfigurationData, IDisposable
    {
        [NonSerialized]
        private TimeZoneConfiguration tzConfig;

        /// <summary>
        /// Key is the site ID and value is a system time zone ID that is passed to
        /// TimeZoneConfiguration.GetTimeZoneById.
        /// </summary>
        private SerializableDictionary<long, string> siteLookup = new SerializableDictionary<long, string>();

        public SiteTimeZones() : base(EmcsConfigurationChangeTypes.ControllerObjectChanged)
        {
            tzConfig= new TimeZoneConfiguration();

            siteLookup = new SerializableDictionary<long, string>();
        }

        /// <summary>
        /// Stores the timezone IDs associated with the particular site IDs
        /// </summary>
        public SerializableDictionary<long, string> SiteLookup
        {
            get { return this.siteLookup; }
            set { this.siteLookup = value; }
        }

        public TimeZoneInfo GetTimeZone(long siteId)
        {
            string id = null;

            // TryGetValue leaves id null for an unknown site, so a missing site and a stored null
            // value both return null.
            siteLookup.TryGetValue(siteId, out id);

            if (id == null)
                return null;

            TimeZoneInfo result = null;
            // Only TimeZoneNotFoundException is caught here, which leaves result null; any other
            // exception from the lookup reaches the caller.
            try
            {
                if (tzConfig == null)
                    tzConfig = new TimeZoneConfiguration();
                result = tzConfig.GetTimeZoneById(id);
            }
            catch (TimeZoneNotFoundException ex)
            {
                log.Warn("No timezone information in registry : " + id, ex);
            }

            return result;
        }

        /// <summary>
        /// Converts the local site time into a UTC date, using the timezone of the site
        /// </summary>
        public DateTime ConvertTimeToUtc(long siteId, DateTime localTime)
        {
            TimeZoneInfo info = GetTimeZone(siteId);

            if (info == null)
            {
                log.Warn("No timezone information for site : " + siteId.ToString());

                // The fallback uses the server's zone, so for an unmapped site a 12:00 local time
                // is shifted by the machine's offset rather than the site's.
                return System.TimeZone.CurrentTimeZone.ToUniversalTime(localTime);
            }

            // For example, a site mapped to "W. Europe Standard Time" turns 12:00 in July into
            // 10:00 UTC; TimeZoneInfo throws ArgumentException if localTime.Kind contradicts the
            // source zone.
            return TimeZoneInfo.ConvertTimeToUtc(localTime, info);
        }

        /// <summary>
        /// Converts the UTC time into a site local time, using the timezone of the site
        /// </summary>
        public DateTime ConvertTimeFromUtc(long siteId, DateTime utcTime)
        {
            TimeZoneInfo info = this.GetTimeZone(siteId);

            if (info == null)
            {
                log.Warn("No timezone information for site : " + siteId.ToString());

                return System.TimeZone.CurrentTimeZone.ToLocalTime(utcTime);
            }
            // TimeZoneInfo throws ArgumentException here when utcTime.Kind is Local.
            return TimeZoneInfo.ConvertTimeFromUtc(utcTime, info);
        }

        protected virtual void Dispose(bool disposing)
        {
            try
            {
                // The resolver is disposed only on the explicit Dispose path; exceptions are
                // logged and not rethrown.
                if (disposing && tzConfig != null)
                {
                    tzConfig.Dispose();
                }
            }
            catch (Exception ex)
            {
                log.Error("SiteTimeZones Dispose exception : ", ex);
            }
            finally
            {

            }
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~SiteTimeZones()      
        {
            Dispose(false);
            DebuggingAsserter<SiteTimeZones>.DisplayAlertIfDebuggee(this);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is suppressed.
            GC.SuppressFinalize(this);
        }

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, (string)null);
    }
}
