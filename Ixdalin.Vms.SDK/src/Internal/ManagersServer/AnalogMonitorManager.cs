/*
 * Drives analog monitors through the monitor SDK service. Each monitor is addressed by its logical
 * number, not by its id. Monitors are found by logical number through the device service. Every
 * operation first rejects a null argument with SdkException. A monitor whose IsNull is true, or a
 * null camera in DisplayCamera, gets a neutral result (false, 0, an empty camera, or no action)
 * without any server call. Real calls run inside Execute.
 */
using System;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    internal class AnalogMonitorManager : SdkManagerBase, IAnalogMonitorManager
    {
        private readonly ISystemInformationManagerSdkService systemInformationManagerSdkService;
        private readonly IDeviceManagerSdkService deviceManagerSdkService;
        private readonly IMonitorManagerSdkService monitorManagerService;

        internal AnalogMonitorManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IMonitorManagerSdkService monitorManagerService)
        {
            this.systemInformationManagerSdkService = systemInformationManagerSdkService;
            this.deviceManagerSdkService = deviceManagerSdkService;
            this.monitorManagerService = monitorManagerService;
        }

        public AnalogMonitor GetAnalogMonitorByLogicalNumber(int nr)
        {
            // A non-positive number never reaches the server. For example, nr 0 gives
            // AnalogMonitor(Guid.Empty, Guid.Empty, 0).
            if (nr <= 0)
            {
                return new AnalogMonitor(Guid.Empty, Guid.Empty, 0);
            }

            return Execute(() =>
            {
                var analogMonitorBigId = deviceManagerSdkService.GetDeviceIdByLogNumber(nr, (int) DeviceType.Monitor, Guid.Empty);
                // When the lookup finds no device, the logical number is stored as 0. For example,
                // nr 7 with an empty DeviceId gives a monitor with number 0, so later calls on it
                // do not address monitor 7.
                return new AnalogMonitor(analogMonitorBigId.DeviceId, analogMonitorBigId.ServerId,
                    analogMonitorBigId.DeviceId == Guid.Empty ? 0 : nr);
            });
        }

        public bool DisplayCamera(AnalogMonitor monitor, Camera camera)
        {
            if(monitor == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(monitor)));
            }
            if (camera == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(camera)));
            }

            // A null monitor or camera makes the call return false without asking the server.
            if (monitor.IsNull || camera.IsNull)
            {
                return false;
            }

            // The monitor is identified only by its LogicalNumber, while the camera is sent as a
            // full BigId.
            return Execute(() => { return monitorManagerService.DisplayCamera(monitor.LogicalNumber, camera.ToBigId()); });
        }

        public void Clear(AnalogMonitor monitor)
        {
            if(monitor == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(monitor)));
            }

            if (monitor.IsNull)
            {
                return;
            }

            Execute(() => monitorManagerService.Clear(monitor.LogicalNumber));
        }

        public Camera GetDisplayedCamera(AnalogMonitor monitor)
        {
            if(monitor == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(monitor)));
            }

            if (monitor.IsNull)
            {
                // A null monitor yields a camera with both ids empty instead of a null reference.
                return new Camera(Guid.Empty, Guid.Empty);
            }

            return Execute(() =>
            {
                var monitorCamera = monitorManagerService.GetDisplayedCamera(monitor.LogicalNumber);
                return new Camera(monitorCamera.DeviceId, monitorCamera.ServerId);
            });
        }

        public void SetText(AnalogMonitor monitor, string text)
        {
            if(monitor == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(monitor)));
            }

            if (monitor.IsNull)
            {
                return;
            }

            Execute(() => monitorManagerService.SetText(monitor.LogicalNumber, text));
        }

        public int GetVolume(AnalogMonitor monitor)
        {
            if(monitor == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(monitor)));
            }

            if (monitor.IsNull)
            {
                // A null monitor reports a volume of 0.
                return 0;
            }

            return Execute(() => monitorManagerService.GetVolume(monitor.LogicalNumber));
        }

        public void SetVolume(AnalogMonitor monitor, int volume)
        {
            if(monitor == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(monitor)));
            }

            if (monitor.IsNull)
            {
                return;
            }

            // The volume is passed through unchecked; any range check is left to the service.
            Execute(() => monitorManagerService.SetVolume(monitor.LogicalNumber, volume));
        }
    }
}
