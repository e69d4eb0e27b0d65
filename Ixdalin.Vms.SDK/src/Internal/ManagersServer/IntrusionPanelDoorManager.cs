/*
 * Exposes intrusion panel doors to SDK callers. Lookups, the info list and initial states use a
 * DeviceManagerHelper for IntrusionPanelDoor, while door commands and state reads call the
 * intrusion panel service directly with the door's BigId. All action methods share one guard: a
 * null door throws, and a door with IsNull set turns the call into a no-op, or into Unknown for
 * GetState. The five commands differ only in the integer code they pass to ControlDoor.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using System.Collections.Generic;
    using ManagerHelpers;
    using ServerSdkContracts;

    internal class IntrusionPanelDoorManager : DeviceManager, IIntrusionPanelDoorManager
    {
        private readonly DeviceManagerHelper<IntrusionPanelDoor> intrusionPanelHelper;
        private readonly IIntrusionPanelManagerSdkService intrusionPanelManagerSdkService;

        internal IntrusionPanelDoorManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IIntrusionPanelManagerSdkService intrusionPanelManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher) : base(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher)
        {
            // The helper is bound to DeviceType.IntrusionPanelDoor. Its factory turns each BigId
            // into a door built from the BigId's device and server parts.
            this.intrusionPanelHelper = new DeviceManagerHelper<IntrusionPanelDoor>(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher, DeviceType.IntrusionPanelDoor, b => new IntrusionPanelDoor(b.DeviceId, b.ServerId));
            this.intrusionPanelManagerSdkService = intrusionPanelManagerSdkService;
        }

        public IntrusionPanelDoor GetDoorById(Guid id)
        {
            return Execute(() => this.intrusionPanelHelper.GetDeviceById(id));
        }

        public IntrusionPanelDoor GetDoorByName(string name)
        {
            return Execute(() => this.intrusionPanelHelper.GetDeviceByName(name));
        }

        public IList<DeviceInfo<IntrusionPanelDoor>> GetDoorInfoList()
        {
            return Execute(() => this.intrusionPanelHelper.GetDeviceInfoList());
        }

        public override void GetInitialStates()
        {
            Execute(() => this.intrusionPanelHelper.GetInitialStates());
        }

        public void Lock(IntrusionPanelDoor door)
        {
            // The command codes run 0 to 4 in the order Lock, Unlock, Secure, Unsecure, Cycle.
            // Changing a number in any of these methods changes which code the service receives.
            if (!ValidateIntrusionPanelDoorOrThrow(door))
            {
                return;
            }

            Execute(() => this.intrusionPanelManagerSdkService.ControlDoor(door.ToBigId(), 0));
        }

        public void Unlock(IntrusionPanelDoor door)
        {
            if (!ValidateIntrusionPanelDoorOrThrow(door))
            {
                return;
            }

            Execute(() => this.intrusionPanelManagerSdkService.ControlDoor(door.ToBigId(), 1));
        }

        public void Secure(IntrusionPanelDoor door)
        {
            if (!ValidateIntrusionPanelDoorOrThrow(door))
            {
                return;
            }

            Execute(() => this.intrusionPanelManagerSdkService.ControlDoor(door.ToBigId(), 2));
        }

        public void Unsecure(IntrusionPanelDoor door)
        {
            if (!ValidateIntrusionPanelDoorOrThrow(door))
            {
                return;
            }

            Execute(() => this.intrusionPanelManagerSdkService.ControlDoor(door.ToBigId(), 3));
        }

        public void Cycle(IntrusionPanelDoor door)
        {
            if (!ValidateIntrusionPanelDoorOrThrow(door))
            {
                return;
            }

            Execute(() => this.intrusionPanelManagerSdkService.ControlDoor(door.ToBigId(), 4));
        }

        public IntrusionPanelDoorState GetState(IntrusionPanelDoor door)
        {
            if (!ValidateIntrusionPanelDoorOrThrow(door))
            {
                // A door with IsNull set gets Unknown, and no service call is made.
                return IntrusionPanelDoorState.Unknown;
            }

            // The service's raw state is cast to IntrusionPanelDoorState. A C# enum cast does not
            // check that the value is a defined member.
            return Execute(() => (IntrusionPanelDoorState)this.intrusionPanelManagerSdkService.GetDoorState(door.ToBigId()));
        }

        /// <summary>
        /// A null reference throws an SdkException that wraps an ArgumentNullException. Otherwise
        /// the method returns false only when the handle's IsNull is set.
        /// </summary>
        private static bool ValidateIntrusionPanelDoorOrThrow(IntrusionPanelDoor door)
        {
            if (door == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(door)));
            }

            return !door.IsNull;
        }
    }
}
