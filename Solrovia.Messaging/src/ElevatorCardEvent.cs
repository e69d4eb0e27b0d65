/*
 * Wraps a legacy access-card event as an elevator event. Card number, issue number, facility code
 * and area are kept in fields and mirrored into the wrapped message through the interfaces it
 * implements. The full constructor creates a new UndefinedLegacyAccessCardEvent, sets ObjectType
 * to Elevator and assigns every property, so the setters copy values into it. The wrapping
 * constructor copies only the card values out of an existing message. Reader id and reader type
 * are plain properties, and they feed only the access-point part of DefaultDescription.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;
    
    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using Solrovia.Utilities;
 
    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public sealed class ElevatorCardEvent : ElevatorEventMessage 
    {
        #region Constants
        /// <summary>
        /// Each tag string equals the PropertyPrivateImplementer key on the matching property.
        /// </summary>
        public const string CardNumberTag = "CardNumber";
        public const string IssueNumberTag = "IssueNumber";
        public const string FacilityCodeTag = "FacilityCode";
        public const string RawCardDataTag = "RawCardData";
        public const string AreaTag = "Area";
        public const string ReaderIdTag = "ReaderId";
        public const string ReaderTypeTag = "ReaderType";
        #endregion

        #region Member Fields
        /// <summary>
        /// Holds null as given, even though the wrapped message can only receive a number.
        /// </summary>
        private int? area;
        private long cardNumber;
        private int issueNumber;
        private int facilityCode;
        #endregion

        #region Constructors
        public ElevatorCardEvent()
        {
        }

        /// <summary>
        /// Forwards with no raw data, reader id 0 and DoorReaderType.None, so DefaultDescription
        /// shows no access-point part.
        /// </summary>
        public ElevatorCardEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, ElevatorEventType eventType, bool restore, long cardNumber, int issueNumber, int facilityCode, int? area, MessageFormat format, byte[] payload)
        : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, eventType, restore, cardNumber, issueNumber, facilityCode, null, area, 0, DoorReaderType.None, format, payload)
        {
        }

        public ElevatorCardEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, ElevatorEventType eventType, bool restore, long cardNumber, int issueNumber, int facilityCode, byte[] rawCardData, int? area, int readerId, DoorReaderType readerType, MessageFormat format, byte[] payload)
        : base(new UndefinedLegacyAccessCardEvent())
        {
            // Setting the card values through the properties also writes them into MessageBase
            // when it is an ILegacyCardEvent.
            this.CardNumber = cardNumber;
            this.IssueNumber = issueNumber;
            this.FacilityCode = facilityCode;
            this.RawCardData = rawCardData;
            this.EventAddress = eventAddress;
            this.LogicalSourceAddress = logicalSourceAddress;
            this.UtcTimestamp = utcTimestamp;
            this.ObjectId = objectId;
            // ObjectType is always set to Elevator, whatever the caller's object is.
            this.ObjectType = OpenAlveVikType.Elevator;
            this.ObjectName = objectName;
            this.ObjectLocation = objectLocation;
            this.Cause = cause;
            // The wrapped message gets the eventType member name, taken from its ToString, as its
            // event name.
            this.LinkedEvents = linkedEvents;
            (this.MessageBase as UndefinedLegacyAccessCardEvent).SetEventName(eventType.ToString());
            this.Restore = restore;
            // The Area setter also updates AreaId on the wrapped message when that message
            // implements IEventContainsArea.
            this.Area = area;
            this.ReaderId = readerId;
            this.ReaderType = readerType;
            this.Format = format;
            this.Payload = payload;
        }

        /// <summary>
        /// Only the three card values are copied, and straight into the fields. Area stays null,
        /// ReaderId 0 and ReaderType default, whatever the source message holds.
        /// </summary>
        public ElevatorCardEvent(IEventMessage eventMessage)
        : base(eventMessage)
        {
            var cardEvent = eventMessage as ILegacyCardEvent;
                       
            if (cardEvent != null)
            {
                this.cardNumber = cardEvent.Code;
                this.facilityCode = cardEvent.Facility;
                this.issueNumber = cardEvent.Issue;
            }
        }
        #endregion

        #region Public Properties
        [DoNotLog]
        public override Type WrappedType
        {
            get { return typeof(UndefinedLegacyAccessCardEvent); }
        }

        /// <summary>
        /// A null area is stored as null here but written as 0 to the wrapped message. Area 5 gives
        /// AreaId 5, and null gives AreaId 0, so the wrapped message cannot tell null from zero.
        /// </summary>
        [PropertyPrivateImplementer("Area")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? Area
        {
            get { return this.area; }
            set
            {
                this.area = value;

                if (this.MessageBase is IEventContainsArea)
                {
                    ((IEventContainsArea)this.MessageBase).AreaId = value ?? 0;
                }
            }
        }

        /// <summary>
        /// A plain auto-property; only DefaultDescription reads it here, where a value of 0 or less
        /// hides the access-point part.
        /// </summary>
        [PropertyPrivateImplementer("ReaderId")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int ReaderId { get; set; }

        [PropertyPrivateImplementer("ReaderType")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public DoorReaderType ReaderType { get; set; }

        /// <summary>
        /// Unlike the door card event, this setter does not copy card values onto a new wrapped
        /// message; the backing fields still hold them.
        /// </summary>
        [PropertyPrivateImplementer("eventType")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override ElevatorEventType EventType
        {
            get
            {
                return base.EventType;
            }
            set
            {
                base.EventType = value;
            }
        }

        [PropertyPrivateImplementer("CardNumber")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public long CardNumber
        {
            get
            {
                return this.cardNumber;
            }
            set
            {
                this.cardNumber = value;

                // Mirrors the value into Code on the wrapped message when it is a legacy card
                // event.
                var legacyCardEvent = this.MessageBase as ILegacyCardEvent;

                if (legacyCardEvent != null)
                {
                    legacyCardEvent.Code = value;
                }
            }
        }

        [PropertyPrivateImplementer("IssueNumber")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int IssueNumber
        {
            get
            {
                return this.issueNumber;
            }
            set
            {
                this.issueNumber = value;

                // The same mirroring as CardNumber, here into Issue.
                var legacyCardEvent = this.MessageBase as ILegacyCardEvent;

                if (legacyCardEvent != null)
                {
                    legacyCardEvent.Issue = value;
                }
            }
        }

        [PropertyPrivateImplementer("FacilityCode")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int FacilityCode
        {
            get
            {
                return this.facilityCode;
            }
            set
            {
                this.facilityCode = value;

                // The same mirroring, here into Facility.
                var legacyCardEvent = this.MessageBase as ILegacyCardEvent;

                if (legacyCardEvent != null)
                {
                    legacyCardEvent.Facility = value;
                }
            }
        }

        /// <summary>
        /// Never copied into the wrapped message.
        /// </summary>
        [PropertyPrivateImplementer("RawCardData")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public byte[] RawCardData { get; set; }

        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get { return this.EventType; }
        }

        /// <summary>
        /// For ObjectId 7, no name, a zero Cause, ReaderId 0 and card 99/2/10, the text after
        /// EventTypeString is ":Elevator 7 ;Card No: 99/2/10".
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var builder = new StringBuilder();

                builder.Append(this.EventTypeString);
                builder.Append(":");
                builder.Append(this.ObjectType);
                builder.AppendFormat(" {0} ", this.ObjectId);

                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    builder.Append(" - ");
                    builder.Append(this.ObjectName);
                }

                if ((int)this.Cause != 0)
                {
                    builder.Append(';');
                    builder.Append(this.Cause);
                }

                // The reader part appears only for positive reader ids.
                if (this.ReaderId > 0)
                {
                    builder.Append(';');
                    builder.AppendFormat("{0}: {1}", OpenAlveVikType.AccessPoint, this.ReaderId);
                }

                // The card part is always added, even when every value is 0.
                builder.Append(';');
                builder.AppendFormat("Card No: {0}/{1}/{2}", this.CardNumber, this.IssueNumber, this.FacilityCode);

                return builder.ToString();
            }
        }
        #endregion
    }
}
