/*
 * Lists the commands that can be sent to an intrusion panel door. EnumMember serializes each
 * command by its name, so renaming one changes the wire contract.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Commands for an intrusion panel door.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
    public enum IntrusionPanelDoorCommand
    {
        /// <summary>
        /// Each command is also given an explicit integer, from Lock = 0 up to Cycle = 4.
        /// </summary>
        [EnumMember]
        Lock = 0,
        [EnumMember]
        Unlock = 1,
        [EnumMember]
        Secure = 2,
        [EnumMember]
        UnSecure = 3,
        [EnumMember]
        Cycle = 4,
    }
}
