namespace Solrovia.Emcs.ProtocolService.MessageBus
{
    using System.Collections.Generic;
    using Solrovia.Emcs.ProtocolService.Ports;
    using Solrovia.ComponentState;

    /// <summary>
    /// Provides access to the port status.
    /// </summary>
    public interface IProtocolServiceLocalMonitorServer
    {
        /// <summary>
        /// Gets the ports keyed by their Id.
        /// </summary>
        IEnumerable<KeyValuePair<int, IPort>> Ports { get; }

        /// <summary>
        /// Gets the port Id for the ports in the 'Port offline' state.
        /// </summary>
        IEnumerable<int> PortsOffline { get; }

        /// <summary>
        /// Gets information about the connections for this service
        /// </summary>
        /// <value>
        /// The connection details.
        /// </value>
        ConnectionsInfo ConnectionsInfo { get; }
    }
}
