namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Messaging.Events;
    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;
    using Solrovia.Messaging.Contracts;

    /// <summary>
    /// The door controller short status.
    /// </summary>
    [Serializable]
    public class DoorControllerShortStatus : PointStatus<DoorControllerEventType>
    {
    }

    /// <summary>
    /// The door controller status.
    /// </summary>
    [Serializable]
    public sealed class DoorControllerStatus : DoorControllerShortStatus
    {
        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            // Wraps the base text in braces: if the base returns "x", this returns "{x}". The
            // short status keeps the base text unwrapped, so the two can be told apart in output.
            var builder = new System.Text.StringBuilder();
            builder.Append("{");
            builder.Append(base.ToString());
            builder.Append("}");
            return builder.ToString();
        }
    }

    /// <summary>
    /// The door controller status event.
    /// </summary>
    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public sealed class DoorControllerStatusEvent : DoorControllerEventMessage, IStatusEventMessage<DoorControllerStatus>
    {
        /// <summary>
        /// The status tag.
        /// </summary>
        public const string StatusTag = "Status";

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerStatusEvent"/> class.
        /// </summary>
        public DoorControllerStatusEvent()
            : base(
                null,
                null,
                DateTime.UtcNow,
                0,
                null,
                null,
                CauseType.None,
                null,
                DoorControllerEventType.Status,
                false,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerStatusEvent"/> class.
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
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public DoorControllerStatusEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            ushort objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            DoorControllerStatus status,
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
                DoorControllerEventType.Status,
                false,
                format,
                payload)
        {
            // Status is set after the base constructor has run and may be null. The event type is
            // always Status and Restore is always false, so EventTypeString is always
            // "TransactionProvider_Status". The ushort id is widened to uint, so status events
            // carry ids only up to 65535.
            this.Status = status;
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        [PropertyPrivateImplementer("Status")]
        public DoorControllerStatus Status { get; set; }
    }
}
