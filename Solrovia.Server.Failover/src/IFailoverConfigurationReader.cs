using System;

namespace Solrovia.Server
{
    /// <summary>
    /// Interface for containers to read the failover configuration data.
    /// </summary>
    public interface IFailoverConfigurationReader
    {
        /// <summary>
        /// The frequency with which the server should send heartbeats.
        /// </summary>
        TimeSpan HeartbeatFrequency { get; }

        /// <summary>
        /// The timeout after which the server should send a takeover message.
        /// </summary>
        TimeSpan HeartbeatTimeout { get; }
    }
}
