/*
 * Contract for the collection of directly connected controllers, reloadable from the database,
 * with a per-site direct-connection check.
 */
using System.Collections.Generic;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Cache
{
    internal interface IDirectConnectionDeviceList
    {
        ICollection<LogicalAddress> DirectlyConnectedControllers { get; }
        void ReloadFromDatabase();
        bool IsSiteConnectedDirectly(long siteNumber);
    }
}
