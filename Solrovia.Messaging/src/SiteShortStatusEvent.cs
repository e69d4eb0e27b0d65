using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// A site's short status (the state masks of its objects) read from the controller's status
    /// file, as <see cref="SiteDeviceTreeStatusEvent"/> carries the device tree.
    /// </summary>
    [Serializable, SimulateMessage, FormatMessageDescription]
    public sealed class SiteShortStatusEvent : SiteEventMessage
    {
        public const string StatusTag = "Status";
        private SiteShortStatus status;

        public SiteShortStatusEvent()
            : base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, SiteEventType.ShortStatus, false, MessageFormat.None, null)
        {
            this.DoNotLog = false;
        }

        public SiteShortStatusEvent(LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId,
            string objectName, string objectLocation, CauseType cause, int[] linkedEvents,
            SiteShortStatus status, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents,
            SiteEventType.ShortStatus, false, format, payload)
        {
            this.status = status;
            this.DoNotLog = false;
        }

        [PropertyPrivateImplementer(StatusTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public SiteShortStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
    }
}
