/*
 * Wraps a legacy access-card event as a door event, keeping card number, issue number and facility
 * code in its own fields and copying them into the wrapped message when that message is an
 * ILegacyCardEvent. The full constructor creates a new UndefinedLegacyAccessCardEvent as the
 * wrapped message and then assigns every property, so the setters push each value into it. The
 * shorter constructor forwards to the full one with no raw card data, reader id 0 and
 * DoorReaderType.None. The wrapping constructor reads the card values out of an existing message
 * and writes nothing back. DefaultDescription builds a one-line summary that ends with the card
 * values.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;
    
    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;
    using Solrovia.Utilities;
 
    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public sealed class DoorCardEvent : DoorEventMessage
    {
        #region Constants
        /// <summary>
        /// Each tag string equals the PropertyPrivateImplementer key on the property of the same
        /// name.
        /// </summary>
        public const string CardNumberTag = "CardNumber";
        public const string IssueNumberTag = "IssueNumber";
        public const string FacilityCodeTag = "FacilityCode";
        public const string RawCardDataTag = "RawCardData";
        #endregion

        #region Member Fields
        /// <summary>
        /// Getters read only these fields, so they keep their values even when the wrapped message
        /// is not a legacy card event.
        /// </summary>
        private long cardNumber;
        private int issueNumber;
        private int facilityCode;
        #endregion

        #region Constructors
        public DoorCardEvent()
        {
        }

        /// <summary>
        /// With readerId forwarded as 0, DefaultDescription leaves out the access-point part,
        /// because that part needs ReaderId &gt; 0.
        /// </summary>
        public DoorCardEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, DoorEventType eventType, bool restore, long cardNumber, int issueNumber, int facilityCode, int? area, MessageFormat format, byte[] payload)
        : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, eventType, restore, cardNumber, issueNumber, facilityCode, null, area, 0, DoorReaderType.None, format, payload)
        {
        }

        public DoorCardEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, DoorEventType eventType, bool restore, long cardNumber, int issueNumber, int facilityCode, byte[] rawCardData, int? area, int readerId, DoorReaderType readerType, MessageFormat format, byte[] payload)
        : base(new UndefinedLegacyAccessCardEvent())
        {
            // The card values go through the property setters, so each one is also copied into
            // MessageBase when it implements ILegacyCardEvent.
            this.CardNumber = cardNumber;
            this.IssueNumber = issueNumber;
            this.FacilityCode = facilityCode;
            this.RawCardData = rawCardData;
            this.EventAddress = eventAddress;
            this.LogicalSourceAddress = logicalSourceAddress;
            this.UtcTimestamp = utcTimestamp;
            this.ObjectId = objectId;
            // ObjectType is always set to Door, whatever the caller's object is.
            this.ObjectType = OpenAlveVikType.Door;
            this.ObjectName = objectName;
            this.ObjectLocation = objectLocation;
            this.Cause = cause;
            // The event name on the wrapped message is the enum member name of eventType, taken
            // from its ToString.
            this.LinkedEvents = linkedEvents;
            (this.MessageBase as UndefinedLegacyAccessCardEvent).SetEventName(eventType.ToString());
            this.Restore = restore;
            this.Area = area;
            this.ReaderId = readerId;
            this.ReaderType = readerType;
            this.Format = format;
            this.Payload = payload;
        }

        /// <summary>
        /// Card values are copied straight into the backing fields, bypassing the setters, so
        /// eventMessage is not written to; if it is not an ILegacyCardEvent, all three stay 0 and
        /// RawCardData stays null.
        /// </summary>
        public DoorCardEvent(IEventMessage eventMessage)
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

        [PropertyPrivateImplementer("eventType")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override DoorEventType EventType
        {
            get
            {
                return base.EventType;
            }
            set
            {
                // The current wrapped message is captured before the base setter runs, because the
                // setter re-reads EventMessageBase afterwards and the wrapped message may have
                // changed.
                var oldLegacyEvent = this.EventMessageBase as ILegacyCardEvent;

                base.EventType = value;

                var legacyCardEvent = this.EventMessageBase as ILegacyCardEvent;

                // Card values carry over only when both the old and the new wrapped messages are
                // legacy card events; otherwise only this object's own fields still hold them.
                if (legacyCardEvent != null && oldLegacyEvent != null)
                {
                    legacyCardEvent.Code = oldLegacyEvent.Code;
                    legacyCardEvent.Facility = oldLegacyEvent.Facility;
                    legacyCardEvent.Issue = oldLegacyEvent.Issue;
                }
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

                // The value is mirrored into Code on the wrapped message; if that message is not a
                // legacy card event, only the field changes.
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

                // The same mirroring pattern as CardNumber, here into Issue.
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

                // The same mirroring pattern, here into Facility.
                var legacyCardEvent = this.MessageBase as ILegacyCardEvent;

                if (legacyCardEvent != null) 
                {
                    legacyCardEvent.Facility = value;
                }
            }
        }

        /// <summary>
        /// A plain auto-property that is never copied into the wrapped message.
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
        /// For ObjectId 12, ObjectName "Main", a zero Cause, ReaderId 3 and card 1234/1/56, the
        /// text after EventTypeString is ":Door 12  - Main;AccessPoint: 3;Card No: 1234/1/56", with
        /// two spaces before the dash.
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

                // The cause appears only when its numeric value is nonzero, so the zero member
                // counts as no cause.
                if ((int)this.Cause != 0)
                {
                    builder.Append(';');
                    builder.Append(this.Cause);
                }

                if (this.ReaderId > 0)
                {
                    builder.Append(';');
                    builder.AppendFormat("{0}: {1}", OpenAlveVikType.AccessPoint, this.ReaderId);
                }

                // The card part is always added, and reads "0/0/0" when the values were never set.
                builder.Append(';');
                builder.AppendFormat("Card No: {0}/{1}/{2}", this.CardNumber, this.IssueNumber, this.FacilityCode);

                return builder.ToString();
            }
        }
        #endregion
    }
}
