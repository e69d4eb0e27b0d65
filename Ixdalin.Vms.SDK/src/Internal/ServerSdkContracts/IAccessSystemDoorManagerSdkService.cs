/*
 * Server SDK operations on one access-system door, addressed by BigId: set its state, or read its
 * state, operation mode or contact state. A binding must offer sessions, encrypted and signed
 * messages, and ordered delivery to carry this contract.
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
    public interface IAccessSystemDoorManagerSdkService
    {
        [OperationContract]
        void SetDoorState(BigId doorId, AccessSystemDoorState state);

        [OperationContract]
        AccessSystemDoorState GetState(BigId doorId);

        [OperationContract]
        AccessSystemDoorOperationMode GetOperationMode(BigId doorId);

        [OperationContract]
        AccessSystemDoorContactState GetContactState(BigId doorId);
    }
}
