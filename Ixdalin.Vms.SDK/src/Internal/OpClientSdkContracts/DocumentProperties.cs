/*
 * Data contract describing a document by its BigId, its name and an int DocumentType code.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/OpClientSdkService/2018")]
public class DocumentProperties
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public BigId Id
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public string Name
    {
        get;
        set;
    }

    /// <summary>
    /// An int rather than an enum, so any code the other side sends deserializes without error.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int DocumentType
    {
        get;
        set;
    }
}
