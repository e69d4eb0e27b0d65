/*
 * Data contract reporting a camera's status: an int recording state, whether a signal is present,
 * and five flags about signal quality or change.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class CameraStatusInfo
{
    /// <summary>
    /// An int code; its values are not mapped here.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int RecordingState
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable, so it has three states and null stays distinct from false. The plain bools below
    /// read false when absent.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool? SignalPresent
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool SignalTooNoisy
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool SignalTooDark
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool SignalTooBright
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool SignalTooBlurry
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool GlobalChange
    {
        get;
        set;
    }
}
