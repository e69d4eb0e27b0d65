/*
 * Data contract for one schedule transition: its time, UTC by name only, and an int code for its
 * kind.
 */
using System;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/EventsAndStates/2013/11")]
public class ScheduleTransition
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime TransitionTimeUtc
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int TransitionType
    {
        get;
        set;
    }
}
