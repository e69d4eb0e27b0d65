/*
 * Carries a status report from an egress as an event message whose event type is always Status and
 * whose restore flag is always false. Both constructors forward to the EgressEventMessage base.
 * Only the parameterized one also fills the Status property with the caller's EgressStatus; the
 * parameterless one leaves Status at its default.
 */
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization;
using System;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents a status event from a generic egress.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public sealed class EgressStatusEvent : EgressEventMessage, IStatusEventMessage<EgressStatus>
    {
        /// <summary>
        /// Tag name given to the Status property's PropertyPrivateImplementer attribute.
        /// </summary>
        public const string StatusTag = "Status";

        /// <summary>
        /// Stamps the current UTC time at construction. Addresses, id, names, linked events and
        /// payload stay at their defaults, and the format is None.
        /// </summary>
        public EgressStatusEvent()
            : base(
            default(LogicalAddress),
            default(LogicalAddress),
            DateTime.UtcNow,
            default(ushort),
            default(string),
            default(string),
            CauseType.None,
            default(int[]),
            EgressEventType.Status,
            false,
            MessageFormat.None,
            default(byte[]))
        {
        }

        public EgressStatusEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, ushort objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, EgressStatus status, MessageFormat format, byte[] payload)
            : base(
            eventAddress, 
            logicalSourceAddress, 
            utcTimestamp, 
            objectId, 
            objectName, 
            objectLocation, 
            cause,
            linkedEvents,
            EgressEventType.Status, 
            false,
            format, 
            payload)
        {
            // Status is set only after the base constructor has run, because the base takes no
            // status argument.
            Status = status;
        }

        [PropertyPrivateImplementer(StatusTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public EgressStatus Status
        {
            get;
            set;
        }
    }
}
