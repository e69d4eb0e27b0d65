/*
 * Status event for inputs that carries an InputStatus alongside the input event fields. Both
 * constructors chain to InputEventMessage with the event type fixed to Status, Restore, Pending
 * and Soak set to false, and no area. The parameterless one also uses null addresses and names and
 * the current UTC time. Only the parameterized constructor fills Status.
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
    /// Represents a status event from a generic input.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public sealed class InputStatusEvent : InputEventMessage, IStatusEventMessage<InputStatus>
    {
        /// <summary>
        /// Tag name given to the Status property's PropertyPrivateImplementer attribute.
        /// </summary>
        public const string StatusTag = "Status";

        /// <summary>
        /// Initializes a new instance of the StatusEvent class.
        /// </summary>
        public InputStatusEvent()
            : base(
            null,
            null,
            DateTime.UtcNow,
            default(uint),
            null,
            null,
            CauseType.None,
            default(int[]),
            InputEventType.Status,
            false,
            false,
            false,
            null,
            MessageFormat.None,
            default(byte[]))
        {
        }

        /// <summary>
        /// Initializes a new instance of the StatusEvent class.
        /// </summary>
        public InputStatusEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, ushort objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, InputStatus status, MessageFormat format, byte[] payload)
            : base(
            eventAddress, 
            logicalSourceAddress, 
            utcTimestamp, 
            objectId, 
            objectName, 
            objectLocation, 
            cause,
            linkedEvents,
            InputEventType.Status, 
            false,
            false,
            false,
            null,            
            format, 
            payload)
        {
            // Assigned after the base chain has finished, so the underlying event already exists.
            // The ushort objectId was widened to uint on the way.
            Status = status;
        }

        /// <summary>
        /// The InputStatus
        /// </summary>
        [PropertyPrivateImplementer(StatusTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public InputStatus Status
        {
            // Stays null after the parameterless constructor until a caller sets it.
            get;
            set;
        }
    }
}
