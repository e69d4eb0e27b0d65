/*
 * Outcome of a stop-recording request: a Success flag plus the BigIds of cameras listed as still
 * recording.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class StopRecordingResult
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool Success
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public BigId[] StillRecordingCameras
    {
        get;
        set;
    }
}
