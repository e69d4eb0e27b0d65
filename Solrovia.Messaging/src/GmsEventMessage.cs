/*
 * Event message for GMS objects, typed by GmsEventType and adding a port number and a port group.
 * The constructors fix the object type to GMS. The shorter detailed constructor chains to the full
 * one with port 0 and a new CompoundId. EventTypeString maps each event type and the Restore flag
 * to a TransactionProvider text key, which DefaultDescription puts first. GetTopic appends the
 * class name after the base topic.
 */
using Solrovia.Core.Contracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization;
using System;
using System.Text;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class GmsEventMessage : GenericEventMessage<GmsEventType>
    {
        /// <summary>
        /// Tag names used by the PortNumber and PortGroup properties' PropertyPrivateImplementer
        /// attributes.
        /// </summary>
        public const string PortNumberTag = "PortNumber";

        public const string PortGroupTag = "PortGroup";

        /// <summary>
        /// Starts with the zero value of GmsEventType as its event type, set through the base
        /// constructor.
        /// </summary>
        public GmsEventMessage() : base(OpenAlveVikType.GMS)
        {

        }

        public GmsEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            GmsEventType eventType,
            bool restore,
            MessageFormat format,
            byte[] payload) 
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, eventType, restore, 0, new CompoundId(), format, payload)
        {
            // Nothing to do here
        }

        public GmsEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            GmsEventType eventType,
            bool restore,
            int portNumber,
            CompoundId portGroup,
            MessageFormat format,
            byte[] payload) 
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.GMS, linkedEvents, eventType, restore, format, payload)
        {
            // The port values live only on this class. The base constructor has already built the
            // underlying event before they are assigned.
            PortNumber = portNumber;
            PortGroup = portGroup;
        }

        [PropertyPrivateImplementer(PortGroupTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public CompoundId PortGroup
        {
            get;
            set;
        }

        [PropertyPrivateImplementer(PortNumberTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int PortNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the event type string.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // Restore selects the Reset variant of the key: for example, Connected with
                // Restore true gives 'TransactionProvider_ConnectedReset'. WorkstationData has no
                // Reset variant and ignores Restore. Types not listed fall back to the bare enum
                // member name, with no prefix.
                switch (EventType)
                {
                    case GmsEventType.Connected:
                        return Restore ? "TransactionProvider_ConnectedReset" : "TransactionProvider_Connected";
                    case GmsEventType.DialInConnect:
                        return Restore ? "TransactionProvider_DialInConnectReset" : "TransactionProvider_DialInConnect";
                    case GmsEventType.Isolate:
                        return Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                    case GmsEventType.Offline:
                        return Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                    case GmsEventType.Standby:
                        return Restore ? "TransactionProvider_StandbyReset" : "TransactionProvider_Standby";
                    case GmsEventType.WorkstationData:
                        return "TransactionProvider_WorkstationData";
                    case GmsEventType.Xoff:
                        return Restore ? "TransactionProvider_XoffReset" : "TransactionProvider_Xoff";
                    default:
                        return EventType.ToString();
                }
            }
        }

        /// <summary>
        /// Gets or sets the event type enum.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            // Returns the typed event type boxed as an Enum.
            get
            {
                return EventType;
            }
        }

        /// <summary>
        /// Gets the description of the event.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append(EventTypeString);
                sb.Append(":");
                sb.Append(ObjectType);

                // Unlike the base description, the object id is always shown and there is no
                // egress branch. Example: key 'TransactionProvider_Offline', id 4 and name Link
                // give 'TransactionProvider_Offline:GMS 4  - Link'.
                sb.AppendFormat(" {0} ", ObjectId);

                if (!string.IsNullOrEmpty(ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(ObjectName);
                }

                // The cause is appended after ';' only when it is not None, giving '...  - Link;'
                // followed by the cause name.
                if (Cause != CauseType.None)
                {
                    sb.Append(';');
                    sb.Append(Cause);
                }

                return sb.ToString();
            }
        }

        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // Runs after the base topic, so the class name pair always follows the event type pair
            // added by GenericEventMessage.
            builder.Append("className=GmsEventMessage");
            builder.Append(';');
        }
    }
}
