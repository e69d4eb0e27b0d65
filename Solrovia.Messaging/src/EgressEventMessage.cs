using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Events.EventsCommon;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    ///  Represents an event caused by a egress point change state.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class EgressEventMessage : EventMessage
    {
        /// <summary>
        /// The area tag.
        /// </summary>
        public const string AreaTag = "Area";

        /// <summary>
        /// Default constructor, creates an empty object.
        /// </summary>
        public EgressEventMessage()
            : base(OpenAlveVikType.Egress)
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAddress">Address of the MAC process that reported the event</param>
        /// <param name="logicalSourceAddress">Logical (AVS) source address</param>
        ///<param name="utcTimestamp">The time of the event in UTC</param>
        ///<param name="objectId">The object Id of the device that caused this event.</param>
        ///<param name="objectName">The name of the object.</param>
        ///<param name="objectLocation">The location of the object.</param>
        ///<param name="cause">The cause</param>
        ///<param name="linkedEvents">Array of linked events</param>
        ///<param name="eventType">Type of event</param>
        ///<param name="restore">Indicated if the event is a restore event</param>
        ///<param name="format">Format of the event, can be Pcom or Solrovia32</param>
        ///<param name="payload">Payload that came from the panel (if applicable)</param>
        public EgressEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, ushort objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, EgressEventType eventType, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, cause, OpenAlveVikType.Egress, objectId, objectName, objectLocation, linkedEvents, restore, format, payload)
        {
            // EventType is not passed to the base constructor, so it is set here after the base
            // has finished.
            EventType = eventType;
        }

        /// <summary>
        /// Gets or sets how an egrees event should be handled.
        /// </summary>
        [PropertyPrivateImplementer("eventType")]
        [RequiredForLookup]       
        [DescriptionFormatProperty(false)]
        public EgressEventType EventType { get; set; }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        /// <value>The area.</value>
        [PropertyPrivateImplementer("Area")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? Area { get; set; }

        /// <summary>
        /// EventTypeString that is used by lookup to find a string corresponding to this event.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                switch (EventType)
                {
                    // Only the status event types get prefixed lookup keys; every other type uses
                    // its bare enum name.
                    case EgressEventType.ShortStatus: return "TransactionProvider_ShortStatus";
                    case EgressEventType.Status: return "TransactionProvider_Status";
                }

                return EventType.ToString();
            }
        }

        /// <summary>
        /// Returns the event type as enum.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get { return EventType; }
        }

        /// <summary>
        /// gets a default description of the event.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.Append(EventTypeString);
                stringBuilder.Append(":");
                stringBuilder.Append(ObjectType);
                // Same format as the door description but without a reader part, for example
                // "Status:Egress 3 - Exit".
                stringBuilder.AppendFormat(" {0} ", ObjectId);

                if (!string.IsNullOrEmpty(ObjectName))
                {
                    stringBuilder.Append(" - ");
                    stringBuilder.Append(ObjectName);
                }

                if (Cause != CauseType.None)
                {
                    stringBuilder.Append(';');
                    stringBuilder.Append(Cause);
                }

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Makes a topic that represents this event.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);

            // The event type goes into the topic so that subscribers can filter egress events by
            // type.
            builder.Append(EventTypeTag);
            builder.Append('=');
            builder.Append(EventType);
            builder.Append(';');
            
            builder.Append("className=EgressEventMessage");
            builder.Append(';');
        }
    }
}
