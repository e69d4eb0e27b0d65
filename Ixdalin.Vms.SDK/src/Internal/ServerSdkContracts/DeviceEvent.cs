/*
 * Data contract for one device event or state: its type string, device id and name, creation time,
 * old and new values, and two arrays of extra key/value data. DeviceStatesResult and EventPackage
 * carry arrays of it, and GetInitialStates dispatches them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class DeviceEvent
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string EventType
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public BigId DeviceId
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public string DeviceName
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime EventCreationTimeUtc
    {
        get;
        set;
    }

    /// <summary>
    /// Separates state reports from plain events; both arrive in this one shape.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsStateEvent
    {
        get;
        set;
    }

    /// <summary>
    /// Values travel as strings, so whoever reads the event must parse them.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string NewValue
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public string OldValue
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public KeyValuePair<string, string>[] ExtraData
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public KeyValuePair<string, string>[] AdditionalData
    {
        get;
        set;
    }
}
