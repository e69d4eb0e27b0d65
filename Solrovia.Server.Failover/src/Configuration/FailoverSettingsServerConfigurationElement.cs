using System;

namespace Solrovia.Server.Configuration
{
    /// <summary>
    /// Failover service configuration sub-section.
    /// </summary>
    [Serializable]
    public class FailoverSettingsServerConfigurationElement : ServerConfigurationElement
    {
        /// <summary>
        /// Gets or sets the heartbeat frequency.
        /// </summary>
        /// <value>The heartbeat frequency.</value>
        public TimeSpan HeartbeatFrequency
        {
            // Parsed on every read; a missing key or badly formed text throws. Values such as
            // "00:00:05" give 5 seconds.
            get { return TimeSpan.Parse(this.Settings["HeartbeatFrequency"]); }
            // TimeSpan.ToString writes the "c" format, which TimeSpan.Parse reads back.
            set { this.Settings["HeartbeatFrequency"] = value.ToString(); }
        }

        /// <summary>
        /// Gets or sets the heartbeat timeout.
        /// </summary>
        /// <value>The heartbeat timeout.</value>
        public TimeSpan HeartbeatTimeout
        {
            get { return TimeSpan.Parse(this.Settings["HeartbeatTimeout"]); }
            set { this.Settings["HeartbeatTimeout"] = value.ToString(); }
        }

    }
}
