/*
 * Data contract holding time information for the management server and the operator client as two
 * strings; this type does not fix their format.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/EventsAndStates/2013/11")]
public class TimeInfo
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string ManagementServerTimeInfo
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public string OperatorClientTimeInfo
    {
        get;
        set;
    }
}
