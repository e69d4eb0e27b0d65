/*
 * Writes a message to the server logbook, and exports the logbook entries that match search
 * parameters to a CSV file named by the caller.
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
    internal interface ILogbookManagerSdkService
    {
        [OperationContract]
        [FaultContract(typeof (SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        [FaultContract(typeof(InvalidArgument))]
        void Write(string message);

        /// <summary>
        /// Declares only LogbookSearchFault, unlike Write, which declares authorization, service
        /// and argument faults.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LogbookSearchFault))]
        void ExportLogbookEntriesToCsvFile(LogbookSearchParameters searchParams, string fileName);
    }
}
