/*
 * Data contract for an alarm: display name, ids, descriptor key, state, comment, color, priority,
 * triggering device and event time. Clone gives callers a copy they can change without touching
 * the original.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[DataContract(Namespace = "http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class AlarmProperties
{
    [DataMember]
    public string DisplayName { get; set; }

    [DataMember]
    public BigId AlarmId { get; set; }

    [DataMember]
    public int AlarmDescriptorKey { get; set; }

    [DataMember]
    public int AlarmState { get; set; }

    [DataMember]
    public string Comment { get; set; }

    [DataMember]
    public int ColorArgb { get; set; }

    [DataMember]
    public int Priority { get; set; }

    [DataMember]
    public BigId DeviceId { get; set; }

    [DataMember]
    public DateTime TriggeringEventTimeUtc { get; set; }

    /// <summary>
    /// Builds fresh BigIds for AlarmId and DeviceId so the copy shares no mutable object with the
    /// original; the strings are shared because they are immutable. Both ids must be non-null,
    /// because their parts are read here.
    /// </summary>
    internal AlarmProperties Clone()
    {
        return new AlarmProperties
        {
            AlarmId = new BigId
            {
                DeviceId = this.AlarmId.DeviceId,
                ServerId = this.AlarmId.ServerId
            },
            AlarmDescriptorKey = this.AlarmDescriptorKey,
            AlarmState = this.AlarmState,
            Priority = this.Priority,
            ColorArgb = this.ColorArgb,
            DisplayName = this.DisplayName,
            Comment = this.Comment,
            TriggeringEventTimeUtc = this.TriggeringEventTimeUtc,
            DeviceId = new BigId
            {
                DeviceId = this.DeviceId.DeviceId,
                ServerId = this.DeviceId.ServerId
            }
        };
    }
}
