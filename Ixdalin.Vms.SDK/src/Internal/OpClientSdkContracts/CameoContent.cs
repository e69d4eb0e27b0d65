/*
 * Data contract naming one piece of content by a numeric type code and a BigId.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/OpClientSdkService/2018")]
public class CameoContent
{
    // Values of ContentType.
    public const int TypeCamera = (int)TypeOfContent.Camera;
    /// <summary>
    /// TypeMap takes the Document value of TypeOfContent.
    /// </summary>
    public const int TypeMap = (int)TypeOfContent.Document;
    public const int TypeSequence = (int)TypeOfContent.Sequence;

    /// <summary>
    /// Sent as a plain int; compare it with the constants above, which are not serialized
    /// themselves.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int ContentType
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public BigId ContentId
    {
        get;
        set;
    }
}
