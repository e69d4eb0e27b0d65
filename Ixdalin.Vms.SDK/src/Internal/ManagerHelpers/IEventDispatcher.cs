using System.Collections.Generic;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagerHelpers
{
    /// <summary>
    /// Keeps the event registrations of one connection and hands the server's events to the
    /// registered receivers.
    /// </summary>
    internal interface IEventDispatcher
    {
        /// <summary>
        /// Null or empty filters mean all event types or all devices.
        /// </summary>
        bool RegisterForEvents(EventReceiver eventReceiver, string[] eventTypes, BigId[] deviceIds);

        bool UnregisterFromEvents(EventReceiver eventReceiver);

        void UnregisterAllReceivers();

        /// <summary>
        /// Hands events read outside the polling (e.g. initial states) to the matching receivers.
        /// </summary>
        void DispatchEvents(IEnumerable<DeviceEvent> events);
    }
}
