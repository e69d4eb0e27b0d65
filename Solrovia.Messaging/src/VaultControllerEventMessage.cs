namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    ///     Defines the VaultControllerEventMessage class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class VaultControllerEventMessage : GenericEventMessage<VaultControllerEventType>
    {
        public const string DeviceIdTag = "DeviceId";
        /// <summary>
        ///     Initialises a new instance of the VaultControllerEventMessage class.
        /// </summary>
        public VaultControllerEventMessage()
            : base(OpenAlveVikType.VaultController)
        {
        }

        /// <summary>
        ///     Initialises a new instance of the VaultControllerEventMessage class.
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
        /// True if the event is a restore.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public VaultControllerEventMessage(
            LogicalAddress eventAddress, 
            LogicalAddress logicalSourceAddress, 
            DateTime utcTimestamp, 
            uint objectId, 
            string objectName, 
            string objectLocation, 
            CauseType cause, 
            int[] linkedEvents, 
            VaultControllerEventType eventType, 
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
                OpenAlveVikType.VaultController, 
                linkedEvents, 
                eventType, 
                restore, 
                format, 
                payload)
        {
        }

        /// <summary>
        /// Initialises a new instance of the VaultControllerEventMessage class.
        /// </summary>
        /// <param name="eventMessage">
        /// The event message.
        /// </param>
        public VaultControllerEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        public int DeviceId { get; set; }

        /// <summary>
        ///     Gets the EventTypeString.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                string eventTypeString;

                // Only Isolate, Offline and Tamper choose a "Reset" name on restore; the other
                // named cases ignore Restore.
                switch (this.EventType)
                {
                    case VaultControllerEventType.ConfigurationFail:
                        eventTypeString = "TransactionProvider_ConfigurationFail";
                        break;
                    case VaultControllerEventType.Isolate:
                        eventTypeString = this.Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                        break;
                    case VaultControllerEventType.Offline:
                        eventTypeString = this.Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                        break;
                    case VaultControllerEventType.ShortStatus:
                        eventTypeString = "TransactionProvider_ShortStatus";
                        break;
                    case VaultControllerEventType.SoftwareDownload:
                        eventTypeString = "TransactionProvider_SoftwareDownload";
                        break;
                    case VaultControllerEventType.SoftwareVersionError:
                        eventTypeString = "TransactionProvider_SoftwareVersionError";
                        break;
                    case VaultControllerEventType.Status:
                        eventTypeString = "TransactionProvider_Status";
                        break;
                    case VaultControllerEventType.Substitution:
                        eventTypeString = "TransactionProvider_Substitution";
                        break;
                    case VaultControllerEventType.Tamper:
                        eventTypeString = this.Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                        break;
                    default:
                        // Event types without a case fall back to the enum member name.
                        eventTypeString = this.EventType.ToString();
                        break;
                }

                return eventTypeString;
            }
        }

        /// <summary>
        ///     Gets the EventTypeEnum.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get
            {
                return this.EventType;
            }
        }

        /// <summary>
        ///     description.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Example: EventTypeString "TransactionProvider_Offline", ObjectId 12, ObjectName
                // "North" and a non-None cause give "TransactionProvider_Offline:<ObjectType> 12
                // - North;<Cause>". The trailing space after the id plus " - " produces two
                // spaces.
                var builder = new StringBuilder();
                builder.Append(this.EventTypeString);
                builder.Append(":");

                builder.Append(this.ObjectType);
                builder.AppendFormat(" {0} ", this.ObjectId);
                if (!String.IsNullOrEmpty(this.ObjectName))
                {
                    builder.Append(" - ");
                    builder.Append(this.ObjectName);
                }

                // A cause of None adds nothing, so no trailing ';' appears.
                if (this.Cause != CauseType.None)
                {
                    builder.Append(';');
                    builder.Append(this.Cause);
                }

                return builder.ToString();
            }
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">
        /// The builder.
        /// </param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base segments come first; this class name is appended last and terminated with
            // ';'.
            base.GetTopic(builder);
            builder.Append("className=VaultControllerEventMessage");
            builder.Append(';');
        }
    }
}
