namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    ///     Defines the VaultControllerIsolateEvent class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class VaultControllerIsolateEvent : VaultControllerEventMessage, IIsolateEventMessage<VaultControllerEventType>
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
        /// Defaults: timestamp now, object id 0, no isolated type, not a restore, no format or
        /// payload.
        /// </summary>
        public VaultControllerIsolateEvent()
            : this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Passes a null isolated type, which the main constructor treats as Status.
        /// </summary>
        public VaultControllerIsolateEvent(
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
        ///     Initialises a new instance of the VaultControllerIsolateEvent class.
        /// </summary>
        /// <param name="eventAddress">
        /// The event address.
        /// </param>
        /// <param name="logicalSourceAddress">
        /// The logical source address.
        /// </param>
        /// <param name="utcTimestamp">
        /// The utc timestamp.
        /// </param>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="objectName">
        /// The object name.
        /// </param>
        /// <param name="objectLocation">
        /// The object location.
        /// </param>
        /// <param name="cause">
        /// The cause.
        /// </param>
        /// <param name="linkedEvents">
        /// The linked events.
        /// </param>
        /// <param name="eventIsolated">
        /// The isolated event type.
        /// </param>
        /// <param name="restore">
        /// True if the event is a restore.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public VaultControllerIsolateEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            VaultControllerEventType? eventIsolated,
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
                VaultControllerEventType.Isolate,
                restore,
                format,
                payload)
        {
            // Stored before the DeviceIsolateEvent mirror is updated. The mirror reads the
            // parameter, not this property.
            this.EventIsolated = eventIsolated;

            // Only when the wrapped base is a DeviceIsolateEvent; otherwise only EventIsolated is
            // set.
            if (this.EventMessageBase is DeviceIsolateEvent)
            {
                var isolateEvent = this.EventMessageBase as DeviceIsolateEvent;
                // A null isolated type maps to Status and lands in the default branch, giving
                // Unknown.
                switch (eventIsolated.GetValueOrDefault(VaultControllerEventType.Status))
                {
                    case VaultControllerEventType.Tamper:
                        isolateEvent.StateValueChange = EventSourceLatchOrIsolateType.TamperServiceRequired;
                        break;
                    case VaultControllerEventType.Offline:
                        isolateEvent.StateValueChange = EventSourceLatchOrIsolateType.OfflineServiceRequired;
                        break;
                    default:
                        isolateEvent.StateValueChange = EventSourceLatchOrIsolateType.Unknown;
                        break;
                }

                // A restore clears the current state to NoneOrInactive; otherwise the current
                // state equals the change.
                isolateEvent.StateValueCurrent = restore ? EventSourceLatchOrIsolateType.NoneOrInactive : isolateEvent.StateValueChange;
            }
        }

        /// <summary>
        ///     Gets or sets the EventIsolated value.
        /// </summary>
        [PropertyPrivateImplementer(EventIsolatedTag)]
        [DescriptionFormatProperty(false)]
        public VaultControllerEventType? EventIsolated { get; set; }
    }
}
