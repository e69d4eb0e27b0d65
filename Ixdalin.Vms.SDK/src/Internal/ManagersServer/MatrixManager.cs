/*
 * Exposes matrix devices to SDK callers. A DeviceManagerHelper typed for Matrix handles lookups,
 * the info list and initial states, while camera queries, camera display, commands, on-screen
 * messages and sequence control go to the allegiant service with the matrix's BigId. Each action
 * validates the matrix first: a null reference throws, and a handle with IsNull set returns a
 * default such as null, false or nothing. The sequence actions other than loading differ only in
 * the code they pass to ControlSequence.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ManagerHelpers;
    using ServerSdkContracts;

    internal class MatrixManager : DeviceManager, IMatrixManager
    {
        private readonly IAllegiantManagerSdkService allegiantManagerSdkService;
        private readonly DeviceManagerHelper<Matrix> matrixHelper;

        internal MatrixManager(
            ISystemInformationManagerSdkService systemInformationManagerSdkService,
            IDeviceManagerSdkService deviceManagerSdkService,
            IAllegiantManagerSdkService allegiantManagerSdkService,
            IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher) : base(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher)
        {
            this.allegiantManagerSdkService = allegiantManagerSdkService;
            // The helper is bound to DeviceType.AllegiantMatrix. It receives BigIdToMatrix as the
            // factory that turns each BigId it returns into a Matrix.
            this.matrixHelper = new DeviceManagerHelper<Matrix>(
                systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher,
                DeviceType.AllegiantMatrix,
                BigIdToMatrix);
        }

        public Matrix GetMatrixById(Guid id)
        {
            // Unlike the other id lookups in these managers, the Guid is first turned into a BigId
            // by BigIdWithoutServerId before the helper sees it. Lookup by name and the info list
            // have no such step.
            return Execute(() => this.matrixHelper.GetDeviceById(id.BigIdWithoutServerId()));
        }

        public Matrix GetMatrixByName(string name)
        {
            return Execute(() => this.matrixHelper.GetDeviceByName(name));
        }

        public IList<DeviceInfo<Matrix>> GetMatrixInfoList()
        {
            return Execute(() => this.matrixHelper.GetDeviceInfoList());
        }

        public override void GetInitialStates()
        {
            Execute(() => this.matrixHelper.GetInitialStates());
        }

        public Camera[] GetCameras(Matrix m)
        {
            if (!ValidateMatrixOrThrow(m))
            {
                // A matrix with IsNull set gives null here, not an empty array.
                return null;
            }

            return Execute(
                () =>
                    {
                        var cameraIds = this.allegiantManagerSdkService.GetCameras(m.ToBigId());
                        // The null-conditional operator means a null id list from the service also
                        // gives null. Otherwise each BigId becomes a Camera through BigIdToCamera.
                        return cameraIds?.Select(BigIdToCamera).ToArray();
                    });
        }

        /// <summary>
        /// Returns the service's IsCameraConnected result for the matrix and camera pair. A matrix
        /// with IsNull set gives false without a call.
        /// </summary>
        public bool IsCameraDisplayable(Matrix m, Camera c)
        {
            if (!ValidateMatrixOrThrow(m))
            {
                return false;
            }

            return Execute(() => this.allegiantManagerSdkService.IsCameraConnected(m.ToBigId(), c.ToBigId()));
        }

        public bool DisplayCamera(Matrix m, Camera c, int monitorNr)
        {
            // The checks run left to right and stop early. A matrix with IsNull set returns false
            // before the camera is examined, so a null camera throws only when the matrix is
            // usable.
            if (!ValidateMatrixOrThrow(m) || !ValidateCameraOrThrow(c))
            {
                return false;
            }

            return Execute(() => this.allegiantManagerSdkService.DisplayAllegiantCamera(m.ToBigId(), c.ToBigId(), monitorNr));
        }

        public void SendCommand(Matrix m, string command)
        {
            if (!ValidateMatrixOrThrow(m))
            {
                return;
            }

            // This check comes after the matrix check. A null command with a null-handle matrix
            // therefore returns silently instead of throwing.
            if (command == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(command)));
            }

            Execute(() => this.allegiantManagerSdkService.SendCclCommand(m.ToBigId(), command));
        }

        public void SetOsdMessage(Matrix m, int monitorNr, string message)
        {
            if (!ValidateMatrixOrThrow(m))
            {
                return;
            }

            Execute(() => this.allegiantManagerSdkService.SetOsdMessage(m.ToBigId(), monitorNr, message));
        }

        public void SequenceLoad(Matrix m, int monitorNr, int sequenceNr)
        {
            if (!ValidateMatrixOrThrow(m))
            {
                return;
            }

            // Loading uses LoadSequence and passes the sequence number. The remaining sequence
            // actions use ControlSequence with a fixed code instead.
            Execute(() => this.allegiantManagerSdkService.LoadSequence(m.ToBigId(), monitorNr, sequenceNr));
        }

        public void SequenceUnload(Matrix m, int monitorNr)
        {
            if (!ValidateMatrixOrThrow(m))
            {
                return;
            }

            // The ControlSequence codes are Run 0, Forward 1, Backward 2, Hold 3 and Unload 4.
            Execute(() => this.allegiantManagerSdkService.ControlSequence(m.ToBigId(), monitorNr, 4));
        }

        public void SequenceRun(Matrix m, int monitorNr)
        {
            if (!ValidateMatrixOrThrow(m))
            {
                return;
            }

            Execute(() => this.allegiantManagerSdkService.ControlSequence(m.ToBigId(), monitorNr, 0));
        }

        public void SequenceHold(Matrix m, int monitorNr)
        {
            if (!ValidateMatrixOrThrow(m))
            {
                return;
            }

            Execute(() => this.allegiantManagerSdkService.ControlSequence(m.ToBigId(), monitorNr, 3));
        }

        public void SequenceForward(Matrix m, int monitorNr)
        {
            if (!ValidateMatrixOrThrow(m))
            {
                return;
            }

            Execute(() => this.allegiantManagerSdkService.ControlSequence(m.ToBigId(), monitorNr, 1));
        }

        public void SequenceBackward(Matrix m, int monitorNr)
        {
            if (!ValidateMatrixOrThrow(m))
            {
                return;
            }

            Execute(() => this.allegiantManagerSdkService.ControlSequence(m.ToBigId(), monitorNr, 2));
        }

        /// <summary>
        /// Builds a Matrix from the BigId's device and server parts. It serves as the helper's
        /// factory.
        /// </summary>
        private Matrix BigIdToMatrix(BigId arg)
        {
            return new Matrix(arg.DeviceId, arg.ServerId);
        }

        /// <summary>
        /// Used by GetCameras to turn each camera BigId from the service into a Camera.
        /// </summary>
        private Camera BigIdToCamera(BigId arg)
        {
            return new Camera(arg.DeviceId, arg.ServerId);
        }

        /// <summary>
        /// A null reference throws an SdkException that wraps an ArgumentNullException. Otherwise
        /// the method returns false only when IsNull is set. The camera validator below follows the
        /// same rule.
        /// </summary>
        private bool ValidateMatrixOrThrow(Matrix m)
        {
            if (m == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(m)));
            }

            return !m.IsNull;
        }

        private bool ValidateCameraOrThrow(Camera c)
        {
            if (c == null)
            {
                throw new SdkException(new ArgumentNullException(nameof(c)));
            }

            return !c.IsNull;
        }
    }
}
