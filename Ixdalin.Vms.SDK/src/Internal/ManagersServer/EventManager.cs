/*
 * Connects event receivers to the event dispatcher and reads event types and current device states
 * from the event service, with every call going through the inherited Execute. The Register
 * overloads differ only in the filter they hand to RegisterForEvents: one event type, one device,
 * several devices, or neither.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System.Collections.Generic;
    using System.Linq;
    using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
    using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

    internal class EventManager : SdkManagerBase, IEventManager, IReceiverController
    {
        /// <summary>
        /// Chunk size passed, after 0, to GetCurrentDeviceStatesFirst in GetInitialEvents.
        /// </summary>
        private static int DefaultChunkSize = 1000;

        private readonly IEventManagerSdkService eventManagerSdkService;
        private readonly IEventDispatcher eventDispatcher;

        internal EventManager(IEventDispatcher eventDispatcher, IEventManagerSdkService eventManagerSdkService)
        {
            this.eventManagerSdkService = eventManagerSdkService;
            this.eventDispatcher = eventDispatcher;
        }

        public bool Register(EventReceiver eventReceiver, string eventType)
        {
            return this.Execute(() =>
                this.eventDispatcher.RegisterForEvents(eventReceiver, new string[] { eventType }, null));
        }

        public bool Register(EventReceiver eventReceiver, Device device)
        {
            return this.Execute(() =>
                this.eventDispatcher.RegisterForEvents(eventReceiver, null, new BigId[] { device.ToBigId() }));
        }

        public bool Register(EventReceiver eventReceiver, IEnumerable<Device> devices)
        {
            // The device sequence is turned into a BigId array inside Execute, so it is enumerated
            // once, at registration time.
            return this.Execute(() =>
                this.eventDispatcher.RegisterForEvents(eventReceiver, null, devices.Select(dev => dev.ToBigId()).ToArray()));
        }

        public bool Register(EventReceiver eventReceiver)
        {
            return this.Execute(() =>
                this.eventDispatcher.RegisterForEvents(eventReceiver, null, null));
        }

        public bool Unregister(EventReceiver eventReceiver)
        {
            return this.Execute(() =>
                this.eventDispatcher.UnregisterFromEvents(eventReceiver));
        }

        public IEnumerable<string> GetAllEventTypes()
        {
            // Passing null in place of a device id is what distinguishes this all-types query from
            // GetEventTypes(device).
            return this.Execute(() =>
                this.eventManagerSdkService.GetEventTypes(null));
        }

        public IEnumerable<string> GetEventTypes(Device device)
        {
            return this.Execute(() =>
                this.eventManagerSdkService.GetEventTypes(device.ToBigId()));
        }

        public IEnumerable<EventData> GetInitialEvents()
        {
            return this.Execute(() =>
            {
                // States arrive in chunks: the first call starts the operation, then each Next
                // call passes the token from the previous result and appends its events until
                // IsOperationFinished is true.
                var result = this.eventManagerSdkService.GetCurrentDeviceStatesFirst(0, DefaultChunkSize);
                var deviceEventList = new List<DeviceEvent>(result.StateEvents);
                while (!result.IsOperationFinished)
                {
                    result = this.eventManagerSdkService.GetCurrentDeviceStatesNext(result.Token);
                    deviceEventList.AddRange(result.StateEvents);
                }

                // Select is deferred, so ToEventData runs when the caller enumerates the result,
                // after Execute has returned.
                return deviceEventList.Select(Extenders.ToEventData);
            });
        }

        public void UnregisterAllReceivers()
        {
            this.Execute(() =>
                this.eventDispatcher.UnregisterAllReceivers());
        }
    }
}
