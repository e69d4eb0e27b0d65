using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{ 
    /// <summary>
    /// Represent a status message
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public sealed class IODeviceStatusEvent :IODeviceEventMessage, IStatusEventMessage<IODeviceStatus>     
    {
        /// <summary>
        /// This tag names the Status property for the private implementer and lookup attributes, so
        /// changing it changes how the property is matched.
        /// </summary>
        public const string StatusTag = "Status";
        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public IODeviceStatusEvent()
            : base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, IODeviceEventType.Status, false, MessageFormat.None, null)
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
        /// <param name="payload">Payload that came from the panel (if applicable)</param> 
        public IODeviceStatusEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, ushort objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, IODeviceStatus status, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, IODeviceEventType.Status, false, format, payload)
        {
            // The event type is fixed to Status and restore to false by the base call, so only the
            // status payload varies between instances.
            Status = status;
        }

        ///<summary>
        /// Gets or sets the Current Status for the event
        ///</summary>
        [PropertyPrivateImplementer(StatusTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public IODeviceStatus Status { get; set; }
    }
}
