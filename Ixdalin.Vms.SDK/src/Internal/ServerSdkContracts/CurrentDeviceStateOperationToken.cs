/*
 * Cursor for paged current-state retrieval. GetInitialStates takes it from each DeviceStatesResult
 * and passes it back unchanged to fetch the next chunk, so the client never reads its chunk size,
 * position or id list.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/EventsAndStates/2013/11")]
public class CurrentDeviceStateOperationToken
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int ChunkSize
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int Next
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int[] ShortEntityIds
    {
        get;
        set;
    }
}
