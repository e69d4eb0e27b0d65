/*
 * Controls pan-tilt-zoom dome cameras. Each command method first passes the camera to
 * DomeCameraManagerParameterValidator and returns quietly when that check yields false. It then
 * validates the numeric arguments and forwards the camera's BigId and values to the dome camera
 * service inside Execute. Lookups by id, name and info list go through a
 * DeviceManagerHelper<DomeCamera>, while lookup by logical number goes straight to the device
 * service. Because the class extends CameraManager, the camera-level queries of the base classes
 * also apply to dome cameras.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using System.Collections.Generic;
    using Ixdalin.Vms.SDK.Internal.Helpers;
    using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
    using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

    internal class DomeCameraManager : CameraManager, IDomeCameraManager
    {
        private readonly ISystemInformationManagerSdkService systemInformationManagerSdkService;
        private readonly IDeviceManagerSdkService deviceManagerSdkService;
        private readonly IDomeCameraManagerSdkService domeCameraManagerSdkService;
        /// <summary>
        /// Built with DeviceType.DomeCamera and with DomeCameraByBigId as its factory, so the
        /// cameras it returns carry only the device and server ids.
        /// </summary>
        private readonly DeviceManagerHelper<DomeCamera> domeCameraManagerHelper;

        internal DomeCameraManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IDomeCameraManagerSdkService domeCameraManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher,
            ICameraManagerSdkService cameraManagerService)
            : base(
                systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher,
                cameraManagerService)
        {
            this.systemInformationManagerSdkService = systemInformationManagerSdkService;
            this.deviceManagerSdkService = deviceManagerSdkService;
            this.domeCameraManagerSdkService = domeCameraManagerSdkService;
            this.domeCameraManagerHelper = new DeviceManagerHelper<DomeCamera>(
                systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher,
                DeviceType.DomeCamera,
                this.DomeCameraByBigId);
        }

        public DomeCamera GetDomeCameraById(Guid id)
        {
            return this.Execute(() => this.domeCameraManagerHelper.GetDeviceById(id));
        }

        public DomeCamera GetDomeCameraByName(string name)
        {
            return this.Execute(() => this.domeCameraManagerHelper.GetDeviceByName(name));
        }

        public DomeCamera GetDomeCameraByLogicalNumber(int logicalNumber)
        {
            // Unlike the decoder lookup, no check on logicalNumber happens here: any value,
            // including 0 or a negative, is sent to GetDeviceIdByLogNumber, and the resulting
            // BigId is wrapped as a DomeCamera inside the same Execute call.
            return this.Execute(() => this.DomeCameraByBigId(
                this.deviceManagerSdkService.GetDeviceIdByLogNumber(logicalNumber, (int)DeviceType.DomeCamera, Guid.Empty)));
        }

        public IList<DeviceInfo<DomeCamera>> GetDomeCameraInfoList()
        {
            return this.Execute(() => this.domeCameraManagerHelper.GetDeviceInfoList());
        }

        /// <summary>
        /// Replaces the inherited implementation, so only the dome camera helper loads initial
        /// states when this is called.
        /// </summary>
        public override void GetInitialStates()
        {
            this.Execute(() => this.domeCameraManagerHelper.GetInitialStates());
        }

        public void MoveToPredefinedPosition(DomeCamera camera, int predefinedPosition)
        {
            // The camera check comes first: if it returns false, the method ends before the
            // position check, so an out-of-range position raises nothing for such a camera.
            if (!DomeCameraManagerParameterValidator.ValidateDomeCameraOrThrow(camera))
            {
                return;
            }

            DomeCameraManagerParameterValidator.ValidatePredefinedPositionOrThrow(
                predefinedPosition,
                "predefinedPosition");

            this.Execute(
                () => this.domeCameraManagerSdkService.MoveToPredefinedPosition(
                    camera.ToBigId(),
                    predefinedPosition));
        }

        public void SavePosition(DomeCamera camera, int posId)
        {
            if (!DomeCameraManagerParameterValidator.ValidateDomeCameraOrThrow(camera))
            {
                return;
            }

            // The parameter name "posId" is passed so that any error names this method's argument
            // rather than "predefinedPosition".
            DomeCameraManagerParameterValidator.ValidatePredefinedPositionOrThrow(posId, "posId");

            this.Execute(() => this.domeCameraManagerSdkService.SavePosition(camera.ToBigId(), posId));
        }

        public void SendCommand(DomeCamera camera, int command)
        {
            if (!DomeCameraManagerParameterValidator.ValidateDomeCameraOrThrow(camera))
            {
                return;
            }

            // SendCommand, AuxOn and AuxOff share this command check; AuxOn and AuxOff then differ
            // only in the true or false passed to SwitchAux.
            DomeCameraManagerParameterValidator.ValidateAuxCommandOrThrow(command);

            this.Execute(() => this.domeCameraManagerSdkService.SendAuxCommand(camera.ToBigId(), command));
        }

        public void AuxOn(DomeCamera camera, int command)
        {
            if (!DomeCameraManagerParameterValidator.ValidateDomeCameraOrThrow(camera))
            {
                return;
            }

            DomeCameraManagerParameterValidator.ValidateAuxCommandOrThrow(command);

            this.Execute(() => this.domeCameraManagerSdkService.SwitchAux(camera.ToBigId(), command, true));
        }

        public void AuxOff(DomeCamera camera, int command)
        {
            if (!DomeCameraManagerParameterValidator.ValidateDomeCameraOrThrow(camera))
            {
                return;
            }

            DomeCameraManagerParameterValidator.ValidateAuxCommandOrThrow(command);

            this.Execute(() => this.domeCameraManagerSdkService.SwitchAux(camera.ToBigId(), command, false));
        }

        public void PanTiltZoom(DomeCamera camera, int panSpeed, int tiltSpeed, int zoomSpeed)
        {
            if (!DomeCameraManagerParameterValidator.ValidateDomeCameraOrThrow(camera))
            {
                return;
            }

            // All three speeds are validated before any service call, in pan, tilt, zoom order, so
            // a bad tilt speed stops the command even when the pan speed is fine.
            DomeCameraManagerParameterValidator.ValidatePtzSpeedOrThrow(panSpeed, "panSpeed");
            DomeCameraManagerParameterValidator.ValidatePtzSpeedOrThrow(tiltSpeed, "tiltSpeed");
            DomeCameraManagerParameterValidator.ValidatePtzSpeedOrThrow(zoomSpeed, "zoomSpeed");

            this.Execute(() => this.domeCameraManagerSdkService.PanTiltZoom(
                camera.ToBigId(),
                panSpeed,
                tiltSpeed,
                zoomSpeed));
        }

        public void Iris(DomeCamera camera, int speed)
        {
            if (!DomeCameraManagerParameterValidator.ValidateDomeCameraOrThrow(camera))
            {
                return;
            }

            // Iris and Focus reuse the PTZ speed check, with the name "speed" for their single
            // value.
            DomeCameraManagerParameterValidator.ValidatePtzSpeedOrThrow(speed, "speed");

            this.Execute(() => this.domeCameraManagerSdkService.Iris(camera.ToBigId(), speed));
        }

        public void Focus(DomeCamera camera, int speed)
        {
            if (!DomeCameraManagerParameterValidator.ValidateDomeCameraOrThrow(camera))
            {
                return;
            }

            DomeCameraManagerParameterValidator.ValidatePtzSpeedOrThrow(speed, "speed");

            this.Execute(() => this.domeCameraManagerSdkService.Focus(camera.ToBigId(), speed));
        }

        /// <summary>
        /// Builds the camera from the BigId alone, with no device-info lookup and no logical
        /// number, unlike the decoder factory.
        /// </summary>
        private DomeCamera DomeCameraByBigId(BigId bigId)
        {
            return new DomeCamera(bigId.DeviceId, bigId.ServerId);
        }
    }
}
