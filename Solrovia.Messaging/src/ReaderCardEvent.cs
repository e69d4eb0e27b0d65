/*
 * Wraps reader card-read events around a legacy access-card message, keeping card number, issue
 * number and facility code in local fields and mirroring each into the wrapped message. The full
 * constructor starts from a fresh UndefinedLegacyAccessCardEvent and assigns every property in
 * turn. The card fields are set before EventType, whose setter carries them over to whatever
 * wrapped event exists after the type change. DefaultDescription produces the text of object,
 * door, cause and card identifiers.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;
    using Solrovia.Core.Helpers;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public sealed class ReaderCardEvent : ReaderEventMessage
    {
        /// <summary>
        /// Tag names passed to PropertyPrivateImplementer on the card properties.
        /// </summary>
        public const string CardNumberTag = "CardNumber";
        public const string IssueNumberTag = "IssueNumber";
        public const string FacilityCodeTag = "FacilityCode";
        public const string RawCardDataTag = "RawCardData";

        private Int64 cardNumber;
        private Int32 issueNumber;
        private Int32 facilityCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderCardEvent"/> class.
        /// </summary>
        /// <remarks>
        /// Required for XML and binary serializers. 
        /// </remarks>
        public ReaderCardEvent()
        {
        }

        /// <summary>
        /// Delegates to the full constructor with rawCardData set to null and doorId set to 0. A
        /// zero door id means no door segment appears in DefaultDescription.
        /// </summary>
        public ReaderCardEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            Int32[] linkedEvents,
            ReaderEventType eventType,
            bool restore,
            Int64 cardNumber,
            Int32 issueNumber,
            Int32 facilityCode,
            Int32? area,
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
                cardNumber,
                issueNumber,
                facilityCode,
                null,
                area,
                0,
                format,
                payload)
        {
        }

        /// <summary>
        /// Starts from a new UndefinedLegacyAccessCardEvent rather than from the arguments, then
        /// fills everything through the properties. ObjectType is fixed to Reader, whatever the
        /// address holds.
        /// </summary>
        public ReaderCardEvent(

            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            Int32[] linkedEvents,
            ReaderEventType eventType,
            bool restore,
            Int64 cardNumber,
            Int32 issueNumber,
            Int32 facilityCode,
            Byte[] rawCardData,
            Int32? area,
            Int32 doorId,
            MessageFormat format,
            byte[] payload)
            : base(new UndefinedLegacyAccessCardEvent())
        {
            // The card fields are set before EventType so that the EventType setter finds them on
            // the wrapped message and copies them across.
            this.CardNumber = cardNumber;
            this.IssueNumber = issueNumber;
            this.FacilityCode = facilityCode;
            this.RawCardData = rawCardData;
            this.EventAddress = eventAddress;
            this.EventType = eventType;
            this.LogicalSourceAddress = logicalSourceAddress;
            this.UtcTimestamp = utcTimestamp;
            this.ObjectId = objectId;
            this.ObjectType = OpenAlveVikType.Reader;
            this.ObjectName = objectName;
            this.ObjectLocation = objectLocation;
            this.Cause = cause;
            this.LinkedEvents = linkedEvents;
            this.Restore = restore;
            this.Area = area;
            this.DoorId = doorId;

            this.Format = format;
            this.Payload = payload;
        }

        /// <summary>
        /// Copies code, facility and issue from the source when it implements ILegacyCardEvent.
        /// RawCardData is not filled on this path, and the direct field writes skip mirroring.
        /// </summary>
        public ReaderCardEvent(IEventMessage eventMessage)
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

        /// <summary>
        /// Gets or sets the card number.
        /// </summary>
        [PropertyPrivateImplementer(CardNumberTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(isPrimary: false)]
        public Int64 CardNumber
        {
            get
            {
                return this.cardNumber;
            }

            // Stores the value locally and, when MessageBase implements ILegacyCardEvent, writes
            // it to that message's Code.
            set
            {
                this.cardNumber = value;
                var sb = this.MessageBase as ILegacyCardEvent;

                if (sb != null)
                {
                    sb.Code = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the issue number.
        /// </summary>
        [PropertyPrivateImplementer(IssueNumberTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(isPrimary: false)]
        public Int32 IssueNumber
        {
            get
            {
                return this.issueNumber;
            }

            set
            {
                this.issueNumber = value;
                var sb = this.MessageBase as ILegacyCardEvent;

                if (sb != null)
                {
                    sb.Issue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the facility code.
        /// </summary>
        [PropertyPrivateImplementer(FacilityCodeTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(isPrimary: false)]
        public Int32 FacilityCode
        {
            get
            {
                return this.facilityCode;
            }

            set
            {
                this.facilityCode = value;
                var sb = this.MessageBase as ILegacyCardEvent;

                if (sb != null)
                {
                    sb.Facility = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the raw card data read from the card if the reader supports this functionality.
        /// </summary>
        [PropertyPrivateImplementer(RawCardDataTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(isPrimary: false)]
        public byte[] RawCardData { get; set; }

        [DoNotLog]
        public override Type WrappedType
        {
            get { return typeof(UndefinedLegacyAccessCardEvent); }
        }

        [PropertyPrivateImplementer("eventType")]
        [RequiredForLookup]
        [DescriptionFormatProperty(isPrimary: false)]
        public override ReaderEventType EventType
        {
            get
            {
                return base.EventType;
            }
            // Captures the wrapped card message before and after the base assignment. If both
            // exist, code, facility and issue are copied from the earlier one to the later one, so
            // card data set earlier is kept. When the same object is returned, the copy changes
            // nothing.
            set
            {
                var sb = this.EventMessageBase as ILegacyCardEvent;
                base.EventType = value;

                var item = this.EventMessageBase as ILegacyCardEvent;

                if (item != null && sb != null)
                {
                    item.Code = sb.Code;
                    item.Facility = sb.Facility;
                    item.Issue = sb.Issue;
                }
            }
        }

        #region Description Formatting

        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get { return this.EventType; }
        }

        [DoNotLog]
        public override String DefaultDescription
        {
            get
            {
                var sb = new StringBuilder();

                sb.Append(base.EventTypeString);
                sb.Append(Constants.COLON);

                sb.Append(this.ObjectType);
                sb.AppendFormat(" {0} ", this.ObjectId);
                if (!String.IsNullOrEmpty(this.ObjectName))
                {
                    sb.Append(Constants.SPACEDASHSPACE);
                    sb.Append(this.ObjectName);
                }

                // For example, DoorId 7 appends the separator and then Door: 7, because the enum
                // value is formatted by name; zero or negative ids add nothing.
                if (this.DoorId > 0)
                {
                    sb.Append(Constants.SEMI_COLON);
                    sb.AppendFormat("{0}: {1}", OpenAlveVikType.Door, this.DoorId);
                }

                // Cause is printed only when it is not None.
                if (this.Cause != CauseType.None)
                {
                    sb.Append(Constants.SEMI_COLON);
                    sb.Append(this.Cause);
                }

                sb.Append(Constants.SEMI_COLON);

                // Always added last. For example, card 1234, issue 1 and facility 56 give Card No:
                // 1234/1/56.
                sb.AppendFormat("Card No: {0}/{1}/{2}", this.CardNumber, this.IssueNumber, this.FacilityCode);

                return sb.ToString();
            }
        }        

        #endregion
    }
}
