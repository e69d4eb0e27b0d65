using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Commands for an intrusion panel area.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
    public enum IntrusionPanelAreaCommand
    {
        /// <summary>
        /// This is the only command; values must stay stable.
        /// </summary>
        [EnumMember]
        SilenceBells = 0,
    }
}
