using System;
using Solrovia.Attributes;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Site device information event message.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public sealed class SiteDeviceInformationEvent : SiteEventMessage
    {
        /// <summary>
        /// Device Information tag.
        /// </summary>
        public const string DeviceInformationTag = "DeviceInformation";

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteDeviceInformationEvent"/> class.
        /// </summary>
        public SiteDeviceInformationEvent()
            : base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, SiteEventType.DeviceInformation, false, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteDeviceInformationEvent"/> class.
        /// </summary>
        /// <param name="eventAddress">Event address.</param>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="utcTimestamp">UTC timestamp.</param>
        /// <param name="objectId">Object ID.</param>
        /// <param name="objectName">Object name.</param>
        /// <param name="objectLocation">Object location.</param>
        /// <param name="cause">Cause.</param>
        /// <param name="linkedEvents">Linked events.</param>
        /// <param name="deviceInformation">Device Information.</param>
        /// <param name="format">Format.</param>
        /// <param name="payload">Payload.</param>
        public SiteDeviceInformationEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            DeviceInformation[] deviceInformation,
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
                SiteEventType.DeviceInformation,
                false,
                format,
                payload)
        {
            // The array is stored by reference; a null array is kept as null.
            DeviceInformationList = deviceInformation;
            // Set after the base constructor so these events are logged regardless of the base
            // default.
            DoNotLog = false;
        }

        /// <summary>
        /// Device information.
        /// </summary>
        /// <value>Device information.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public DeviceInformation[] DeviceInformationList
        {
            get;
            set;
        }
    }
}
