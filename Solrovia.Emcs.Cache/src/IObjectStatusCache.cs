using System.Collections.Generic;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// Read-only status lookups by address, or by node and object type.
    /// </summary>
    public interface IObjectStatusCache
    {
        /// <summary>
        /// Get an objects status
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        ShortStatus GetStatus(LogicalAddress address);

        /// <summary>
        /// Return a list of device addresses and their current statuses for the given node
        /// and object type
        /// </summary>
        /// <param name="nodeId"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        Dictionary<int, ShortStatus> GetDeviceStatusList(int nodeId, OpenAlveVikType objectType);
    }
}
