/*
 * Lists the pane targets used in operator-client SDK messages; each value travels by member name,
 * so renaming one breaks the data contract.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts
{
    [DataContract(Namespace = "http://www.vendor.example/Vms/OpClientSdkService/2018")]
    public enum SelectedImagePane
    {
        [EnumMember]
        SelectedPane,

        [EnumMember]
        NextFreeInLive,

        [EnumMember]
        NextFreeInPlayback
    }
}
