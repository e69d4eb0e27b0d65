/*
 * Data contract holding the outcome of an export as an array of per-camera entries; the array is
 * null when the member is absent.
 */
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ClientSdkService/2018")]
public class ExportResult
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public ExportResultPerCamera[] PerCamera
    {
        get;
        set;
    }
}
