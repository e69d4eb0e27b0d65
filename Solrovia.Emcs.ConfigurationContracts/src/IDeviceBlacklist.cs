namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;

    using Solrovia.Messaging;

    /// <summary>
    /// The epcp black list interface.
    /// </summary>
    public interface IDeviceBlacklist : IConfigurationData, IDisposable
    {
        /// <summary>
        /// Check to see If a deviceAddress is inside the black list.
        /// Blacklisted controllers are determined by:
        /// 1) Serial number: Serial number matches, or
        /// 2) Address: All serial numbers on this address are blocked.
        /// </summary>
        /// <param name="deviceAddress">
        /// </param>
        /// <param name="serialNumber">
        /// The serial Number for the blacklist item.
        /// </param>
        /// <param name="address">
        /// The address for the blacklist item.
        /// </param>
        /// <returns>
        /// If a deviceAddress is inside the black list.
        /// </returns>
        bool IsDeviceBlacklisted(LogicalAddress deviceAddress, string serialNumber, string address);
    }
}
