/*
 * Reads the boolean state of one compound event by BigId. It declares only InvalidArgument and
 * requires a session with encrypted, signed and ordered messaging.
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
    internal interface ICompoundEventManagerSdkService
    {
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        bool GetCompoundEventState(BigId compoundEventId);
    }
}
