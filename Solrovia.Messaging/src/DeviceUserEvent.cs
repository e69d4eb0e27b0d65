namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Represents a device user event.
    /// </summary>
    [SimulateMessage]
    [FormatMessageDescription]
    [Serializable]
    public sealed class DeviceUserEvent : DeviceEventMessage
    {
        /// <summary>
        /// The credential data tag.
        /// </summary>
        public const string CredentialDataTag = "CredentialData";

        /// <summary>
        /// The group id tag.
        /// </summary>
        public const string GroupIdTag = "GroupId";

        /// <summary>
        /// The credential data.
        /// </summary>
        private byte[] credentialData;

        /// <summary>
        /// The group id.
        /// </summary>
        private int groupId;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceUserEvent"/> class.
        /// </summary>
        public DeviceUserEvent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceUserEvent"/> class.
        /// </summary>
        /// <param name="eventAddress">The event address</param>
        /// <param name="logicalSourceAddress">The logical source address</param>
        /// <param name="utcTimestamp">The utc timestamp</param>
        /// <param name="objectId">The object id</param>
        /// <param name="objectName">The object name</param>
        /// <param name="objectLocation">The object location</param>
        /// <param name="cause">The cause</param>
        /// <param name="linkedEvents">The linked events</param>
        /// <param name="eventType">The event type</param>
        /// <param name="restore">A value indicating whether the event is a restore event</param>
        /// <param name="userId">The user id</param>
        /// <param name="format">The payload format</param>
        /// <param name="payload">The payload</param>
        public DeviceUserEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            DeviceEventType eventType,
            bool restore,
            int userId,
            MessageFormat format,
            byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, eventType, restore, userId, null, format, payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceUserEvent"/> class.
        /// </summary>
        /// <param name="eventAddress">The event address</param>
        /// <param name="logicalSourceAddress">The logical source address</param>
        /// <param name="utcTimestamp">The utc timestamp</param>
        /// <param name="objectId">The object id</param>
        /// <param name="objectName">The object name</param>
        /// <param name="objectLocation">The object location</param>
        /// <param name="cause">The cause</param>
        /// <param name="linkedEvents">The linked events</param>
        /// <param name="eventType">The event type</param>
        /// <param name="restore">A value indicating whether the event is a restore event</param>
        /// <param name="userId">The user id</param>
        /// <param name="credentialData">The credential data</param>
        /// <param name="format">The payload format</param>
        /// <param name="payload">The payload</param>
        public DeviceUserEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            DeviceEventType eventType,
            bool restore,
            int userId,
            byte[] credentialData, 
            MessageFormat format,
            byte[] payload)
            : base(new UndefinedAccessCredentialEvent())
        {
            // UserId is set before the remaining fields so the wrapped credential event built by
            // the base constructor receives it; the order among the plain fields carries no other
            // dependency.
            this.UserId = userId;
            // A null here is stored as is and pushed to the wrapped event when that event is a
            // credential event; the shorter constructor always passes null.
            this.CredentialData = credentialData;
            this.EventAddress = eventAddress;
            this.EventType = eventType;
            this.LogicalSourceAddress = logicalSourceAddress;
            this.UtcTimestamp = utcTimestamp;
            this.ObjectId = objectId;
            // The object type is forced to Device whatever the caller supplied, so this event
            // always describes a device.
            this.ObjectType = OpenAlveVikType.Device;
            this.ObjectName = objectName;
            this.ObjectLocation = objectLocation;
            this.Cause = cause;
            this.LinkedEvents = linkedEvents;
            this.Restore = restore;
            this.Format = format;
            this.Payload = payload;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceUserEvent" /> class.
        /// </summary>
        /// <param name="eventMessage">The event message</param>
        public DeviceUserEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            // Both checks below run independently; a message that is both a credential event and
            // an engineer log-on event has its UserId set twice, and the log-on value wins because
            // it runs second.
            var credentialEvent = eventMessage as ICredentialEvent;
            if (credentialEvent != null)
            {
                // The field is written directly rather than through CredentialData, so the wrapped
                // message is not written back to during copying.
                this.credentialData = credentialEvent.CredentialData;
                this.UserId = credentialEvent.UserId;
            }

            var engineerLogOnEvent = eventMessage as EngineerLogOnEvent;
            if (engineerLogOnEvent != null)
            {
                this.UserId = engineerLogOnEvent.UserId;
                // GroupId is copied only from engineer log-on events; for any other source it
                // stays zero.
                this.groupId = engineerLogOnEvent.GroupId;
            }
        }

        /// <summary>
        /// Gets the wrapped type of the message.
        /// </summary>
        [DoNotLog]
        public override Type WrappedType
        {
            // Always reports the credential event type used by the typed constructor, even when
            // this instance wraps some other message.
            get { return typeof(UndefinedAccessCredentialEvent); }
        }

        /// <summary>
        /// Gets or sets the event type.
        /// </summary>
        [PropertyPrivateImplementer("eventType")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override DeviceEventType EventType
        {
            get
            {
                return base.EventType;
            }

            set
            {
                // Changing the event type can replace the wrapped message, so the credential
                // values are captured from the old one before the base setter runs.
                var oldEventMessage = this.EventMessageBase as ICredentialEvent;
                base.EventType = value;

                var newEventMessage = this.EventMessageBase as ICredentialEvent;
                // Values carry over only when both the old and the new wrapped messages are
                // credential events; otherwise UserId and CredentialData on the new message keep
                // their defaults.
                if (newEventMessage != null && oldEventMessage != null)
                {
                    newEventMessage.UserId = oldEventMessage.UserId;
                    newEventMessage.CredentialData = oldEventMessage.CredentialData;
                }
            }
        }

        /// <summary>
        /// Gets or sets the credential data.
        /// </summary>
        [PropertyPrivateImplementer("CredentialData")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public byte[] CredentialData
        {
            get
            {
                return this.credentialData;
            }

            set
            {
                this.credentialData = value;
                // The local field is kept even when the wrapped message is not a credential event,
                // so the getter always returns the last value set.
                var credentialEvent = this.MessageBase as ICredentialEvent;
                if (credentialEvent != null)
                {
                    credentialEvent.CredentialData = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the group id.
        /// </summary>
        [PropertyPrivateImplementer("GroupId")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int GroupId
        {
            get
            {
                return this.groupId;
            }

            set
            {
                this.groupId = value;
                // GroupId reaches the wrapped message only when it is an engineer log-on event.
                var logOnEvent = this.MessageBase as EngineerLogOnEvent;
                if (logOnEvent != null)
                {
                    logOnEvent.GroupId = value;
                }
            }
        }

        /// <summary>
        /// Gets the event type enum.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get { return this.EventType; }
        }

        /// <summary>
        /// Gets the default log description.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var buf = new StringBuilder();
                // Example: "TransactionProvider_EngineerLogOn:Device 12  - Door A;User Id: 7"; the
                // double space comes from the format's trailing space followed by " - ".
                buf.Append(this.EventTypeString);
                buf.Append(":");
                buf.Append(this.ObjectType);
                buf.AppendFormat(" {0} ", this.ObjectId);
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    buf.Append(" - ");
                    buf.Append(this.ObjectName);
                }

                if (this.Cause != CauseType.None)
                {
                    buf.Append(';');
                    buf.Append(this.Cause);
                }

                // A UserId of zero or below is treated as absent and left out of the description.
                if (this.UserId > 0)
                {
                    buf.Append(';');
                    buf.AppendFormat("User Id: {0}", this.UserId);
                }

                return buf.ToString();
            }
        }
    }
}
