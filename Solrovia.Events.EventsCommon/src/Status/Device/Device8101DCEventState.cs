/*
 * Device8101DC status with lockout and too-many-logon-attempts flags. Both declare DefaultValue
 * false, which matches a bool's starting value.
 */
using System.ComponentModel;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8101DCEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8101DC;

        [DefaultValue(false)]
        public bool Lockout { get; set; }

        [DefaultValue(false)]
        public bool TooManyInvalidLogonAttempts { get; set; }
    }
}
