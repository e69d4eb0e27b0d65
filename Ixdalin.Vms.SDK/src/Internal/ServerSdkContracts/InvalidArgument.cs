/*
 * Data contract carrying a parameter's name in ParameterName, as a string that nothing here checks
 * against real parameters.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class InvalidArgument
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string ParameterName
    {
        get;
        set;
    }
}
