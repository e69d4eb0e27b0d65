/*
 * Builds the event messages that base stations raise, each carrying an event kind, a restore flag,
 * the reporting object and optional port details. The two constructors that take arguments end in
 * the longest one, which hands the object kind, fixed as base station, to the generic base and
 * then stores the port number and port group. The shorter of them fills in port number 0 and a new
 * CompoundId. EventTypeString turns the event kind and Restore into a text key, and
 * DefaultDescription builds a readable line that starts with that key. GetTopic appends this
 * class's name after whatever the base class writes, and the tag constants name the port
 * properties in their attributes.
 */
using System;
using Solrovia.Attributes;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;
using System.Text;
using Solrovia.Emcs.MessageBus;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Base station event message class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class BaseStationEventMessage : GenericEventMessage<BaseStationEventType>
    {
        /// <summary>
        /// Port number tag.
        /// </summary>
        public const string PortNumberTag = "PortNumber";

        /// <summary>
        /// Port group tag.
        /// </summary>
        public const string PortGroupTag = "PortGroup";

        /// <summary>
        /// CPU port id tag.
        /// </summary>
#pragma warning disable SA1603
        public const string CpuPortIdTag = "CpuPortIdNumber";
#pragma warning restore SA1603

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationEventMessage"/> class.
        /// </summary>
        public BaseStationEventMessage()
            : base(OpenAlveVikType.BaseStation)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationEventMessage"/> class.
        /// </summary>
        /// <param name="eventAddress">Event address.</param>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="utcTimestamp">UTC timestamp.</param>
        /// <param name="objectId">Object ID.</param>
        /// <param name="objectName">Object name.</param>
        /// <param name="objectLocation">Object location.</param>
        /// <param name="cause">Cause.</param>
        /// <param name="linkedEvents">Linked events.</param>
        /// <param name="eventType">Event type.</param>
        /// <param name="restore">Restore flag.</param>
        /// <param name="format">Format.</param>
        /// <param name="payload">Payload.</param>
        public BaseStationEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            BaseStationEventType eventType,
            bool restore,
            MessageFormat format,
            byte[] payload)
            : this(
                eventAddress,
                logicalSourceAddress,
                utcTimestamp,
                objectId,
                objectName,
                objectLocation,
                cause,
                linkedEvents,
                eventType,
                restore,
                0,
                new CompoundId(),
                format,
                payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationEventMessage"/> class.
        /// </summary>
        /// <param name="eventAddress">Event address.</param>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="utcTimestamp">UTC timestamp.</param>
        /// <param name="objectId">Object ID.</param>
        /// <param name="objectName">Object name.</param>
        /// <param name="objectLocation">Object location.</param>
        /// <param name="cause">Cause.</param>
        /// <param name="linkedEvents">Linked events.</param>
        /// <param name="eventType">Event type.</param>
        /// <param name="restore">Restore flag.</param>
        /// <param name="portNumber">Port number.</param>
        /// <param name="portGroup">Port group.</param>
        /// <param name="format">Format.</param>
        /// <param name="payload">Payload.</param>
        public BaseStationEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            BaseStationEventType eventType,
            bool restore,
            int portNumber,
            CompoundId portGroup,
            MessageFormat format,
            byte[] payload)
            : base(
                eventAddress,
                logicalSourceAddress,
                utcTimestamp,
                objectId,
                objectName,
                objectLocation,
                cause,
                OpenAlveVikType.BaseStation,
                linkedEvents,
                eventType,
                restore,
                format,
                payload)
        {
            // Port details are stored only after the base constructor has finished. When they come
            // through the shorter constructor they are 0 and a new CompoundId, so a defaulted port
            // cannot be told apart from an explicitly reported port 0.
            PortNumber = portNumber;
            // No constructor in this class assigns CpuPortId, so it stays null unless a caller
            // sets it afterwards.
            PortGroup = portGroup;
        }

        /// <summary>
        /// Gets or sets the port group.
        /// </summary>
        /// <value>The port group.</value>
        [PropertyPrivateImplementer(PortGroupTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public CompoundId PortGroup { get; set; }

        /// <summary>
        /// Gets or sets the port number.
        /// </summary>
        /// <value>The port number.</value>
        [PropertyPrivateImplementer(PortNumberTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int PortNumber { get; set; }

        /// <summary>
        /// Gets or sets the CPU port id.
        /// </summary>
        /// <value>The CPU port id.</value>
        [PropertyPrivateImplementer(BaseStationEventMessage.CpuPortIdTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? CpuPortId { get; set; }

        /// <summary>
        /// Gets the event type as a string.
        /// </summary>
        /// <value>The type of the event.</value>
        [DoNotLog]
        public override string EventTypeString
        {
            // Each event kind listed in the switch maps to a key prefixed "TransactionProvider_".
            // Most kinds take a "Reset" suffix when Restore is true.
            get
            {
                string eventType;
                // The key depends on both EventType and Restore, so the same kind can produce two
                // different keys.
                switch (EventType)
                {
                    case BaseStationEventType.ActivePublisher:
                        // For example, ActivePublisher gives
                        // "TransactionProvider_ActivePublisherReset" when Restore is true and
                        // "TransactionProvider_ActivePublisher" when it is false.
                        eventType = Restore ? "TransactionProvider_ActivePublisherReset" : "TransactionProvider_ActivePublisher";
                        break;
                    case BaseStationEventType.AlarmQueueFull:
                        eventType = Restore ? "TransactionProvider_AlarmQueueFullReset" : "TransactionProvider_AlarmQueueFull";
                        break;
                    case BaseStationEventType.BackupCpuOffline:
                        eventType = Restore ? "TransactionProvider_BackupCpuOfflineReset" : "TransactionProvider_BackupCpuOffline";
                        break;
                    case BaseStationEventType.BackupOperation:
                        eventType = Restore ? "TransactionProvider_BackupOperationReset" : "TransactionProvider_BackupOperation";
                        break;
                    case BaseStationEventType.BackupSlaveCpuOffline:
                        eventType = Restore ? "TransactionProvider_BackupSlaveCpuOfflineReset" : "TransactionProvider_BackupSlaveCpuOffline";
                        break;
                    case BaseStationEventType.CascadeCpuOffline:
                        eventType = Restore ? "TransactionProvider_CascadeCpuOfflineReset" : "TransactionProvider_CascadeCpuOffline";
                        break;
                    case BaseStationEventType.CascadeSlaveCpuOffline:
                        eventType = Restore ? "TransactionProvider_CascadeSlaveCpuOfflineReset" : "TransactionProvider_CascadeSlaveCpuOffline";
                        break;
                    case BaseStationEventType.Connected:
                        eventType = Restore ? "TransactionProvider_ConnectedReset" : "TransactionProvider_Connected";
                        break;
                    // ControllerSummaryAvailable returns the same key whatever Restore holds. So
                    // do DatabaseUpdate, ExcessiveErrors, FirmwareDownload, LogOn, ReminderBackup
                    // and SystemBeacon below.
                    case BaseStationEventType.ControllerSummaryAvailable:
                        eventType = "TransactionProvider_ControllerSummaryAvailable";
                        break;
                    case BaseStationEventType.CpuOffline:
                        eventType = Restore ? "TransactionProvider_CpuOfflineReset" : "TransactionProvider_CpuOffline";
                        break;
                    case BaseStationEventType.DatabaseUpdate:
                        eventType = "TransactionProvider_DatabaseUpdate";
                        break;
                    case BaseStationEventType.DataCommunicationFail:
                        eventType = Restore ? "TransactionProvider_DataCommunicationFailReset" : "TransactionProvider_DataCommunicationFail";
                        break;
                    case BaseStationEventType.DialBusy:
                        eventType = Restore ? "TransactionProvider_DialBusyReset" : "TransactionProvider_DialBusy";
                        break;
                    case BaseStationEventType.DialConnect:
                        eventType = Restore ? "TransactionProvider_DialConnectReset" : "TransactionProvider_DialConnect";
                        break;
                    case BaseStationEventType.ElementOffline:
                        eventType = Restore ? "TransactionProvider_ElementOfflineReset" : "TransactionProvider_ElementOffline";
                        break;
                    case BaseStationEventType.ExcessiveErrors:
                        eventType = "TransactionProvider_ExcessiveErrors";
                        break;
                    case BaseStationEventType.FirmwareDownload:
                        eventType = "TransactionProvider_FirmwareDownload";
                        break;
                    case BaseStationEventType.LogOn:
                        eventType = "TransactionProvider_LogOn";
                        break;
                    case BaseStationEventType.ModemFail:
                        eventType = Restore ? "TransactionProvider_ModemFailReset" : "TransactionProvider_ModemFail";
                        break;
                    case BaseStationEventType.Offline:
                        eventType = Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                        break;
                    case BaseStationEventType.PollingHalted:
                        eventType = Restore ? "TransactionProvider_PollingHaltedReset" : "TransactionProvider_PollingHalted";
                        break;
                    case BaseStationEventType.ReminderBackup:
                        eventType = "TransactionProvider_ReminderBackup";
                        break;
                    case BaseStationEventType.SlaveCpuOffline:
                        eventType = Restore ? "TransactionProvider_SlaveCpuOfflineReset" : "TransactionProvider_SlaveCpuOffline";
                        break;
                    case BaseStationEventType.Standby:
                        eventType = Restore ? "TransactionProvider_StandbyReset" : "TransactionProvider_Standby";
                        break;
                    case BaseStationEventType.SystemBeacon:
                        eventType = "TransactionProvider_SystemBeacon";
                        break;
                    case BaseStationEventType.Xoff:
                        eventType = Restore ? "TransactionProvider_XoffReset" : "TransactionProvider_Xoff";
                        break;
                    // A kind not listed above falls back to Enum.ToString. That gives the member
                    // name, or the number for an undefined value, with neither the
                    // "TransactionProvider_" prefix nor a Reset suffix. Such kinds therefore read
                    // the same whether or not they are restores.
                    default:
                        eventType = EventType.ToString();
                        break;
                }

                // The switch assigns eventType on every path, default included, so the value
                // returned is never left unset.
                return eventType;
            }
        }

        /// <summary>
        /// Gets the event type as an enum.
        /// </summary>
        /// <value>The type of the event.</value>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            // Returns the typed EventType boxed as Enum, so code holding event messages of
            // different kinds can read the kind through one common type.
            get
            {
                return this.EventType;
            }
        }

        /// <summary>
        /// Gets a default description of the event
        /// </summary>
        /// <value>The default description.</value>
        [DoNotLog]
        public override string DefaultDescription
        {
            // Each call builds a fresh string from the current property values, so changes to the
            // name or cause show up on the next read.
            get
            {
                StringBuilder description = new StringBuilder();

                // The key from EventTypeString comes first, so a restore reads differently from
                // the original event here as well, for example "TransactionProvider_OfflineReset"
                // against "TransactionProvider_Offline".
                description.Append(EventTypeString);
                description.Append(":"); 
                // The object type is appended as text with no space after the colon.
                description.Append(this.ObjectType);
                // The id is wrapped in spaces. With ObjectId 5 and ObjectName "Main", the middle
                // reads " 5  - Main", with two spaces before the dash, because the id's trailing
                // space and the separator's leading space are both kept.
                description.AppendFormat(" {0} ", this.ObjectId);
                // A null or empty name leaves out the dash part completely, and the text then ends
                // with the space after the id.
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    description.Append(" - ");
                    description.Append(this.ObjectName);
                }

                // CauseType.None adds nothing. Any other cause is appended after a semicolon with
                // no space, as the text of its enum value.
                if (Cause != CauseType.None)
                {
                    description.Append(';');
                    description.Append(Cause);
                }

                // A full example, with a non-None cause and a name present, has the shape
                // "key:type 5  - Main;cause".
                return description.ToString();
            }
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">Builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base segments are written first, so the class name segment always comes after
            // them in the topic.
            base.GetTopic(builder);

            // The class name is a fixed literal, so a subclass that calls this method also gets
            // "className=BaseStationEventMessage" in its topic.
            builder.Append("className=BaseStationEventMessage");
            // Ending the segment with ';' keeps the topic in the same semicolon-separated form, so
            // a subclass can append further segments after it.
            builder.Append(';');
        }
    }
}
