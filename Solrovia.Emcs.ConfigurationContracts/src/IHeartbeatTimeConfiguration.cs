namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;

    /// <summary>
    /// Generates a heartbeattime from the heartbeart configuration.
    /// </summary>
    public interface IHeartbeatTimeConfiguration
    {
        /// <summary>
        /// The GenerateNextHeartbeatTime generates the next events heartbeat time calculated from the event type.<param name="heartbeatType"></param>
        /// </summary>
        /// <returns></returns>
        System.TimeSpan GenerateNextHeartbeatTime(int heartbeatType);        
    }
}
