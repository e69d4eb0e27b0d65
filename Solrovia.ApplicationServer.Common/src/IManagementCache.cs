using System;
using System.Collections.Generic;
using Solrovia.Management;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Interface for cache that has latest overview info about connected clients and services
    /// </summary>
    public interface IManagementCache
    {
        // Gets the number of active client sessions
        int CountClientSessions();

        // Gets the latest downloaded data from the application server and messagebus
        IDictionary<string, ServiceStatus> GetCachedServiceStatus();

        // Get a list of all the connected clients and its information
        IList<ClientStatus> GetCachedClientStatus();

        // Triggered when the cached data has been refreshed
        event EventHandler StatusChanged;

        // First time polling completed
        event EventHandler FirstTimePollingCompleted;
    }
}
