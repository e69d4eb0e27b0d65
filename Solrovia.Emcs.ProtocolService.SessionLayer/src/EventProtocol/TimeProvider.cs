using System;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol
{
    /// <summary>
    /// A provider that can be used to get the time in 
    /// Utc format (0-time). 
    /// 
    /// This abstract class is used to build a TimeProvider. 
    /// The default time provider can be accessed via the
    /// 'Default' property. 
    /// 
    /// The 'UtcNow' property should be implemented to return
    /// the time in Utc. 
    /// </summary>
    public abstract class TimeProvider
    {
        //Default provider
        private static TimeProvider current = DefaultTimeProvider.Instance;

        /// <summary>
        /// Gets or sets the main time provider . 
        /// </summary>
        public static TimeProvider Current
        {
            // Code reading the clock goes through this property, so replacing the provider changes
            // the time every caller sees.
            get
            {
                return TimeProvider.current;
            }
            set
            {
                // Null is refused so Current can never hand back a provider that throws on UtcNow.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                TimeProvider.current = value;
            }
        }

        /// <summary>
        /// Gets the DateTime in Utc time format. 
        /// </summary>
        public abstract DateTime UtcNow { get; }

        /// <summary>
        /// Gets a date time object in the requested 
        /// time zones format. 
        /// </summary>
        /// <param name="timeZone">
        /// A time zone info that represents the 
        /// time zone in which the DateTime object
        /// should be returned. 
        /// </param>
        /// <returns>
        /// A date time object in the requested 
        /// time zones format. 
        /// </returns>
        public DateTime NowInTimeZone(TimeZoneInfo timeZone)
        {
            // The conversion expects a UTC value, so an override of UtcNow must return
            // DateTimeKind.Utc or the result may be shifted or rejected.
            return TimeZoneInfo.ConvertTimeFromUtc(this.UtcNow, timeZone);
        }
        /// <summary>
        /// Resets to the default time provider
        /// </summary>
        public static void ResetToDefault()
        {
            // Puts back the system-clock provider, for example after a test has installed a fixed
            // clock through Current.
            TimeProvider.current = DefaultTimeProvider.Instance;
        }
    }

    /// <summary>
    /// Represents the default time provider. 
    /// <para />
    /// This returns the time as Utc 
    /// directly from the system clock. 
    /// </summary>
    public sealed class DefaultTimeProvider : TimeProvider
    {
        /// <summary>
        /// Gets a new instance of the
        /// default time provider. 
        /// </summary>
        public static TimeProvider Instance
        {
            get
            {
                // Each read creates a new instance; the provider keeps no state, so separate
                // instances behave the same.
                return new DefaultTimeProvider();
            }
        }

        /// <summary>
        /// Gets the DateTime in Utc time format. 
        /// </summary>
        public override DateTime UtcNow
        {
            get { return DateTime.UtcNow; }
        }
    }
}
