/*
 * Exposes recorders to SDK callers through a DeviceManagerHelper typed for Recorder. It supports
 * lookup by id or by name, the device info list and initial state retrieval, each run inside the
 * base class's Execute.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using System.Collections.Generic;
    using ManagerHelpers;
    using ServerSdkContracts;

    internal class RecorderManager : DeviceManager, IRecorderManager
    {
        private readonly DeviceManagerHelper<Recorder> recorderManagerHelper;

        internal RecorderManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IEventManagerSdkService eventManagerSdkService, 
            IEventDispatcher eventDispatcher) : base(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher)
        {
            // The helper is bound to DeviceType.Recorder. Its factory creates each Recorder from
            // the device and server parts of a BigId.
            this.recorderManagerHelper = new DeviceManagerHelper<Recorder>(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher, DeviceType.Recorder, b => new Recorder(b.DeviceId, b.ServerId));
        }

        public Recorder GetRecorderById(Guid id)
        {
            // The Guid goes to the helper unchanged, unlike the matrix lookup, which converts it
            // to a BigId first.
            return Execute(() => this.recorderManagerHelper.GetDeviceById(id));
        }

        public Recorder GetRecorderByName(string name)
        {
            return Execute(() => this.recorderManagerHelper.GetDeviceByName(name));
        }

        public IList<DeviceInfo<Recorder>> GetRecorderInfoList()
        {
            return Execute(() => this.recorderManagerHelper.GetDeviceInfoList());
        }

        /// <summary>
        /// Overrides the base hook and delegates entirely to the helper.
        /// </summary>
        public override void GetInitialStates()
        {
            Execute(() => this.recorderManagerHelper.GetInitialStates());
        }

        public void Backup(Recorder recorder, Camera[] cameras, DateTime from, DateTime to, string targetDirectory, string name)
        {
        }
    }
}
