/*
 * Site event of type DeviceTreeStatus that carries a SiteDeviceTreeStatus snapshot. Both
 * constructors fix restore to false and set DoNotLog to false. The snapshot is stored by reference
 * and exposed through Status.
 */
using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable, SimulateMessage, FormatMessageDescription]
    public sealed class SiteDeviceTreeStatusEvent : SiteEventMessage
    {
        public const string StatusTag = "Status";
        private SiteDeviceTreeStatus status;


        /// <summary>
        /// Both constructors use SiteEventType.DeviceTreeStatus, so default-built messages
        /// carry the same event type.
        /// </summary>
        public SiteDeviceTreeStatusEvent()
            : base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, SiteEventType.DeviceTreeStatus, false, MessageFormat.None, null)
        {
            // Clears the inherited DoNotLog flag so these events are logged. The other constructor
            // does the same.
            this.DoNotLog = false;
        }

        public SiteDeviceTreeStatusEvent(LogicalAddress eventAddress, 
            LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, 
            string objectName, string objectLocation, CauseType cause, int[] linkedEvents, 
            SiteDeviceTreeStatus status, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, 
            SiteEventType.DeviceTreeStatus, false, format, payload)
        {
            // Stored as given. Null is accepted and the instance is not copied.
            this.status = status;
            this.DoNotLog = false;

        }


        [PropertyPrivateImplementer("status"), RequiredForLookup, DescriptionFormatProperty(false)]
        public SiteDeviceTreeStatus Status
        {
            get
            {
                return this.status;
            }

            set
            {
                this.status = value;
            }
        }
    }
}
