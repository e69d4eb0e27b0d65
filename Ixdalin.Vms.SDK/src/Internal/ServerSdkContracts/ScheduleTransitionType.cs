using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Type of a schedule state transition.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
    public enum ScheduleTransitionType
    {
        /// <summary>
        /// The values are serialized and must stay stable.
        /// </summary>
        [EnumMember]
        Inactive = 0,
        [EnumMember]
        Active = 1,
    }
}
