using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Bit mask covering 0x01 to 0x40; bit 0x80 has no member.
    /// </summary>
    [Flags]
    public enum AlarmMacroPanelStatus
    {
        None = 0x00,
        AlternatingCurrentAlarm = 0x01,
        BatteryAlarm = 0x02,
        DirectCurrentAlarm = 0x04,
        TamperAlarm = 0x08,
        GlobalSuspicion = 0x10,
        PowerAlarm = 0x20,
        DuressAlarm = 0x40,
    }
}
