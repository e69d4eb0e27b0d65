namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Interface for managing cameras.
  /// </summary>
  public interface ICameraManager : IDeviceManager
  {
    /// <summary>
    /// Gets the specified <see cref="Camera"/> by <see cref="DeviceInfo{T}.Id"/>.
    /// </summary>
    /// <param name="id">Requested camera id.</param>
    /// <returns>Returns the <see cref="Camera"/> or null if the camera
    /// was not found in this SDK context. Returns also null if the camera
    /// was found, but is unavailable, e.g. camera not attached to servers live mode, because
    /// <see cref="IsAttachedToLogicalTree"/> is false. Cameras belonging to servers which does not
    /// have the logical tree attached are always unavailable by calls to this method.</returns>
    Camera GetCameraById(Guid id);

    /// <summary>
    /// Gets the specified <see cref="Camera"/> by its <see cref="DeviceInfo{T}.Name"/>.
    /// </summary>
    /// <param name="name">Requested camera name.</param>
    /// <returns>Returns the <see cref="Camera"/> or null if the camera
    /// was not found in this SDK context. Returns also null if the camera
    /// was found, but is unavailable, e.g. camera not attached to servers live mode, because
    /// <see cref="IsAttachedToLogicalTree"/> is false. Cameras belonging to servers which does not
    /// have the logical tree attached are always unavailable by calls to this method.</returns>
    Camera GetCameraByName(string name);

    /// <summary>
    /// Gets the specified <see cref="Camera"/> by its global logical number.
    /// </summary>
    /// <param name="logicalNumber">this the global, unique logical number of the camera.</param>
    /// <returns>Returns the <see cref="Camera"/> or null if the camera was not
    /// found in this SDK context. Returns also null if the camera
    /// was found, but is unavailable, e.g. camera not attached to servers live mode, because
    /// <see cref="IsAttachedToLogicalTree"/> is false. Cameras belonging to servers which does not
    /// have the logical tree attached are always unavailable by calls to this method.</returns>
    Camera GetCameraByLogicalNumber(int logicalNumber);

    /// <summary>
    /// Returns a list of <see cref="DeviceInfo{T}"/> for all cameras, This request takes
    /// a lot of time. It should be used only if logical number or video input number is necessary.
    /// In other cases <see cref="GetCameraInfoList()"/> should be used.
    /// </summary>
    /// <returns>A list of <see cref="DeviceInfo{T}"/> for all cameras.</returns>
    IList<DeviceInfo<Camera>> GetCameraInfoList();

    /// <summary>
    /// Returns a list of <see cref="DeviceInfo{T}"/> for cameras requested by application logic.
    /// </summary>
    /// <param name="cameraFilter">The filter that is used to request camera infos.</param>
    /// <returns>A list of <see cref="DeviceInfo{T}"/> that matches the criteria.</returns>
    IList<DeviceInfo<Camera>> GetCameraInfoList(CameraFilter cameraFilter);

    /// <summary>
    /// Retrieves the logical number of the specified camera. Results are cached.
    /// To read it from the server with <see cref="GetCameraInfoList()"/> should be used
    /// and the logical number is contained in the results.
    /// </summary>
    /// <param name="camera">The camera to determine the logical number.</param>
    /// <returns>The logical number of the camera or 0 if no camera
    /// is connected to the camera reference or it has no logical number.</returns>
    /// <remarks>
    /// Accessing this methods frequently e.g in a loop causes heavy load on VMS server.
    /// </remarks>
    int GetLogicalNumber(Camera camera);

    /// <summary>
    /// Retrieves the video input number of the specified camera. Results are cached.
    /// To read it from the server with <see cref="GetCameraInfoList()"/> should be used
    /// and the video input number is contained in the results.
    /// </summary>
    /// <param name="camera">The camera to determine the logical number.</param>
    /// <returns>The videoInputNumber of the camera or 0 if no camera
    /// is connected to the camera reference.</returns>
    /// <remarks>
    /// Accessing this methods frequently e.g in a loop causes heavy load on VMS server.
    /// </remarks>
    int GetVideoInputNumber(Camera camera);

    /// <summary>
    /// Start manual recording of camera with id <see cref="Camera.Id"/>. Satisfy
    /// the requirements that the camera is attached to the logical tree
    /// and not in bypassed mode.
    /// </summary>
    /// <param name="camera">Camera that should record.</param>
    void StartManualRecording(Camera camera);

    /// <summary>
    /// Start recording of camera in manual mode. It provides the RecordingId
    /// as metadata to the VMS to be able to stop all recordings started by
    /// the client later.
    /// </summary>
    /// <param name="camera">Camera that should record.</param>
    /// <param name="recordingId">Specifies the RecordingId for all camera-recordings
    /// that should be started later. This RecordingId can be used for <see cref="StopManualRecording"/>.</param>
    /// <returns>Returns the RecordingMode in which the recording was really started. If VMS user
    /// is currently not allowed to do this, then the result can be RecordingMode.Off.</returns>
    [Obsolete("Please use StartRecording.")]
    RecordingMode StartRecordingInManualMode(Camera camera, Guid recordingId);

    /// <summary>
    /// Ends the manual recording of the specified camera with id <see cref="Camera.Id"/>
    /// wore it was started previously by <see cref="StartManualRecording"/> or
    /// <see cref="ICameraManager.StartRecordingInManualMode"/>.
    /// Does nothing if the camera is not recording in manual recording mode.
    /// </summary>
    /// <param name="camera">Camera that should stop recording.</param>
    void StopManualRecording(Camera camera);

    /// <summary>
    /// Start a recording on the specified camera as an alarm recording with <paramref name="alarmId"/>
    /// as reasoning id in the camera metadata and <paramref name="metadata"/> as textual metadata.
    /// </summary>
    /// <param name="camera">The camera to record.</param>
    /// <param name="protect">True if the recordings should be protected, otherwise false.</param>
    /// <param name="alarmId">An id to tag the recordings.</param>
    /// <param name="metadata">Textual metadata to tag the recordings.</param>
    void StartAlarmRecording(Camera camera, bool protect, Guid alarmId, object metadata);

    /// <summary>
    /// Start a recording on the specified camera as an alarm recording.
    /// </summary>
    /// <param name="camera">The camera to record.</param>
    /// <param name="recordingId">The id to tag the recordings.</param>
    /// <param name="isProtected">True if the recordings should be
    /// protected, otherwise false.</param>
    /// <returns>The recording mode the recording was started in.</returns>
    [Obsolete("Please use StartRecording.")]
    RecordingMode StartRecordingInAlarmMode(Camera camera, Guid recordingId, bool isProtected);

    /// <summary>
    /// Stop the current alarm mode recording of one camera.
    /// </summary>
    /// <param name="camera">The camera to stop recording.</param>
    void StopAlarmRecording(Camera camera);

    /// <summary>
    /// Start a recording on specified cameras.
    /// </summary>
    /// <param name="cameras">The cameras to record.</param>
    /// <param name="recordingId">The id to attach to the recordings.</param>
    /// <param name="recordingType">The type of the recording.</param>
    /// <param name="failedCameras">The cameras for which the recording could not be started.</param>
    /// <returns>True on success.</returns>
    bool StartRecording(Camera[] cameras, Guid recordingId, RecordingType recordingType, out Camera[] failedCameras);

    /// <summary>
    /// Stops recording with given id.
    /// </summary>
    /// <param name="recordingId">Recording id.</param>
    /// <param name="stillRecordingCameras">The cameras for which the recording with given id is still running. Or null if all cameras could be stopped.</param>
    /// <returns>True on success.</returns>
    bool StopRecording(Guid recordingId, out Camera[] stillRecordingCameras);

    /// <summary>
    /// Returns a list of recording intervals for recordings with the given id and affected cameras.
    /// </summary>
    /// <param name="recordingId">Recording id.</param>
    /// <returns>A list of recording intervals of all affected cameras for recordings with given id.</returns>
    IEnumerable<TriggeredRecordingData> FindRecordings(Guid recordingId);

    /// <summary>
    /// Returns the current recording mode.
    /// </summary>
    /// <param name="camera">A camera.</param>
    /// <returns>RecordingMode.Off if the camera is not on the logical tree, otherwise
    /// the current recording mode or null if the recording modes are not available yet.
    /// The current mode while starting a recording is already returned.
    /// This method gets the recording mode only in the SDK context.
    /// Recording in mode Normal of the server side
    /// or in another SDK context are unknown.</returns>
    RecordingMode GetRecordingMode(Camera camera);

    /// <summary>
    /// Determines whether the video signal from the specified camera is known or not.
    /// </summary>
    /// <param name="camera">The camera to determine the known-signal state of.</param>
    /// <returns>True if the camera is not attached to the server logical tree or not in bypassed mode or
    /// the video signal from the camera is known, otherwise false.</returns>
    bool IsSignalKnown(Camera camera);

    /// <summary>
    /// Determines whether the specified camera is reporting valid signals or not. The video
    /// signals are "known" and there are no "bad" video signal conditions.
    /// </summary>
    /// <param name="camera">The camera to determine the signal-present state of.</param>
    /// <returns>True if the camera is "not" attached to the server logical tree or not in bypassed mode or
    /// the signal from the camera is present, otherwise false.</returns>
    bool IsSignalPresent(Camera camera);

    /// <summary>
    /// Determines whether the specified camera is reporting too bright signals or not. The video
    /// signals are "known" and the "bad" video signal condition is "too bright".
    /// </summary>
    /// <param name="camera">The camera to determine the signal-too-bright state of.</param>
    /// <returns>True if the camera is "not" attached to the server logical tree or not in bypassed mode or
    /// the signal from the camera is too bright, otherwise false.</returns>
    bool IsSignalTooBright(Camera camera);

    /// <summary>
    /// Determines whether the specified camera is reporting too dark signals or not. The video
    /// signals are "known" and the "bad" video signal condition is "too dark".
    /// </summary>
    /// <param name="camera">The camera to determine the signal-too-dark state of.</param>
    /// <returns>True if the camera is "not" attached to the server logical tree or not in bypassed mode or
    /// the signal from the camera is too dark, otherwise false.</returns>
    bool IsSignalTooDark(Camera camera);

    /// <summary>
    /// Determines whether the specified camera is reporting too noisy signals or not.
    /// The video signals are "known" and the "bad" video signal condition is "too noisy".
    /// </summary>
    /// <param name="camera">The camera to determine the signal-too-noisy state of.</param>
    /// <returns>True if the camera is "not" attached to the server logical tree or not in bypassed mode or
    /// the signal from the camera is too noisy, otherwise false.</returns>
    bool IsSignalTooNoisy(Camera camera);

    /// <summary>
    /// Determines whether the specified camera is reporting too blurry signals or not.
    /// The video signals are "known" and the "bad" video signal condition is "too blurry".
    /// </summary>
    /// <param name="camera">The camera to determine the signal-too-blurry state of.</param>
    /// <returns>True if the camera is not attached to the server logical tree or not in bypassed mode or
    /// the signal from the camera is too blurry, otherwise false.</returns>
    bool IsSignalTooBlurry(Camera camera);

    /// <summary>
    /// Determines whether a global change has happened or not.
    /// </summary>
    /// <param name="camera">The camera to determine the global-change state of.</param>
    /// <returns>True if the camera is not attached to the server logical tree or not in bypassed mode or
    /// the signal from the camera changed to global-change state, otherwise false.</returns>
    bool IsGlobalChange(Camera camera);

    /// <summary>
    /// Export selected cameras in synchronized, VMS native video format.
    /// </summary>
    /// <param name="cameras">Cameras that should be exported.</param>
    /// <param name="from">Timestamp at which the recording should start.</param>
    /// <param name="to">Timestamp at which the recording should stop.</param>
    /// <param name="targetDirectory">Target directory to write video files to. It is possible
    /// to provide a disk drive, for example ‘d:’.</param>
    /// <param name="name">Name of the export will be created.</param>
    [Obsolete("Please use ExportRecordings with Native export-format.")]
    void ExportNative(Camera[] cameras, DateTime from, DateTime to, string targetDirectory, string name);

    /// <summary>
    /// Export selected cameras using password protection in synchronized, VMS native video format.
    /// </summary>
    /// <param name="cameras">Cameras that should be exported.</param>
    /// <param name="from">Timestamp at which the recording should start.</param>
    /// <param name="to">Timestamp at which the recording should stop.</param>
    /// <param name="targetDirectory">Target directory to write video files to. It is possible
    /// to provide a disk drive, for example ‘d:’.</param>
    /// <param name="name">Name of the export will be created.</param>
    /// <param name="encryptionPassword">Password that is used to encrypt the exported native video files.</param>
    [Obsolete("Please use ExportRecordings with Native export-format.")]
    void ExportNative(Camera[] cameras, DateTime from, DateTime to, string targetDirectory, string name, string encryptionPassword);

    /// <summary>
    /// Export selected cameras in synchronized overlapping advanced streaming file format (ASF).
    /// </summary>
    /// <param name="cameras">Cameras that should be exported.</param>
    /// <param name="from">Timestamp at which the recording should start.</param>
    /// <param name="to">Timestamp at which the recording should stop.</param>
    /// <param name="targetDirectory">Target directory to write video files to. It is possible
    /// to provide a disk drive, for example ‘d:’.</param>
    /// <param name="name">Name of the export will be created.</param>
    /// <param name="quality">Encoding quality of the video file.</param>
    [Obsolete("Please use ExportRecordings with MP4 export-format as a replacement for ASF format.")]
    void ExportAsf(
      Camera[] cameras,
      DateTime from,
      DateTime to,
      string targetDirectory,
      string name,
      AsfQuality quality);

    /// <summary>
    /// Export selected cameras in synchronized MOV video format.
    /// </summary>
    /// <param name="cameras">Cameras that should be exported.</param>
    /// <param name="from">Timestamp at which the recording should start.</param>
    /// <param name="to">Timestamp at which the recording should stop.</param>
    /// <param name="targetDirectory">Target directory to write video files to. It is possible
    /// to provide a disk drive, for example ‘d:’.</param>
    /// <param name="name">Name of the export will be created.</param>
    [Obsolete("Please use ExportRecordings with MOV export-format.")]
    void ExportMov(
      Camera[] cameras,
      DateTime from,
      DateTime to,
      string targetDirectory,
      string name);

    /// <summary>
    /// Export selected cameras in synchronized MP4 video format.
    /// </summary>
    /// <param name="cameras">Cameras that should be exported.</param>
    /// <param name="from">Timestamp at which the recording should start.</param>
    /// <param name="to">Timestamp at which the recording should stop.</param>
    /// <param name="targetDirectory">Target directory to write video files to. It is possible
    /// to provide a disk drive, for example ‘d:’.</param>
    /// <param name="name">Name of the export will be created.</param>
    [Obsolete("Please use ExportRecordings with MP4 export-format.")]
    void ExportMp4(
      Camera[] cameras,
      DateTime from,
      DateTime to,
      string targetDirectory,
      string name);

    /// <summary>
    /// Export selected cameras by format, given in parameters.
    /// </summary>
    /// <param name="exportParameters">Export parameters.</param>
    void ExportRecordings(ExportParameters exportParameters);

    /// <summary>
    /// Returns a list of recording intervals for recordings with the given id and the affected camera.
    /// </summary>
    /// <param name="recordingId">Recording id.</param>
    /// <returns>A list of recording intervals of all affected cameras for recordings with given id.</returns>
    [Obsolete("Please use FindRecordings.")]
    IEnumerable<RecordingInfo> FindRecordingById(Guid recordingId);

    /// <summary>
    /// Sends arbitrary data of an extension to specified camera. This can be
    /// used to distribute for example geographic coordinates of a 360 degree fish eye overview camera
    /// for rectification.
    /// </summary>
    /// <param name="camera">The camera to send data to.</param>
    /// <param name="application">An application specific string. Used to identify the receiver extension.</param>
    /// <param name="dateTimeUtc">Timestamp for the data.</param>
    /// <param name="data">A set of strings. Each element is either a key or a value.
    /// An odd element is a key, an even element its corresponding value.
    /// The last element of the set available for processing
    /// in the authentication helpers can be retrieved by the "DataString" variable.
    /// The whole string set serialized as one string can be retrieved
    /// by the camera with the "DataStringList" variable.</param>
    void SendData(Camera camera, string application, DateTime dateTimeUtc, params string[] data);

    /// <summary>
    /// Protects recordings of given <paramref name="camera"/> between start and end date/time.
    /// </summary>
    /// <param name="camera">Camera to protect recordings of.</param>
    /// <param name="from">Start of range to protect recordings.</param>
    /// <param name="to">End of the range to protect recordings.</param>
    /// <returns>True, if at least one recording was protected.</returns>
    bool ProtectRecordings(Camera camera, DateTime from, DateTime to);

    /// <summary>
    /// Unprotects recordings of given <paramref name="camera"/> between start and end date/time.
    /// </summary>
    /// <param name="camera">Camera to unprotect recordings of.</param>
    /// <param name="from">Start of range to unprotect recordings.</param>
    /// <param name="to">End of the range to unprotect recordings.</param>
    /// <returns>True, if at least one recording was unprotected.</returns>
    bool UnprotectRecordings(Camera camera, DateTime from, DateTime to);

    /// <summary>
    /// Determines whether camera is attached to the server's logical tree or not.
    /// </summary>
    /// <param name="camera">The camera to determine the attachment state of.</param>
    /// <returns>True if the camera is attached to the server logical tree otherwise
    /// false.</returns>
    bool IsAttachedToLogicalTree(Camera camera);

    /// <summary>
    /// Determines whether the specified camera is in bypassed mode or not.
    /// </summary>
    /// <param name="camera">The camera to determine the bypassed mode state from.</param>
    /// <returns>True if the camera is "not" attached to the server logical tree or if
    /// camera is in bypassed mode otherwise false.</returns>
    bool IsBypassed(Camera camera);

    /// <summary>
    /// Gets camera comment. Which can be an alarm or recording comment.
    /// </summary>
    /// <param name="camera">Ixdalin VMS Camera object.</param>
    /// <returns>Camera comment.</returns>
    string GetComment(Camera camera);
  }
}
