/*
 * Exposes camera operations to SDK callers by turning each Camera into a BigId with
 * Extenders.ToBigId, calling the camera or device SDK service, and turning returned BigId values
 * back into Camera objects through a DeviceManagerHelper<Camera>. Almost every service call is
 * passed as a lambda to the inherited Execute method. Most single-camera methods check
 * IsCameraEmpty first and, for an empty camera, return 0, false or null, or do nothing, without
 * calling the service. Recording starts go through a private StartRecording that sends one
 * StartRecordingSetting, and the format-specific exports go through a private ExportRecordings
 * that converts times to UTC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.Extensions;
using Ixdalin.Vms.SDK.Internal.ManagerHelpers;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    internal class CameraManager : DeviceManager, ICameraManager
    {
        /// <summary>
        /// Builds Camera objects from BigId values (device id plus server id) and serves lookups,
        /// info lists and initial states for the camera device type.
        /// </summary>
        private readonly DeviceManagerHelper<Camera> cameraManagerHelper;
        private readonly Vms.SDK.Internal.ServerSdkContracts.IDeviceManagerSdkService deviceManagerSdkService;
        private readonly Vms.SDK.Internal.ServerSdkContracts.ISystemInformationManagerSdkService systemInformationManagerSdkService;
        /// <summary>
        /// Camera-specific service used for recording, status, export, protection, comment and data
        /// calls, while device-wide lookups go through deviceManagerSdkService.
        /// </summary>
        private readonly ICameraManagerSdkService cameraManagerService;

        internal CameraManager(Vms.SDK.Internal.ServerSdkContracts.ISystemInformationManagerSdkService systemInformationManagerSdkService,
            Vms.SDK.Internal.ServerSdkContracts.IDeviceManagerSdkService deviceManagerSdkService,
            Vms.SDK.Internal.ServerSdkContracts.IEventManagerSdkService eventManagerSdkService,
            IEventDispatcher eventDispatcher,
            ICameraManagerSdkService cameraManagerService)
            : base(systemInformationManagerSdkService, deviceManagerSdkService, eventManagerSdkService, eventDispatcher)
        {
            cameraManagerHelper = new DeviceManagerHelper<Camera>(systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher,
                DeviceType.Camera,
                bigId => new Camera(bigId.DeviceId, bigId.ServerId));
            this.deviceManagerSdkService = deviceManagerSdkService;
            this.systemInformationManagerSdkService = systemInformationManagerSdkService;
            this.cameraManagerService = cameraManagerService;
            cameraManagerHelper = new DeviceManagerHelper<Camera>(systemInformationManagerSdkService,
                deviceManagerSdkService,
                eventManagerSdkService,
                eventDispatcher,
                DeviceType.Camera,
                bigId => new Camera(bigId.DeviceId, bigId.ServerId));
        }

        public Camera GetCameraById(Guid id)
        {
            return Execute(() => cameraManagerHelper.GetDeviceById(id));
        }

        public Camera GetCameraByName(string name)
        {
            return Execute(() => cameraManagerHelper.GetDeviceByName(name));
        }

        /// <summary>
        /// Resolves the logical number through the device service for the camera device type,
        /// passing Guid.Empty as the third argument, and then converts the returned BigId into a
        /// Camera through the helper.
        /// </summary>
        public Camera GetCameraByLogicalNumber(int logicalNumber)
        {
            return Execute(() =>
            {
                BigId bigId = deviceManagerSdkService.GetDeviceIdByLogNumber(logicalNumber,
                    (int)DeviceType.Camera,
                    Guid.Empty);
                return cameraManagerHelper.BigIdToDeviceId(bigId);
            });
        }

        /// <summary>
        /// This overload passes Guid.Empty to the helper instead of filtering by protocol.
        /// </summary>
        public IList<DeviceInfo<Camera>> GetCameraInfoList()
        {
            return Execute(() => cameraManagerHelper.GetDeviceInfoList(Guid.Empty));
        }

        /// <summary>
        /// Maps the filter's protocol type to a ProgIdFilter and queries the cameras by its integer
        /// value. Each DeviceProperties entry is then converted with ConvertDeviceProps, which uses
        /// BigIdToDeviceId to build the Camera. A protocol type with no mapping becomes
        /// ProgIdFilter.None. cameraFilter is dereferenced inside the lambda, so it must not be
        /// null.
        /// </summary>
        public IList<DeviceInfo<Camera>> GetCameraInfoList(CameraFilter cameraFilter)
        {
            return Execute(() =>
            {
                var progIdFilter = CameraFilterToProgramIdFilter(cameraFilter.CameraProtocolType);
                DeviceProperties[] devProps = cameraManagerService.GetCamerasByProgId((int)progIdFilter);
                return devProps.Select(devProps1 => DeviceManagerHelper<Camera>.ConvertDeviceProps(devProps1, cameraManagerHelper.BigIdToDeviceId)).ToList();
            });
        }

        /// <summary>
        /// Runs the helper's camera initial-state load inside Execute, in place of the
        /// DeviceManager version.
        /// </summary>
        public override void GetInitialStates()
        {
            Execute(() =>
            {
                cameraManagerHelper.GetInitialStates();
            });
        }

        /// <summary>
        /// An empty camera returns 0 without a service call. A null result from GetDeviceInfo also
        /// yields 0, through the null-conditional and null-coalescing operators.
        /// </summary>
        public int GetLogicalNumber(Camera camera)
        {
            if (camera.IsCameraEmpty())
            {
                return 0;
            }

            return Execute(() =>
            {
                return deviceManagerSdkService.GetDeviceInfo((Extenders.ToBigId(camera)))?.LogicalNumber ?? 0;
            });
        }

        /// <summary>
        /// An empty camera gives 0 without a service call, and otherwise the service's value is
        /// returned unchanged.
        /// </summary>
        public int GetVideoInputNumber(Camera camera)
        {
            if (camera.IsCameraEmpty())
            {
                return 0;
            }

            return Execute(() => { return cameraManagerService.GetVideoInputNumber(Extenders.ToBigId(camera)); });
        }

        /// <summary>
        /// Each manual start gets a fresh Guid as its recording id, which the caller never sees.
        /// For that reason, StopManualRecording stops by camera and trigger type rather than by id.
        /// The failed-camera list and the success flag are discarded.
        /// </summary>
        public void StartManualRecording(Camera camera)
        {
            if (!camera.IsCameraEmpty())
            {
                Camera[] failedCameras = null;
                StartRecording(new[] { camera }, System.Guid.NewGuid(), RecordingType.Manual, out failedCameras);
            }
        }

        public RecordingMode StartRecordingInManualMode(Camera camera, System.Guid recordingId)
        {
            return RecordingMode.None;
        }

        /// <summary>
        /// Stops only the manually triggered recording on this camera, and an empty camera is
        /// ignored.
        /// </summary>
        public void StopManualRecording(Camera camera)
        {
            if (!camera.IsCameraEmpty())
            {
                Execute(() =>
                {
                    cameraManagerService.CameraStopRecording(Extenders.ToBigId(camera), (int)TriggeredRecordingType.Manual);
                });
            }
        }

        /// <summary>
        /// alarmId becomes the recording id, and protect and metadata are forwarded. Because the
        /// private overload is called directly, the public StartRecording's Guid.Empty check does
        /// not apply here. Failure information is discarded.
        /// </summary>
        public void StartAlarmRecording(Camera camera, bool protect, Guid alarmId, Object metadata)
        {
            if (!camera.IsCameraEmpty())
            {
                Camera[] failedCameras = null;
                StartRecording(new[] { camera }, alarmId, RecordingType.Alarm, out failedCameras, protect, metadata);
            }
        }

        public RecordingMode StartRecordingInAlarmMode(Camera camera, Guid recordingId, bool isProtected)
        {
            return RecordingMode.None;
        }

        /// <summary>
        /// Counterpart of StopManualRecording for alarm-triggered recording.
        /// </summary>
        public void StopAlarmRecording(Camera camera)
        {
            if (!camera.IsCameraEmpty())
            {
                Execute(() =>
                {
                    cameraManagerService.CameraStopRecording(Extenders.ToBigId(camera), (int)TriggeredRecordingType.Alarm);
                });
            }
        }

        /// <summary>
        /// Throws an SdkException wrapping an ArgumentException when recordingId is Guid.Empty.
        /// Otherwise it starts recording with no protection and no metadata. It returns the
        /// server's success flag, and failedCameras holds the cameras the server reported as not
        /// started.
        /// </summary>
        public bool StartRecording(Camera[] cameras, Guid recordingId, RecordingType recordingType, out Camera[] failedCameras)
        {
            if (recordingId == Guid.Empty)
            {
                throw new SdkException(new ArgumentException("Argument recordingId should not be empty", "recordingId"));
            }
            return StartRecording(cameras, recordingId, recordingType, out failedCameras, false, null);
        }

        /// <summary>
        /// Uses two Execute calls. The first stops recording by id on the server, and the second
        /// converts the BigId values of the cameras still recording into Camera objects.
        /// </summary>
        public bool StopRecording(Guid recordingId, out Camera[] stillRecordingCameras)
        {
            StopRecordingResult stopRecordingResult = Execute(() =>
            {
                return cameraManagerService.StopRecording(recordingId);
            });

            stillRecordingCameras = Execute(() =>
            {
                return stopRecordingResult.StillRecordingCameras.Select(c => cameraManagerHelper.BigIdToDeviceId(c)).ToArray();
            });

            return stopRecordingResult.Success;
        }

        public IEnumerable<RecordingInfo> FindRecordingById(Guid recordingId)
        {
            return null;
        }

        /// <summary>
        /// Fetches every triggered recording that shares recordingId and converts each one into SDK
        /// data with local start and stop times.
        /// </summary>
        public IEnumerable<TriggeredRecordingData> FindRecordings(System.Guid recordingId)
        {
            return Execute<IEnumerable<TriggeredRecordingData>>(() =>
            {
                TriggeredRecordingsResult[] triggeredRecordingsResult =
                    cameraManagerService.FindRecordings(recordingId);
                return RecordingsResultToRecordingData(triggeredRecordingsResult);
            });
        }

        /// <summary>
        /// Fetches the camera's status and maps its recording state through
        /// ConvertToRecordingStatusEnum and RecordingStateToRecordingMode.
        /// </summary>
        public RecordingMode GetRecordingMode(Camera camera)
        {
            return Execute(() =>
            {
                CameraStatusInfo statusInfo = cameraManagerService.GetCameraStatusInfo(Extenders.ToBigId(camera));
                return RecordingStateToRecordingMode(statusInfo.RecordingState.ConvertToRecordingStatusEnum());
            });
        }

        /// <summary>
        /// Each signal check fetches a fresh CameraStatusInfo, so reading several flags means one
        /// service call per flag. SignalPresent is nullable, and HasValue tells whether the signal
        /// state is known at all.
        /// </summary>
        public bool IsSignalKnown(Camera camera)
        {
            if (camera.IsCameraEmpty())
            {
                return false;
            }
            return Execute(() =>
            {
                CameraStatusInfo statusInfo = cameraManagerService.GetCameraStatusInfo(Extenders.ToBigId(camera));
                return statusInfo.SignalPresent.HasValue;
            });
        }

        /// <summary>
        /// A null SignalPresent (unknown) counts as absent, because comparing null with true gives
        /// false.
        /// </summary>
        public bool IsSignalPresent(Camera camera)
        {
            if (camera.IsCameraEmpty())
            {
                return false;
            }
            return Execute(() =>
            {
                CameraStatusInfo statusInfo = cameraManagerService.GetCameraStatusInfo(Extenders.ToBigId(camera));
                return statusInfo.SignalPresent == true;
            });
        }

        /// <summary>
        /// This check and the next three share one pattern: false for an empty camera, otherwise
        /// the matching status flag from the server.
        /// </summary>
        public bool IsSignalTooBright(Camera camera)
        {
            if (camera.IsCameraEmpty())
            {
                return false;
            }
            return Execute(() =>
            {
                CameraStatusInfo statusInfo = cameraManagerService.GetCameraStatusInfo(Extenders.ToBigId(camera));
                return statusInfo.SignalTooBright;
            });
        }

        public bool IsSignalTooDark(Camera camera)
        {
            if (camera.IsCameraEmpty())
            {
                return false;
            }
            return Execute(() =>
            {
                CameraStatusInfo statusInfo = cameraManagerService.GetCameraStatusInfo(Extenders.ToBigId(camera));
                return statusInfo.SignalTooDark;
            });
        }

        public bool IsSignalTooNoisy(Camera camera)
        {
            if (camera.IsCameraEmpty())
            {
                return false;
            }
            return Execute(() =>
            {
                CameraStatusInfo statusInfo = cameraManagerService.GetCameraStatusInfo(Extenders.ToBigId(camera));
                return statusInfo.SignalTooNoisy;
            });
        }

        public bool IsSignalTooBlurry(Camera camera)
        {
            if (camera.IsCameraEmpty())
            {
                return false;
            }
            return Execute(() =>
            {
                CameraStatusInfo statusInfo = cameraManagerService.GetCameraStatusInfo(Extenders.ToBigId(camera));
                return statusInfo.SignalTooBlurry;
            });
        }

        /// <summary>
        /// Same pattern as the signal checks, reading the GlobalChange flag.
        /// </summary>
        public bool IsGlobalChange(Camera camera)
        {
            if (camera.IsCameraEmpty())
            {
                return false;
            }
            return Execute(() =>
            {
                CameraStatusInfo statusInfo = cameraManagerService.GetCameraStatusInfo(Extenders.ToBigId(camera));
                return statusInfo.GlobalChange;
            });
        }

        /// <summary>
        /// The export overloads each delegate to the private ExportRecordings with a fixed format.
        /// Only the password overload sends an encryption password, and the others pass null.
        /// </summary>
        public void ExportNative(Camera[] cameras, DateTime from, DateTime to, string targetDirectory, string name)
        {
            ExportRecordings(ExportFormat.Native, cameras, from, to, targetDirectory, name, null);
        }

        public void ExportNative(
            Camera[] cameras,
            DateTime from,
            DateTime to,
            string targetDirectory,
            string name,
            string encryptionPassword)
        {
            ExportRecordings(ExportFormat.Native, cameras, from, to, targetDirectory, name,
                encryptionPassword);
        }

        public void ExportAsf(Camera[] cameras, DateTime from, DateTime to, string targetDirectory, string name,
            AsfQuality quality)
        {
            ExportRecordings(ExportFormat.Mp4, cameras, from, to, targetDirectory, name, null);
        }

        public void ExportMov(Camera[] cameras, DateTime from, DateTime to, string targetDirectory, string name)
        {
            ExportRecordings(ExportFormat.Mov, cameras, from, to, targetDirectory, name, null);
        }

        public void ExportMp4(Camera[] cameras, DateTime from, DateTime to, string targetDirectory, string name)
        {
            ExportRecordings(ExportFormat.Mp4, cameras, from, to, targetDirectory, name, null);
        }

        /// <summary>
        /// Builds the contract ExportParameters from the SDK object and, unlike the private
        /// overload, also forwards ExcludeAudio. Start and end times go through ToUniversalTime,
        /// which treats Local and Unspecified kinds as local time and leaves a Utc-kind value
        /// unchanged.
        /// </summary>
        public void ExportRecordings(ExportParameters exportParameters)
        {
            Execute(() =>
            {
                var exportParams = new Vms.SDK.Internal.ServerSdkContracts.ExportParameters()
                {
                    Name = exportParameters.Name,
                    ExportFormat = (int)exportParameters.ExportFormat,
                    CameraIds = exportParameters.Cameras.Select(c => Extenders.ToBigId(c)).ToArray(),
                    // Convert local time to UTC
                    FromUtc = exportParameters.StartTime.ToUniversalTime(),
                    ToUtc = exportParameters.EndTime.ToUniversalTime(),
                    TargetDirectory = exportParameters.TargetDirectory,
                    EncryptionPassword = exportParameters.EncryptionPassword,
                    ExcludeAudio = exportParameters.ExcludeAudio
                };

                cameraManagerService.ExportRecordings(exportParams);
            });
        }

        /// <summary>
        /// dateTimeUtc is forwarded without conversion, unlike the from and to times of the export
        /// and protect methods. An empty camera is ignored.
        /// </summary>
        public void SendData(Camera camera, string application, DateTime dateTimeUtc, params string[] data)
        {
            if (!camera.IsCameraEmpty())
            {
                Execute(() =>
                {
                    cameraManagerService.SendCameraData(Extenders.ToBigId(camera), application, dateTimeUtc, data);
                });
            }
        }

        /// <summary>
        /// The &amp;&amp; short-circuit returns false for an empty camera without calling the
        /// server. from and to are converted to UTC first, so for example a local 10:00 in a UTC+2
        /// zone is sent as 08:00 UTC.
        /// </summary>
        public bool ProtectRecordings(Camera camera, DateTime from, DateTime to)
        {
            return !camera.IsCameraEmpty() && Execute(() =>
            {
                return cameraManagerService.ProtectRecordings(Extenders.ToBigId(camera), from.ToUniversalTime(), to.ToUniversalTime());
            });
        }

        /// <summary>
        /// Mirror of ProtectRecordings, with the same empty-camera and UTC rules.
        /// </summary>
        public bool UnprotectRecordings(Camera camera, DateTime from, DateTime to)
        {
            return !camera.IsCameraEmpty() && Execute(() =>
            {
                return cameraManagerService.UnprotectRecordings(Extenders.ToBigId(camera), from.ToUniversalTime(), to.ToUniversalTime());
            });
        }

        public bool IsAttachedToLogicalTree(Camera camera)
        {
            return Execute(() =>
            {
                return deviceManagerSdkService.IsAttachedToLogicalTree(Extenders.ToBigId(camera));
            });
        }

        /// <summary>
        /// An empty camera short-circuits to false, and otherwise the server's bypass flag is
        /// returned.
        /// </summary>
        public bool IsBypassed(Camera camera)
        {
            return !camera.IsCameraEmpty() && Execute(
                () => cameraManagerService.IsBypassed(Extenders.ToBigId(camera)));
        }

        /// <summary>
        /// Returns null for an empty camera, and otherwise the comment text the server holds for
        /// the camera.
        /// </summary>
        public string GetComment(Camera camera)
        {
            if (camera.IsCameraEmpty())
            {
                return null;
            }
            return Execute(() => cameraManagerService.GetCameraComment(Extenders.ToBigId(camera)));
        }

        /// <summary>
        /// Converts every camera to a BigId and sends a single StartRecordingSetting with the
        /// recording type as an int, the id, the protect flag and the metadata. A second Execute
        /// call converts the result's FailedCameras BigId values back into Camera objects, and the
        /// server's Success flag is returned.
        /// </summary>
        private bool StartRecording(Camera[] cameras, Guid recordingId, RecordingType recordingType,
            out Camera[] failedCameras, bool protectRecording, object metadata)
        {
            StartRecordingResult startRecordingResult = Execute(() =>
            {
                return cameraManagerService.StartRecording(new StartRecordingSetting
                {
                    CameraIds = cameras.Select(c => Extenders.ToBigId(c)).ToArray(),
                    RecordingType = (int)recordingType,
                    RecordingId = recordingId,
                    Protect = protectRecording,
                    Metadata = metadata
                });
            });

            failedCameras = Execute(() =>
            {
                return startRecordingResult.FailedCameras.Select(fc => cameraManagerHelper.BigIdToDeviceId(fc))
                    .ToArray();
            });

            return startRecordingResult.Success;
        }

        /// <summary>
        /// Shared body of the format-specific exports. It packs the arguments into the contract
        /// ExportParameters, with the format as an int and both times converted to UTC.
        /// ExcludeAudio keeps its default value.
        /// </summary>
        private void ExportRecordings(ExportFormat exportFormat, Camera[] cameras, DateTime from, DateTime to,
            string targetDirectory, string name, string encryptionPassword)
        {
            Execute(() =>
            {
                var exportParams = new Vms.SDK.Internal.ServerSdkContracts.ExportParameters()
                {
                    Name = name,
                    ExportFormat = (int)exportFormat,
                    CameraIds = cameras.Select(c => Extenders.ToBigId(c)).ToArray(),
                    // Convert local time to UTC
                    FromUtc = from.ToUniversalTime(),
                    ToUtc = to.ToUniversalTime(),
                    TargetDirectory = targetDirectory,
                    EncryptionPassword = encryptionPassword
                };

                cameraManagerService.ExportRecordings(exportParams);
            });
        }

        /// <summary>
        /// Premotion, NotRecording and any unlisted status all map to None, so a None result does
        /// not tell these cases apart.
        /// </summary>
        private static RecordingMode RecordingStateToRecordingMode(RecordingStatus recordingState)
        {
            switch (recordingState)
            {
                case RecordingStatus.Alarm:
                    return RecordingMode.Alarm;
                case RecordingStatus.Continous:
                    return RecordingMode.Continous;
                case RecordingStatus.Motion:
                    return RecordingMode.Motion;
                case RecordingStatus.Manual:
                    return RecordingMode.Manual;
                case RecordingStatus.Prealarm:
                    return RecordingMode.Prealarm;
                case RecordingStatus.Premotion:
                    return RecordingMode.None;
                case RecordingStatus.NotRecording:
                    return RecordingMode.None;
                default:
                    return RecordingMode.None;
            }
        }

        /// <summary>
        /// ToArray converts every entry immediately, so conversion errors surface inside the
        /// caller's Execute lambda rather than during later enumeration. Start and stop times
        /// become local time, while the pre- and post-event values are passed through as received.
        /// </summary>
        private IEnumerable<TriggeredRecordingData> RecordingsResultToRecordingData(
            TriggeredRecordingsResult[] triggeredRecordingsResult)
        {
            return triggeredRecordingsResult.Select(rr =>
                new TriggeredRecordingData(
                    cameraManagerHelper.BigIdToDeviceId(rr.Camera),
                    ToSdkRecordingType(rr.RecordingType.ConvertToTriggeredRecordingTypeEnum()),
                    rr.StartTimeUtc.ToLocalTime(),
                    rr.StopTimeUtc.ToLocalTime(),
                    rr.PreEventTimeUtc,
                    rr.PostEventTimeUtc)).ToArray();
        }

        /// <summary>
        /// Protected recordings are reported as Alarm. Any value other than Alarm, Protected or
        /// Manual throws ArgumentOutOfRangeException, with the value included in the message.
        /// </summary>
        private static RecordingType ToSdkRecordingType(TriggeredRecordingType recordingType)
        {
            switch (recordingType)
            {
                case TriggeredRecordingType.Alarm:
                case TriggeredRecordingType.Protected:
                    return RecordingType.Alarm;
                case TriggeredRecordingType.Manual:
                    return RecordingType.Manual;
                default:
                    throw new ArgumentOutOfRangeException(
                        nameof(recordingType),
                        recordingType,
                        string.Format("RecordingType enum value {0} is not defined.",
                            recordingType));
            }
        }

        /// <summary>
        /// Maps each protocol type one to one, and None and any unlisted value both give
        /// ProgIdFilter.None.
        /// </summary>
        private static ProgIdFilter CameraFilterToProgramIdFilter(CameraProtocolType cameraProtocolType)
        {
            switch (cameraProtocolType)
            {
                case CameraProtocolType.Onvif:
                    return ProgIdFilter.Onvif;
                case CameraProtocolType.Bvip:
                    return ProgIdFilter.Bvip;
                case CameraProtocolType.Rtsp:
                    return ProgIdFilter.Rtsp;
                case CameraProtocolType.Divar700:
                    return ProgIdFilter.Divar700;
                case CameraProtocolType.Divar600:
                    return ProgIdFilter.Divar600;
                case CameraProtocolType.Dvr5000:
                    return ProgIdFilter.Dvr5000;
                case CameraProtocolType.DiBos:
                    return ProgIdFilter.DiBos;
                case CameraProtocolType.DivarNetwork:
                    return ProgIdFilter.DivarNetwork;
                case CameraProtocolType.None:
                    return ProgIdFilter.None;
                default:
                    return ProgIdFilter.None;
            }
        }
    }
}
