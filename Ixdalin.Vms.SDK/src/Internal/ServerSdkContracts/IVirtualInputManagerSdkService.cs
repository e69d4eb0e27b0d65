using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// The IVirtualInputManagerSdkService holds all methods to manage virtual inputs.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018", SessionMode = SessionMode.Required, ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface IVirtualInputManagerSdkService
    {
        /// <summary>
        /// Gets the id of a virtual input by its number.
        /// </summary>
        /// <param name="number">The number of the virtual input.</param>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        BigId GetVirtualInputByNumber(int number);

        /// <summary>
        /// Sends data to a virtual input.
        /// </summary>
        /// <param name="virtualInputId">The id of the virtual input.</param>
        /// <param name="externalId">The external id.</param>
        /// <param name="data">The data to send.</param>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        void SendVirtualInputData(BigId virtualInputId, long externalId, params string[] data);

        /// <summary>
        /// Switches a virtual input.
        /// </summary>
        /// <param name="virtualInputId">The id of the virtual input.</param>
        /// <param name="openInput">If true, opens the input else closes.</param>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        void SwitchVirtualInput(BigId virtualInputId, bool openInput);
    }
}
