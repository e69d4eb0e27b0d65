/*
 * Server SDK contract for intrusion panels: send int commands to an area, point or door, read a
 * door's state as an int, and read the state descriptors of a point. The three control calls
 * declare argument, authorization and service faults; the two reads declare none.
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
    internal interface IIntrusionPanelManagerSdkService
    {
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
      void ControlArea(BigId areaId, int command);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        void ControlPoint(BigId pointId, int command);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
      void ControlDoor(BigId doorId, int command);

        [OperationContract]
        int GetDoorState(BigId doorId);

        /// <summary>
        /// Returns an array, so one point may report several state descriptors at once.
        /// </summary>
        [OperationContract]
        IntrusionPanelPointStateDescriptor[] GetPointStates(BigId pointId);
    }
}
