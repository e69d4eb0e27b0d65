using System;
using Solrovia.Attributes;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Third party device area event base class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ThirdPartyDeviceAreaEvent : Messaging.ThirdPartyDeviceEventMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThirdPartyDeviceAreaEvent"/> class.
        /// </summary>
        public ThirdPartyDeviceAreaEvent()
            : this(
            null,
            null,
            DateTime.UtcNow,
            0,
            null,
            null,
            CauseType.None,
            null,
            ThirdPartyDeviceEventType.SubModeCourier,
            0,
            false,
            MessageFormat.None,
            null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThirdPartyDeviceAreaEvent"/> class.
        /// </summary>
        /// <param name="eventAddress">Event address.</param>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="utcTimestamp">UTC timestamp.</param>
        /// <param name="objectId">Object Id.</param>
        /// <param name="objectName">Object name.</param>
        /// <param name="objectLocation">Object location.</param>
        /// <param name="cause">Cause.</param>
        /// <param name="linkedEvents">Linked events.</param>
        /// <param name="eventType">Event type.</param>
        /// <param name="userId">User Id.</param>
        /// <param name="restore">Restore flag.</param>
        /// <param name="format">Format.</param>
        /// <param name="payload">Payload.</param>
        public ThirdPartyDeviceAreaEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ThirdPartyDeviceEventType eventType,
            int userId,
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
                eventType,
                restore,
                ThirdPartyDeviceHardwareType.Area,
                format,
                payload)
        {
            // UserId is inherited; the hardware type is always Area for this class.
            UserId = userId;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ThirdPartyDeviceAreaEvent"/> class.
        /// </summary>
        /// <param name="eventMessage">Event message.</param>
        public ThirdPartyDeviceAreaEvent(IEventMessage eventMessage) : base(eventMessage)
        {            
        }
    }
}
