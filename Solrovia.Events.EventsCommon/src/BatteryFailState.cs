using System;


namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Flags enum, so bits may combine. Fail is 0x01 and Low is 0x02, so Fail|Low is 0x03.
    /// </summary>
    [Flags]
    public enum BatteryFailState
    {
        None = 0x00,

        /// <summary>
        /// No battery connected or low voltage
        /// </summary>
        Fail = 0x01,

        /// <summary>
        /// Battery connected to low voltage
        /// </summary>
        Low = 0x02,

        /// <summary>
        /// Each member is a distinct power of two, so it can be tested with HasFlag.
        /// </summary>
        High = 0x04,
        NoChange = None,

        // Names the Zendenex translators (077) use.
        BatteryActive = 8,
        BatteryFail = 16,
        BatteryFailed = 32,
        BatteryFailure = 64,
        BatteryLow = 128,
        BatteryRestored = 256,
        Charge = 512,
        LowBattery = 1024,
        Normal = 2048,
        RestoreToNormal = 4096,
        Restored = 8192,
        SystemCheckBatteryOK = 16384,
        Unknown = 32768,
    }
}
