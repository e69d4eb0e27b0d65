using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Area isolate event message class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class AreaIsolateEvent : AreaEventMessage, IIsolateEventMessage<AreaEventType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AreaIsolateEvent"/> class.
        /// </summary>
        public AreaIsolateEvent()
            : this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaIsolateEvent"/> class.
        /// </summary>
        /// <param name="eventAddress">Logical Address of the event.</param>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="utcTimestamp">Message timestamp</param>
        /// <param name="objectId">An object id.</param>
        /// <param name="objectName">An object name.</param>
        /// <param name="objectLocation">An object location</param>
        /// <param name="cause">The cause.</param>
        /// <param name="linkedEvents">The linked events.</param>
        /// <param name="restore">if set to <c>true</c> [restore].</param>
        /// <param name="format">The message format.</param>
        /// <param name="payload">The message payload.</param>
        public AreaIsolateEvent(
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
        /// Initializes a new instance of the <see cref="AreaIsolateEvent"/> class.
        /// </summary>
        /// <param name="eventAddress">Logical Address of the event.</param>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="utcTimestamp">Message timestamp</param>
        /// <param name="objectId">An object id.</param>
        /// <param name="objectName">An object name.</param>
        /// <param name="objectLocation">An object location</param>
        /// <param name="cause">The cause.</param>
        /// <param name="linkedEvents">The linked events.</param>
        /// <param name="eventIsolated">Eventisolated.</param>
        /// <param name="restore">if set to <c>true</c> [restore].</param>
        /// <param name="format">The message format.</param>
        /// <param name="payload">The message payload.</param>
        public AreaIsolateEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            AreaEventType? eventIsolated,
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
                AreaEventType.Isolate,
                restore,
                format,
                payload)
        {
            // A null value is allowed and is what the shorter constructors pass when no isolated
            // event is known.
            EventIsolated = eventIsolated;
        }

        /// <summary>
        /// Gets or sets the isolated event.
        /// </summary>
        /// <value>The set event.</value>
        [DescriptionFormatProperty(false)]
        public AreaEventType? EventIsolated
        {
            get;
            set;
        }
    }
}
