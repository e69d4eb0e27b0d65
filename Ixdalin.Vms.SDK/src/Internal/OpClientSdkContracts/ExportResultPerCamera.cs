/*
 * Data contract pairing one camera's BigId with an optional int error code.
 */
using System;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ClientSdkService/2018")]
public class ExportResultPerCamera
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public Ixdalin.Vms.SDK.Internal.ServerSdkContracts.BigId Id
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable, so a missing code stays distinct from a code of 0.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.Nullable<int> Error
    {
        get;
        set;
    }
}
