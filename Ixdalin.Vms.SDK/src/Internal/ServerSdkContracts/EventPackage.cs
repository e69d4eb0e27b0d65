/*
 * Data contract bundling an array of DeviceEvents with an array of long registration ids; nothing
 * here pairs the two arrays by index.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class EventPackage
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public DeviceEvent[] Events
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public long[] RegistrationIds
    {
        get;
        set;
    }
}
