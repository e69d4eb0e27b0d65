using System.Collections.Generic;
using Solrovia.Messaging;
using Solrovia.Emcs.MessageBus;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// Per-site object status cache; it raises StatusCacheUpdatedEvent when an object's status
    /// changes.
    /// </summary>
    internal interface ISiteStatusCache : IObjectStatusCache
    {
        /// <summary>
        /// Status Cache Updated Event
        /// </summary>
        event StatusCacheUpdatedEventHandler StatusCacheUpdatedEvent;

        /// <summary>
        /// Process an event message
        /// </summary>
        /// <param name="message"></param>
        void ProcessEventMessage(EventMessage message);

        /// <summary>
        /// GetStatus for a device in the cache
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        ShortStatus GetDeviceStatus(LogicalAddress address);

        /// <summary>
        /// Return a list of device addresses and their current statuses for
        /// the given site (excludes folders) 
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        Dictionary<LogicalAddress, ShortStatus> GetSiteStatusList(int nodeId);

        /// <summary>
        /// Get all the sites currently loaded in the cache and the
        /// summary of the site
        /// </summary>
        /// <returns></returns>
        Dictionary<int, AlveVikState> GetAllSitesSummary();

        /// <summary>
        /// Process a snapshot of statuses from the status cache
        /// </summary>
        /// <param name="objects"></param>
        /// <returns></returns>
        bool ProcessSnapshot(ICollection<ShortStatus> objects);

        /// <summary>
        /// Produce a snapshot (of short statuses) of the cache state (all sites)
        /// </summary>
        /// <returns></returns>
        ICollection<ShortStatus> RequestSnapshot();

        /// <summary>
        /// clear the cache
        /// </summary>
        void Clear();

        /// <summary>
        /// loads all objects extant in cache
        /// </summary>
        /// <returns></returns>
        ICollection<LogicalAddress> LoadAllObjects(out int objectCount);

        /// <summary>
        /// loads all objects extant in cache
        /// </summary>
        /// <returns></returns>
        ICollection<LogicalAddress> LoadSiteObjects(int siteNo, out int objectCount);

        /// <summary>
        /// delete an object from cache if present
        /// </summary>
        /// <param name="objectType">ObjectType to remove</param>
        /// <param name="objectId">Id of ObjectType to remove</param>
        /// <param name="siteNumber">siteNumber</param> 
        /// <returns>true - object existed, false - object did not exist in cache</returns>
        bool DeleteAlveVik(OpenAlveVikType objectType, long objectId, int siteNumber);

        /// <summary>
        /// insert provided object if not exists
        /// </summary>
        /// <param name="objectType">ObjectType</param>
        /// <param name="objectId">Id of ObjectType in config database</param>
        /// <param name="siteNumber">site number</param>
        /// <param name="logicalId">Id of object in site</param>
        /// <param name="inserted">returned bool value if item inserted</param>
        /// <returns>logical address</returns>
        LogicalAddress UpdateInsertAlveVik(OpenAlveVikType objectType, long objectId, int siteNumber, long logicalId, out bool inserted);

        /// <summary>
        /// Update the state of an object
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="logicalId"></param>
        /// <param name="alveVikType"></param>
        /// <param name="firstTimePublished"></param>
        /// <param name="restore"></param>
        /// <param name="stateBit"></param>
        /// <param name="devicePort"></param>
        /// <param name="fullState"></param>
        /// <param name="protocolServiceId"></param>
        /// <param name="portGroupId"></param>
        /// <returns></returns>
        ShortStatus UpdateObjectState(int siteId, int logicalId, OpenAlveVikType alveVikType,
                                  System.DateTime firstTimePublished,
                                  bool restore, ulong stateBit, int devicePort, bool fullState, uint protocolServiceId, CompoundId portGroupId);

        /// <summary>
        /// Reset a cached object's status to not set
        /// </summary>
        /// <param name="siteNumber"></param>
        /// <param name="logicalId"></param>
        /// <param name="alveVikType"></param>
        /// <param name="stateBit"></param>
        void ClearStatusBit(int siteNumber, int logicalId, OpenAlveVikType alveVikType, ulong stateBit); 

        /// <summary>
        /// Register for a notification if an object's status is altered
        /// </summary>
        /// <param name="alveVikType"></param>
        /// <param name="statusBit"></param>
        /// <param name="eventHandler"></param>
        void RegisterForNotification(OpenAlveVikType alveVikType, ulong statusBit, StatusCacheUpdatedEventHandler eventHandler);
    }
}
