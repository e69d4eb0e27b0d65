/*
 * Implements the event manager interface for the operator client with no behavior: every
 * registration and unregistration call returns false without storing the receiver, and each query
 * returns a new empty array, so no events reach receivers through this manager.
 */
using System.Collections.Generic;
using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersOpClient
{
    // internal implementation of the interface
    internal class EventManagerOpCl : IEventManager
    {
        /// <summary>
        /// The arguments are not checked, null included; false tells the caller no registration was
        /// made.
        /// </summary>
        public bool Register(EventReceiver eventReceiver, string eventType)
        {
            return false;
        }

        public bool Register(EventReceiver eventReceiver, Device device)
        {
            return false;
        }

        public bool Register(EventReceiver eventReceiver, IEnumerable<Device> devices)
        {
            return false;
        }

        public bool Register(EventReceiver eventReceiver)
        {
            return false;
        }

        public bool Unregister(EventReceiver eventReceiver)
        {
            return false;
        }

        public IEnumerable<string> GetAllEventTypes()
        {
            return new string[] { };
        }

        public IEnumerable<string> GetEventTypes(Device device)
        {
            return new string[] { };
        }

        public IEnumerable<EventData> GetInitialEvents()
        {
            return new EventData[] { };
        }
    }
}
