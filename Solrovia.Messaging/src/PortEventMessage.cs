/*
 * Port event message that fixes the object type to Port and adds an optional priority. It maps
 * each port event type to a text key. Events that can clear, such as disable, link disconnect or
 * tamper, get a separate Reset key when Restore is true. It builds a description from the event
 * key, object type, id, name and cause, and extends the base topic with its class name.
 */
using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using Solrovia.Core.Contracts;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Port event messages allow state change and status reporting of a port.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class PortEventMessage : GenericEventMessage<PortEventType>
    {
        /// <summary>
        /// Reporting tag used for Priority.
        /// </summary>
        public const string PriorityTag = "Priority";

        /// <summary>
        /// Parameterless construction only sets the object type.
        /// </summary>
        public PortEventMessage() : base(OpenAlveVikType.Port) { }

        /// <summary>
        /// Forwards every argument and inserts Port as the object type between cause and linked
        /// events.
        /// </summary>
        public PortEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, PortEventType eventType, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.Port, linkedEvents, eventType, restore, format, payload)
        { }

        /// <summary>
        /// Builds this message from another event message through the base class. Priority is not
        /// copied.
        /// </summary>
        public PortEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        /// <summary>
        /// Gets and sets the priority
        /// </summary>
        [PropertyPrivateImplementer(PriorityTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? Priority { get; set; }

        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // For example, LanDisconnect with Restore true gives
                // "TransactionProvider_LanDisconnectReset". One-shot events such as TestPass or
                // LinkFail ignore Restore.
                switch (EventType)
                {
                    case PortEventType.ConfigurationChange:
                        return "TransactionProvider_ConfigurationChange";
                    case PortEventType.DialInConnect:
                        return "TransactionProvider_DialInConnect";
                    case PortEventType.DialOutConnect:
                        return "TransactionProvider_DialOutConnect";
                    case PortEventType.Disable:
                        return Restore ? "TransactionProvider_DisableReset" : "TransactionProvider_Disable";
                    case PortEventType.ExcessiveErrors:
                        return "TransactionProvider_ExcessiveErrors";
                    case PortEventType.GeneralFail:
                        return Restore ? "TransactionProvider_GeneralFailReset" : "TransactionProvider_GeneralFail";
                    case PortEventType.Isolate:
                        return Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                    case PortEventType.LanDisconnect:
                        return Restore ? "TransactionProvider_LanDisconnectReset" : "TransactionProvider_LanDisconnect";
                    case PortEventType.LinkFail:
                        return "TransactionProvider_LinkFail";
                    case PortEventType.LoopedBackOrEchoed:
                        return "TransactionProvider_LoopedBackOrEchoed";
                    case PortEventType.Offline:
                        return Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                    case PortEventType.ReportingFail:
                        return Restore ? "TransactionProvider_ReportingFailReset" : "TransactionProvider_ReportingFail";
                    case PortEventType.ShortStatus:
                        return "TransactionProvider_ShortStatus";
                    case PortEventType.Status:
                        return "TransactionProvider_Status";
                    case PortEventType.Tamper:
                        return Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                    case PortEventType.TestFail:
                        return "TransactionProvider_TestFail";
                    case PortEventType.TestPass:
                        return "TransactionProvider_TestPass";
                    // Unlisted event types fall back to the enum member name.
                    default:
                        return EventType.ToString();
                }
            }
        }

        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get { return EventType; }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Example trace: Offline, Restore false, ObjectId 3, name "Uplink" and cause None
                // give "TransactionProvider_Offline:" plus the object type plus " 3  - Uplink".
                var builder = new System.Text.StringBuilder();
                builder.Append(EventTypeString);
                builder.Append(":");
                builder.Append(ObjectType);
                builder.AppendFormat(" {0} ", ObjectId);
                // An empty or null name adds nothing, leaving the trailing space after the id.
                if (!string.IsNullOrEmpty(ObjectName))
                {
                    builder.Append(" - ");
                    builder.Append(ObjectName);
                }
                    

                // The cause follows a semicolon only when it is not None.
                if (Cause != CauseType.None)
                {
                    builder.Append(';');
                    builder.Append(Cause);
                }                    

                return builder.ToString();
            }
        }

        protected override void GetTopic(System.Text.StringBuilder builder)
        {
            // The base segments come first, so the topic ends with "className=PortEventMessage;".
            base.GetTopic(builder);
            builder.Append("className=PortEventMessage");
            builder.Append(';');
        }
    }
}
