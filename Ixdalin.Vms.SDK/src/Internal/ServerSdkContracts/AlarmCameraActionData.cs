/*
 * Data contract listing what an alarm does with one camera: trigger recording, protect recording,
 * move to a predefined position and send an aux command. Each action has its own enable flag.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class AlarmCameraActionData
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public BigId Camera
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsTriggerRecordingEnabled
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsProtectRecordingEnabled
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsMoveToPredefinedPositionEnabled
    {
        get;
        set;
    }

    /// <summary>
    /// Paired with IsMoveToPredefinedPositionEnabled, as AuxCommandNumber below is paired with its
    /// flag; an absent value deserializes as 0.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int PredefinedPosition
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsSendAuxCommandEnabled
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int AuxCommandNumber
    {
        get;
        set;
    }
}
