using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// Interface to implement the retrieval of routing information
    /// </summary>
    public interface IRoutingInfoProcessor
    {
        /// <summary>
        /// Gets the next route.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="commandType">Type of the command.</param>
        /// <param name="destinationAddress">The destination address.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        RoutingInfo GetNextRoute(LogicalAddress destination, Type commandType, string destinationAddress, RoutingState state);
    }
}
