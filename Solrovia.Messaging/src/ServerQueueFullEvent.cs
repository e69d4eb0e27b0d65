/*
 * Server event fixed to ServerEventType.QueueFull that records a consumer's address, a critical
 * level, whether the consumer is offline and a subsystem tag. The field-by-field constructor
 * stores these four values after the base is built. DefaultDescription builds its text from a
 * private key lookup plus the base's AccessibleAddress and ServiceDescription, not from the four
 * stored values.
 */
using System;
using System.Linq;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;

using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable, SimulateMessage, FormatMessageDescription]
    public class ServerQueueFullEvent : ServerEventMessage
    {
        public const string ConsumerAddressTag = "ConsumerAddress";
        public const string CriticalLevelTag = "CriticalLevel";
        public const string ConsumerOfflineTag = "ConsumerOffline";
        public const string SubsystemTagTag = "SubsystemTag";


        /// <summary>
        /// Relies on the base parameterless constructor. The four properties keep their defaults:
        /// null address, default CriticalLevel, false and null tag.
        /// </summary>
        public ServerQueueFullEvent()
        {
        }

        /// <summary>
        /// Unlike most events here, this one takes no object id, and cause comes before objectName
        /// in the base call.
        /// </summary>
        public ServerQueueFullEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp,
           CauseType cause, string objectName, string objectLocation,
            LogicalAddress consumerAddress, CriticalLevel criticalLevel, bool consumerOffline, string subsystemTag,
          int[] linkedEvents, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, cause, objectName, objectLocation,  linkedEvents,
            ServerEventType.QueueFull, restore, format, payload)
        {
            this.ConsumerAddress = consumerAddress;
            this.CriticalLevel = criticalLevel;
            this.ConsumerOffline = consumerOffline;
            this.SubsystemTag = subsystemTag;
        }

        [PropertyPrivateImplementer("ConsumerAddress"), DescriptionFormatProperty(true)]
        public LogicalAddress ConsumerAddress
        {
            get;
            set;
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var builder = new StringBuilder();
                // Uses the private getEventType rather than EventTypeString. An example result is
                // "TransactionProvider_ServerEvent_QueueFull: <AccessibleAddress> -
                // <ServiceDescription>", with a space after the colon.
                builder.Append(getEventType());
                builder.Append(":");
                builder.AppendFormat(" {0}", this.AccessibleAddress);

                // The service description and its dash are added only when it is non-empty.
                if (!String.IsNullOrEmpty(this.ServiceDescription))
                {
                    builder.Append(" - ");
                    builder.Append(this.ServiceDescription);
                }

                return builder.ToString();
            }
        }


        [PropertyPrivateImplementer("CriticalLevel"), RequiredForLookup,  DescriptionFormatProperty(false)]
        public CriticalLevel CriticalLevel
        {
            get;
            set;
        }

        [PropertyPrivateImplementer("ConsumerOffline"), DescriptionFormatProperty(true)]
        public bool ConsumerOffline
        {
            get;
            set;
        }

        [PropertyPrivateImplementer("SubsystemTag"), DescriptionFormatProperty(true)]
        public string SubsystemTag
        {
            get;
            set;
        }


        protected override void GetTopic(StringBuilder builder)
        {
            // Adds nothing to the base topic, so unlike ElevatorControllerEventMessage no
            // class-name segment is written.
            base.GetTopic(builder);

        }

        private string getEventType()
        {

            // Every switch branch overwrites this, so the empty string is never returned.
            var str = string.Empty;
            switch (EventType)
            {
                case ServerEventType.QueueFull:
                    // Restore selects the "Reset" key. Any other event type falls back to its enum
                    // name.
                    str = Restore ? "TransactionProvider_ServerEvent_QueueFullReset" : "TransactionProvider_ServerEvent_QueueFull";
                    break;
                default:
                    str = EventType.ToString();
                    break;
            }


            return str;

        }

    }
}
