/*
 * Bit flags for panel status in alarm macros, combined with bitwise OR; for example, TamperAlarm |
 * DuressAlarm is 0x48.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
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
        // Names the translation configuration (066) uses.
        Offline = 128,
        /// <summary>
        /// Offline, just above, takes 0x80, the last bit of the low byte. From InvalidHash on, each
        /// name doubles up to 0x100000 for NormalPanels.
        /// </summary>
        InvalidHash = 256,
        Fault = 512,
        Reporting = 1024,
        Reset = 2048,
        Online = 4096,
        POWFail = 8192,
        InputsHardwareFault = 16384,
        OutputsHardwareFault = 32768,
        ReaderHardwareFault = 65536,
        ConverterHardwareFault = 131072,
        CabinetTamper = 262144,
        InputsHardwareWarningLevel = 524288,
        NormalPanels = 1048576,
    }
}
