/*
 * Exposes a single operation that grants access at the access-system reader given by a BigId; it
 * declares no fault contracts and returns nothing.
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
    public interface IAccessSystemReaderManagerSdkService
    {
        [OperationContract]
        void GrantAccess(BigId readerId);
    }
}
