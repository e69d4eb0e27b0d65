namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Collections.Generic;

    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>A device configured in EMCS: its site number, serial number and controller type.</summary>
    [Serializable]
    public class KnownDeviceEntry
    {
        public long SiteNumber { get; set; }

        public string SerialNumber { get; set; }

        public ControllerType ControllerType { get; set; }
    }

    /// <summary>The devices configured in EMCS, by site number.</summary>
    [Serializable]
    public class DeviceConfigurationList
    {
        private readonly Dictionary<long, KnownDeviceEntry> devices = new Dictionary<long, KnownDeviceEntry>();

        public IDictionary<long, KnownDeviceEntry> Devices
        {
            get { return this.devices; }
        }

        /// <summary>
        /// A device is known when its site is configured and, where both the configuration and the
        /// device give a serial number, the two match.
        /// </summary>
        public bool IsDeviceKnown(LogicalAddress deviceAddress, string serialNumber)
        {
            KnownDeviceEntry entry;
            if (deviceAddress == null || !this.devices.TryGetValue(deviceAddress.NodeId, out entry))
                return false;
            return string.IsNullOrEmpty(entry.SerialNumber) || string.IsNullOrEmpty(serialNumber)
                || string.Equals(entry.SerialNumber.Trim(), serialNumber.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public ControllerType GetControllerType(LogicalAddress deviceAddress)
        {
            KnownDeviceEntry entry;
            if (deviceAddress != null && this.devices.TryGetValue(deviceAddress.NodeId, out entry))
                return entry.ControllerType;
            return ControllerType.Unknown;
        }
    }
}
