/*
 * Server-side data contract for an export request: name, int format code, camera BigIds, a time
 * window, a target directory, an encryption password and an audio exclusion flag. Unlike the
 * OpClient contract of the same name, it has no privacy protection member.
 */
using System;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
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
    /// A DateTime keeps its Kind on the wire, so the Utc in the name holds only if callers pass UTC
    /// values.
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
    public string EncryptionPassword
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool ExcludeAudio
    {
        get;
        set;
    }
}
