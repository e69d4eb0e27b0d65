/*
 * Contract for tracking per-address connection status: add, update with port, protocol service and
 * port group, remove or clear entries, look up a status or a known site route, and apply
 * controller connection events.
 */
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Cache
{
    public interface IConnectionCache
    {
        bool ProcessControllerEvent(ControllerConnectedEvent connectedEvent);
        ConnectionStatus GetConnectionStatus(LogicalAddress address);
        RoutingInfo GetKnownSiteRoute(int siteNumber);
        ConnectionStatus AddConnectionState(LogicalAddress address);
        ConnectionStatus UpdateConnectionState(LogicalAddress address, int devicePort, uint protocolServiceId,
            CompoundId portGroupId);
        void RemoveConnectionState(LogicalAddress address);
        void Clear();
    }
}
