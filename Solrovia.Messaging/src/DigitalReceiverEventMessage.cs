/*
 * Defines a digital receiver event that extends the generic event with a port number and a port
 * group, both marked RequiredForLookup. The short constructor forwards to the full one, which
 * passes a fixed DigitalReceiver object type to the base and then stores the two port values.
 * EventTypeString turns EventType plus Restore into a text key. DefaultDescription builds on that
 * key, and GetTopic appends a class segment after the base topic.
 */
using System;
using System.Linq;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Messages;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{

    /// <summary>
    /// Event from a digital receiver. It adds a port number and port group to the generic event.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class DigitalReceiverEventMessage : GenericEventMessage<DigitalReceiverEventType>
    {
        /// <summary>
        /// Each tag constant spells out the name of the property it pairs with.
        /// </summary>
        public const string PortNumberTag = "PortNumber";
        public const string PortGroupTag = "PortGroup";


        /// <summary>
        /// Passes only the object type to the base and sets neither port property, so PortNumber
        /// stays 0 and PortGroup keeps its default value.
        /// </summary>
        public DigitalReceiverEventMessage()
            : base(OpenAlveVikType.DigitalReceiver)
        {
        }

        /// <summary>
        /// The short constructor uses port number 0 and a new CompoundId as the port group.
        /// </summary>
        public DigitalReceiverEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause,
            int[] linkedEvents, DigitalReceiverEventType eventType, bool restore, MessageFormat format,
            byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents,
            eventType, restore, 0, new CompoundId(), format, payload)
        {
        }


        /// <summary>
        /// The object type is fixed to DigitalReceiver here rather than taken from a parameter. The
        /// port values are assigned only after the base constructor has run, so anything the base
        /// computes while constructing sees 0 and the default PortGroup.
        /// </summary>
        public DigitalReceiverEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause,
            int[] linkedEvents, DigitalReceiverEventType eventType, bool restore, int portNumber, CompoundId portGroup,
            MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.DigitalReceiver, linkedEvents,
            eventType, restore, format, payload)
        {
            this.PortNumber = portNumber;
            // portGroup is stored as given with no null check; only the short constructor is sure
            // to supply a CompoundId instance.
            this.PortGroup = portGroup;

        }

        [PropertyPrivateImplementer("PortGroup"), RequiredForLookup, DescriptionFormatProperty(false)]
        public CompoundId PortGroup
        {
            get;
            set;
        }

        [PropertyPrivateImplementer("PortNumber"), RequiredForLookup, DescriptionFormatProperty(false)]
        public int PortNumber
        {
            get;
            set;
        }

        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // Most types pick a Reset resource key when Restore is set. FirmwareDownload has
                // one key either way, and unlisted types give their enum name instead of a key.
                string str;
                switch (EventType)
                {
                    case DigitalReceiverEventType.ActivePublisher:
                        // Example: ActivePublisher with Restore true gives
                        // "TransactionProvider_ActivePublisherReset", and with Restore false gives
                        // "TransactionProvider_ActivePublisher".
                        str = Restore ? "TransactionProvider_ActivePublisherReset" : "TransactionProvider_ActivePublisher";
                        break;
                    case DigitalReceiverEventType.AlarmQueueFull:
                        str = Restore ? "TransactionProvider_AlarmQueueFullReset" : "TransactionProvider_AlarmQueueFull";
                        break;
                    case DigitalReceiverEventType.CommunicationLineFail:
                        str = Restore ? "TransactionProvider_CommunicationLineFailReset" : "TransactionProvider_CommunicationLineFail";
                        break;
                    case DigitalReceiverEventType.Connected:
                        str = Restore ? "TransactionProvider_ConnectedReset" : "TransactionProvider_Connected";
                        break;
                    case DigitalReceiverEventType.FirmwareDownload:
                        // Restore is not read for this type, so a restored and an unrestored
                        // FirmwareDownload event produce the same key.
                        str = "TransactionProvider_FirmwareDownload";
                        break;
                    case DigitalReceiverEventType.Offline:
                        str = Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                        break;
                    case DigitalReceiverEventType.Standby:
                        str = Restore ? "TransactionProvider_StandbyReset" : "TransactionProvider_Standby";
                        break;
                    default:
                        // For a numeric value that matches no named member, Enum.ToString returns
                        // the number as digits.
                        str = EventType.ToString();
                        break;
                }
                return str;
            }
        }


        /// <summary>
        /// Exposes the typed EventType as a plain Enum for callers that do not know the generic
        /// type.
        /// </summary>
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
                // Example: object 7, name "Rx1", no cause gives
                // "TransactionProvider_Connected:<ObjectType> 7  - Rx1". PortNumber and PortGroup
                // never appear here.
                var builder = new StringBuilder();
                builder.Append(EventTypeString);
                builder.Append(":");
                builder.Append(this.ObjectType);
                // The trailing space is written even when no name follows, so a description
                // without ObjectName ends in a space before any cause.
                builder.AppendFormat(" {0} ",
                    this.ObjectId);

                if (!String.IsNullOrEmpty(this.ObjectName))
                {
                    builder.Append(" - ");
                    builder.Append(this.ObjectName);
                }


                // Cause is appended by its enum name after a semicolon. Example: object 7, name
                // "Rx1", cause set gives "...7  - Rx1;<cause>". With CauseType.None nothing is
                // added.
                if (this.Cause != CauseType.None)
                {
                    builder.Append(';');
                    builder.Append(this.Cause);
                }

                return builder.ToString();
            }
        }


        /// <summary>
        /// Adds "className=DigitalReceiverEventMessage;" after the base segments. The literal does
        /// not follow a rename of the class.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base segments are written first so this segment always comes last. The trailing
            // ';' keeps it terminated the same way as a following segment would expect.
            base.GetTopic(builder);
            builder.Append("className=DigitalReceiverEventMessage");
            builder.Append(';');
        }
    }
}
