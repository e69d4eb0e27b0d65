/*
 * Data contract returning event packages together with a ServerBufferOverflow flag, which reads
 * false when the member is absent.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class EventsResult
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public EventPackage[] EventPackages
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool ServerBufferOverflow
    {
        get;
        set;
    }
}
