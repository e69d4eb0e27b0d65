using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Contracts;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// The third party device isolate event: an InputIsolate event that names the event kind that
    /// was isolated.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ThirdPartyDeviceIsolateEvent : ThirdPartyDeviceEventMessage, IIsolateEventMessage<ThirdPartyDeviceEventType>
    {
        /// <summary>
        /// Serialization name of EventIsolated; do not change it.
        /// </summary>
        public const string EventIsolatedTag = "EventIsolated";

        /// <summary>
        /// Default constructor, used by serializers (XML, Xls, ASN).
        /// </summary>
        public ThirdPartyDeviceIsolateEvent()
            : this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, null, false, ThirdPartyDeviceHardwareType.None, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// The event type is always InputIsolate; eventIsolated is the event kind that was isolated.
        /// </summary>
        public ThirdPartyDeviceIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, ThirdPartyDeviceEventType? eventIsolated, bool restore, ThirdPartyDeviceHardwareType hardwareType, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ThirdPartyDeviceEventType.InputIsolate, restore, hardwareType, format, payload)
        {
            EventIsolated = eventIsolated;
        }

        /// <summary>
        /// Event message constructor.
        /// </summary>
        public ThirdPartyDeviceIsolateEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        /// <summary>
        /// The third party device event that was isolated. Always check EventIsolated.HasValue.
        /// </summary>
        [PropertyPrivateImplementer(EventIsolatedTag)]
        [DescriptionFormatPropertyAttribute(false)]
        public ThirdPartyDeviceEventType? EventIsolated { get; set; }
    }
}
