using System;
using System.Globalization;
using Solrovia.Messaging;
using Solrovia.Server;
using Solrovia.Server.Configuration;

namespace Solrovia.Emcs.MessageBus.Configuration
{
    /// <summary>
    /// The "MessageBus" server configuration section: the queue sizes and criticality the message
    /// bus gives its subscribers, the 8003 connection table, replication, performance counters
    /// and, in its FailoverSettings element, the heartbeat of the message bus cluster. Values are
    /// parsed when read, so a missing or bad value fails there.
    /// </summary>
    [Serializable]
    public class MessageBusSection : ServerConfigurationSection
    {
        public const string SectionName = "MessageBus";

        /// <summary>The section of the configuration file; null when it has none.</summary>
        public static MessageBusSection Current
        {
            get { return (MessageBusSection)ServerConfigurationManager.GetSection(SectionName, typeof(MessageBusSection)); }
        }

        /// <summary>Queue size of a subscriber handled by the message bus's own services.</summary>
        public int MessageQueueSize
        {
            get { return int.Parse(Settings["MessageQueueSize"], CultureInfo.InvariantCulture); }
            set { Settings["MessageQueueSize"] = value.ToString(CultureInfo.InvariantCulture); }
        }

        public int MessageUpperQueueThreshold
        {
            get { return int.Parse(Settings["MessageUpperQueueThreshold"], CultureInfo.InvariantCulture); }
            set { Settings["MessageUpperQueueThreshold"] = value.ToString(CultureInfo.InvariantCulture); }
        }

        public int MessageLowerQueueThreshold
        {
            get { return int.Parse(Settings["MessageLowerQueueThreshold"], CultureInfo.InvariantCulture); }
            set { Settings["MessageLowerQueueThreshold"] = value.ToString(CultureInfo.InvariantCulture); }
        }

        public CriticalLevel MessageBusMessageLevel
        {
            get { return (CriticalLevel)Enum.Parse(typeof(CriticalLevel), Settings["MessageBusMessageLevel"]); }
            set { Settings["MessageBusMessageLevel"] = value.ToString(); }
        }

        /// <summary>Size of the queue of messages the bus publishes to its own listeners.</summary>
        public int SubscriberMessageQueueSize
        {
            get { return int.Parse(Settings["SubscriberMessageQueueSize"], CultureInfo.InvariantCulture); }
            set { Settings["SubscriberMessageQueueSize"] = value.ToString(CultureInfo.InvariantCulture); }
        }

        public int Primary8003Connection
        {
            get { return int.Parse(Settings["Primary8003Connection"], CultureInfo.InvariantCulture); }
            set { Settings["Primary8003Connection"] = value.ToString(CultureInfo.InvariantCulture); }
        }

        public bool ReplicationEnabled
        {
            get { return bool.Parse(Settings["ReplicationEnabled"]); }
            set { Settings["ReplicationEnabled"] = value.ToString(); }
        }

        public bool PerformanceCounterEnabled
        {
            get { return bool.Parse(Settings["PerfCounterEnabled"]); }
            set { Settings["PerfCounterEnabled"] = value.ToString(); }
        }

        public FailoverSettingsServerConfigurationElement FailoverSettings
        {
            get { return GetElement<FailoverSettingsServerConfigurationElement>("FailoverSettings"); }
        }
    }
}
