/*
 * Exposes intrusion panel areas to SDK callers. Lookups, the info list and initial states go
 * through a DeviceManagerHelper typed for IntrusionPanelArea, while the one control action calls
 * the intrusion panel service directly. Every public call runs its work inside the base class's
 * Execute. The control action checks the area handle first: a null reference throws, and a handle
 * marked as null does nothing.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using System.Collections.Generic;
    using ManagerHelpers;
    using ServerSdkContracts;

    internal class IntrusionPanelAreaManager : DeviceManager, IIntrusionPanelAreaManager
    {
        private readonly DeviceManagerHelper<IntrusionPanelArea> intrusionPanelHelper;
        private readonly IIntrusionPanelManagerSdkService intrusionPanelManagerSdkService;

        internal IntrusionPanelAreaManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IIntrusionPanelManagerSdkService intrusionPanelManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher) : base(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher)
        {
            // The helper is bound to DeviceType.IntrusionPanelArea. Its factory builds each area
            // from the device and server parts of the BigId it receives.
            this.intrusionPanelHelper = new DeviceManagerHelper<IntrusionPanelArea>(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher, DeviceType.IntrusionPanelArea, b => new IntrusionPanelArea(b.DeviceId, b.ServerId));
            this.intrusionPanelManagerSdkService = intrusionPanelManagerSdkService;
        }

        public IntrusionPanelArea GetAreaById(Guid id)
        {
            return Execute(() => this.intrusionPanelHelper.GetDeviceById(id));
        }

        public IntrusionPanelArea GetAreaByName(string name)
        {
            return Execute(() => this.intrusionPanelHelper.GetDeviceByName(name));
        }

        public IList<DeviceInfo<IntrusionPanelArea>> GetAreaInfoList()
        {
            return Execute(() => this.intrusionPanelHelper.GetDeviceInfoList());
        }

        public override void GetInitialStates()
        {
            Execute(() => this.intrusionPanelHelper.GetInitialStates());
        }

        public void SilenceBells(IntrusionPanelArea area)
        {
            // When IsNull is set, the method returns here and the service is never contacted.
            if (!ValidateIntrusionPanelAreaOrThrow(area))
            {
                return;
            }

            // Silencing the bells is sent as ControlArea with code 0 for the area's BigId.
            Execute(() => this.intrusionPanelManagerSdkService.ControlArea(area.ToBigId(), 0));
        }

        /// <summary>
        /// A null reference throws an SdkException that wraps an ArgumentNullException. Otherwise
        /// the method returns true for a usable handle and false when IsNull is set.
        /// </summary>
        private static bool ValidateIntrusionPanelAreaOrThrow(IntrusionPanelArea area)
        {
            if (area == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(area)));
            }

            return !area.IsNull;
        }
    }
}
