using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Events.EventsCommon;
using Solrovia.Messaging.Enums;


namespace Solrovia.Messaging
{
    /// <summary>
    ///  Represents an event caused by a door change state.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class DoorEventMessage : GenericEventMessage<DoorEventType>
    {
        /// <summary>
        /// The area tag.
        /// </summary>
        public const string AreaTag = "Area";

        /// <summary>
        /// The reader id tag
        /// </summary>
        public const string ReaderIdTag = "ReaderId";

        /// <summary>
        /// The reader type tag
        /// </summary>
        public const string ReaderTypeTag = "ReaderType";

        /// <summary>
        /// Backing field shared with the Area property; the constructor that copies an existing
        /// message writes it directly so that the base message is not written back.
        /// </summary>
        private int? area;

        /// <summary>
        /// Default constructor, creates an empty object.
        /// </summary>
        public DoorEventMessage() : base(OpenAlveVikType.Door)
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
        ///<param name="area">Area associated with the event</param>
        ///<param name="format">Format of the event, can be Pcom or Solrovia32</param>
        ///<param name="payload">Payload that came from the panel (if applicable)</param>
        public DoorEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, DoorEventType eventType, bool restore, int? area, MessageFormat format, byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, eventType, restore, area, 0, DoorReaderType.None, format, payload)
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
        ///<param name="area">Area associated with the event</param>
        ///<param name="readerId">The ID of the reader that generated the event.</param>
        ///<param name="readerType">The type of the reader that generated the event.</param>
        ///<param name="format">Format of the event, can be Pcom or Solrovia32</param>
        ///<param name="payload">Payload that came from the panel (if applicable)</param>
        public DoorEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, DoorEventType eventType, bool restore, int? area, int readerId, DoorReaderType readerType, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.Door, linkedEvents, eventType, restore, format, payload)
        {
            // Area is set through its property, so the area id is also pushed into the wrapped
            // base message when that message carries an area.
            Area = area;
            ReaderId = readerId;
            ReaderType = readerType;
        }

        /// <summary>
        /// Creates a new <see cref="DoorEventMessage" /> based on an existing <see cref="EventMessage" />.
        /// </summary>
        /// <param name="eventMessage">The event message.</param>
        public DoorEventMessage(Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
            // Only the area is copied from the source message; the reader id and reader type keep
            // their defaults of 0 and None.
            var eventContainsArea = eventMessage as IEventContainsArea;
            // The field is assigned directly rather than through the property, so the area value
            // read from the base message is not written back to it.
            if (eventContainsArea != null) area = eventContainsArea.AreaId;
        }

        /// <summary>
        /// Gets or sets the area associated with this event
        /// </summary>
        [PropertyPrivateImplementer(AreaTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? Area
        {
            get { return area; }

            set
            {
                area = value;
                // The wrapped base message is kept in step with this property whenever it supports
                // an area.
                var iAreaContaingEvent = MessageBase as IEventContainsArea;
                if (iAreaContaingEvent != null)
                {
                    // A null area is stored as 0 on the base message, so that message cannot tell
                    // "no area" apart from area 0.
                    iAreaContaingEvent.AreaId = value.GetValueOrDefault(0);
                }
            }
        }

        /// <summary>
        /// Gets or sets the reader ID.
        /// </summary>
        /// <value>
        /// The reader ID.
        /// </value>
        [PropertyPrivateImplementer(ReaderIdTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int ReaderId { get; set; }

        /// <summary>
        /// Gets or sets the type of the reader.
        /// </summary>
        /// <value>
        /// The type of the reader.
        /// </value>
        [PropertyPrivateImplementer(ReaderTypeTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public DoorReaderType ReaderType { get; set; }
        
        /// <summary>
        /// EventTypeString that is used by lookup to find a string corresponding to this event.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // Several keys differ from the enum member names; for example,
                // AccessDeniedCardNotProgrammed maps to "AccessDeniedUnknownCard" and
                // AccessGranted maps to "ValidEntry". Lookup tables must use the returned key, not
                // the enum name.
                switch (EventType)
                {
                    case DoorEventType.Access: return "TransactionProvider_Access";
                    case DoorEventType.AccessDeniedAlarmSetInArea: return "TransactionProvider_AccessDeniedAlarmSetInArea";
                    case DoorEventType.AccessDeniedCardBlocked: return "TransactionProvider_AccessDeniedCardBlocked";
                    case DoorEventType.AccessDeniedCardCanceled: return "TransactionProvider_AccessDeniedCardCanceled";
                    case DoorEventType.AccessDeniedCardCounterZero: return "TransactionProvider_AccessDeniedCardCounterZero";
                    case DoorEventType.AccessDeniedCardExpired: return "TransactionProvider_AccessDeniedCardExpired";
                    case DoorEventType.AccessDeniedCardLost: return "TransactionProvider_AccessDeniedCardLost";
                    case DoorEventType.AccessDeniedCardNotProgrammed: return "TransactionProvider_AccessDeniedUnknownCard";
                    case DoorEventType.AccessDeniedCardTypeBlocked: return "TransactionProvider_AccessDeniedCardTypeBlocked";
                    case DoorEventType.AccessDeniedEgress: return "TransactionProvider_AccessDeniedEgress";
                    case DoorEventType.AccessDeniedEscortRequired: return "TransactionProvider_AccessDeniedNoEscort";
                    case DoorEventType.AccessDeniedInOutError: return "TransactionProvider_AccessDeniedInOutError";
                    case DoorEventType.AccessDeniedInterlocked: return "TransactionProvider_AccessDeniedInterlocked";
                    case DoorEventType.AccessDeniedInvalidDayType: return "TransactionProvider_AccessDeniedInvalidDayType";
                    case DoorEventType.AccessDeniedInvalidDualEntry: return "TransactionProvider_AccessDeniedInvalidDualEntry";
                    case DoorEventType.AccessDeniedInvalidFacilityCode: return "TransactionProvider_AccessDeniedInvalidFacilityCode";
                    case DoorEventType.AccessDeniedInvalidIssueCode: return "TransactionProvider_AccessDeniedInvalidIssueCode";
                    case DoorEventType.AccessDeniedInvalidModeChange: return "TransactionProvider_AccessDeniedInvalidModeChange";
                    case DoorEventType.AccessDeniedInvalidPin: return "TransactionProvider_AccessDeniedInvalidPin";
                    case DoorEventType.AccessDeniedInvalidReader: return "TransactionProvider_AccessDeniedInvalidReader";
                    case DoorEventType.AccessDeniedInvalidSecurityLevel: return "TransactionProvider_AccessDeniedInvalidSecurityLevel";
                    case DoorEventType.AccessDeniedMaxCardTypeCount: return "TransactionProvider_AccessDeniedMaxCardTypeCount";
                    case DoorEventType.AccessDeniedPassbackError: return "TransactionProvider_AccessDeniedPassbackError";
                    case DoorEventType.AccessDeniedPinOnly: return "TransactionProvider_AccessDeniedPinOnly";
                    case DoorEventType.AccessDeniedReaderBlocked: return "TransactionProvider_AccessDeniedBlocked";
                    case DoorEventType.AccessDeniedScheduleInvalid: return "TransactionProvider_AccessDeniedInvalidTimeSchedule";
                    case DoorEventType.AccessDeniedSupervisorError: return "TransactionProvider_AccessDeniedSupervisorError";
                    case DoorEventType.AccessGranted: return "TransactionProvider_ValidEntry";
                    case DoorEventType.AccessGrantedEgress: return "TransactionProvider_AccessGrantedEgress";
                    case DoorEventType.AccessGrantedGuardTour: return "TransactionProvider_ValidEntryGuardTour";
                    case DoorEventType.AccessGrantedPendingCommand: return "TransactionProvider_ValidEntryPendingCommand";
                    case DoorEventType.AccessGrantedPinOnly: return "TransactionProvider_ValidEntryPinOnly";
                    case DoorEventType.AccessGrantedQueuing: return "TransactionProvider_ValidEntryQueuing";
                    case DoorEventType.AccessGrantedTimeAndAttendanceEntry: return "TransactionProvider_ValidEntryTimeAndAttendance";
                    case DoorEventType.AccessGrantedTimeAndAttendanceExit: return "TransactionProvider_ValidExitTimeAndAttendance";
                    case DoorEventType.AccessGrantedUnderDuress: return "TransactionProvider_ValidEntryUnderDuress";
                    case DoorEventType.AccessNotTaken: return "TransactionProvider_AccessNotTaken";
                    // For stateful conditions the Restore flag picks a separate "Reset" key, so
                    // each of these needs two lookup entries.
                    case DoorEventType.Ajar: return Restore ? "TransactionProvider_AjarReset" : "TransactionProvider_Ajar";
                    case DoorEventType.Block: return Restore ? "TransactionProvider_BlockReset" : "TransactionProvider_Block";
                    case DoorEventType.CardAndPinOperation: return Restore ? "TransactionProvider_CardAndPinOperationReset" : "TransactionProvider_CardAndPinOperation";
                    case DoorEventType.CardOperation: return Restore ? "TransactionProvider_CardOperationReset" : "TransactionProvider_CardOperation";
                    case DoorEventType.ContactDisable: return Restore ? "TransactionProvider_DoorContactDisableReset" : "TransactionProvider_DoorContactDisable";
                    case DoorEventType.ContactTrouble: return Restore ? "TransactionProvider_ContactTroubleReset" : "TransactionProvider_ContactTrouble";
                    case DoorEventType.DualEntryPending: return "TransactionProvider_DualEntryPending";
                    case DoorEventType.EgressAccessNotTaken: return "TransactionProvider_EgressAccessNotTaken";
                    case DoorEventType.EgressActive: return "TransactionProvider_EgressActive";
                    case DoorEventType.EgressDisable: return Restore ? "TransactionProvider_EgressDisableReset" : "TransactionProvider_EgressDisable";
                    case DoorEventType.EgressTrouble: return Restore ? "TransactionProvider_EgressTroubleReset" : "TransactionProvider_EgressTrouble";
                    case DoorEventType.Force: return Restore ? "TransactionProvider_ForceReset" : "TransactionProvider_Force";
                    case DoorEventType.Interlock: return Restore ? "TransactionProvider_InterlockReset" : "TransactionProvider_Interlock";
                    case DoorEventType.Isolate: return Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                    case DoorEventType.LegacyAccessDeniedAntiPassback: return "TransactionProvider_LegacyAccessDeniedAntiPassback";
                    case DoorEventType.LegacyAccessDeniedCardBlocked: return "TransactionProvider_LegacyAccessDeniedCardBlocked";
                    case DoorEventType.LegacyAccessDeniedCardExpired: return "TransactionProvider_LegacyAccessDeniedCardExpired";
                    case DoorEventType.LegacyAccessDeniedCardNotProgrammed: return "TransactionProvider_LegacyAccessDeniedCardNotProgrammed";
                    case DoorEventType.LegacyAccessDeniedReaderBlocked: return "TransactionProvider_LegacyAccessDeniedReaderBlocked";
                    case DoorEventType.LegacyAccessDeniedScheduleInvalid: return "TransactionProvider_LegacyAccessDeniedScheduleInvalid";
                    case DoorEventType.LegacyAccessGranted: return "TransactionProvider_LegacyAccessGranted";
                    case DoorEventType.LegacyAccessGrantedAntiPassback: return "TransactionProvider_LegacyAccessGrantedAntiPassback";
                    case DoorEventType.Normal: return "TransactionProvider_Normal";
                    case DoorEventType.Open: return Restore ? "TransactionProvider_OpenReset" : "TransactionProvider_Open";
                    case DoorEventType.ShortStatus: return "TransactionProvider_ShortStatus";
                    // The In and Out spare-input variants share one key, so a lookup cannot tell
                    // the direction apart.
                    case DoorEventType.SpareInputInActive:
                    case DoorEventType.SpareInputOutActive: return Restore ? "TransactionProvider_SpareInputReset" : "TransactionProvider_SpareInput";
                    case DoorEventType.SpareInputInTrouble:
                    case DoorEventType.SpareInputOutTrouble: return Restore ? "TransactionProvider_SpareTroubleReset" : "TransactionProvider_SpareTrouble";
                    case DoorEventType.SpareOutputInActive: return Restore ? "TransactionProvider_SpareOutputInActiveReset" : "TransactionProvider_SpareOutputInActive";
                    case DoorEventType.SpareOutputOutActive: return Restore ? "TransactionProvider_SpareOutputOutActiveReset" : "TransactionProvider_SpareOutputOutActive";
                    case DoorEventType.Status: return "TransactionProvider_Status";
                    case DoorEventType.StrikeAlarm: return Restore ? "TransactionProvider_StrikeAlarmReset" : "TransactionProvider_StrikeAlarm";
                    case DoorEventType.StrikeDisable: return Restore ? "TransactionProvider_StrikeContactDisableReset" : "TransactionProvider_StrikeContactDisable";
                    case DoorEventType.StrikeTrouble: return Restore ? "TransactionProvider_StrikeTroubleReset" : "TransactionProvider_StrikeTrouble";
                    case DoorEventType.SupervisoryAjar: return Restore ? "TransactionProvider_SupervisoryAjarReset" : "TransactionProvider_SupervisoryAjar";
                    case DoorEventType.SupervisoryDoorContactTamper: return Restore ? "TransactionProvider_SupervisoryDoorContactTamperReset" : "TransactionProvider_SupervisoryDoorContactTamper";
                    case DoorEventType.SupervisoryForce: return Restore ? "TransactionProvider_SupervisoryForceReset" : "TransactionProvider_SupervisoryForce";
                    case DoorEventType.SupervisoryStrikeAlarm: return Restore ? "TransactionProvider_SupervisoryStrikeAlarmReset" : "TransactionProvider_SupervisoryStrikeAlarm";
                    case DoorEventType.Tamper: return Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                    case DoorEventType.Unlock: return Restore ? "TransactionProvider_UnlockReset" : "TransactionProvider_Unlock";
                }
                // Any event type not listed falls back to its enum name, so a newly added member
                // has no prefixed key until a case is added here.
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
                // ObjectId is padded with spaces on both sides, for example
                // "TransactionProvider_Open:Door 12 - Front".
                stringBuilder.AppendFormat(" {0} ", ObjectId);

                // The reader part is added only for positive ids, because 0 is the default meaning
                // no reader.
                if (ReaderId > 0)
                {
                    stringBuilder.Append(';');
                    stringBuilder.AppendFormat("{0}: {1}", OpenAlveVikType.Reader, ReaderId);
                }
                
                if (!string.IsNullOrEmpty(ObjectName))
                {
                    stringBuilder.Append(" - ");
                    stringBuilder.Append(ObjectName);
                }

                // The cause is appended only when it is set, which keeps plain events short.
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
            // The base topic is written first and this class's parts are appended after it; every
            // part ends in ';'.
            base.GetTopic(builder);
     
            // Unlike the egress topic, no event-type pair is added here, so subscribers tell door
            // events apart only by the base topic and the class name.
            builder.Append("className=DoorEventMessage");
            builder.Append(';');
        }
    }
}
