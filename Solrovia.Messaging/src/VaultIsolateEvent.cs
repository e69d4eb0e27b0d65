/*
 * A vault isolate event. Every field-wise constructor funnels into the full one, which fixes the
 * event type to VaultEventType.Isolate and records the isolated event type in the nullable
 * EventIsolated. The parameterless constructor supplies the current UTC time, object id 0,
 * CauseType.None, restore false and MessageFormat.None, and passes null for everything else. The
 * IEventMessage constructor leaves EventIsolated null.
 */
namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;
    using Solrovia.Messaging.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    ///     Defines the VaultIsolateEvent class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class VaultIsolateEvent : VaultEventMessage, IIsolateEventMessage<VaultEventType>
    {
        /// <summary>
        ///     The name of the EventIsolated value.
        /// </summary>
        public const string EventIsolatedTag = "EventIsolated";

        /// <summary>
        ///     The name of the EventIsolatedIsNull value.
        /// </summary>
        public const string EventIsolatedIsNullTag = "EventIsolatedIsNull";

        /// <summary>
        /// The chain runs through the overload below, so this path also ends with EventIsolated
        /// null.
        /// </summary>
        public VaultIsolateEvent()
            : this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Covers the case where no isolated type is known: it forwards null for eventIsolated and
        /// passes every other argument through unchanged.
        /// </summary>
        public VaultIsolateEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            bool restore,
            MessageFormat format,
            byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, null, restore, format, payload)
        {
        }

        /// <summary>
        /// The caller cannot choose the event type; Isolate is always passed to the base, whatever
        /// the other arguments are.
        /// </summary>
        public VaultIsolateEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            VaultEventType? eventIsolated,
            bool restore,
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
                VaultEventType.Isolate,
                restore,
                format,
                payload)
        {
            // Assigned after the base constructor has run. Only this property is set; no other
            // state is derived from it.
            this.EventIsolated = eventIsolated;
        }

        /// <summary>
        ///     Initialises a new instance of the VaultIsolateEvent class.
        /// </summary>
        /// <param name="eventMessage">
        /// The event message.
        /// </param>
        public VaultIsolateEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        /// <summary>
        ///     Gets or sets the EventIsolated value.
        /// </summary>
        [PropertyPrivateImplementer(EventIsolatedTag)]
        [DescriptionFormatProperty(false)]
        public VaultEventType? EventIsolated { get; set; }
    }
}
