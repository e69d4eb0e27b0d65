/*
 * Names the recording status of a device as one single value rather than a combination. Members
 * are serialized by name, and the integers 0 to 6 are fixed explicitly.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Recording status of a device.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
    public enum RecordingStatus
    {
        /// <summary>
        /// Alarm takes the value 0, so a field that was never assigned reads as Alarm.
        /// </summary>
        [EnumMember]
        Alarm = 0,
        [EnumMember]
        Continous = 1,
        [EnumMember]
        Motion = 2,
        [EnumMember]
        NotRecording = 3,
        [EnumMember]
        Manual = 4,
        [EnumMember]
        Prealarm = 5,
        [EnumMember]
        Premotion = 6,
    }
}
