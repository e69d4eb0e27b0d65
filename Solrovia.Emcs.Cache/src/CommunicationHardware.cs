using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// A base station or digital receiver the cache routes commands through: its address, its
    /// protocol-service port and port group, the site ranges it serves, and its standby, offline
    /// and active-publisher state.
    /// </summary>
    [Serializable]
    public class CommunicationHardware
    {
        private List<BaseStationSiteRange> siteRanges = new List<BaseStationSiteRange>();

        public NodeType CommunicationHardwareType { get; set; }

        public ushort SystemId { get; set; }

        public int LogicalId { get; set; }

        public int DBKey { get; set; }

        public int PortId { get; set; }

        public int PortLogicalId { get; set; }

        public uint PortGroupId { get; set; }

        public CompoundId PortGroupCompoundId { get; set; }

        public uint ProtocolServiceId { get; set; }

        public uint ProtocolServiceLogicalId { get; set; }

        public bool IsStandby { get; set; }

        public bool IsOffline { get; set; }

        public bool IsActivePublisher { get; set; }

        public IList<BaseStationSiteRange> SiteRanges
        {
            get { return siteRanges; }
        }

        /// <summary>
        /// A copy whose site-range list is its own, so a caller can read it outside the cache lock.
        /// </summary>
        public CommunicationHardware Clone()
        {
            var copy = (CommunicationHardware)MemberwiseClone();
            copy.siteRanges = siteRanges.ToList();
            return copy;
        }
    }
}
