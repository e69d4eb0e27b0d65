/*
 * Output status event that fixes the event type to Status, Restore to false, pending to false and
 * alarm category to None. It carries an OutputStatus snapshot in the Status property.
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
    public sealed class OutputStatusEvent : OutputEventMessage, IStatusEventMessage<OutputStatus>
    {
        public const string StatusTag = "Status";

        /// <summary>
        /// Null addresses, id 0, the current UTC time and no format. Status stays null until it is
        /// set.
        /// </summary>
        public OutputStatusEvent() : base(null,null,DateTime.UtcNow,0, null,null, CauseType.None, null, OutputEventType.Status, false, false, AlarmCategoryType.None, MessageFormat.None, null) { }

        /// <summary>
        /// The object id is a ushort here and is widened to uint by the base constructor.
        /// </summary>
        public OutputStatusEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, ushort objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, OutputStatus status, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, OutputEventType.Status, false, false, AlarmCategoryType.None, format, payload)
        {
            this.Status = status;
        }

        [PropertyPrivateImplementer(StatusTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public OutputStatus Status { get; set; }
    }
}
