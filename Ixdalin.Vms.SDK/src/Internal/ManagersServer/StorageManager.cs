/*
 * Storage-specific device manager. It builds a DeviceManagerHelper fixed to DeviceType.Storage and
 * runs each lookup, listing and state request through the base class's Execute. The same services
 * also go to the DeviceManager base.
 */
using System;
using System.Collections.Generic;
using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer;

internal class StorageManager : DeviceManager, IStorageManager, IDeviceManager
{
    private readonly DeviceManagerHelper<Storage> storageManagerHelper;

    internal StorageManager(ISystemInformationManagerSdkService systemInformationManagerSdkService, IDeviceManagerSdkService deviceManagerSdkService, IEventManagerSdkService eventManagerSdkService, IEventDispatcher eventDispatcher)
        : base(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher)
    {
        // Each BigId becomes a new Storage built from its DeviceId and ServerId parts.
        storageManagerHelper = new DeviceManagerHelper<Storage>(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher, DeviceType.Storage, (BigId id) => new Storage(id.DeviceId, id.ServerId));
    }

    public Storage GetStorageById(Guid id)
    {
        return Execute(() => storageManagerHelper.GetDeviceById(id));
    }

    public Storage GetStorageByName(string name)
    {
        return Execute(() => storageManagerHelper.GetDeviceByName(name));
    }

    public IList<DeviceInfo<Storage>> GetStorageInfoList()
    {
        // Uses the helper overload that takes no server id.
        return Execute(() => storageManagerHelper.GetDeviceInfoList());
    }

    public override void GetInitialStates()
    {
        // An anonymous delegate fits Execute here because the helper call returns nothing; the
        // states go to the event dispatcher, not back to the caller.
        Execute(delegate
        {
            storageManagerHelper.GetInitialStates();
        });
    }
}
