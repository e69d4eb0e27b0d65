namespace Solrovia.Core.Contracts
{
    /// <summary>
    /// The day types of a controller schedule. Unused (0) is no day; a calendar marks a date with
    /// one of the holiday types, which are the schedule's holiday days.
    /// </summary>
    public enum DayType
    {
        Unused = 0,
        SchedMonday = 1,
        SchedTuesday = 2,
        SchedWednesday = 3,
        SchedThursday = 4,
        SchedFriday = 5,
        SchedSaturday = 6,
        SchedSunday = 7,
        SchedHoliday = 8,
        SchedSpare1 = 9,
        SchedSpare2 = 10,
        SchedSpare3 = 11,
        SchedSpare4 = 12,
        Holiday_Type1 = SchedHoliday,
        Holiday_Type2 = SchedSpare1,
        Holiday_Type3 = SchedSpare2,

        // Names the open macro calendar conditions use.
        Monday = SchedMonday,
        Tuesday = SchedTuesday,
        Wednesday = SchedWednesday,
        Thursday = SchedThursday,
        Friday = SchedFriday,
        Saturday = SchedSaturday,
        Sunday = SchedSunday,
        Normal = 13,
        WorkDay = 14,
        NonWorkDay = 15
    }
}
