/*
 * Bit flags selecting which alarm-user events are reported; each member owns one bit from 0 to 18,
 * so any subset is stored by OR-ing them, e.g. InvalidIdOrPin | LateWork = 1 | 64 = 65.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum AlarmReportingFilterAlarmUser
    {
        None = 0,
        InvalidIdOrPin = 1 << 0,
        AccessOutsideSchedule = 1 << 1,
        DuressDuringAreaDisarm = 1 << 2,
        DuressDuringAreaArm = 1 << 3,
        AreaDisarmedByUser = 1 << 4,
        AreaArmedByUser = 1 << 5,
        LateWork = 1 << 6,
        TestMode = 1 << 7,
        AllAlarmsRestored = 1 << 8,
        EngineeringMode = 1 << 9,
        RestrictedAccessMode = 1 << 10,
        CleanerMode = 1 << 11,
        AtmMode = 1 << 12,
        ExtendedLateWork = 1 << 13,
        GuardMode = 1 << 14,
        AuxiliaryMode1 = 1 << 15,
        AuxiliaryMode2 = 1 << 16,
        EngineerLockedOut = 1 << 17,
        ViewingLog = 1 << 18
    }
}
