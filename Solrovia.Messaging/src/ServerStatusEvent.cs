using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization;
using Solrovia.Core.Contracts;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Server status event class.
    /// </summary>
    [Serializable]
    public class ServerStatusEvent : NodeStatusEvent<ServerEventType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServerStatusEvent"/> class.
        /// </summary>
        public ServerStatusEvent() : base(OpenAlveVikType.Server, ServerEventType.ShortStatus)
        {
            // Status events of this class are logged, set after the base constructor so it wins
            // over any default the base applies.
            DoNotLog = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerStatusEvent"/> class.
        /// </summary>
        /// <param name="eventAddress">Event address.</param>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="utcTimestamp">UTC timestamp.</param>
        /// <param name="objectId">Object ID.</param>
        /// <param name="format">Format.</param>
        /// <param name="payload">Payload.</param>
        public ServerStatusEvent(
            LogicalAddress eventAddress, 
            LogicalAddress logicalSourceAddress, 
            DateTime utcTimestamp,
            ushort objectId,
            MessageFormat format,
            byte[] payload)
            : base(
                eventAddress, 
                logicalSourceAddress,
                utcTimestamp,
                objectId,
                ServerEventType.ShortStatus,
                format,
                payload)
        {
            DoNotLog = false;
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">Builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);

            // The class segment uses the ServerEventMessage name, so subscribers to server event
            // topics also match these status events.
            builder.Append("className=ServerEventMessage");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the event type as a string.
        /// </summary>
        /// <value>The type of the event.</value>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // Always this fixed key, whatever EventType holds.
                return "TransactionProvider_ShortStatus";
            }
        }

        /// <summary>
        /// Gets the event type as an enum.
        /// </summary>
        /// <value>The type of the event.</value>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get
            {
                return this.EventType;
            }
        }
    }
}
