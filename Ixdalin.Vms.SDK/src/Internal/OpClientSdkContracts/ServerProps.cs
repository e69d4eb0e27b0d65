/*
 * Data contract describing one server by its network name, display name and ServerId. The id is a
 * bare Guid rather than a BigId, so it carries no device part.
 */
using System;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/OpClientSdkService/2018")]
public class ServerProps
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string NetworkName
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public Guid ServerId
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public string DisplayName
    {
        get;
        set;
    }
}
