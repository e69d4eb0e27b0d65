using System.Collections.Generic;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// Keeps the per-site legacy controller status, built from events and snapshots.
    /// </summary>
    internal interface ILegacyStatusCache
    {
        /// <summary>
        /// requests snapshot
        /// </summary>
        /// <returns></returns>
        List<ControllerLegacyStatus> RequestSnapshot();

        /// <summary>
        /// Process a snapshot of statuses from the status cache
        /// </summary>
        /// <param name="objects"></param>
        /// <returns></returns>
        bool ProcessLegacyStatusSnapshot(ICollection<ControllerLegacyStatus> objects);

        /// <summary>
        /// Process an event message - returning a collection of messages that need
        /// to be sent out by the invoking cache
        /// </summary>
        /// <param name="eventMessage"></param>
        /// <returns></returns>
        IEnumerable<IMessage> ProcessEventMessage(EventMessage eventMessage);

        /// <summary>
        /// initialise the legacy status masks for a site - i.e. from configuration
        /// </summary>
        /// <param name="siteNumber"></param>
        void InitializeLegacyStatusMasks(int siteNumber);

        /// <summary>
        /// Return the legacy status for the requested site
        /// </summary>
        /// <param name="siteNumber"></param>
        /// <returns></returns>
        ControllerLegacyStatus GetLegacyStatus(int siteNumber);

        /// <summary>
        /// Try to retrieve the legacy status for a site. Returns
        /// false if not found, else true if found
        /// </summary>
        /// <param name="siteNumber"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        bool TryGetLegacyStatus(int siteNumber, out ControllerLegacyStatus status);
    }
}
