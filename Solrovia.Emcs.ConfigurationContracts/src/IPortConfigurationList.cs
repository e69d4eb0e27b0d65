namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Contains the list of ports configured in EMCS and their assicoiated configuration hash table.
    /// </summary>
    public interface IPortConfigurationList : IConfigurationData, IDisposable
    {
        /// <summary>
        /// Gets the configuration of the port that occurs first in the database table. Used for multidrop.
        /// </summary>
        /// <param name="portId">
        /// </param>
        /// <returns>
        /// </returns>
        ConfigurationDictionary GetPortConfiguration(int portId);

        /// <summary>
        /// Gets the configuration of a remote port that occurs first in the database table. Used for multidrop.
        /// </summary>
        /// <param name="serverId">
        /// </param>
        /// <param name="portId">
        /// </param>
        /// <returns>
        /// </returns>
        ConfigurationDictionary GetRemotePortConfiguration(long serverId, int portId);

        /// <summary>
        /// Gets the number ports configured in EMCS.
        /// </summary>
        int NumberOfPorts { get; }

        /// <summary>
        /// Event raised when the configuration of an existing port is changed.
        /// Also raised at startup when a port is subscribed to, use the isInitializionMessage flag to determine if the message should be ignored.
        /// </summary>
        event EventHandler<PortConfigurationEventArgs> OnPortDataUpdated;

        /// <summary>
        /// Event raised when the port has changed
        /// </summary>
        event EventHandler OnSubscriptionCheckRequired;

        /// <summary>
        /// Gets the port number list of all ports.
        /// </summary>
        ICollection<int> PortIdList { get; }

        /// <summary>
        /// Gets port numbers grouped by server ids.
        /// </summary>
        /// <value>
        /// A dictionary of server id numbers mapped to port numbers.
        /// </value>
        IDictionary<long, IList<int>> RemotePortIdList { get; }
    }
}
