/*
 * Carries a controller event that identifies an access card by card number, issue number and
 * facility code, each of which may be null. The values live in private fields. Their setters also
 * push any non-null value into MessageBase when that is an ILegacyCardEvent, which keeps both
 * copies in step after MessageBase is rebuilt. One constructor seeds the fields from an existing
 * legacy card message instead. DefaultDescription formats the card values with the object and
 * cause details into one line.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerCardEvent : ControllerEventMessage
	{
        public const string CardNumberTag = "CardNumber";

        public const string IssueNumberTag = "IssueNumber";

        public const string FacilityCodeTag = "FacilityCode";

        private uint? cardNumber;

        private ushort? issueNumber;

        private ushort? facilityCode;

        public ControllerCardEvent()
        {
        }

        public ControllerCardEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ControllerEventType eventType,
            bool restore,
            uint? cardNumber,
            ushort? issueNumber,
            ushort? facilityCode,
            int? area,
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
            eventType,
            restore,
            area,
            format,
            payload)
        {
            this.CardNumber = cardNumber;
            this.IssueNumber = issueNumber;
            this.FacilityCode = facilityCode;
        }

        public ControllerCardEvent(Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
            ILegacyCardEvent baseMessage = eventMessage as ILegacyCardEvent;

            if (baseMessage != null)
            {
                // Writes the backing fields directly, bypassing the setters, so nothing is written
                // back to a MessageBase here. A message that is not a legacy card event leaves all
                // three values null. Code is narrowed to uint, while Facility and Issue are
                // narrowed to ushort.
                this.cardNumber = (uint)baseMessage.Code;
                this.facilityCode = (ushort)baseMessage.Facility;
                this.issueNumber = (ushort)baseMessage.Issue;
            }
        }

        [PropertyPrivateImplementer("CardNumber")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public uint? CardNumber
        {
            get
            {
                return this.cardNumber;
            }

            set
            {
                this.cardNumber = value;

                // When we re-deserialize MessageBase from MessageData
                ILegacyCardEvent baseMessage = this.MessageBase as ILegacyCardEvent;

                // Assigning null clears only the local field. The legacy message keeps its
                // previous Code, because only a present value is copied across.
                if (baseMessage != null && value.HasValue)
                {
                    baseMessage.Code = (long)value;
                }
            }
        }

        [PropertyPrivateImplementer("IssueNumber")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public ushort? IssueNumber
		{
			get
            {
                return this.issueNumber;
            }

			set
            {
                this.issueNumber = value;

                // When we re-deserialize MessageBase from MessageData
                ILegacyCardEvent baseMessage = this.MessageBase as ILegacyCardEvent;

                // As with CardNumber, a null issue number is not passed on to the legacy message.
                if (baseMessage != null && value.HasValue)
                {
                    baseMessage.Issue = value.Value;
                }
            }
		}

        [PropertyPrivateImplementer("FacilityCode")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public ushort? FacilityCode
		{
			get
            {
                return this.facilityCode;
            }

			set
            {
                this.facilityCode = value;

                // When we re-deserialize MessageBase from MessageData
                ILegacyCardEvent baseMessage = this.MessageBase as ILegacyCardEvent;

                // The same rule applies here: only non-null facility codes reach the legacy
                // message.
                if (baseMessage != null && value.HasValue)
                {
                    baseMessage.Facility = value.Value;
                }
            }
		}

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // For example, card 1234, issue 2, facility 56, object id 7, name Door and a set
                // cause give EventTypeString:1234/2/56;ObjectType 7  - Door;Cause. The event type,
                // object type and cause text come from those properties.
                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.Append(this.EventTypeString);
                stringBuilder.Append(":");

                if (this.CardNumber.HasValue)
                {
                    stringBuilder.Append(this.CardNumber.Value);
                }

                // Each slash is written only with its own value. A missing card number with issue
                // 2 yields ":/2". A missing issue moves the facility code into the first slash
                // position, so the two cannot be told apart.
                if (this.IssueNumber.HasValue)
                {
                    stringBuilder.Append("/");
                    stringBuilder.Append(this.IssueNumber.Value);
                }

                if (this.FacilityCode.HasValue)
                {
                    stringBuilder.Append("/");
                    stringBuilder.Append(this.FacilityCode.Value);
                }

                stringBuilder.Append(';');

                stringBuilder.Append(this.ObjectType);
                // The id is padded with a space on each side. A following name separator therefore
                // produces two spaces, and without a name the segment ends with a trailing space.
                stringBuilder.AppendFormat(" {0} ", this.ObjectId);

                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    stringBuilder.Append(" - ");    
                    stringBuilder.Append(this.ObjectName);
                }

                // The cause segment is added only when a cause is set, so a CauseType.None event
                // ends without a final semicolon.
                if (this.Cause != CauseType.None)
                {
                    stringBuilder.Append(';');
                    stringBuilder.Append(this.Cause);
                }

                return stringBuilder.ToString();
            }
        }
	}
}
