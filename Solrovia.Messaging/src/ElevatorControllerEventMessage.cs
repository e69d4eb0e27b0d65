/*
 * Generic event message specialised to ElevatorControllerEventType. The parameterless and
 * field-by-field constructors pass OpenAlveVikType.ElevatorController to the base. The
 * IEventMessage constructor defers entirely to the base. EventTypeString turns the event type and
 * the Restore flag into a resource key. GetTopic adds a class-name segment after whatever the base
 * writes.
 */
using System;
using System.Linq;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Messages;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ElevatorControllerEventMessage : GenericEventMessage<ElevatorControllerEventType>
    {
        public const string DeviceIdTag = "DeviceId";


        public ElevatorControllerEventMessage()
            : base(OpenAlveVikType.ElevatorController)
        {
        }

        public ElevatorControllerEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause,
            int[] linkedEvents, ElevatorControllerEventType eventType, bool restore, MessageFormat format,
            byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.ElevatorController, linkedEvents,
            eventType, restore, format, payload)
        {
        }

        public ElevatorControllerEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        /// <summary>
        /// Plain auto-property that no constructor sets, so it stays 0 unless a caller assigns it.
        /// </summary>
        public int DeviceId
        {
            get;
            set;
        }

        [DoNotLog]
        public override Enum EventTypeEnum
        {
            // Exposes the typed EventType boxed as a plain Enum for callers that do not know the
            // generic argument.
            get { return EventType; }
        }

        protected override void GetTopic(StringBuilder builder)
        {
            // The base segments come first. This class then appends
            // "className=ElevatorControllerEventMessage;", ending its segment with ';' like the
            // base output it follows.
            base.GetTopic(builder);
            builder.Append("className=ElevatorControllerEventMessage");
            builder.Append(';');
        }

        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                string str;
                // Isolate, Offline, PowerFail and Tamper switch to a "Reset" key when Restore is
                // true. For example, PowerFail with Restore gives
                // "TransactionProvider_PowerFailReset". ShortStatus, SoftwareDownload,
                // SoftwareVersionError and Status ignore Restore.
                switch (EventType)
                {
                    case ElevatorControllerEventType.Isolate:
                        str = Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                        break;
                    case ElevatorControllerEventType.Offline:
                        str = Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                        break;
                    case ElevatorControllerEventType.PowerFail:
                        str = Restore ? "TransactionProvider_PowerFailReset" : "TransactionProvider_PowerFail";
                        break;
                    case ElevatorControllerEventType.ShortStatus:
                        str = "TransactionProvider_ShortStatus";
                        break;
                    case ElevatorControllerEventType.SoftwareDownload:
                        str = "TransactionProvider_SoftwareDownload";
                        break;
                    case ElevatorControllerEventType.SoftwareVersionError:
                        str = "TransactionProvider_SoftwareVersionError";
                        break;
                    case ElevatorControllerEventType.Status:
                        str = "TransactionProvider_Status";
                        break;
                    case ElevatorControllerEventType.Tamper:
                        str = Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                        break;
                    default:
                        // Any other event type falls back to its enum name, so it still gets text,
                        // though not a resource key.
                        str = EventType.ToString();
                        break;
                }
                return str;
            }
        }
    }
}
