/*
 * Describes one triggered recording: the camera, an int recording type, start and stop times, and
 * the pre-event and post-event spans.
 */
using System;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class TriggeredRecordingsResult
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public BigId Camera
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int RecordingType
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime StartTimeUtc
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime StopTimeUtc
    {
        get;
        set;
    }

    /// <summary>
    /// Despite the Utc suffix, these are TimeSpans: lengths of time with no time zone, serialized
    /// as durations. StartTimeUtc and StopTimeUtc are the points in time.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.TimeSpan PreEventTimeUtc
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.TimeSpan PostEventTimeUtc
    {
        get;
        set;
    }
}
