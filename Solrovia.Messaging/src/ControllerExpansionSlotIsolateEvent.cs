/*
 * Describes an isolate event for a controller expansion slot, carrying the isolated controller
 * event type as a nullable value. The event type given to the base is always Isolate, and the slot
 * id is passed on to ControllerExpansionSlotEvent. EventIsolated is a plain auto-property, so no
 * value is copied into a wrapped message.
 */
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerExpansionSlotIsolateEvent : ControllerExpansionSlotEvent, IIsolateEventMessage<ControllerEventType>
    {
        #region Constants

        public const string EventIsolatedTag = "EventIsolated";
        public const string EventIsolatedIsNullTag = "EventIsolatedIsNull";

        #endregion

        #region Public Constructors

        public ControllerExpansionSlotIsolateEvent()
        {
        }


	    public ControllerExpansionSlotIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, ControllerEventType? eventIsolated, bool restore, int expansionSlotId, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.Isolate, restore, expansionSlotId, format, payload)
        {
            // Null means no isolated type is given; DefaultDescription then leaves that part out.
            this.EventIsolated = eventIsolated;
        }

        [PropertyPrivateImplementer("EventIsolated")]
        [DescriptionFormatProperty(false)]
        public ControllerEventType? EventIsolated { get; set; }

        #endregion

        #region MessageBase Members

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append(this.EventTypeString);
                sb.Append(":");

                if (this.EventIsolated.HasValue)
                {
                    // No space follows the colon here, so isolated type X on slot 3 gives
                    // "<type>:X ExpansionSlot 3 ", followed by the optional name and cause.
                    sb.AppendFormat("{0} ", this.EventIsolated.Value);
                }

                sb.Append(OpenAlveVikType.ExpansionSlot);
                sb.AppendFormat(" {0} ", this.ExpansionSlotId);

                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(this.ObjectName);
                }

                // The cause is appended after a ';' separator, and only when it is not None.
                if (this.Cause != CauseType.None)
                {
                    sb.Append(';');
                    sb.Append(this.Cause);
                }

                return sb.ToString();
            }
        }

        #endregion

    }
}
