/*
 * Exposes access-control doors to SDK callers. Lookups by id, by name and the door info list are
 * delegated to a DeviceManagerHelper typed to AccessSystemDoor. State changes and state queries
 * skip the helper and call the door SDK service directly, with each door turned into a BigId. The
 * helper is built from the same services that are handed to the base DeviceManager.
 */
using System;
using System.Collections.Generic;
using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    internal class AccessSystemDoorManager : DeviceManager, IAccessSystemDoorManager
    {
        private readonly DeviceManagerHelper<AccessSystemDoor> deviceManagerHelper;
        private readonly IAccessSystemDoorManagerSdkService accessSystemDoorManagerSdkService;

        internal AccessSystemDoorManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher,
            IAccessSystemDoorManagerSdkService accessSystemDoorManagerSdkService)
            : base(
                systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher)
        {
            this.accessSystemDoorManagerSdkService = accessSystemDoorManagerSdkService;
            // The factory lambda is how the helper turns a BigId it resolves into a door object:
            // the BigId's DeviceId and ServerId become the door's two ids.
            deviceManagerHelper = new DeviceManagerHelper<AccessSystemDoor>(systemInformationManagerSdkService, deviceManagerSdkService,
                eventManagerSdkService, eventDispatcher, DeviceType.AccessSystemDoor, bigId => new AccessSystemDoor(bigId.DeviceId, bigId.ServerId));
        }

        public AccessSystemDoor GetDoorById(Guid id)
        {
            return deviceManagerHelper.GetDeviceById(id);
        }

        public AccessSystemDoor GetDoorByName(string name)
        {
            return deviceManagerHelper.GetDeviceByName(name);
        }

        public IList<DeviceInfo<AccessSystemDoor>> GetDoorInfoList()
        {
            return deviceManagerHelper.GetDeviceInfoList();
        }

        /// <summary>
        /// Lock, Unlock and Secure differ only in the AccessSystemDoorState value they pass to
        /// SetDoorState. Each call goes straight to the service with no local checks.
        /// </summary>
        public void Lock(AccessSystemDoor door)
        {
            accessSystemDoorManagerSdkService.SetDoorState(door.ToBigId(), AccessSystemDoorState.Locked);
        }

        public void Unlock(AccessSystemDoor door)
        {
            accessSystemDoorManagerSdkService.SetDoorState(door.ToBigId(), AccessSystemDoorState.Unlocked);
        }

        public void Secure(AccessSystemDoor door)
        {
            accessSystemDoorManagerSdkService.SetDoorState(door.ToBigId(), AccessSystemDoorState.Secured);
        }

        /// <summary>
        /// GetState, GetOperationMode and GetContactState ask the service on every call; nothing
        /// here keeps a previous answer.
        /// </summary>
        public AccessSystemDoorState GetState(AccessSystemDoor door)
        {
            return accessSystemDoorManagerSdkService.GetState(door.ToBigId());
        }

        public AccessSystemDoorOperationMode GetOperationMode(AccessSystemDoor door)
        {
            return accessSystemDoorManagerSdkService.GetOperationMode(door.ToBigId());
        }

        public AccessSystemDoorContactState GetContactState(AccessSystemDoor door)
        {
            return accessSystemDoorManagerSdkService.GetContactState(door.ToBigId());
        }
    }
}
