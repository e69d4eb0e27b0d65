/*
 * Data contract describing one device as listed by the device service. ConvertDeviceProps reads
 * Id, Name, ConnectionState and NetworkAddress and leaves the rest out.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class DeviceProperties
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

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int ConnectionState
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public string NetworkAddress
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int DeviceType
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable, so a device without a logical number stays distinct from number 0.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int? LogicalNumber
    {
        get;
        set;
    }
}
