/*
 * Lists seven playback timeline commands for operator-client SDK data contracts. Every member
 * carries EnumMember, so each one serializes by its name; a member without that attribute could
 * not be serialized.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts
{
    [DataContract(Namespace = "http://www.vendor.example/Vms/OpClientSdkService/2018")]
    public enum TimelineCommand
    {
        [EnumMember]
        PlayStop,

        [EnumMember]
        PlayBackward,

        [EnumMember]
        PlayForward,

        [EnumMember]
        PlayMoveToBegin,

        [EnumMember]
        PlayMoveToEnd,

        [EnumMember]
        PlaySingleBackward,

        [EnumMember]
        PlaySingleForward
    }
}
