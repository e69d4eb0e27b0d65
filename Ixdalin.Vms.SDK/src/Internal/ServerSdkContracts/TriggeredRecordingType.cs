/*
 * Gives the type of a triggered recording. The enum is marked Flags, and its members carry
 * explicit values from 0 to 4.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Type of a triggered recording.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
    [Flags]
    public enum TriggeredRecordingType
    {
        /// <summary>
        /// None = 0 stands for no type set.
        /// </summary>
        [EnumMember]
        None = 0,
        [EnumMember]
        Unknown = 1,
        [EnumMember]
        Alarm = 2,
        [EnumMember]
        Manual = 3,
        [EnumMember]
        Protected = 4,
    }
}
