/*
 * Controller event tied to one expansion slot number, with a description built from the event type
 * key, the slot, the object name and any cause.
 */
using System;
using System.Text;

using Solrovia.Core;
using Solrovia.Attributes;

using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// correct event format
    /// </summary>
    [Serializable, SimulateMessage]
    [FormatMessageDescriptionAttribute]
    public class ControllerExpansionSlotEvent : ControllerEventMessage
    {
        public ControllerExpansionSlotEvent()
            : base()
        {
        }

        public ControllerExpansionSlotEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
                DateTime utcTimestamp, uint objectId, string objectName, string objectLocation,
                CauseType cause, int[] linkedEvents, ControllerEventType eventType, bool restore, int expansionSlotId,
                MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation,
                cause, linkedEvents, eventType, restore, format, payload)
        {
            this.ExpansionSlotId = expansionSlotId;
        }

        public const string ExpansionSlotIdTag = "ExpansionSlotId";

        [PropertyPrivateImplementer(ExpansionSlotIdTag), DescriptionFormatProperty(false)]
        public int ExpansionSlotId { get; set; }


        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(this.EventTypeString);
                sb.Append(":");
                sb.Append(OpenAlveVikType.ExpansionSlot);
                // Example: EventTypeString "K", slot 2, ObjectName "Rack" and a cause other than
                // None give "K:ExpansionSlot 2  - Rack;" followed by the cause name. The slot's
                // trailing space and " - " make two spaces, and a None cause adds nothing.
                sb.AppendFormat(" {0} ", ExpansionSlotId);

                if (!string.IsNullOrEmpty(ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(ObjectName);
                }
                if (Cause != CauseType.None)
                {
                    sb.Append(';');
                    sb.Append(Cause);
                }

                return sb.ToString();
            }
        }
    }
}
