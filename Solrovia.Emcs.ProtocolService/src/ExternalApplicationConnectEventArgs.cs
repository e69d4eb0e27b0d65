using System;
using Solrovia.Messaging;
using Solrovia.Emcs.MessageBus;


namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    /// Defines the event arguments for an external application connect event.
    /// </summary>
    public class ExternalApplicationConnectEventArgs : EventArgs
    {
        private readonly LogicalAddress applicationAddress;
        private readonly int portId;

        /// <summary>
        /// Creates a new ExternalApplicationConnectEventArgs.
        /// </summary>
        /// <param name="applicationAddress">The ID of the external application that has connected.</param>
        public ExternalApplicationConnectEventArgs(LogicalAddress applicationAddress)
            : this(applicationAddress, -1)
        {
        }

        /// <summary>
        /// Creates a new ExternalApplicationConnectEventArgs.
        /// </summary>
        /// <param name="applicationAddress">The ID of the external application that has connected.</param>
        public ExternalApplicationConnectEventArgs(LogicalAddress applicationAddress, int portId)
        {
            this.applicationAddress = applicationAddress;
            this.portId = portId;
        }

        /// <summary>
        /// Gets the ID of the external application that has connected.
        /// </summary>
        public LogicalAddress ApplicationAddress
        {
            get { return this.applicationAddress; }
        }

        /// <summary>
        /// -1 when created with only an application address, otherwise the value given.
        /// </summary>
        public int PortId
        {
            get { return this.portId; }
        }
    }
}
