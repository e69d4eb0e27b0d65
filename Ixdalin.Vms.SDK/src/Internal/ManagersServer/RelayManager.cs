/*
 * Exposes relays to SDK callers. A DeviceManagerHelper typed for Relay handles lookups, the info
 * list and initial states, and the relay service switches relays and reads their state by BigId.
 * Every call runs inside Execute. A null relay throws. A relay with IsNull set makes Open and
 * Close do nothing and makes GetState return Unknown.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using System.Collections.Generic;
    using ManagerHelpers;
    using ServerSdkContracts;

    internal class RelayManager : DeviceManager, IRelayManager
    {
        private readonly DeviceManagerHelper<Relay> relayManagerHelper;
        private readonly IRelayManagerSdkService relayManager;

        internal RelayManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IRelayManagerSdkService relayManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher)
            : base(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher)
        {
            // The helper is bound to DeviceType.Relay. Its factory turns each BigId into a Relay
            // built from its device and server parts.
            this.relayManagerHelper = new DeviceManagerHelper<Relay>(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher, DeviceType.Relay, b => new Relay(b.DeviceId, b.ServerId));
            this.relayManager = relayManagerSdkService;
        }

        public Relay GetRelayById(Guid id)
        {
            return Execute(() => this.relayManagerHelper.GetDeviceById(id));
        }

        public Relay GetRelayByName(string name)
        {
            return Execute(() => this.relayManagerHelper.GetDeviceByName(name));
        }

        public IList<DeviceInfo<Relay>> GetRelayInfoList()
        {
            return Execute(() => this.relayManagerHelper.GetDeviceInfoList());
        }

        public override void GetInitialStates()
        {
            Execute(() => this.relayManagerHelper.GetInitialStates());
        }

        public void Open(Relay relay)
        {
            // Here the guard wraps the call instead of returning early. The effect is the same: a
            // relay with IsNull set skips the switch.
            if (ValidateRelayHandleOrThrow(relay))
            {
                // Open passes true to SwitchRelay, and Close passes false.
                Execute(() => this.relayManager.SwitchRelay(relay.ToBigId(), true));
            }
        }

        public void Close(Relay relay)
        {
            if (ValidateRelayHandleOrThrow(relay))
            {
                Execute(() => this.relayManager.SwitchRelay(relay.ToBigId(), false));
            }
        }

        public RelayState GetState(Relay relay)
        {
            if (!ValidateRelayHandleOrThrow(relay))
            {
                // A relay with IsNull set gets Unknown, and the service is not called.
                return RelayState.Unknown;
            }

            // The service's raw state is cast to RelayState. An enum cast in C# does not check
            // that the value is a defined member.
            return Execute(() => (RelayState)this.relayManager.GetRelayState(relay.ToBigId()));
        }

        /// <summary>
        /// A null reference throws an SdkException that wraps an ArgumentNullException. Otherwise
        /// the method returns false only when the relay's IsNull is set.
        /// </summary>
        private static bool ValidateRelayHandleOrThrow(Relay relay)
        {
            if (relay == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(relay)));
            }

            return !relay.IsNull;
        }
    }
}
