using System;
using System.Linq;
using Solrovia.Attributes;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;



namespace Solrovia.Messaging
{
    /// <summary>
    ///<see cref = "IEventMessage" /> that contains a <see cref = "DoorStatus" />.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public sealed class DoorStatusEvent : DoorEventMessage, IStatusEventMessage<DoorStatus>
    {
        /// <summary>
        /// Tag under which Status is registered for private implementation and lookup; it must
        /// match the name that lookups expect.
        /// </summary>
        public const string StatusTag = "Status";
        
        /// <summary>
        /// Default constructor, creates an empty object.
        /// </summary>
        public DoorStatusEvent()
            : base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, DoorEventType.Status, false, null, 0, DoorReaderType.None, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAddress">Address of the MAC process that reported the event</param>
        /// <param name="logicalSourceAddress">Logical (AVS) source address</param>
        ///<param name="utcTimestamp">The time of the event in UTC</param>
        ///<param name="objectId">The object Id of the device that caused this event.</param>
        ///<param name="objectName">The name of the object.</param>
        ///<param name="objectLocation">The location of the object.</param>
        ///<param name="cause">The cause</param>
        ///<param name="linkedEvents">Array of linked events</param>
        ///<param name="status">Current Status for the event</param>
        ///<param name="format">Format of the event, can be Pcom or Solrovia32</param>
        ///<param name="payload">Payload that came from the panel (if applicable)</param>
        public DoorStatusEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, ushort objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, DoorStatus status, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, DoorEventType.Status, false, null, format, payload)
        {
            // Event type is fixed to Status and restore to false; the area is passed as null, so
            // no area is pushed to the base message.
            Status = status;
        }

        ///<summary>
        /// Gets or sets the Current Status for the event
        ///</summary>
        [PropertyPrivateImplementer(StatusTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public DoorStatus Status { get; set; }
    }
}
