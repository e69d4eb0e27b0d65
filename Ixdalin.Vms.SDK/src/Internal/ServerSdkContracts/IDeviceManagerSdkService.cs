/*
 * Server SDK contract for device lookup: validate an id against a type, resolve ids by name or
 * logical number on a given server, list the devices of a type, read one device's properties and
 * tree attachment, and read its connection state. Device types travel as plain ints.
 */
using System;
using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    [ServiceContract(
        Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018",
        SessionMode = SessionMode.Required,
        ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface IDeviceManagerSdkService
    {
        [OperationContract]
        bool IsValidDeviceId(BigId id, int deviceType);

        [OperationContract]
        BigId GetDeviceIdByName(string deviceName, int deviceType, Guid serverId);

        [OperationContract]
        BigId[] GetDeviceIdsByName(string deviceName, int deviceType, Guid serverId);

        [OperationContract]
        BigId GetDeviceIdByLogNumber(int logicalNumber, int deviceType, Guid serverId);

        [OperationContract]
        DeviceProperties[] GetDeviceInfoList(int deviceType, Guid serverId);

        /// <summary>
        /// TryGetDeviceInfo declares no fault, while GetDeviceInfo declares EntityAccessFault for
        /// the same BigId lookup.
        /// </summary>
        [OperationContract]
        DeviceProperties TryGetDeviceInfo(BigId deviceId);

        [OperationContract]
        [FaultContract(typeof(EntityAccessFault))]
        DeviceProperties GetDeviceInfo(BigId deviceId);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        bool IsAttachedToLogicalTree(BigId deviceId);

        /// <summary>
        /// The connection state comes back as a plain int, so the contract does not restrict its
        /// range.
        /// </summary>
        [OperationContract]
        int GetConnectionState(BigId deviceId);
    }
}
