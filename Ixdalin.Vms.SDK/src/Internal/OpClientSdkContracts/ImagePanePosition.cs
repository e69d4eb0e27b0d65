/*
 * Data contract locating an image pane by a monitor number and an index, both plain ints with no
 * range enforced here.
 */
using System;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/OpClientSdkService/2018")]
public class ImagePanePosition
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int MonitorNr
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int Index
    {
        get;
        set;
    }
}
