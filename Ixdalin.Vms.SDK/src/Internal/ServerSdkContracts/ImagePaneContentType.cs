using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Content type of an image pane.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
    public enum ImagePaneContentType
    {
        /// <summary>
        /// The numeric values travel over the wire and must stay stable.
        /// </summary>
        [EnumMember]
        Undefined = 0,
        [EnumMember]
        Camera = 1,
        [EnumMember]
        Document = 2,
    }
}
