/*
 * Server SDK contract for moving and adjusting a dome camera by BigId: go to or save a preset
 * position, send or switch aux commands, drive pan, tilt and zoom at given speeds, and set iris
 * and focus speed. Every operation declares the same four faults and returns nothing.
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
    internal interface IDomeCameraManagerSdkService
    {
        /// <summary>
        /// Preset numbers are plain ints, and the contract itself places no range on them.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void MoveToPredefinedPosition(BigId cameraId, int predefinedPosition);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void SavePosition(BigId cameraId, int posId);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void SendAuxCommand(BigId cameraId, int command);

        /// <summary>
        /// Unlike SendAuxCommand, this takes an explicit on or off flag along with the aux command
        /// number.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void SwitchAux(BigId cameraId, int command, bool switchOn);

        /// <summary>
        /// Three separate speed ints travel in one call, so a single message carries all three
        /// axes; the contract sets no range or sign rules on them.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void PanTiltZoom(BigId cameraId, int panSpeed, int tiltSpeed, int zoomSpeed);

        /// <summary>
        /// Iris and Focus each take a single speed int, with no range fixed by the contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void Iris(BigId cameraId, int speed);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(EntityAccessFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void Focus(BigId cameraId, int speed);
    }
}
