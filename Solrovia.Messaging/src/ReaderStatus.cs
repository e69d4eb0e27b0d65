namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Messaging.Contracts;
    using Solrovia.Messaging.Enums;
    using Solrovia.Messaging.Events;
    using Solrovia.Attributes;

    /// <summary>
    /// The reader short status.
    /// </summary>
    [Serializable]
    public class ReaderShortStatus : PointStatus<ReaderEventType>
    {
    }

    /// <summary>
    /// The reader status.
    /// </summary>
    [Serializable]
    public sealed class ReaderStatus : ReaderShortStatus
    {
        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            // Wraps the base text in braces: if the base returns "x", this returns "{x}".
            // ReaderShortStatus keeps the base text unwrapped.
            var builder = new System.Text.StringBuilder();
            builder.Append("{");
            builder.Append(base.ToString());
            builder.Append("}");
            return builder.ToString();
        }
    }

    /// <summary>
    /// The reader status event.
    /// </summary>
    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public sealed class ReaderStatusEvent : ReaderEventMessage, IStatusEventMessage<ReaderStatus>
    {
        /// <summary>
        /// The status tag.
        /// </summary>
        public const string StatusTag = "Status";

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderStatusEvent"/> class.
        /// </summary>
        public ReaderStatusEvent()
            : base(
                null,
                null,
                DateTime.UtcNow,
                0,
                null,
                null,
                CauseType.None,
                null,
                ReaderEventType.Status,
                false,
                (int?)null,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderStatusEvent"/> class.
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
        public ReaderStatusEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            ushort objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ReaderStatus status,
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
                ReaderEventType.Status,
                false,
                (int?)null,
                format,
                payload)
        {
            // Status is assigned after the base chain, and null is accepted. Area is passed as
            // null and the access point fields get their Undefined, 0 and None defaults. The
            // ushort id limits status events to ids 0 to 65535.
            this.Status = status;
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [PropertyPrivateImplementer("Status")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public ReaderStatus Status { get; set; }
    }
}
