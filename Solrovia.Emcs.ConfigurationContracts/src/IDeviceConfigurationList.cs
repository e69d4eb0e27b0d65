namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;

    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Contains the list of devices configured in EMCS, their serial numbers, sites, expected controller types and multi drop addresses.
    /// </summary>
    public interface IDeviceConfigurationList : IConfigurationData, IDisposable
    {
        /// <summary>
        /// Returns a value indicating whether the device is in the list .
        /// </summary>
        /// <param name="deviceAddress">
        /// </param>
        /// <param name="serialNumber">
        /// The actual serial number of the device.
        /// </param>
        /// <returns>
        /// Returns a value indicating whether the device is in the list .
        /// </returns>
        bool IsDeviceKnown(LogicalAddress deviceAddress, string serialNumber);

        /// <summary>
        /// Gets the device type from the address.
        /// </summary>
        /// <param name="deviceAddress">
        /// </param>
        /// <returns>
        /// The Solrovia.Messaging.Enums.ControllerType.
        /// </returns>
        ControllerType GetControllerType(LogicalAddress deviceAddress);

        /// <summary>
        /// Gets a value indicating whether allow all and unknown devices.
        /// </summary>
        bool AllowUnknownDeviceConnection { get; }

        /// <summary>
        /// Event raised when a controller is deleted out of the configuration.
        /// </summary>
        event EventHandler<ConfigurationListChangeArgs> OnDelete;
    }
}
