namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;
    using Solrovia.Messaging.Events;

    /// <summary>
    /// The door controller event message.
    /// </summary>
    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public class DoorControllerEventMessage : GenericEventMessage<DoorControllerEventType>
    {
        /// <summary>
        /// The device id tag.
        /// </summary>
        public const string DeviceIdTag = "DeviceId";

        /// <summary>
        /// The area tag.
        /// </summary>
        public const string AreaTag = "AreaCode";

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerEventMessage"/> class.
        /// </summary>
        public DoorControllerEventMessage()
            : base(OpenAlveVikType.DoorController)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerEventMessage"/> class.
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
        public DoorControllerEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            DoorControllerEventType eventType,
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
                OpenAlveVikType.DoorController,
                linkedEvents,
                eventType,
                restore,
                format,
                payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerEventMessage"/> class.
        /// </summary>
        /// <param name="eventMessage">
        /// The event message.
        /// </param>
        public DoorControllerEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        public int DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        [PropertyPrivateImplementer(AreaTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? Area { get; set; }

        /// <summary>
        /// Gets the event type string.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // Maps the event kind to a text key. GeneralFail, Isolate, Offline and Tamper have
                // Reset variants chosen by Restore; the other cases ignore Restore.
                switch (this.EventType)
                {
                    case DoorControllerEventType.AccessDeniedInactivityTimeout:
                        return "TransactionProvider_AccessDeniedInactivityTimeout";
                    // InternalBatteryFail returns the BatteryTestFail key, not one named after
                    // itself, and ignores Restore. This pairing must be kept by hand when either
                    // name changes.
                    case DoorControllerEventType.InternalBatteryFail:
                        return "TransactionProvider_BatteryTestFail";
                    case DoorControllerEventType.GeneralFail:
                        return this.Restore ? "TransactionProvider_GeneralFailReset" : "TransactionProvider_GeneralFail";
                    case DoorControllerEventType.Isolate:
                        return this.Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                    case DoorControllerEventType.Offline:
                        return this.Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                    case DoorControllerEventType.OpenProcedureAbort:
                        return "TransactionProvider_OpenProcedureAbort";
                    case DoorControllerEventType.ShortStatus:
                        return "TransactionProvider_ShortStatus";
                    case DoorControllerEventType.SoftwareDownload:
                        return "TransactionProvider_SoftwareDownload";
                    case DoorControllerEventType.SoftwareVersionError:
                        return "TransactionProvider_SoftwareVersionError";
                    case DoorControllerEventType.Status:
                        return "TransactionProvider_Status";
                    case DoorControllerEventType.Tamper:
                        return this.Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";   
                    // A kind with no case returns its bare enum name, without the prefix and
                    // ignoring Restore.
                    default:
                        return this.EventType.ToString();
                }
            }
        }

        /// <summary>
        /// Gets the event type enum.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            // Returns EventType boxed as Enum, so callers can read the kind without the generic
            // argument.
            get
            {
                return this.EventType;
            }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Example: for Offline with Restore set, an object type printing as
                // DoorController, ObjectId 5, no name and Cause None, the result is
                // "TransactionProvider_OfflineReset:DoorController 5 ", ending in a space. Unlike
                // the reader message, no door part is ever added.
                var descriptionBuilder = new System.Text.StringBuilder();
                descriptionBuilder.Append(this.EventTypeString);
                descriptionBuilder.Append(":");
                descriptionBuilder.Append(this.ObjectType.ToString());
                descriptionBuilder.AppendFormat(" {0} ", this.ObjectId);
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    descriptionBuilder.Append(" - ");
                    descriptionBuilder.Append(this.ObjectName);
                }

                // CauseType.None is left out. Any other cause follows ';' by its enum name.
                if (this.Cause != CauseType.None)
                {
                    descriptionBuilder.Append(';');
                    descriptionBuilder.Append(this.Cause);
                }

                return descriptionBuilder.ToString();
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
            // The base segments come first, then "className=DoorControllerEventMessage;".
            // DoorControllerStatusEvent does not override this and routes under the same
            // className.
            base.GetTopic(builder);
            builder.Append("className=DoorControllerEventMessage");
            builder.Append(';');
        }
    }
}
