/*
 * Server SDK contract for alarms: read the current or recent alarm lists, register and unregister
 * for alarms, change an alarm's state, test whether alarms exist, and fetch the event that
 * triggered an alarm. The state and the filter travel as plain ints rather than enum types, so the
 * contract accepts any integer. Most operations declare authorization and service faults.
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
    internal interface IAlarmManagerSdkService
    {
        [OperationContract]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        AlarmProperties[] GetCurrentAlarms();

        [OperationContract]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        AlarmProperties[] RegisterForAlarms();

        [OperationContract]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        AlarmProperties[] GetRecentAlarms();

        /// <summary>
        /// This is the only operation here with no fault contracts, so a server-side failure
        /// reaches the caller as an untyped fault.
        /// </summary>
        [OperationContract]
        void UnregisterFromAlarms();

        // returns the <see cref="ChangeAlarmStateResult"/> enum
        [OperationContract]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        int TryChangeAlarmState(BigId alarmId, int newAlarmState);

        [OperationContract]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        bool ContainsAlarms(int alarmListExcludeFilter);

        /// <summary>
        /// This is the only alarm operation that also declares InvalidArgument, alongside the
        /// authorization and service faults.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        [FaultContract(typeof(SdkAuthorizationFault))]
        [FaultContract(typeof(ServerSdkServiceFault))]
        DeviceEvent GetTriggeringEventData(BigId alarmId);
    }
}
