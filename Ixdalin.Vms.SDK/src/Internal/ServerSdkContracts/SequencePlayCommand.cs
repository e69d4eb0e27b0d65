/*
 * Names the play commands for a running sequence. The explicit integers run from Pause = 0 to
 * StepBackward = 4, and members are serialized by name.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Play commands for a running sequence.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
    public enum SequencePlayCommand
    {
        [EnumMember]
        Pause = 0,
        [EnumMember]
        PlayForward = 1,
        [EnumMember]
        PlayBackward = 2,
        [EnumMember]
        StepForward = 3,
        [EnumMember]
        StepBackward = 4,
    }
}
