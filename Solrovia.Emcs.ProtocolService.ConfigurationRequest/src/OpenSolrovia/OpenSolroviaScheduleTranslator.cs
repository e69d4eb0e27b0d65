/*
 * Converts a Solrovia open time schedule into per-day interval lists for a reader, either as an
 * allow/disallow door schedule or as a reader-mode schedule. Both public converters copy the id
 * and version, then choose an interval cap and a list of skipped day types from the schedule type.
 * They hand an empty record list to a builder that walks the schedule's intervals in order and
 * reads each day's period by reflection. Each builder appends level changes to one record per day
 * type, creating the record on first use, so later intervals extend earlier ones. IsReaderSchedule
 * reads the same day properties to tell whether any period carries a reader mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Contracts;

namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia
{
    /// <summary>
    /// Translator from a Solrovia schedule to a schedule object that the reader will
    /// understand. This routine is opposite to what the application server does
    /// in UpdateSchedules method so maybe you'll find some clues by looking in there....
    /// </summary>
    public static class OpenSolroviaScheduleTranslator
    {
        /// <summary>
        /// Max amount of time lockers we can send to a door in a Basic Schedule
        /// </summary>
        private const int MaxIntervals = 3;

        /// <summary>
        /// Max amount of time lockers we can send to a reader in a Reader Schedule
        /// </summary>
        private const int MaxCustomIntervals = 5;

        /// <summary>
        /// These are the days you normally get for schedule prior to 1058. Normal, WorkDay and
        /// NonWorkDay name calendar conditions, not schedule days, so both lists skip them.
        /// </summary>
        private static DayType[] ignoreDays = new[] { default(DayType), DayType.SchedSpare3, DayType.SchedSpare4, DayType.Normal, DayType.WorkDay, DayType.NonWorkDay };

        /// <summary>
        /// These are the days you get from the configuration in Solrovia 1061 for custom schedules.
        /// </summary>
        private static DayType[] ignoreCustomDays = new[] { default(DayType), DayType.Normal, DayType.WorkDay, DayType.NonWorkDay };

        public static BasicSchedule ToOpenBasicSchedule(SolroviaOpenTimeSchedule timeSchedule)
        {
            var schedule = new BasicSchedule();
            schedule.Id = timeSchedule.LogicalId;
            schedule.RevisionId = timeSchedule.Version;

            var records = new List<ScheduleRecord<BasicScheduleLevel>>();

            // Fixed weekly schedules send at most three intervals and skip SchedSpare3 and
            // SchedSpare4, so only HolidayOne to HolidayThree are read; any other schedule type
            // sends up to five intervals and reads all five holiday days.
            if (timeSchedule.TimeScheduleType == OpenTimeScheduleType.FixedPerWeek)
                setSchedule(timeSchedule, MaxIntervals, ignoreDays, records, BasicScheduleLevel.Disallow,
                    BasicScheduleLevel.Allow);
            else
                //Solrovia 1061
                setSchedule(timeSchedule, MaxCustomIntervals, ignoreCustomDays, records, BasicScheduleLevel.Disallow,
                    BasicScheduleLevel.Allow);

            // Records appear in the order each day type first had a non-empty period, which
            // follows the enum value order within an interval.
            schedule.Schedules = records.ToArray();
            return schedule;
        }

        public static Reader8003Schedule ToOpenReaderSchedule(SolroviaOpenTimeSchedule timeSchedule)
        {
            var schedule = new Reader8003Schedule();
            schedule.Id = timeSchedule.LogicalId;
            schedule.RevisionId = timeSchedule.Version;

            var records = new List<ScheduleRecord<Reader8003ScheduleLevel>>();

            // Fixed weekly schedules only switch between Unlocked and Locked, while other
            // schedules take a reader mode from each period through setReaderSchedule.
            if (timeSchedule.TimeScheduleType == OpenTimeScheduleType.FixedPerWeek)
                setSchedule(timeSchedule, MaxIntervals, ignoreDays, records, Reader8003ScheduleLevel.Locked,
                    Reader8003ScheduleLevel.Unlocked);
            else
                //Solrovia 1061
                setReaderSchedule(timeSchedule, MaxCustomIntervals, ignoreCustomDays, records);

            schedule.Schedules = records.ToArray();
            return schedule;
        }

        /// <summary>
        /// Returns true once any non-empty day in any interval has a mode other than the ReaderMode
        /// default; unlike the builders it checks every interval with no cap and always uses the
        /// custom ignore list.
        /// </summary>
        public static bool IsReaderSchedule(SolroviaOpenTimeSchedule timeSchedule)
        {
            bool isReader = false;
            for (var idx = 0; idx < timeSchedule.TimeScheduleCollection.Count; idx++)
            {
                OpenTimeScheduleInterval interval = timeSchedule.TimeScheduleCollection[idx];

                // Distinct drops enum names that share one value, so each day is read once.
                foreach (DayType dayType in Enum.GetValues(typeof(DayType)).Cast<DayType>().Distinct())
                {
                    if (ignoreCustomDays.Contains(dayType))
                        continue;

                    PropertyInfo property = interval.GetType().GetProperty(getDayPropertyName(dayType));
                    var day = property.GetValue(interval) as OpenTimeSchedulePeriod;

                    if (day == null || day.IsEmpty)
                        continue;

                    if (day.Mode != default(ReaderMode))
                    {
                        isReader = true;
                        // The break only leaves the day loop; the outer loop keeps running but
                        // never resets the flag.
                        break;
                    }
                }
            }
            return isReader;
        }

        /// <summary>
        /// Builds allow/disallow records from at most maxIntervals intervals. Example: Monday
        /// 08:00–17:00 in interval 0 and 18:00–20:00 in interval 1 give Disallow 00:00, Allow
        /// 08:00, Disallow 17:00, Allow 18:00, Disallow 20:00.
        /// </summary>
        private static void setSchedule<T>(SolroviaOpenTimeSchedule timeSchedule, int maxIntervals, DayType[] ignoredays, List<ScheduleRecord<T>> recordList, T disallow, T allow)
            where T : struct, IComparable, IFormattable
        {
            // The cap counts collection positions, so intervals past maxIntervals are ignored.
            for (int idx = 0; idx < timeSchedule.TimeScheduleCollection.Count && idx < maxIntervals; idx++)
            {
                OpenTimeScheduleInterval interval = timeSchedule.TimeScheduleCollection[idx];
                foreach (DayType dayType in Enum.GetValues(typeof(DayType)).Cast<DayType>().Distinct())
                {
                    if (ignoredays.Contains(dayType))
                        continue;

                    // getDayPropertyName returns an empty name for unmapped types, and GetProperty
                    // finds nothing for it, so every day type that is not ignored must be one it
                    // maps.
                    PropertyInfo property = interval.GetType().GetProperty(getDayPropertyName(dayType));
                    var day = property.GetValue(interval) as OpenTimeSchedulePeriod;

                    // Null or empty periods add nothing, so a day with no period in any interval
                    // gets no record at all.
                    if (day == null || day.IsEmpty)
                        continue;

                    // Reuses the record an earlier interval made for this day; there is at most
                    // one, because a new record is added only once below.
                    ScheduleRecord<T> scheduleRecord =
                        recordList.Where(i => i.DayType == dayType).SingleOrDefault();

                    if (scheduleRecord == null)
                    {
                        scheduleRecord = new ScheduleRecord<T>();
                        scheduleRecord.DayType = dayType;
                    }

                    // Intervals is an array, so it is copied into a list for appending and written
                    // back afterwards.
                    var intervalList = scheduleRecord.Intervals == null
                        ? new List<ScheduleInterval<T>>()
                        : new List<ScheduleInterval<T>>(scheduleRecord.Intervals);

                    // Only periods in the first interval get a leading midnight entry. A period
                    // starting after 00:00 is preceded by a disallow at 00:00 so the day begins
                    // closed. A day whose first period sits in a later interval gets no midnight
                    // entry.
                    if (idx == 0)
                    {
                        if (day.Start.TotalMinutes == 0) //midnight
                            createIntervals(day, intervalList, allow, disallow);
                        else
                        {
                            var scheduleInterval = new ScheduleInterval<T>();
                            scheduleInterval.Level = disallow;
                            // Ticks 0 gives midnight of the first calendar day; every StartTime
                            // carries only a time of day.
                            scheduleInterval.StartTime = new DateTime(0, DateTimeKind.Local);
                            intervalList.Add(scheduleInterval);
                            createIntervals(day, intervalList, allow, disallow);
                        }
                    }
                    else
                    {
                        createIntervals(day, intervalList, allow, disallow);
                    }

                    scheduleRecord.Intervals = intervalList.ToArray();

                    // A reused record is already in the list and was updated in place, so only new
                    // records are added.
                    if (!recordList.Contains(scheduleRecord))
                        recordList.Add(scheduleRecord);
                }
            }
        }

        /// <summary>
        /// Adds an allow entry at the period's start and a disallow entry at its stop. A stop at or
        /// after 23:59 counts as running to the end of the day, so 22:00–23:59 gives only Allow
        /// 22:00.
        /// </summary>
        private static void createIntervals<T>(OpenTimeSchedulePeriod day, List<ScheduleInterval<T>> intervalList, T allow, T disallow)
            where T : struct, IComparable, IFormattable
        {

            TimeSpan endOfDay = new TimeSpan(23, 59, 0);

            var scheduleInterval = new ScheduleInterval<T>();
            scheduleInterval.Level = allow;
            // The TimeSpan's ticks become a DateTime on the first calendar day, keeping only the
            // time of day.
            scheduleInterval.StartTime = new DateTime(day.Start.Ticks, DateTimeKind.Local);
            intervalList.Add(scheduleInterval);

            if (day.Stop.TotalMinutes < endOfDay.TotalMinutes) //not 23:59
            {
                scheduleInterval = new ScheduleInterval<T>();
                scheduleInterval.Level = disallow;
                scheduleInterval.StartTime = new DateTime(day.Stop.Ticks, DateTimeKind.Local);
                intervalList.Add(scheduleInterval);
            }

        }

        /// <summary>
        /// Works like setSchedule, but each period's level comes from its own reader mode, and the
        /// closing entry is Unused rather than a fixed disallow level.
        /// </summary>
        private static void setReaderSchedule(SolroviaOpenTimeSchedule timeSchedule, int maxIntervals, DayType[] ignoredays, List<ScheduleRecord<Reader8003ScheduleLevel>> recordList)
        {
            for (int idx = 0; idx < timeSchedule.TimeScheduleCollection.Count && idx < maxIntervals; idx++)
            {
                OpenTimeScheduleInterval interval = timeSchedule.TimeScheduleCollection[idx];
                foreach (DayType dayType in Enum.GetValues(typeof(DayType)).Cast<DayType>().Distinct())
                {
                    if (ignoredays.Contains(dayType))
                        continue;

                    PropertyInfo property = interval.GetType().GetProperty(getDayPropertyName(dayType));
                    var day = property.GetValue(interval) as OpenTimeSchedulePeriod;

                    if (day == null || day.IsEmpty)
                        continue;

                    ScheduleRecord<Reader8003ScheduleLevel> scheduleRecord =
                        recordList.Where(i => i.DayType == dayType).SingleOrDefault();

                    if (scheduleRecord == null)
                    {
                        scheduleRecord = new ScheduleRecord<Reader8003ScheduleLevel>();
                        scheduleRecord.DayType = dayType;
                    }

                    var intervalList = scheduleRecord.Intervals == null
                        ? new List<ScheduleInterval<Reader8003ScheduleLevel>>()
                        : new List<ScheduleInterval<Reader8003ScheduleLevel>>(scheduleRecord.Intervals);

                    // If the next interval's period for this day starts exactly where this one
                    // stops, the closing Unused entry is dropped so the next mode follows
                    // directly. Example: Monday 00:00–08:00 Card then 08:00–17:00 Card1Pin2 give
                    // Card 00:00, Card1Pin2 08:00, Unused 17:00.
                    bool addEnd = true;
                    if (idx + 1 < timeSchedule.TimeScheduleCollection.Count)
                    {
                        var nextInteval = timeSchedule.TimeScheduleCollection[idx + 1];
                        property = nextInteval.GetType().GetProperty(getDayPropertyName(dayType));
                        var nextDay = property.GetValue(nextInteval) as OpenTimeSchedulePeriod;
                        if (nextDay != null && day.Stop == nextDay.Start)
                            addEnd = false;
                    }

                    // First-interval periods that start after midnight are preceded by an Unused
                    // entry at 00:00.
                    if (idx == 0)
                    {
                        if (day.Start.TotalMinutes == 0) //midnight
                            createReaderInterval(day, intervalList, getReaderLevel(day.Mode), Reader8003ScheduleLevel.Unused, addEnd);
                        else
                        {
                            var scheduleInterval = new ScheduleInterval<Reader8003ScheduleLevel>();
                            scheduleInterval.Level = Reader8003ScheduleLevel.Unused;
                            scheduleInterval.StartTime = new DateTime(0, DateTimeKind.Local);
                            intervalList.Add(scheduleInterval);
                            createReaderInterval(day, intervalList, getReaderLevel(day.Mode), Reader8003ScheduleLevel.Unused, addEnd);
                        }
                    }
                    else
                    {
                        createReaderInterval(day, intervalList, getReaderLevel(day.Mode), Reader8003ScheduleLevel.Unused, addEnd);
                    }

                    scheduleRecord.Intervals = intervalList.ToArray();

                    if (!recordList.Contains(scheduleRecord))
                        recordList.Add(scheduleRecord);
                }
            }
        }

        /// <summary>
        /// Same as createIntervals, except the closing entry is written only when addEnd is set and
        /// the stop is before 23:59.
        /// </summary>
        private static void createReaderInterval<T>(OpenTimeSchedulePeriod day, List<ScheduleInterval<T>> intervalList, T start, T end, bool addEnd)
    where T : struct, IComparable, IFormattable
        {

            TimeSpan endOfDay = new TimeSpan(23, 59, 0);

            var scheduleInterval = new ScheduleInterval<T>();
            scheduleInterval.Level = start;
            scheduleInterval.StartTime = new DateTime(day.Start.Ticks, DateTimeKind.Local);
            intervalList.Add(scheduleInterval);

            if (day.Stop.TotalMinutes < endOfDay.TotalMinutes && addEnd) //not 23:59
            {
                scheduleInterval = new ScheduleInterval<T>();
                scheduleInterval.Level = end;
                scheduleInterval.StartTime = new DateTime(day.Stop.Ticks, DateTimeKind.Local);
                intervalList.Add(scheduleInterval);
            }

        }

        /// <summary>
        /// Converts the Demon Integer Day Type to a property name...
        /// </summary>
        private static string getDayPropertyName(DayType dayType)
        {
            // Names must match day properties on the interval type. Spare types 1 to 4 map to
            // holidays two to five, and any unmapped type yields an empty name.
            string propertyName = string.Empty;

            switch (dayType)
            {
                case DayType.SchedMonday:
                    propertyName = "Monday";
                    break;
                case DayType.SchedTuesday:
                    propertyName = "Tuesday";
                    break;
                case DayType.SchedWednesday:
                    propertyName = "Wednesday";
                    break;
                case DayType.SchedThursday:
                    propertyName = "Thursday";
                    break;
                case DayType.SchedFriday:
                    propertyName = "Friday";
                    break;
                case DayType.SchedSaturday:
                    propertyName = "Saturday";
                    break;
                case DayType.SchedSunday:
                    propertyName = "Sunday";
                    break;
                case DayType.SchedHoliday:
                    propertyName = "HolidayOne";
                    break;
                case DayType.SchedSpare1:
                    propertyName = "HolidayTwo";
                    break;
                case DayType.SchedSpare2:
                    propertyName = "HolidayThree";
                    break;
                case DayType.SchedSpare3:
                    propertyName = "HolidayFour";
                    break;
                case DayType.SchedSpare4:
                    propertyName = "HolidayFive";
                    break;

            }
            return propertyName;
        }

        private static Reader8003ScheduleLevel getReaderLevel(ReaderMode mode)
        {
            // Any mode not matched below keeps Unused.
            Reader8003ScheduleLevel readerMode = Reader8003ScheduleLevel.Unused;
            switch (mode)
            {
                case ReaderMode.Card1Pin2:
                    readerMode = Reader8003ScheduleLevel.Card1Pin2;
                    break;
                case ReaderMode.Card2Pin1:
                    readerMode = Reader8003ScheduleLevel.Card2Pin1;
                    break;
                case ReaderMode.Unused:
                    readerMode = Reader8003ScheduleLevel.Unused;
                    break;
                case ReaderMode.Card:
                    readerMode = Reader8003ScheduleLevel.Card;
                    break;
            }
            return readerMode;
        }

    }
}
