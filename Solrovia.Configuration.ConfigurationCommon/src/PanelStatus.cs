/*
 * Panel fault states as single bits 0x01 to 0x40 that combine, so ACFail with BatteryLow gives
 * 0x03. With no zero member, a value with no faults prints as 0.
 */
using System;
namespace Solrovia.Configuration.ConfigurationCommon
{
    [Flags]
    public enum PanelStatus
    {
        ACFail = 0x00000001,                // ac-fail
        BatteryLow = 0x00000002,            // battery-low
        DCFail = 0x00000004,                // dc-fail
        MainUnitTamper = 0x00000008,        // mainunit-tamper
        GlobalSuspicion = 0x00000010,       // global-suspicion
        InputTamperOrBatteryLow = 0x00000020, // input-tamper-or-batterylow
        InputTrouble = 0x00000040            // input-trouble1
    }
}
