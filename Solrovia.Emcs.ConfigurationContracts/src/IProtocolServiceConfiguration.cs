namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;

    using Solrovia.Messaging;

    /// <summary>
    /// The IProtocolServiceConfiguration interface.
    /// </summary>
    public interface IProtocolServiceConfiguration
    {
        /// <summary>
        /// Gets a value indicating whether if the device is not in the configuration list should the controller connection be allowed.
        /// </summary>
        bool AllowUnknownDeviceConnection { get; }

        /// <summary>
        /// Gets the disconnect time.
        /// </summary>
        TimeSpan DisconnectTime { get; }

        /// <summary>
        /// Gets a value indicating whether to log all broadcast responses.
        /// </summary>
        bool LogBroadcastResponses { get; }

        /// <summary>
        /// Gets the maximum number of device connections.
        /// </summary>
        int MaxDeviceConnections { get; }

        /// <summary>
        /// Gets a value indicating whether if the perfomance counter should be enabled.
        /// </summary>
        bool PerformanceCounterEnabled { get; }

        /// <summary>
        /// Gets the EMCS system id used for new command group (site) object creation.
        /// </summary>
        int SystemId { get; }

        /// <summary>
        /// Gets the base station time set frequency.
        /// </summary>
        TimeSpan BaseStationTimeSetFrequency { get; }
        
        /// <summary>
        /// Gets the status update frequency.
        /// </summary>
        TimeSpan StatusUpdateFrequency { get; }
        
        /// <summary>
        /// Gets the device configuration revision information.
        /// </summary>
        string LineCardsInformation { get; }

        /// <summary>
        /// Gets the CriticalLevel.
        /// </summary>
        CriticalLevel CriticalLevel { get; }

        /// <summary>
        /// Gets the size of the message queue for the message broker. 
        /// This size is used to determine if there a congestion in the system.
        /// </summary>
        int MessageQueueSize { get; }

        /// <summary>
        /// Gets the message queue lower threshold.
        /// </summary>
        int MessageQueueLowerThreshold { get; }

        /// <summary>
        /// Gets the message queue upper threshold, to determine if there is any congestion.
        /// </summary>
        int MessageQueueUpperThreshold { get; }
    }
}
