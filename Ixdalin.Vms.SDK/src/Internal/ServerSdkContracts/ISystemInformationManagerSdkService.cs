using System;
using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// The ISystemInformationManagerSdkService holds all methods to query system information.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018", SessionMode = SessionMode.Required, ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface ISystemInformationManagerSdkService
    {
        /// <summary>
        /// Gets the id of the server.
        /// </summary>
        [OperationContract]
        Guid GetServerId();

        /// <summary>
        /// Gets the time information of the system.
        /// </summary>
        [OperationContract]
        TimeInfo GetSystemTimeInfo();

        /// <summary>
        /// Determines whether a feature is licensed.
        /// </summary>
        /// <param name="licenseFeature">The license feature.</param>
        [OperationContract]
        [FaultContract(typeof(ServerSdkServiceFault))]
        bool IsFeatureLicensed(string licenseFeature);

        /// <summary>
        /// Exports the configuration into an archive.
        /// </summary>
        /// <param name="archiveFileName">The file name of the archive.</param>
        /// <param name="overwrite">If true, an existing archive is overwritten.</param>
        [OperationContract]
        [FaultContract(typeof(ServerSdkServiceFault))]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        void ExportConfiguration(string archiveFileName, bool overwrite);

        /// <summary>
        /// Gets the information of the video network adapter.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServerSdkServiceFault))]
        NetworkAdapterInfo GetVideoNetworkAdapterInfo();

        /// <summary>
        /// Gets the software version.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServerSdkServiceFault))]
        string GetSoftwareVersion();

        /// <summary>
        /// Gets the product name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServerSdkServiceFault))]
        string GetProductName();
    }
}
