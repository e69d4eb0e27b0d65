/*
 * Classifies content as camera, document or sequence, with Unknown as the fallback, for
 * operator-client contracts; implicit values run from 0 to 3, with Unknown last.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts
{
    [DataContract(Namespace = "http://www.vendor.example/Vms/OpClientSdkService/2018")]
    public enum TypeOfContent
    {
        [EnumMember]
        Camera,

        [EnumMember]
        Document,

        [EnumMember]
        Sequence,

        [EnumMember]
        Unknown
    }
}
