/*
 * Server SDK contract for an Allegiant matrix device, with each call addressed by the device's
 * BigId. It lists the device's cameras, tests a camera's connection, shows a camera on a numbered
 * monitor, sends a raw CCL command string, sets an on-screen message, and loads or controls a
 * sequence on a monitor. Every operation declares InvalidArgument.
 */
using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    [ServiceContract(
        Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018",
        SessionMode = SessionMode.Required,
        ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface IAllegiantManagerSdkService
    {
        /// <summary>
        /// Unlike the other six operations, this one declares only InvalidArgument, with no
        /// authorization or service fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        BigId[] GetCameras(BigId allegiantDeviceId);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        bool IsCameraConnected(BigId allegiantDeviceId, BigId cameraId);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        bool DisplayAllegiantCamera(BigId allegiantDeviceId, BigId cameraId, int monitorNumber);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void SendCclCommand(BigId allegiantDeviceId, string command);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void SetOsdMessage(BigId allegiantDeviceId, int monitorNumber, string message);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void LoadSequence(BigId allegiantDeviceId, int monitorNumber, int sequenceNumber);

        /// <summary>
        /// The monitor and the command are plain ints, so the contract itself checks no range; an
        /// out-of-range value can only be refused by the service through one of the declared
        /// faults.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void ControlSequence(BigId allegiantDeviceId, int monitorNumber, int command);
    }
}
