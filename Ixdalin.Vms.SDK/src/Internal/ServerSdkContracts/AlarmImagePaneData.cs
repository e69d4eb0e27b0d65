/*
 * Data contract placing content in an alarm image pane: the pane index, an int content type, the
 * content id and an int camera display option.
 */
using System;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class AlarmImagePaneData
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int AlarmImagePaneIndex
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int ContentType
    {
        get;
        set;
    }

    /// <summary>
    /// A bare Guid, unlike the BigId ContentId of CameoContent, so no server part travels with it.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public Guid ContentId
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int CameraDisplayOption
    {
        get;
        set;
    }
}
