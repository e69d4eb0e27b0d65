/*
 * Server SDK contract for camera work: send application data to a camera, query cameras by prog
 * id, and read a camera's input number, bypass state, comment and status. It also starts and stops
 * recordings, finds recordings, exports footage, and protects or unprotects time ranges. Stop and
 * find address a recording by Guid, but CameraStopRecording addresses it by camera and an int
 * type. ExportRecordings takes a single parameter object and supersedes the four obsolete
 * per-format export methods.
 */
using System;
using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    [ServiceContract(
        Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018",
        SessionMode = SessionMode.Required,
        ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface ICameraManagerSdkService
    {
        /// <summary>
        /// The params keyword only lets C# callers list data values inline; the contract carries an
        /// ordinary string array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        void SendCameraData(BigId cameraId, string application, DateTime dateTimeUtc, params string[] data);

        /// <summary>
        /// Unlike the per-camera queries, this declares no fault contracts, and it filters by an
        /// integer prog id.
        /// </summary>
        [OperationContract]
        DeviceProperties[] GetCamerasByProgId(int progIdFilter);

        /// <summary>
        /// This query and the next three per-camera queries declare InvalidArgument and
        /// EntityAccessFault but no authorization fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        int GetVideoInputNumber(BigId cameraId);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        bool IsBypassed(BigId cameraId);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        string GetCameraComment(BigId cameraId);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(EntityAccessFault))]
        CameraStatusInfo GetCameraStatusInfo(BigId cameraId);

        /// <summary>
        /// Takes a single settings object and returns a result object; StopRecording and
        /// FindRecordings take a Guid recording id instead of a camera.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        StartRecordingResult StartRecording(StartRecordingSetting startRecordingSetting);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        StopRecordingResult StopRecording(Guid recordingId);

        /// <summary>
        /// Stops recording by camera and an int recording type, which is the path for callers that
        /// hold a camera rather than a recording Guid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void CameraStopRecording(BigId cameraId, int recordingType);

        /// <summary>
        /// Returns an array of results for one recording Guid and, unlike StartRecording and
        /// StopRecording, declares no InvalidArgument.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        TriggeredRecordingsResult[] FindRecordings(Guid recordingId);

        /// <summary>
        /// Please use ExportRecordings() instead.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [Obsolete("Please use ExportRecordings instead.")]
        void ExportNative(BigId[] cameraIds, DateTime fromUtc, DateTime toUtc,
            string targetDirectory, string name, string encryptionPassword);

        /// <summary>
        /// Please use ExportRecordings() with MP4 export-format as a replacement for ASF format.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [Obsolete("Please use ExportRecordings with MP4 export-format as a replacement for ASF format.")]
        void ExportAsf(BigId[] cameraIds, DateTime fromUtc, DateTime toUtc,
            string targetDirectory, string name, int quality);

        /// <summary>
        /// Please use ExportRecordings() instead.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [Obsolete("Please use ExportRecordings instead.")]
        void ExportMov(BigId[] cameraIds, DateTime fromUtc, DateTime toUtc,
            string targetDirectory, string name);

        /// <summary>
        /// Please use ExportRecordings() instead.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [Obsolete("Please use ExportRecordings instead.")]
        void ExportMp4(BigId[] cameraIds, DateTime fromUtc, DateTime toUtc,
            string targetDirectory, string name);

        /// <summary>
        /// This is the single entry point for exports; the obsolete ExportNative, ExportAsf,
        /// ExportMov and ExportMp4 point here and raise deprecation warnings wherever they are
        /// called. Because it takes one parameter object, export options can grow without changing
        /// the operation signature.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void ExportRecordings(ExportParameters exportParameters);

        /// <summary>
        /// ProtectRecordings and UnprotectRecordings mirror each other: they take the same camera
        /// and UTC range arguments, declare the same four fault contracts and return a bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        bool ProtectRecordings(BigId cameraId, DateTime fromUtc, DateTime toUtc);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        bool UnprotectRecordings(BigId cameraId, DateTime fromUtc, DateTime toUtc);
    }
}
