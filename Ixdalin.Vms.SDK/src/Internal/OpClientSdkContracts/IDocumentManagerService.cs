using System;
using System.ServiceModel;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts
{
    /// <summary>
    /// Documents (maps, HTML pages, map viewports) known to the operator client.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/OpClientSdkService/2018", SessionMode = SessionMode.Required)]
    internal interface IDocumentManagerService
    {
        /// <summary>
        /// Takes a DocType value; DocType.Unknown lists all documents.
        /// </summary>
        [OperationContract]
        DocumentProperties[] GetDocumentInfoList(int documentFilter, Guid serverId);

        [OperationContract]
        string GetName(BigId documentId);

        [OperationContract]
        bool IsValidDocumentId(BigId id);

        [OperationContract]
        BigId GetDocumentByName(string name, Guid serverId);

        [OperationContract]
        BigId GetDocumentById(BigId id);
    }
}
