using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Commands for an intrusion panel point.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
    public enum IntrusionPanelPointCommand
    {
        /// <summary>
        /// The values are serialized and must stay stable.
        /// </summary>
        [EnumMember]
        Bypass = 0,
        [EnumMember]
        UnBypass = 1,
    }
}
