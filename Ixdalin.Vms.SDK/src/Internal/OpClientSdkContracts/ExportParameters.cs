/*
 * Data contract for an export request: a name, an int format code, the cameras as BigIds, a time
 * window, a target directory and a privacy protection flag. It shares its class name with the
 * server contract of the same name, which has other members. Only the CLR namespace keeps the two
 * apart in code.
 */
using System;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ClientSdkService/2018")]
public class ExportParameters
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string Name
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int ExportFormat
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public BigId[] CameraIds
    {
        get;
        set;
    }

    /// <summary>
    /// The Utc in the name is not enforced: a DateTime keeps its Kind, and the serializer writes
    /// whatever Kind the value carries.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime FromUtc
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime ToUtc
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public string TargetDirectory
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool PrivacyProtection
    {
        get;
        set;
    }
}
