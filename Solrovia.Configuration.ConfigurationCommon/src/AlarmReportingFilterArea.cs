/*
 * Bit flags choosing which area events are reported; AreaDisarmed | AreaArmed = 2 | 4 = 6 enables
 * both.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum AlarmReportingFilterArea
    {
        None = 0,
        FinalSetNotReceived = 1 << 0,
        AreaDisarmed = 1 << 1,
        AreaArmed = 1 << 2,
        LateToDisarm = 1 << 3,
        LateToArm = 1 << 4,
        FinalSet = 1 << 5,
        TestModeTimeoutWarning = 1 << 6,
        AccessOutsideSchedule = 1 << 7
    }
}
