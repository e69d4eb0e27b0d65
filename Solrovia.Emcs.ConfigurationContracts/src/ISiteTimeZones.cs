namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;

    /// <summary>
    /// The SiteTimeZones interface.
    /// </summary>
    public interface ISiteTimeZones : IConfigurationData
    {
        /// <summary>
        /// The GetTimeZone gets the time zone.
        /// </summary>
        /// <param name="siteId">Returns the time zone of the site.</param>
        /// <returns>The System.TimeZoneInfo.</returns>
        TimeZoneInfo GetTimeZone(long siteId);

        /// <summary>
        /// The ConvertTimeToUtc.
        /// </summary>
        /// <param name="siteId">
        /// The site id.
        /// </param>
        /// <param name="localTime">
        /// The local time.
        /// </param>
        /// <returns>
        /// The <see cref="DateTime"/>.
        /// </returns>
        DateTime ConvertTimeToUtc(long siteId, DateTime localTime);

        /// <summary>
        /// Gets the local time from the UTC time.
        /// </summary>
        /// <param name="siteId">
        /// The site id.
        /// </param>
        /// <param name="utcTime">
        /// The UTC time.
        /// </param>
        /// <returns>
        /// The <see cref="DateTime"/>.
        /// </returns>
        DateTime ConvertTimeFromUtc(long siteId, DateTime utcTime);
    }
}
