/*
 * Gives access to compound events through the shared device-manager base. Lookups by id or name,
 * the info list and initial states are delegated to a DeviceManagerHelper bound to the
 * CompoundEvent device type. Only GetState calls the compound-event service directly. Every server
 * call runs inside the inherited Execute.
 */
using System;
using System.Collections.Generic;
using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    /// <summary>
    /// Compound-event counterpart of CameraManager. The helper rebuilds CompoundEvent handles from
    /// the server's BigId values.
    /// </summary>
    internal class CompoundEventManager : DeviceManager, ICompoundEventManager
    {
        private readonly DeviceManagerHelper<CompoundEvent> compoundEventManagerHelper;
        private readonly ICompoundEventManagerSdkService compoundEventManagerSdkService;

        internal CompoundEventManager(ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            ICompoundEventManagerSdkService compoundEventManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher)
            : base(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher)
        {
            // The factory copies both the device id and the server id of each BigId into the
            // handle it builds.
            compoundEventManagerHelper = new DeviceManagerHelper<CompoundEvent>(systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher,
                DeviceType.CompoundEvent,
                bigId => new CompoundEvent(bigId.DeviceId, bigId.ServerId));
            this.compoundEventManagerSdkService = compoundEventManagerSdkService;
        }

        public CompoundEvent GetCompoundEventById(Guid id)
        {
            return Execute(() => compoundEventManagerHelper.GetDeviceById(id));
        }

        public CompoundEvent GetCompoundEventByName(string name)
        {
            return Execute(() => compoundEventManagerHelper.GetDeviceByName(name));
        }

        public IList<DeviceInfo<CompoundEvent>> GetCompoundEventInfoList()
        {
            // Called with no server argument, unlike the camera list, which passes Guid.Empty.
            return Execute(() => compoundEventManagerHelper.GetDeviceInfoList());
        }

        public override void GetInitialStates()
        {
            Execute(() =>
            {
                compoundEventManagerHelper.GetInitialStates();
            });
        }

        /// <summary>
        /// Unlike camera queries, a null handle is an error, while a null-valued handle is simply
        /// reported as false.
        /// </summary>
        public bool GetState(CompoundEvent handle)
        {
            // This runs first because reading IsNull on a null handle would throw a
            // NullReferenceException. The ArgumentNullException is wrapped in SdkException to
            // match the other SDK errors.
            if (handle == null)
            {
                throw new SdkException(new ArgumentNullException("handle"));
            }
            // Short-circuit evaluation means a handle with IsNull set returns false without a
            // server call.
            return !handle.IsNull && Execute(
                () => compoundEventManagerSdkService.GetCompoundEventState(Extenders.ToBigId(handle)));
        }
    }
}
