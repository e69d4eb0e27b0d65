/*
 * Bit flags for door alarm events to report, one bit each for five alarm kinds.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum AlarmReportingFilterDoor
    {
        None = 0,
        DoorAjarAlarm = 1 << 0,
        DoorForcedAlarm = 1 << 1,
        DoorTamperAlarm = 1 << 2,
        DoorStrikeAlarm = 1 << 3,
        DoorOpenedAlarm = 1 << 4
    }
}
