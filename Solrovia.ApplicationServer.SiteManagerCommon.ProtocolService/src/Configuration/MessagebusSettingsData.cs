using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using Solrovia.ApplicationServer.Common;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Configuration
{
    /// <summary>
    /// The message bus settings of the system as the property grid edits them: heartbeats, the
    /// subscriber queue, the message logger's bulk copy, performance counters, encryption,
    /// replication and the routing retry bands. Saved through the management controller.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    [CLSCompliant(false)]
    public sealed class MessagebusSettingsData : ConfigurationPropertyObject
    {
        private RoutingRetryBandCollection routingRetryBands = new RoutingRetryBandCollection();

        public MessagebusSettingsData()
        {
            HeartbeatFrequency = 5;
            HeartbeatTimeout = 20;
            SubscriberMessageQueueSize = 50;
            MessageLoggerBulkCopyMaxSize = 2000;
            MessageLoggerForceBcpInterval = 12;
        }

        [LocDisplayName("MessagebusConfiguration_PropertyName_HeartbeatFrequency")]
        [LocCategory("MessagebusConfiguration_Category_General", 1)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("MessagebusConfiguration_Description_HeartbeatFrequency")]
        public int HeartbeatFrequency { get; set; }

        [LocDisplayName("MessagebusConfiguration_PropertyName_HeartbeatTimeout")]
        [LocCategory("MessagebusConfiguration_Category_General", 1)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("MessagebusConfiguration_Description_HeartbeatTimeout")]
        public int HeartbeatTimeout { get; set; }

        [LocDisplayName("MessagebusConfiguration_PropertyName_SubscriberMessageQueueSize")]
        [LocCategory("MessagebusConfiguration_Category_General", 1)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("MessagebusConfiguration_Description_SubscriberMessageQueueSize")]
        public int SubscriberMessageQueueSize { get; set; }

        [LocDisplayName("MessagebusConfiguration_PropertyName_Encrypt")]
        [LocCategory("MessagebusConfiguration_Category_General", 1)]
        [PropertyOrder(4)]
        [LocDescription("MessagebusConfiguration_Description_Encrypt")]
        public bool Encrypt { get; set; }

        [LocDisplayName("MessagebusConfiguration_PropertyName_MessagebusPerformanceCounterEnabled")]
        [LocCategory("MessagebusConfiguration_Category_General", 1)]
        [PropertyOrder(5)]
        [LocDescription("MessagebusConfiguration_Description_MessagebusPerformanceCounterEnabled")]
        public bool MessagebusPerformanceCounterEnabled { get; set; }

        [LocDisplayName("MessagebusConfiguration_PropertyName_RoutingRetryBand")]
        [LocCategory("MessagebusConfiguration_Category_General", 1)]
        [PropertyOrder(6)]
        [Editor(typeof(RoutingRetryBandCollectionEditor), typeof(UITypeEditor))]
        [LocDescription("MessagebusConfiguration_Description_RoutingRetryBand")]
        public RoutingRetryBandCollection RoutingRetryBands
        {
            get { return routingRetryBands; }
            set { routingRetryBands = value ?? new RoutingRetryBandCollection(); }
        }

        [LocDisplayName("MessagebusConfiguration_PropertyName_ReplicationEnabled")]
        [LocCategory("MessagebusConfiguration_Category_Failover", 2)]
        [PropertyOrder(1)]
        [LocDescription("MessagebusConfiguration_Description_ReplicationEnabled")]
        public bool ReplicationEnabled { get; set; }

        [LocDisplayName("MessagebusConfiguration_PropertyName_MessageLoggerBulkCopyMaxSize")]
        [LocCategory("MessagebusConfiguration_Category_MessageLogger", 3)]
        [PropertyOrder(1)]
        [LocDescription("MessagebusConfiguration_Description_MessageLoggerBulkCopyMaxSize")]
        public int MessageLoggerBulkCopyMaxSize { get; set; }

        [LocDisplayName("MessagebusConfiguration_PropertyName_MessageLoggerForceBcpInterval")]
        [LocCategory("MessagebusConfiguration_Category_MessageLogger", 3)]
        [PropertyOrder(2)]
        [LocDescription("MessagebusConfiguration_Description_MessageLoggerForceBcpInterval")]
        public int MessageLoggerForceBcpInterval { get; set; }

        [LocDisplayName("MessagebusConfiguration_PropertyName_MessageLoggerPerformanceCounterEnabled")]
        [LocCategory("MessagebusConfiguration_Category_MessageLogger", 3)]
        [PropertyOrder(3)]
        [LocDescription("MessagebusConfiguration_Description_MessageLoggerPerformanceCounterEnabled")]
        public bool MessageLoggerPerformanceCounterEnabled { get; set; }

        [LocDisplayName("MessagebusConfiguration_PropertyName_CachePerformanceCounterEnabled")]
        [LocCategory("MessagebusConfiguration_Category_StatusCache", 4)]
        [PropertyOrder(1)]
        [LocDescription("MessagebusConfiguration_Description_CachePerformanceCounterEnabled")]
        public bool CachePerformanceCounterEnabled { get; set; }

        [LocDisplayName("MessagebusConfiguration_PropertyName_CommandControllerPerformanceCounterEnabled")]
        [LocCategory("MessagebusConfiguration_Category_CommandController", 5)]
        [PropertyOrder(1)]
        [LocDescription("MessagebusConfiguration_Description_CommandControllerPerformanceCounterEnabled")]
        public bool CommandControllerPerformanceCounterEnabled { get; set; }

        public override bool Save()
        {
            Debug.Assert(Controller != null, "Must have a non-null controller to save the MessagebusSettingsData class.");
            Controller.SaveMessageBusSettingsData(this);
            return true;
        }

        /// <summary>
        /// Heartbeats, the queue and the bulk copy must be positive, the timeout longer than the
        /// heartbeat period, and the forced copy interval 1 to 24 hours.
        /// </summary>
        public override bool ValidateData()
        {
            ErrorMessage = string.Empty;
            if (HeartbeatFrequency <= 0)
                ErrorMessage = ResourceManager.GetString("MessagebusConfiguration_Error_HeartbeatFrequency");
            else if (HeartbeatTimeout <= HeartbeatFrequency)
                ErrorMessage = ResourceManager.GetString("MessagebusConfiguration_Error_HeartbeatTimeout");
            else if (SubscriberMessageQueueSize <= 0)
                ErrorMessage = ResourceManager.GetString("MessagebusConfiguration_Error_SubscriberMessageQueueSize");
            else if (MessageLoggerBulkCopyMaxSize <= 0)
                ErrorMessage = ResourceManager.GetString("MessagebusConfiguration_Error_MessageLoggerBulkCopyMaxSize");
            else if (MessageLoggerForceBcpInterval < 1 || MessageLoggerForceBcpInterval > 24)
                ErrorMessage = ResourceManager.GetString("MessagebusConfiguration_Error_MessageLoggerForceBcpInterval");

            return ErrorMessage.Length == 0;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }
    }
}
