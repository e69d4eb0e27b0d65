namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;

    using Solrovia.Messaging;

    /// <summary>
    /// The protocol service configuration.
    /// </summary>
    public class ProtocolServiceConfiguration : IProtocolServiceConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolServiceConfiguration"/> class.
        /// </summary>
        public ProtocolServiceConfiguration()
        {
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether if the device is not in the configuration list should the controller connection be allowed.
        /// </summary>
        public bool AllowUnknownDeviceConnection { get; set; }

        /// <summary>
        /// Gets or sets the disconnect time.
        /// </summary>
        public TimeSpan DisconnectTime { get; set; }

        /// <summary>
        /// initializes the protocol service with default values
        /// </summary>
        public void Default()
        {
            // Unknown devices may connect by default.
            this.AllowUnknownDeviceConnection = true;
            // Default disconnect time is 20 seconds.
            this.DisconnectTime = new TimeSpan(0, 0, 20);
            this.LogBroadcastResponses = false;
            this.MaxDeviceConnections = 200;
            this.PerformanceCounterEnabled = false;
            this.SystemId = 0;
            // By default, base station time is set once every 24 hours and device status is
            // updated every 5 minutes.
            this.BaseStationTimeSetFrequency = new TimeSpan(24, 0, 0);
            this.StatusUpdateFrequency = new TimeSpan(0, 5, 0);
            this.LineCardsInformation = string.Empty;
            this.CriticalLevel = CriticalLevel.Normal;
            // The queue holds 50000 messages. The upper threshold (45000) is above the lower one
            // (40000), so the two give a 5000-message gap between them. Keep the thresholds in
            // that order and below the queue size when changing them.
            this.MessageQueueSize = 50000;
            this.MessageQueueUpperThreshold = 45000;
            this.MessageQueueLowerThreshold = 40000;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to log all broadcast responses.
        /// </summary>
        public bool LogBroadcastResponses { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of device connections.
        /// </summary>
        public int MaxDeviceConnections { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether if the perfomance counter should be enabled.
        /// </summary>
        public bool PerformanceCounterEnabled { get; set; }

        /// <summary>
        /// Gets or sets the EMCS system id used for new command group (site) object creation.
        /// </summary>
        public int SystemId { get; set; }

        /// <summary>
        /// Gets or sets the base station time set frequency.
        /// </summary>
        public TimeSpan BaseStationTimeSetFrequency { get; set; }
        
        /// <summary>
        /// Gets or sets the device status update frequency.
        /// </summary>
        public TimeSpan StatusUpdateFrequency { get; set; }
        
        /// <summary>
        /// Gets or sets the system configuration revision information.
        /// </summary>
        public string LineCardsInformation { get; set; }

        /// <summary>
        /// Gets or sets the CriticalLevel.
        /// </summary>
        public CriticalLevel CriticalLevel { get; set; }

        /// <summary>
        /// Gets or sets the size of the message queue for the message broker. 
        /// This size is used to determine if there a congestion in the system.
        /// </summary>
        public int MessageQueueSize { get; set; }

        /// <summary>
        /// Gets or sets the message queue upper threshold for congestion.
        /// </summary>
        public int MessageQueueUpperThreshold { get; set; }

        /// <summary>
        /// Gets or sets the message queue lower threshold.
        /// </summary>
        public int MessageQueueLowerThreshold { get; set; }
    }
}
