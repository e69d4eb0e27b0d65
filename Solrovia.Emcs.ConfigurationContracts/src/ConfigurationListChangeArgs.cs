namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;

    using Solrovia.Messaging;

    /// <summary>
    /// Event argument for the configuration list change event.
    /// </summary>
    public sealed class ConfigurationListChangeArgs : EventArgs
    {
        /// <summary>
        /// Carries the logical address of the controller that the change applies to.
        /// </summary>
        public ConfigurationListChangeArgs(LogicalAddress address)
        {
            this.Address = address;
        }

        /// <summary>
        /// Gets the address.
        /// </summary>
        public LogicalAddress Address { get; private set; }
    }
}
