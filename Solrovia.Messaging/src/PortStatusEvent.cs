/*
 * Port status event that fixes the event type to Status and Restore to false, and carries a
 * PortStatus snapshot in the Status property.
 */
using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public sealed class PortStatusEvent : PortEventMessage, IStatusEventMessage<PortStatus>
    {
        public const string StatusTag = "Status";

        /// <summary>
        /// Null addresses, id 0, the current UTC time and no format. Status stays null until it is
        /// set.
        /// </summary>
        public PortStatusEvent() : base(null,null,DateTime.UtcNow, 0, null, null, CauseType.None, null, PortEventType.Status, false, MessageFormat.None, null) { }

        /// <summary>
        /// The object id is a ushort and is widened to uint by the base constructor.
        /// </summary>
        public PortStatusEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, ushort objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, PortStatus status, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, PortEventType.Status, false, format, payload)
        {
            this.Status = status;
        }
        [PropertyPrivateImplementer(StatusTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public PortStatus Status { get; set; }
    }
}
