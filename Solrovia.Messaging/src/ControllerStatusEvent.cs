/*
 * A controller event with event type Status that carries a ControllerStatus value and implements
 * IStatusEventMessage typed to ControllerStatus. Both constructors fix the event type and pass
 * false as the restore flag.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.Diagnostics;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage, FormatMessageDescription]
    public sealed class ControllerStatusEvent : ControllerEventMessage, IStatusEventMessage<ControllerStatus>
    {
        public const string StatusTag = "Status";

        /// <summary>
        /// The parameterless constructor leaves Status null until it is assigned.
        /// </summary>
        public ControllerStatusEvent() :
            base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, ControllerEventType.Status, false, MessageFormat.None, null)
        {
        }

        public ControllerStatusEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            ushort objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            [CustomArgumentType(CollectionArgumentType.Integers)] int[] linkedEvents,
            ControllerStatus status,
            MessageFormat format,
            byte[] payload) :
            base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.Status, false, format, payload)
        {
            // The reference is stored as passed, and a null argument leaves Status null. Unlike
            // ControllerConnectedEvent.PortGroupId, this auto-property has no fallback.
            Status = status;
        }

        [PropertyPrivateImplementer(StatusTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public ControllerStatus Status { get; set; }
    }
}
