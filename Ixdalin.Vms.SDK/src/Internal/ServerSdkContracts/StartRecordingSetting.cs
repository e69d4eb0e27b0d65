/*
 * Data contract for a start-recording request: an int recording type, the target camera BigIds, a
 * recording Guid, a protect flag and free-form metadata.
 */
using System;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class StartRecordingSetting
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int RecordingType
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

    [System.Runtime.Serialization.DataMemberAttribute()]
    public Guid RecordingId
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool Protect
    {
        get;
        set;
    }

    /// <summary>
    /// Typed as object, so the serializer accepts only runtime types it knows; any other type
    /// stored here makes serialization fail.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public object Metadata
    {
        get;
        set;
    }
}
