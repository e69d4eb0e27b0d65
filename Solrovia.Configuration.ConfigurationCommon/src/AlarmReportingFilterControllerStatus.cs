/*
 * Bit flags for controller status events to report on bits 0 to 6; AcFail | ControllerRestart = 1
 * | 4 = 5.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum AlarmReportingFilterControllerStatus
    {
        None = 0,
        AcFail = 1 << 0,
        BatteryLowOrHigh = 1 << 1,
        ControllerRestart = 1 << 2,
        ControllerAlarmBufferOverflow = 1 << 3,
        ControllerDialupTestPass = 1 << 4,
        ControllerDialupTestFail = 1 << 5,
        ControllerConfigurationChanged = 1 << 6
    }
}
