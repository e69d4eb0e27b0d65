/*
 * Data contract grouping an alarm's per-camera action settings and image pane settings as two
 * arrays; either array is null when absent.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class AlarmSettingsData
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public AlarmCameraActionData[] CameraActionSettings
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public AlarmImagePaneData[] ImagePaneSettings
    {
        get;
        set;
    }
}
