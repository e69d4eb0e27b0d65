using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Event of a third party application connected to a protocol service port (offline, flow
    /// control ...), carrying the port number and port group like <see cref="GmsEventMessage"/>.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ThirdPartyApplicationEventMessage : GenericEventMessage<ThirdPartyApplicationEventType>
    {
        public const string PortNumberTag = "PortNumber";

        public const string PortGroupTag = "PortGroup";

        public ThirdPartyApplicationEventMessage() : base(OpenAlveVikType.ThirdPartyApplication)
        {
        }

        /// <summary>
        /// Uses port number 0 and a new CompoundId as the port group.
        /// </summary>
        public ThirdPartyApplicationEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ThirdPartyApplicationEventType eventType,
            bool restore,
            MessageFormat format,
            byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, eventType, restore, 0, new CompoundId(), format, payload)
        {
        }

        public ThirdPartyApplicationEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ThirdPartyApplicationEventType eventType,
            bool restore,
            int portNumber,
            CompoundId portGroup,
            MessageFormat format,
            byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.ThirdPartyApplication, linkedEvents, eventType, restore, format, payload)
        {
            PortNumber = portNumber;
            PortGroup = portGroup;
        }

        [PropertyPrivateImplementer(PortGroupTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public CompoundId PortGroup { get; set; }

        [PropertyPrivateImplementer(PortNumberTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int PortNumber { get; set; }

        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get { return EventType; }
        }

        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className=ThirdPartyApplicationEventMessage");
            builder.Append(';');
        }
    }
}
