using Solrovia.Messaging;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// The smallest system-status view; null means the service's state is not known.
    /// </summary>
    public interface ISystemStatusCache
    {
        /// <summary>
        /// Returns true if the address (assumed to be protocol service address) is unreachable due to the any system status issues (i.e. node offline)
        /// </summary>
        /// <param name="protocolServiceAddress"></param>
        /// <returns>null if not available</returns>
        bool? IsProtocolServiceOffline(LogicalAddress protocolServiceAddress);
    }
}
