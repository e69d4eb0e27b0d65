/*
 * Bit flags for system graphic status in alarm macros. Values combine with bitwise OR, so
 * SystemInAlarm | TestMode is 0x12, and None (0) means no flag is set.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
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
        // Names the translation configuration (066) uses.
        Fault = 256,
        /// <summary>
        /// Fault, just above, takes 0x100, and each later name doubles up to 0x800000 for
        /// LocalSystemMemoryLow. These values no longer fit in a byte, so a cast to byte keeps only
        /// the first eight flags.
        /// </summary>
        Reset = 512,
        InvalidHash = 1024,
        TimeSetFail = 2048,
        SRAMFail = 4096,
        RAMFail = 8192,
        FLASHFail = 16384,
        ROMFail = 32768,
        NormalPower = 65536,
        ControllerNormal = 131072,
        InitialisationMode = 262144,
        LocalAccessMode = 524288,
        BackupBatteryInUse = 1048576,
        MainsPowerDisturbed = 2097152,
        LocalSystemMemoryBarelyAdequate = 4194304,
        LocalSystemMemoryLow = 8388608,
    }
}
