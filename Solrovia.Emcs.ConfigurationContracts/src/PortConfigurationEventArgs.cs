namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;

    /// <summary>
    /// The class provides a mechanism to pass port configuration information along with the event.
    /// </summary>
    public class PortConfigurationEventArgs : EventArgs
    {
        /// <summary>
        /// The _port number.
        /// </summary>
        private readonly int portNumber;

        /// <summary>
        /// Indicate the port info is only loaded at subscription.
        /// </summary>
        private readonly bool isInitialization;

        /// <summary>
        /// Initializes a new instance of the <see cref="PortConfigurationEventArgs"/> class.
        /// </summary>
        /// <param name="portNumber">
        /// The port number.
        /// </param>
        /// <param name="isInitialization">
        /// Indicate the port info is only loaded at subscription.
        /// </param>
        public PortConfigurationEventArgs(int portNumber, bool isInitialization)
        {
            // Both values are fixed at construction and cannot change afterwards.
            this.portNumber = portNumber;
            // True means the receiver should only store the port data, not act on it, for example
            // when it is loaded at subscription.
            this.isInitialization = isInitialization;
        }

        /// <summary>
        /// Gets the port number of the updated port.
        /// </summary>
        public int PortNumber
        {
            get
            {
                return this.portNumber;
            }
        }

        /// <summary>
        /// Gets flag indicating if the data should not be processed, only saved. Used for OAS connections and at subscription.
        /// </summary>
        public bool IsInitialization
        {
            get
            {
                return this.isInitialization;
            }
        }
    }
}
