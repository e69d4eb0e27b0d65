using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Cache.Interfaces
{
    /// <summary>
    /// Lets callers decide whether to process messages, based on whether this cache is primary and
    /// on component status.
    /// </summary>
    public interface ICacheFlowControlHelper
    {
        /// <summary>
        /// Cache primary flag
        /// </summary>
        bool IsPrimary { get; set; }

        /// <summary>
        /// Returns true if the address is unreachable due to the any system status issues (i.e. node offline)
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        bool IsOffline(LogicalAddress address);

        /// <summary>
        /// returns true if system is active - if address is null, a non-system orientated event (i.e. IP SystemMessage) is assumed.
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        bool IsActive(LogicalAddress address);

        /// <summary>
        /// System event raised
        /// </summary>
        event EventHandler<SystemComponentOfflineEventArgs> SystemComponentOffline;
    }
}
