namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;
    using Solrovia.Messaging.Events;

    /// <summary>
    /// The site event message.
    /// </summary>
    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public class SiteEventMessage : GenericEventMessage<SiteEventType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SiteEventMessage"/> class.
        /// </summary>
        public SiteEventMessage()
            : base(OpenAlveVikType.Site)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteEventMessage"/> class.
        /// </summary>
        /// <param name="eventAddress">
        /// The event address.
        /// </param>
        /// <param name="logicalSourceAddress">
        /// The logical source address.
        /// </param>
        /// <param name="utcTimestamp">
        /// The utc timestamp.
        /// </param>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="objectName">
        /// The object name.
        /// </param>
        /// <param name="objectLocation">
        /// The object location.
        /// </param>
        /// <param name="cause">
        /// The cause.
        /// </param>
        /// <param name="linkedEvents">
        /// The linked events.
        /// </param>
        /// <param name="eventType">
        /// The event type.
        /// </param>
        /// <param name="restore">
        /// The restore.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public SiteEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            SiteEventType eventType,
            bool restore,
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
                OpenAlveVikType.Site,
                linkedEvents,
                eventType,
                restore,
                format,
                payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteEventMessage"/> class.
        /// </summary>
        /// <param name="eventMessage">
        /// The event message.
        /// </param>
        public SiteEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        /// <summary>
        /// Gets the event type enum.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            // Returns EventType boxed as Enum, so code holding only the base type can read the
            // kind.
            get
            {
                return this.EventType;
            }
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">
        /// The builder.
        /// </param>
        protected override void GetTopic(System.Text.StringBuilder builder)
        {
            // The base segments come first, then "className=SiteEventMessage;".
            // SiteExtendedStatusEvent does not override this, so it routes under SiteEventMessage.
            base.GetTopic(builder);
            builder.Append("className=SiteEventMessage");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the event type string.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // Site kinds have no Reset variants, and Restore is never consulted here. A kind
                // without a case returns its bare enum name with no prefix.
                switch (this.EventType)
                {
                    case SiteEventType.DeviceInformation:
                        return "TransactionProvider_DeviceInformation";
                    case SiteEventType.DeviceTreeStatus:
                        return "TransactionProvider_DeviceTreeStatus";
                    case SiteEventType.ShortStatus:
                        return "TransactionProvider_ShortStatus";
                    case SiteEventType.Status:
                        return "TransactionProvider_Status";
                    default:
                        return this.EventType.ToString();
                }
            }
        }
    }
}
