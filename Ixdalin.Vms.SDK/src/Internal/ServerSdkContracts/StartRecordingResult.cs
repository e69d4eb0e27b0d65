/*
 * Outcome of a start-recording request: a Success flag plus the BigIds of cameras listed as
 * failed, which is null when that member is absent.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class StartRecordingResult
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool Success
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public BigId[] FailedCameras
    {
        get;
        set;
    }
}
