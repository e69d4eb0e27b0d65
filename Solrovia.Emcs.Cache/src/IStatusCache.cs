using System;
using System.Collections.Generic;

using Solrovia.Core;
using Solrovia.Messaging;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.Configuration;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// The status cache seen by the rest of the server: routing lookups plus the system-status
    /// lookup inherited from ISystemStatusCache.
    /// </summary>
    public interface IStatusCache : ISystemStatusCache
    {
        /// <summary>
        /// return the known communication hardware routing info for the specified site
        /// </summary>
        /// <param name="siteNumber"></param>
        /// <returns></returns>
        RoutingInfo GetKnownSiteRoute(Int32 siteNumber);

        /// <summary>
        /// Return the Hardware Route 
        /// </summary>
        /// <param name="nodeType"></param>
        /// <param name="systemId"></param>
        /// <param name="logicalId"></param>
        /// <returns></returns>
        RoutingAddress GetKnownHardwareRoute(NodeType nodeType, UInt16 systemId, Int32 logicalId);

        /// <summary>
        /// return a know port command target address for the specified PortGroup
        /// </summary>
        /// <param name="portGroupCompoundId"></param>
        /// <returns></returns>
        LogicalAddress FindBestCommandTargetInGroup(CompoundId portGroupCompoundId);

        /// <summary>
        /// return if site is connected directly or not
        /// </summary>
        /// <param name="siteNumber"></param>
        /// <returns></returns>
        bool GetConnectedDirectly(Int64 siteNumber);

        /// <summary>
        /// All detected communication hardware stations
        /// </summary>
        IDictionary<string, CommunicationHardware> CommunicationHardwareStations { get; }

        /// <summary>
        /// Direct connect controller list
        /// </summary>
        ICollection<LogicalAddress> DirectlyConnectedControllers { get; }
    }
}
