/*
 * Data contract pairing a predefined position's int Number with its Name; nothing here keeps
 * numbers unique or in range.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/OpClientSdkService/2018")]
public class PredefinedPositionData
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int Number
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
}
