namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;
    using Solrovia.Messaging.Events;

    /// <summary>
    /// The reader event message.
    /// </summary>
    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public class ReaderEventMessage : GenericEventMessage<ReaderEventType>
    {
        /// <summary>
        /// The area tag.
        /// </summary>
        public const string AreaTag = "AreaCode";
        /// <summary>
        /// The access point type tag.
        /// </summary>
        public const string AccessPointTypeTag = "AccessPointType";
        /// <summary>
        /// The access point id tag.
        /// </summary>
        public const string AccessPointIdTag = "AccessPointId";
        /// <summary>
        /// The door id tag.
        /// </summary>
        public const string DoorIdTag = "DoorId";
        /// <summary>
        /// The reader type tag.
        /// </summary>
        public const string ReaderTypeTag = "ReaderType";

        /// <summary>
        /// The area.
        /// </summary>
        private int? area;

        /// <summary>
        /// The door id.
        /// </summary>
        private int doorId;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderEventMessage"/> class.
        /// </summary>
        public ReaderEventMessage()
            : base(OpenAlveVikType.Reader)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderEventMessage"/> class.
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
        /// <param name="area">
        /// The area.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public ReaderEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ReaderEventType eventType,
            bool restore,
            int? area,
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
              eventType,
              restore,
              area,
              AccessPointType.Undefined,
              0,
              DoorReaderType.None,
              format,
              payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderEventMessage"/> class.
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
        /// <param name="area">
        /// The area.
        /// </param>
        /// <param name="accessPointType">
        /// The access point type.
        /// </param>
        /// <param name="accessPointId">
        /// The access point id.
        /// </param>
        /// <param name="readerType">
        /// The reader type.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public ReaderEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ReaderEventType eventType,
            bool restore,
            int? area,
            AccessPointType accessPointType,
            int accessPointId,
            DoorReaderType readerType,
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
                OpenAlveVikType.Reader,
                linkedEvents,
                eventType,
                restore,
                format,
                payload)
        {
            // Area is set through its property, so a MessageBase that implements
            // IEventContainsArea receives the value too, with null stored as 0. No constructor in
            // this chain sets DoorId, so it stays 0 and DefaultDescription leaves out the door
            // part.
            this.Area = area;
            // The shorter overloads arrive here with AccessPointType.Undefined, access point id 0
            // and DoorReaderType.None.
            this.AccessPointId = accessPointId;
            this.AccessPointType = accessPointType;
            this.ReaderType = readerType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderEventMessage"/> class.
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
        public ReaderEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ReaderEventType eventType,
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
                eventType,
                restore,
                null,
                format,
                payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderEventMessage"/> class.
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
        /// <param name="eventType">
        /// The event type.
        /// </param>
        /// <param name="restore">
        /// The restore.
        /// </param>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public ReaderEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            ReaderEventType eventType,
            bool restore,
            int? area,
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
                null,
                eventType,
                restore,
                area,
                format,
                payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderEventMessage"/> class.
        /// </summary>
        /// <param name="eventMessage">
        /// The event message.
        /// </param>
        public ReaderEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
            // Only the door and area are taken from the source, and each only when the source
            // implements the matching interface. Otherwise doorId stays 0 and area stays null.
            // Access point and reader type are not copied here and keep their default values.
            var idoorEvent = eventMessage as IEventContainsDoor;
            if (idoorEvent != null)
            {
                // The fields are written directly rather than through the setters, so nothing is
                // written back into MessageBase by this constructor.
                this.doorId = idoorEvent.DoorId;
            }

            var iareaEvent = eventMessage as IEventContainsArea;
            if (iareaEvent != null)
            {
                this.area = iareaEvent.AreaId;
            }
        }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        [PropertyPrivateImplementer(AreaTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? Area
        {
            get
            {
                return this.area;
            }

            // The field is updated first, so the getter returns the new value even when
            // MessageBase is null or lacks IEventContainsArea. In both cases the 'as' cast yields
            // null and the write-through is skipped.
            set
            {
                this.area = value;
                var containsArea = this.MessageBase as IEventContainsArea;
                if (containsArea != null)
                {
                    // The base object cannot hold null here. Setting Area to null stores AreaId 0,
                    // so anything that reads AreaId back sees 0 rather than null, including the
                    // IEventMessage constructor when given that object.
                    containsArea.AreaId = value ?? 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the door id.
        /// </summary>
        [PropertyPrivateImplementer(DoorIdTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int DoorId
        {
            get
            {
                return this.doorId;
            }

            // This follows the same rule as Area. The field always changes, and MessageBase is
            // updated only when it implements IEventContainsDoor.
            set
            {
                this.doorId = value;
                var containsDoor = this.MessageBase as IEventContainsDoor;
                if (containsDoor != null)
                {
                    containsDoor.DoorId = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the access point type.
        /// </summary>
        [PropertyPrivateImplementer(AccessPointTypeTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public AccessPointType AccessPointType { get; set; }

        /// <summary>
        /// Gets or sets the access point id.
        /// </summary>
        [PropertyPrivateImplementer(AccessPointIdTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int AccessPointId { get; set; }

        /// <summary>
        /// Gets or sets the reader type.
        /// </summary>
        [PropertyPrivateImplementer(ReaderTypeTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public DoorReaderType ReaderType { get; set; }

        /// <summary>
        /// Gets the event type string.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // Maps the event kind to a text key. For paired kinds such as Block, Lockout,
                // Unlock and Tamper, Restore appends Reset: Unlock with Restore set gives
                // "TransactionProvider_UnlockReset". Egress results, card enrolled, the legacy
                // access results and most Level kinds ignore Restore.
                switch (this.EventType)
                {
                    case ReaderEventType.AccessDeniedEgress:
                        return "TransactionProvider_AccessDeniedEgress";
                    case ReaderEventType.AccessGrantedEgress:
                        return "TransactionProvider_AccessGrantedEgress";
                    case ReaderEventType.Block:
                        return this.Restore ? "TransactionProvider_BlockReset" : "TransactionProvider_Block";
                    case ReaderEventType.CardAndPinOperation:
                        return this.Restore ? "TransactionProvider_CardAndPinOperationReset" : "TransactionProvider_CardAndPinOperation";
                    case ReaderEventType.CardEnrolled:
                        return "TransactionProvider_CardEnrolled";
                    case ReaderEventType.CardOperation:
                        return this.Restore ? "TransactionProvider_CardOperationReset" : "TransactionProvider_CardOperation";
                    case ReaderEventType.AccessDeniedInvalidPin:
                        return "TransactionProvider_AccessDeniedInvalidPin";
                    case ReaderEventType.AccessDeniedInactivityTimeout:
                        return "TransactionProvider_AccessDeniedInactivityTimeout";
                    case ReaderEventType.Isolate:
                        return this.Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                    case ReaderEventType.LegacyAccessDeniedAntiPassback:
                        return "TransactionProvider_LegacyAccessDeniedAntiPassback";
                    case ReaderEventType.LegacyAccessDeniedCardBlocked:
                        return "TransactionProvider_LegacyAccessDeniedCardBlocked";
                    case ReaderEventType.LegacyAccessDeniedCardExpired:
                        return "TransactionProvider_LegacyAccessDeniedCardExpired";
                    case ReaderEventType.LegacyAccessDeniedCardNotProgrammed:
                        return "TransactionProvider_LegacyAccessDeniedCardNotProgrammed";
                    case ReaderEventType.LegacyAccessDeniedReaderBlocked:
                        return "TransactionProvider_LegacyAccessDeniedReaderBlocked";
                    case ReaderEventType.LegacyAccessDeniedReaderInvalid:
                        return "TransactionProvider_LegacyAccessDeniedReaderInvalid";
                    case ReaderEventType.LegacyAccessDeniedScheduleInvalid:
                        return "TransactionProvider_LegacyAccessDeniedScheduleInvalid";
                    case ReaderEventType.LegacyAccessGranted:
                        return "TransactionProvider_LegacyAccessGranted";
                    case ReaderEventType.LegacyAccessGrantedAntiPassback:
                        return "TransactionProvider_LegacyAccessGrantedAntiPassback";
                    case ReaderEventType.LegacyAccessGrantedDuress:
                        return "TransactionProvider_LegacyAccessGrantedDuress";
                    case ReaderEventType.LegacyAccessNotTaken:
                        return "TransactionProvider_LegacyAccessNotTaken";
                    case ReaderEventType.LevelBlock:
                        return "TransactionProvider_LevelBlock";
                    case ReaderEventType.LevelCard:
                        return "TransactionProvider_LevelCard";
                    case ReaderEventType.LevelCardAndPin:
                        return "TransactionProvider_LevelCardAndPin";
                    case ReaderEventType.LevelEgress:
                        return "TransactionProvider_LevelEgress";
                    case ReaderEventType.LevelGin:
                        return "TransactionProvider_LevelGin";
                    // Among the Level kinds, only operator acknowledge and override have a Reset
                    // key.
                    case ReaderEventType.LevelOperatorAcknowledge:
                        return this.Restore ? "TransactionProvider_LevelOperatorAcknowledgeReset" : "TransactionProvider_LevelOperatorAcknowledge";
                    case ReaderEventType.LevelOverride:
                        return this.Restore ? "TransactionProvider_LevelOverrideReset" : "TransactionProvider_LevelOverride";
                    case ReaderEventType.LevelUnlock:
                        return "TransactionProvider_LevelUnlock";
                    case ReaderEventType.Lockout:
                        return this.Restore ? "TransactionProvider_LockoutReset" : "TransactionProvider_Lockout";
                    case ReaderEventType.Offline:
                        return this.Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                    case ReaderEventType.ShortStatus:
                        return "TransactionProvider_ShortStatus";
                    case ReaderEventType.Status:
                        return "TransactionProvider_Status";
                    case ReaderEventType.Tamper:
                        return this.Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                    case ReaderEventType.Unlock:
                        return this.Restore ? "TransactionProvider_UnlockReset" : "TransactionProvider_Unlock";
                    // A kind with no case returns its bare enum name, without the prefix and
                    // ignoring Restore. A new ReaderEventType member needs a case here to get a
                    // prefixed key.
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
            // Returns EventType boxed as Enum, so code holding only the base type can still read
            // the kind.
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
                // Example: for Tamper without Restore, an object type printing as Reader, ObjectId
                // 12, ObjectName "Main", Cause None and DoorId 3, the result is
                // "TransactionProvider_Tamper:Reader 12  - Main;Door: 3".
                var descriptionBuilder = new System.Text.StringBuilder();
                descriptionBuilder.Append(this.EventTypeString);
                descriptionBuilder.Append(":");
                descriptionBuilder.Append(this.ObjectType.ToString());
                // The id is padded with a space on each side, so a name adds a second space before
                // the dash. With no name, the text ends in a trailing space.
                descriptionBuilder.AppendFormat(" {0} ", this.ObjectId);
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    descriptionBuilder.Append(" - ");
                    descriptionBuilder.Append(this.ObjectName);
                }

                // CauseType.None is left out. Any other cause is appended by its enum name after
                // ';'.
                if (this.Cause != CauseType.None)
                {
                    descriptionBuilder.Append(';');
                    descriptionBuilder.Append(this.Cause);
                }

                // A door id of 0 or below counts as no door and is omitted. The label is the name
                // of the Door object type.
                if (this.DoorId > 0)
                {
                    descriptionBuilder.Append(';');
                    descriptionBuilder.AppendFormat("{0}: {1}", OpenAlveVikType.Door, this.DoorId);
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
            // The base segments come first, then "className=ReaderEventMessage;".
            // ReaderStatusEvent does not override this, so status events carry the same className
            // segment.
            base.GetTopic(builder);
            builder.Append("className=ReaderEventMessage");
            builder.Append(';');
        }
    }
}
