/*
 * Models a camera event whose base event type is always Isolate, plus an optional record of which
 * camera event type was isolated. The constructors chain downward: the parameterless one passes
 * defaults to the eleven-argument one, which passes a null isolated type to the twelve-argument
 * one. Only the twelve-argument constructor calls the base.
 */
namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class CameraIsolateEvent : CameraEventMessage, Contracts.IIsolateEventMessage<CameraEventType>, IMessage
	{
        /// <summary>
        /// Holds the same text as the EventIsolated property name.
        /// </summary>
        public const string EventIsolatedTag = "EventIsolated";

        public const string EventIsolatedIsNullTag = "EventIsolatedIsNull";

        /// <summary>
        /// The defaults are no addresses, the current UTC time, object id 0, no cause or linked
        /// events, not a restore, no format or payload, and no isolated type.
        /// </summary>
        public CameraIsolateEvent()
			: this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
		{
		}

        public CameraIsolateEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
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
            null,
            restore,
            format,
            payload)
        {
        }

        /// <summary>
        /// Callers cannot choose the base event type here because Isolate is hard-coded.
        /// eventIsolated records the separate type that was isolated and may be null.
        /// </summary>
        public CameraIsolateEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            CameraEventType? eventIsolated,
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
            linkedEvents,
            CameraEventType.Isolate,
            restore,
            format,
            payload)
        {
            this.EventIsolated = eventIsolated;
        }

        [PropertyPrivateImplementer("EventIsolated")]
        [DescriptionFormatProperty(false)]
        public CameraEventType? EventIsolated { get; set; }
	}
}
