using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts
{
    /// <summary>
    /// Document filter of the document list; the values are the document types of
    /// DocumentProperties.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/Vms/OpClientSdkService/2018")]
    public enum DocType
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        MapDocuments = 1,

        [EnumMember]
        HtmlDocuments = 2,

        [EnumMember]
        MapViewports = 3
    }
}
