using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// The ScheduleManagerSdkService holds all methods to manage schedules.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018", SessionMode = SessionMode.Required, ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface IScheduleManagerSdkService
    {
        /// <summary>
        /// Determines whether a schedule is active.
        /// </summary>
        /// <param name="scheduleId">The id of the schedule.</param>
        /// <exception cref="ServerSdk.Service.Dom.InvalidArgument">Is thrown when schedule number is invalid.</exception>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        bool IsScheduleActive(BigId scheduleId);

        /// <summary>
        /// Gets the ids of all recording schedules.
        /// </summary>
        [OperationContract]
        BigId[] GetRecordingSchedules();

        /// <summary>
        /// Gets the ids of all task schedules.
        /// </summary>
        [OperationContract]
        BigId[] GetTaskSchedules();

        /// <summary>
        /// Gets the schedule state transitions.
        /// </summary>
        /// <param name="scheduleName">The schedule name.</param>
        /// <returns>The schedule state transitions.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidArgument))]
        ScheduleTransition[] GetScheduleStateTransitions(string scheduleName);
    }
}
