/*
 * A controller event message that carries one SiteExtendedStatus value. Both constructors fix the
 * event type to CompleteStatus and pass false as the restore flag to the base, so neither is
 * chosen by the caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage, FormatMessageDescription]
    public sealed class ControllerCompleteStatusEvent : ControllerEventMessage
    {
        public const string StatusTag = "Status";

        /// <summary>
        /// The parameterless constructor fills the base with null addresses and names, object id 0,
        /// the current UTC time, no cause and MessageFormat.None. Status keeps its default until it
        /// is assigned, so an instance can be built empty and then filled through its setters.
        /// </summary>
        public ControllerCompleteStatusEvent() :
            base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, ControllerEventType.CompleteStatus, false, MessageFormat.None, null)
        {
        }

        public ControllerCompleteStatusEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            ushort objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            [CustomArgumentType(CollectionArgumentType.Integers)] int[] linkedEvents,
            SiteExtendedStatus status,
            MessageFormat format,
            byte[] payload) :
            base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.CompleteStatus, false, format, payload)
        {
            // Status is the only value this class adds. Every other argument goes straight to the
            // base constructor.
            Status = status;
        }


        [PropertyPrivateImplementer(StatusTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public SiteExtendedStatus Status { get; set; }
    }
}
