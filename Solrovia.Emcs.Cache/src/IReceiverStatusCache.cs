using System.Collections.Generic;
using Solrovia.Messaging;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.MessageBus;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// Tracks communication hardware such as base stations and digital receivers, and gives
    /// hardware routes to sites.
    /// </summary>
    internal interface IReceiverStatusCache
    {
        /// <summary>
        /// Communication Hardware list by station
        /// </summary>
        IDictionary<string, CommunicationHardware> CommunicationHardwareStations { get; set; }

        /// <summary>
        /// Reload details from database
        /// </summary>
        /// <param name="solroviaTopographyChangedEventMessage"></param>

        void ReloadDetails(SolroviaTopographyChangedSystemMessage solroviaTopographyChangedEventMessage);

        /// <summary>
        /// clears the cached receivers
        /// </summary>
        void Clear();

        /// <summary>
        /// search for a BaseStation or DigitalReceiver in the range START_ADDRESS and END_ADDRESS
        /// </summary>
        /// <param name="firstSiteId"></param>
        /// <param name="lastSiteId"></param>
        /// <returns></returns>
        LogicalAddress LocateHardwareAddress(int firstSiteId, int lastSiteId);

        /// <summary>
        /// return the known communication hardware routing info for the specified site
        /// </summary>
        /// <param name="siteNumber"></param>
        /// <returns>the known routing info, null if not found</returns>
        RoutingInfo GetHardwareRouteToSite(int siteNumber);

        /// <summary>
        /// Return the Hardware Route 
        /// </summary>
        /// <param name="type"></param>
        /// <param name="systemId"></param>
        /// <param name="logicalId"></param>
        /// <returns></returns>
        RoutingAddress GetHardwareRoute(NodeType type, ushort systemId, int logicalId);

        /// <summary>
        /// Return a known reporting address mapping to the optime port
        /// </summary>
        /// <param name="portGroupCompoundId"></param>
        /// <returns></returns>
        LogicalAddress FindBestCommandTargetInGroup(CompoundId portGroupCompoundId);

        /// <summary>
        /// Process a communication hardware event
        /// </summary>
        void ProcessCommunicationHardwareEvent(EventMessage eventMessage);

        /// <summary>
        /// Process a communication hardware status response
        /// </summary>
        /// <param name="hardwareStatusResponse"></param>
        void ProcessCommunicationHardwareStatusResponse(BaseStationHardwareStatusResponse hardwareStatusResponse);
    }
}
