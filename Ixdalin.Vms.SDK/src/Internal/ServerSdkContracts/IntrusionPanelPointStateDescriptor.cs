/*
 * Pairs a state type string with an int value. With no Namespace set, its contract namespace comes
 * from the CLR namespace.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[DataContract]
public class IntrusionPanelPointStateDescriptor
{
    [DataMember]
    public string StateType { get;
    set; }

    [DataMember]
    public int StateValue { get;
    set; }
}
