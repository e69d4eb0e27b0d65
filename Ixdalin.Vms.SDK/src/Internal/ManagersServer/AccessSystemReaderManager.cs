/*
 * Exposes access-control readers in the same way the door manager exposes doors. Lookups by id, by
 * name and the info list go through a DeviceManagerHelper typed to AccessSystemReader. Granting
 * access goes straight to the reader SDK service. The constructor takes the reader service before
 * the event dispatcher, which is a different order from the door manager's constructor.
 */
using System;
using System.Collections.Generic;
using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    internal class AccessSystemReaderManager : DeviceManager, IAccessSystemReaderManager
    {
        private readonly DeviceManagerHelper<AccessSystemReader> deviceManagerHelper;
        private readonly IAccessSystemReaderManagerSdkService accessSystemReaderManagerSdkService;

        internal AccessSystemReaderManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IAccessSystemReaderManagerSdkService accessSystemReaderManagerSdkService,
            IEventDispatcher eventDispatcher)
            : base(
                systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher)
        {
            this.accessSystemReaderManagerSdkService = accessSystemReaderManagerSdkService;
            // The helper resolves readers of DeviceType.AccessSystemReader and builds each one
            // from the DeviceId and ServerId of its BigId.
            deviceManagerHelper = new DeviceManagerHelper<AccessSystemReader>(systemInformationManagerSdkService, deviceManagerSdkService,
                eventManagerSdkService, eventDispatcher, DeviceType.AccessSystemReader, bigId => new AccessSystemReader(bigId.DeviceId, bigId.ServerId));
        }

        public AccessSystemReader GetReaderById(Guid id)
        {
            return deviceManagerHelper.GetDeviceById(id);
        }

        public AccessSystemReader GetReaderByName(string name)
        {
            return deviceManagerHelper.GetDeviceByName(name);
        }

        public IList<DeviceInfo<AccessSystemReader>> GetReaderInfoList()
        {
            return deviceManagerHelper.GetDeviceInfoList();
        }

        /// <summary>
        /// The reader is turned into a BigId and passed unchanged; no null or empty-id check
        /// happens here.
        /// </summary>
        public void GrantAccess(AccessSystemReader reader)
        {
            accessSystemReaderManagerSdkService.GrantAccess(reader.ToBigId());
        }
    }
}
