using System;
using System.ServiceModel;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts
{
    /// <summary>
    /// The service a running operator client offers to the SDK: its managers, the version query
    /// and the data of the client session.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/OpClientSdkService/2018", SessionMode = SessionMode.Required)]
    internal interface IOpClientSdkService :
          IVersion
        , IApplicationManagerService
        , IContentManagerService
        , IDocumentManagerService
        , ITimelineManagerService
    {
        /// <summary>
        /// True if the client is logged on to an Enterprise system, which the SDK does not serve.
        /// </summary>
        [OperationContract]
        bool IsEnterriseUserGroup();

        [OperationContract]
        ServerProps[] GetServerInfos();

        /// <summary>
        /// Serialized TimeZoneInfo of the server.
        /// </summary>
        [OperationContract]
        string GetServerTimeInfo(Guid serverId);

        /// <summary>
        /// Serialized TimeZoneInfo of the client.
        /// </summary>
        [OperationContract]
        string GetClientTimeInfo();

        [OperationContract]
        BigId GetDeviceIdByEnterpriseLogNumber(int enterpriseLogicalNumber, int deviceType);

        [OperationContract]
        int GetEnterpriseLogicalNumber(BigId deviceId, int deviceType);
    }
}
