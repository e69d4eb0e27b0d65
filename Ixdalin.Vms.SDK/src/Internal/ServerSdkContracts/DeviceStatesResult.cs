/*
 * One chunk of current device states: the events, the token that requests the next chunk, and a
 * flag that ends the paging loop in GetInitialStates once it is true.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/EventsAndStates/2013/11")]
public class DeviceStatesResult
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public DeviceEvent[] StateEvents
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public CurrentDeviceStateOperationToken Token
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsOperationFinished
    {
        get;
        set;
    }
}
