/*
 * Server SDK contract for device events: register for event types on devices and receive a long
 * registration id, read recent events, and unregister with that id. It also lists a device's event
 * types and reads current device states, either in chunks or for one device.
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
    internal interface IEventManagerSdkService
    {
        // returns the registration id
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        long RegisterForEvents(string[] eventTypes, BigId[] deviceIds);

        [OperationContract]
        EventsResult GetRecentEvents();

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        void UnregisterFromEvents(long registrationId);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        string[] GetEventTypes(BigId deviceId);

        /// <summary>
        /// Chunked read: GetCurrentDeviceStatesFirst takes a device type and a chunk size, and
        /// GetCurrentDeviceStatesNext continues from an operation token; only the Next call
        /// declares InvalidArgument.
        /// </summary>
        [OperationContract]
        DeviceStatesResult GetCurrentDeviceStatesFirst(int deviceType, int chunkSize);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        DeviceStatesResult GetCurrentDeviceStatesNext(CurrentDeviceStateOperationToken token);

        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        DeviceEvent[] GetCurrentDeviceStates(BigId deviceId);
    }
}
