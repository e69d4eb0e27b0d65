using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Bit mask, so several graphic states can be set at once; 0x03 means SystemInNight together
    /// with SystemInAlarm.
    /// </summary>
    [Flags]
    public enum AlarmMacroGraphicStatus
    {
        None = 0x00,
        SystemInNight = 0x01,
        SystemInAlarm = 0x02,
        SystemIsolate = 0x04,
        SystemInPartialNight = 0x08,
        TestMode = 0x10,
        PowerAlarm = 0x20,
        DuressAlarm = 0x40,
        NetworkAlarm = 0x80,
    }
}
