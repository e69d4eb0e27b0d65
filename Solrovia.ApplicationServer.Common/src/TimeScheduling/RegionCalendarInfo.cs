using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// Calendar data for one region: specific dates mapped to holiday day types, plus a standard
    /// week used on all other dates.
    /// </summary>
    [Serializable()]
    public class RegionCalendarInfo
    {
        public int RegionId { get; set; } 
        /// <summary>
        /// Kept in a SortedList so the calendar is searched in CalendarDay key order. The first
        /// match found is then the earliest date, provided the key ordering is chronological.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId="ToDay", Justification="This is a conversion map where 'to' is the direction, not part of the word 'today'.")]
        public SortedList<CalendarDay, DayType> CalendarYearHolidayToDayType { get; set; }
        public StandardWeek StandardWeek { get; set; }

        public RegionCalendarInfo(int regionId)
        {
            this.CalendarYearHolidayToDayType = new SortedList<CalendarDay, DayType>();
            this.RegionId = regionId;
        }

        /// <summary>
        /// Returns the date of the next occurrence of the given day type.
        /// </summary>
        /// <param name="utcNow">The current time.</param>
        /// <param name="dayTypeId">The day type to get occurrences for.</param>
        /// <param name="scheduledTime">The time of day close to which to check for occurrences.</param>
        /// <returns>The next occurrence of the given day type.</returns>
        public DateTime GetNextOccurrenceOfDayType(DateTime utcNow, int dayTypeId, TimeSpan scheduledTime)
        {
            // The year 1753 is used as the 'not found' marker. Both finders return it, and this
            // method tests for it only by Year == 1753.
            DateTime nextDayTypeOccurrenceDate = DateTime.SpecifyKind(new DateTime(1753, 1, 1), DateTimeKind.Utc); // default to empty date.
            nextDayTypeOccurrenceDate = findNextDayTypeOccurenceInCalendar(utcNow, dayTypeId, scheduledTime);
            // Explicit calendar dates and the standard week are both searched, and the earlier
            // match is used.
            DateTime weeklyOccurrenceDate = findNextWeeklyDayTypeOccurence(utcNow, dayTypeId, scheduledTime);
            if (nextDayTypeOccurrenceDate.Year == 1753 || (weeklyOccurrenceDate.Year != 1753 && weeklyOccurrenceDate < nextDayTypeOccurrenceDate))
            {
                nextDayTypeOccurrenceDate = weeklyOccurrenceDate;
            }
            return nextDayTypeOccurrenceDate;
        } // GetNextOccurrenceOfDayType

        /// <summary>
        /// Finds the next occurrence of a day type in a calendar.
        /// </summary>
        /// <param name="utcNow">The current date and time.</param>
        /// <param name="dayTypeId">The day type to look for occurrences of.</param>
        /// <param name="cutoffTime">The time of day to compare with today's occurrence.</param>
        /// <returns>The next occurrence of the day type in the calendar.</returns>
        private DateTime findNextDayTypeOccurenceInCalendar(DateTime utcNow, int dayTypeId, TimeSpan cutoffTime)
        {
            // Find the next day in the holiday calendar with the same type as now.
            DateTime datetimeOccurrence = new DateTime(1753, 1, 1); // Initialise to a 'no date' sentinel value.
            foreach (KeyValuePair<CalendarDay, DayType> kvp in this.CalendarYearHolidayToDayType)
            {
                DateTime dtCalendarDay = new DateTime(kvp.Key.Year, kvp.Key.Month, kvp.Key.Day, 0, 0, 0);
                // I am only interested in holidays occurring after today, or if they are today, only if 
                // the time has not yet passed.
                if ((kvp.Value.DayTypeId == dayTypeId) && (dtCalendarDay.Date >= utcNow.Date))
                {
                    if (dtCalendarDay.Date == utcNow.Date)
                    {
                        // A matching date that is today counts only while the cutoff time has not
                        // passed. Exactly at the cutoff it still counts.
                        if (utcNow.TimeOfDay > cutoffTime)
                        {
                            continue;
                        }
                    }

                    // Keeps the current time of day, not cutoffTime. The result also has
                    // DateTimeKind.Unspecified, unlike the UTC values from the weekly search.
                    datetimeOccurrence = new DateTime(kvp.Key.Year, kvp.Key.Month, kvp.Key.Day, utcNow.Hour, utcNow.Minute, utcNow.Second);
                    break;
                }
            }
            return datetimeOccurrence;
        } // findNextDayTypeOccurenceInCalendar

        /// <summary>
        /// Finds the next occurrence of a schedule by day type using the day type described in the standard week schedule definition.
        /// </summary>
        /// <param name="utcNow">The current date and time.</param>
        /// <param name="dayTypeId">The day type to look for occurrences of.</param>
        /// <param name="cutoffTime">The time of day to compare with today's occurrence.</param>
        /// <returns>The next occurrence of the day type from the standard week schedule.</returns>
        /// <remarks>If the day type is not used in the standard week, returns an 'empty' date (1753-01-01 00:00:00 UTC).</remarks>
        private DateTime findNextWeeklyDayTypeOccurence(DateTime utcNow, int dayTypeId, TimeSpan cutoffTime)
        {
            // Check if the day type is used in the standard week schedule.
            if (!this.StandardWeek.ContainsDayType(dayTypeId))
            {
                // If the day type is not in the standard week, this returns at once, before the
                // loop can run up to its year-5000 limit.
                return new DateTime(1753, 1, 1, 0, 0, 0, DateTimeKind.Utc); // return an 'empty' date.
            } // if ...

            // Find the next occurrence in the upcoming week.
            bool firstInvocation = true;
            CalendarDay today = new CalendarDay();
            while (true)
            {
                // Indexed by DayOfWeek, so StandardWeekdayList[0] must be Sunday, and the list
                // needs at least seven entries.
                if (this.StandardWeek.StandardWeekdayList[(int)utcNow.DayOfWeek].DayTypeId == dayTypeId)
                {
                    today.Year = utcNow.Year;
                    today.Month = utcNow.Month;
                    today.Day = utcNow.Day;
                    // Dates listed in the holiday calendar override the standard week, so they are
                    // skipped even when their weekday matches.
                    if (!this.CalendarYearHolidayToDayType.ContainsKey(today))
                    {
                        // if it's the first time through the loop, it must be blocked until later in the day, because the date is else consumed.
                        if (firstInvocation)
                        {
                            // Today counts only while the cutoff is still ahead. Unlike the
                            // calendar search, the cutoff instant itself does not count.
                            if (utcNow.TimeOfDay < cutoffTime)
                            {
                                break;
                            } // if ...
                        } // if ...
                        else
                        {
                            break;
                        } // else ...
                    } // if ...
                } // if ...
                // Later days keep utcNow's time of day, so the returned date carries the original
                // time. For example, 10:30 on Monday moved to Wednesday gives Wednesday at 10:30.
                utcNow = utcNow.AddDays(1);
                firstInvocation = false;
                // This stops the loop if every candidate weekday is blocked by a holiday. The 1753
                // marker is returned in that case.
                if (utcNow.Year > 5000)
                {
                    Debug.Fail("We shouldn't be looping this much to find the next DayType...");
                    utcNow = new DateTime(1753, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    break;
                } // if ...
            } // while ...

            return utcNow;
        } // findNextWeeklyDayTypeOccurence

    } // class RegionCalendarInfo
}
