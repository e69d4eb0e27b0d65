namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Collections.Generic;

    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Holds the current list of configured devices; a device that is dropped from the list is
    /// reported through <see cref="OnDelete"/>.
    /// </summary>
    public class DeviceConfigurationListMonitor : ConfigurationMonitor<DeviceConfigurationList>, IDeviceConfigurationList
    {
        public DeviceConfigurationListMonitor()
            : base(EmcsConfigurationChangeTypes.KnownDevices)
        {
        }

        public bool AllowUnknownDeviceConnection { get; set; }

        public event EventHandler<ConfigurationListChangeArgs> OnDelete;

        /// <summary>
        /// Whether the device is in the list; what happens to an unknown one (reported, refused) is
        /// its caller's choice, by <see cref="AllowUnknownDeviceConnection"/>.
        /// </summary>
        public bool IsDeviceKnown(LogicalAddress deviceAddress, string serialNumber)
        {
            this.CurrentDataLock.EnterReadLock();
            try
            {
                return this.CurrentConfigurationData != null && this.CurrentConfigurationData.IsDeviceKnown(deviceAddress, serialNumber);
            }
            finally
            {
                this.CurrentDataLock.ExitReadLock();
            }
        }

        public ControllerType GetControllerType(LogicalAddress deviceAddress)
        {
            this.CurrentDataLock.EnterReadLock();
            try
            {
                return this.CurrentConfigurationData == null ? ControllerType.Unknown : this.CurrentConfigurationData.GetControllerType(deviceAddress);
            }
            finally
            {
                this.CurrentDataLock.ExitReadLock();
            }
        }

        /// <summary>Makes the pending list current and reports the sites it no longer holds.</summary>
        public override void ApplyPendingConfiguration()
        {
            var removed = new List<long>();
            this.CurrentDataLock.EnterReadLock();
            try
            {
                if (this.CurrentConfigurationData != null)
                    removed.AddRange(this.CurrentConfigurationData.Devices.Keys);
            }
            finally
            {
                this.CurrentDataLock.ExitReadLock();
            }

            this.PendingDataLock.EnterReadLock();
            try
            {
                if (this.PendingConfigurationData == null)
                    return;
                removed.RemoveAll(site => this.PendingConfigurationData.Devices.ContainsKey(site));
            }
            finally
            {
                this.PendingDataLock.ExitReadLock();
            }

            base.ApplyPendingConfiguration();

            var handler = this.OnDelete;
            if (handler != null)
            {
                foreach (long site in removed)
                    handler(this, new ConfigurationListChangeArgs(new LogicalAddress(0, NodeType.Controller, (uint)site, OpenAlveVikType.BaseStation, 1)));
            }
        }
    }
}
