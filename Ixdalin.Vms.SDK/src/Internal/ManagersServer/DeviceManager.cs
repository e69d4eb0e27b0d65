/*
 * Answers queries about devices of any type through a DeviceManagerHelper<Device> built with
 * DeviceType.None and a factory that makes a plain Device from a BigId, wrapping each call in the
 * inherited Execute. The decoder and input managers derive from it directly, and the dome camera
 * manager reaches it through CameraManager; each of them overrides GetInitialStates.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using System.Collections.Generic;
    using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
    using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

    internal class DeviceManager : SdkManagerBase, IDeviceManager
    {
        private readonly DeviceManagerHelper<Device> deviceManagerHelper;

        /// <summary>
        /// Exposed to subclasses so they can reach the same device service that was passed to this
        /// constructor.
        /// </summary>
        protected IDeviceManagerSdkService DeviceManagerSdkService { get; }

        internal DeviceManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher)
        {
            this.DeviceManagerSdkService = deviceManagerSdkService;
            this.deviceManagerHelper = new DeviceManagerHelper<Device>(
                systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher,
                DeviceType.None,
                bigId => new Device(bigId.DeviceId, bigId.ServerId));
        }

        public Device GetDeviceById(Guid id)
        {
            return this.Execute(() => this.deviceManagerHelper.GetDeviceById(id));
        }

        public Device GetDeviceByName(string name)
        {
            return this.Execute(() => this.deviceManagerHelper.GetDeviceByName(name));
        }

        public string GetName(Device device)
        {
            // A null device throws; a device whose IsNull is true yields string.Empty here, and
            // ConnectionState.Unknown in GetConnectionState, without calling the helper.
            if (!this.ValidateDeviceOrThrow(device))
            {
                return string.Empty;
            }

            return this.Execute(() => this.deviceManagerHelper.GetName(device));
        }

        public ConnectionState GetConnectionState(Device device)
        {
            if (!this.ValidateDeviceOrThrow(device))
            {
                return ConnectionState.Unknown;
            }

            return this.Execute(() => this.deviceManagerHelper.GetConnectionState(device));
        }

        public IList<DeviceInfo<Device>> GetDeviceInfoList()
        {
            return this.Execute(() => this.deviceManagerHelper.GetDeviceInfoList());
        }

        /// <summary>
        /// Virtual so that each subclass can load states for its own helper instead; the overrides
        /// shown replace this call rather than adding to it.
        /// </summary>
        public virtual void GetInitialStates()
        {
            this.Execute(() => this.deviceManagerHelper.GetInitialStates());
        }

        /// <summary>
        /// Returns true only for a non-null device whose IsNull is false; callers treat false as a
        /// signal to return a neutral value.
        /// </summary>
        private bool ValidateDeviceOrThrow(Device device)
        {
            if (device == null)
            {
                throw new SdkException(new ArgumentNullException("device"));
            }

            return device.IsNull == false;
        }
    }
}
