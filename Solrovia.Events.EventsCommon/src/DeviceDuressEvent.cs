/*
 * Duress raised by a device, carrying the credential bytes, their bit length and an area, reported
 * at Alarm level.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class DeviceDuressEvent : DeviceEvent , ICredentialEvent , IEventContainsArea
    {
        /// <summary>
        /// Same name as DuressEvent, so the name alone does not tell the two apart.
        /// </summary>
        public override string EventName => "Duress";

        [DefaultValue(null)]
        public byte[] CredentialData { get; set; }

        public int CardBitLength { get; set; }

        [DefaultValue(0)]
        public int AreaId { get; set; }

        public override EventLevel Level => EventLevel.Alarm;
    }
}
