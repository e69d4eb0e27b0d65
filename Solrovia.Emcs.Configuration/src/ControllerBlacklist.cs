namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Collections.Generic;

    using Solrovia.Messaging;

    /// <summary>One blacklisted controller: its site (physical id), serial number or IP address; a null field matches nothing.</summary>
    [Serializable]
    public class BlacklistEntry
    {
        public int? SiteId { get; set; }

        public string SerialNumber { get; set; }

        public string IPAddress { get; set; }
    }

    /// <summary>
    /// The controllers that may not connect. A device is blacklisted when an entry names its site
    /// (the node id of a site address), its serial number or its address.
    /// </summary>
    [Serializable]
    public class ControllerBlacklist
    {
        private readonly List<BlacklistEntry> blacklist = new List<BlacklistEntry>();

        public IList<BlacklistEntry> Blacklist
        {
            get { return this.blacklist; }
        }

        public bool IsDeviceBlacklisted(LogicalAddress deviceAddress, string serialNumber, string address)
        {
            foreach (var entry in this.blacklist)
            {
                if (entry.SiteId.HasValue && deviceAddress != null && deviceAddress.NodeType == NodeType.Site && deviceAddress.NodeId == entry.SiteId.Value)
                    return true;
                if (!string.IsNullOrEmpty(entry.SerialNumber) && string.Equals(entry.SerialNumber, serialNumber, StringComparison.OrdinalIgnoreCase))
                    return true;
                if (!string.IsNullOrEmpty(entry.IPAddress) && string.Equals(entry.IPAddress, address, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
