/*
 * Selects device driver kinds as a bit set. Its values are powers of two, so several kinds can be
 * combined; for example Onvif | Rtsp gives 1 + 4 = 5.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Filter for device driver kinds.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
    [Flags]
    public enum ProgIdFilter
    {
        /// <summary>
        /// None is zero and has no bit set, so it matches no driver kind.
        /// </summary>
        [EnumMember]
        None = 0,
        [EnumMember]
        Onvif = 1,
        [EnumMember]
        Bvip = 2,
        [EnumMember]
        Rtsp = 4,
        [EnumMember]
        Divar700 = 8,
        [EnumMember]
        Divar600 = 16,
        [EnumMember]
        Dvr5000 = 32,
        [EnumMember]
        DiBos = 64,
        [EnumMember]
        DivarNetwork = 128,
    }
}
