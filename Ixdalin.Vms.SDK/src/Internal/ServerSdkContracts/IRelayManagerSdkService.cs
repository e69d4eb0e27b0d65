using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// The RelayManagerSdkService holds all the methods to manage relays using their unique ids.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018", SessionMode = SessionMode.Required, ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface IRelayManagerSdkService
    {
        /// <summary>
        /// Switches a relay.
        /// </summary>
        /// <param name="relayId">The Relay ID</param>
        /// <param name="openRelay">If true, opens the relay else closes.</param>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when the logical number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        void SwitchRelay(BigId relayId, bool openRelay);

        /// <summary>
        /// Gets the state of the relay.
        /// </summary>
        /// <param name="relayId">The Relay ID</param>
        /// <returns>
        /// 1 if Relay is true
        /// 0 if Relay is false
        /// </returns>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when the logical number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        int GetRelayState(BigId relayId);
    }
}
