namespace Solrovia.Messaging
{
    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;
    using Solrovia.Messaging.Events;

    using System;

    /// <summary>
    /// The site extended status event.
    /// </summary>
    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public sealed class SiteExtendedStatusEvent : SiteEventMessage
    {
        /// <summary>
        /// The status tag.
        /// </summary>
        public const string StatusTag = "Status";

        /// <summary>
        /// The status.
        /// </summary>
        private SiteExtendedStatus status;

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteExtendedStatusEvent"/> class.
        /// </summary>
        public SiteExtendedStatusEvent()
            : base(
                null,
                null,
                DateTime.UtcNow,
                0,
                null,
                null,
                CauseType.None,
                null,
                SiteEventType.Status,
                false,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteExtendedStatusEvent"/> class.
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
        public SiteExtendedStatusEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            ushort objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            SiteExtendedStatus status,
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
                SiteEventType.Status,
                false,
                format,
                payload)
        {
            // The status is stored as given and may be null. The ushort id is widened to uint, so
            // ids stay within 0 to 65535.
            this.status = status;
            // DoNotLog is set to false after the whole base chain has run, overriding whatever the
            // base gave it. Only this constructor does so; the parameterless one leaves the base
            // value.
            this.DoNotLog = false;
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [PropertyPrivateImplementer("status")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public SiteExtendedStatus Status
        {
            get
            {
                return this.status;
            }

            set
            {
                this.status = value;
            }
        }
    }
}
