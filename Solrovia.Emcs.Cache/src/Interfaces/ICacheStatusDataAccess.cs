using System;
using System.Data;
using Solrovia.Serialization;

namespace Solrovia.Emcs.Cache.Interfaces
{
    /// <summary>
    /// Stores and restores the cache state together with the id of the last message processed, so
    /// processing can resume after that message.
    /// </summary>
    public interface ICacheStatusDataAccess
    {
        #region Public methods

        /// <summary>
        /// Save the cache state
        /// </summary>
        /// <param name="lastMessageProcessed">last message top processed</param>
        /// <param name="snapShot"></param>
        /// <returns></returns>
        bool SaveCacheState(Int64 lastMessageProcessed, Snapshot snapShot);

        /// <summary>
        /// load cache state and last message processed
        /// </summary>
        /// <param name="lastMessageProcessed"></param>
        /// <returns></returns>
        Snapshot LoadCacheState(out Int64 lastMessageProcessed);

        /// <summary>
        /// list the external connections
        /// </summary>
        /// <returns></returns>
        DataTable GetExternalConnections();

        #endregion
    }
}
