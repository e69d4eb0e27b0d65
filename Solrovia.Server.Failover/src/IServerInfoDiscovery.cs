using System;

namespace Solrovia.Server
{
    /// <summary>
    /// Server info discovery interface that can be implemented to discover server info.
    /// </summary>
    public interface IServerInfoDiscovery
    {
        /// <summary>
        /// Gets the active server instances.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <returns>An array of instances.</returns>
        ServerInstance[] GetActiveServerInstances(Messaging.NodeType serviceType);
    }
}
