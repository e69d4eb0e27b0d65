using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Server
{
    /// <summary>
    /// Interface for failover managers. Can be used by containers that require this functionality.
    /// </summary>
    public interface IFailoverManager
    {
        /// <summary>
        /// Gets the cluster role.
        /// </summary>
        FailoverClusterRank ClusterRole { get; }

        /// <summary>
        /// Gets the description of the server or the instance. This can be used to display a description in a list box instead of the host name and port.
        /// </summary>
        /// <value>The server description.</value>
        String InstanceDescription { get; set; }

        /// <summary>
        /// Gets the local server status.
        /// </summary>
        /// <value>The local server status.</value>
        Int32 LocalServerStatus { get; }

        /// <summary>
        /// Gets or sets the priority of the server in a cluster. 
        /// </summary>
        /// <value>The priority.</value>
        Int32 Priority { get; set; }

        /// <summary>
        /// Gets the service host.
        /// </summary>
        /// <value>The service host.</value>
        String ServiceHost { get; }

        /// <summary>
        /// Gets the service port.
        /// </summary>
        /// <value>The service port.</value>
        Int32 ServicePort { get; }

        /// <summary>
        /// Gets the configuration reader.
        /// </summary>
        /// <value>The configuration reader.</value>
        IFailoverConfigurationReader ConfigurationReader { get; }

        /// <summary>
        /// Gets the active server instances.
        /// </summary>
        /// <returns></returns>
        ServerInstance[] GetActiveServerInstances(Messaging.NodeType serviceType);

        /// <summary>
        /// Gets the next unique id for the cluster.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        Int64 GetNextUniqueIdForCluster();

        /// <summary>
        /// Sets the local server status.
        /// </summary>
        /// <param name="newServerStatus">The new server status.</param>
        void SetLocalServerStatus(Int32 newServerStatus);

        /// <summary>
        /// Starts the heartbeat.
        /// </summary>
        void StartHeartbeat(string serviceName);

        /// <summary>
        /// Stops the heartbeat.
        /// </summary>
        void StopHeartbeat();

        /// <summary>
        /// Occurs on each heartbeat.
        /// </summary>
        event EventHandler OnHeartbeat;
        /// <summary>
        /// Occurs when [server elected].
        /// </summary>
        event EventHandler<ServerElectedEventArgs> ServerElected;
        /// <summary>
        /// Occurs when the server has been made standby.
        /// </summary>
        event EventHandler ServerStandby;

    }
}
