/*
 * Reads one input's state as a plain int by BigId. It declares only InvalidArgument, over a
 * session-bound, encrypted and signed, ordered channel.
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
    internal interface IInputManagerSdkService
    {
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        int GetInputState(BigId inputId);
    }
}
