/*
 * Turns a calendar's holiday strings into a controller calendar. ToOpenCalendar splits each of the
 * three one-off and three recurring holiday fields on commas. It passes the pieces to setHolidays
 * or setAnnuallyHolidays, which parse each date, tag it with the day type for its holiday type and
 * append it to one shared list. One-off dates carry a year and are read as year/month/day, while
 * recurring dates are read as day/month and placed in the current year. When no date is found at
 * all, no calendar is built and null is returned.
 */
namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia
{
    using System;
    using System.Collections.Generic;

    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Core.Access;
    using Solrovia.Core.Contracts;
    using Solrovia.Emcs.MessageBus;


    /// <summary>
    /// OpenSolroviaCalendarTranslator
    /// </summary>
    public static class OpenSolroviaCalendarTranslator
    {

        /// <summary>
        /// Tos the open calendar.
        /// </summary>
        /// <param name="solroviaCalendar">The solrovia calendar.</param>
        /// <returns></returns>
        public static Calendar ToOpenCalendar(SolroviaCalendar solroviaCalendar)
        {
            // Stays null unless at least one record is produced, so callers must treat null as
            // "nothing to send".
            Calendar openCalendar = null;
            List<CalendarRecord> calendarRecords = new List<CalendarRecord>();

            // Agreed workaround.
            string[] holidaysType1 = String.IsNullOrEmpty(solroviaCalendar.HolidayOne) ? null : solroviaCalendar.HolidayOne.Split(',');
            // An empty or null field gives a null array, which the helpers skip. A field holding
            // two comma-separated dates gives two entries.
            string[] annuallyHolidaysType1 = String.IsNullOrEmpty(solroviaCalendar.RecurringHolidayOne) ? null : solroviaCalendar.RecurringHolidayOne.Split(',');

            string[] holidaysType2 = String.IsNullOrEmpty(solroviaCalendar.HolidayTwo) ? null : solroviaCalendar.HolidayTwo.Split(',');
            string[] annuallyHolidaysType2 = String.IsNullOrEmpty(solroviaCalendar.RecurringHolidayTwo) ? null : solroviaCalendar.RecurringHolidayTwo.Split(',');

            string[] holidaysType3 = String.IsNullOrEmpty(solroviaCalendar.HolidayThree) ? null : solroviaCalendar.HolidayThree.Split(',');
            string[] annuallyHolidaysType3 = String.IsNullOrEmpty(solroviaCalendar.RecurringHolidayThree) ? null : solroviaCalendar.RecurringHolidayThree.Split(',');

            // Records are appended in a fixed order: one-off dates of types one, two and three,
            // then the recurring dates of the same three types. The resulting DayTypes array keeps
            // that order.
            setHolidays(holidaysType1, HolidayType.HolidayOne, RecurrenceType.NoRecurrence, calendarRecords);
            setHolidays(holidaysType2, HolidayType.HolidayTwo, RecurrenceType.NoRecurrence, calendarRecords);
            setHolidays(holidaysType3, HolidayType.HolidayThree, RecurrenceType.NoRecurrence, calendarRecords);

            setAnnuallyHolidays(annuallyHolidaysType1, HolidayType.HolidayOne, RecurrenceType.AnnualRecurrence, calendarRecords);
            setAnnuallyHolidays(annuallyHolidaysType2, HolidayType.HolidayTwo, RecurrenceType.AnnualRecurrence, calendarRecords);
            setAnnuallyHolidays(annuallyHolidaysType3, HolidayType.HolidayThree, RecurrenceType.AnnualRecurrence, calendarRecords);

            // Id and revision are only copied when the calendar is actually created.
            if (calendarRecords.Count > 0)
            {
                openCalendar = new Calendar();
                openCalendar.Id = solroviaCalendar.LogicalId;
                openCalendar.RevisionId = (long)solroviaCalendar.Version;
                openCalendar.DayTypes = calendarRecords.ToArray();
            }

            return openCalendar;
        }

        /// <summary>
        /// Parses one-off dates. Each record gets the day type matching holidayType and the
        /// recurrence exactly as the caller passes it.
        /// </summary>
        private static void setHolidays(string[] holidays, HolidayType holidayType, RecurrenceType recurrence, List<CalendarRecord> list)
        {
            if (holidays == null)
                return;

            foreach (string holiday in holidays)
            {
                // Empty pieces, such as the one after a trailing comma, are skipped rather than
                // parsed.
                if (holiday.Length == 0)
                {
                    continue;
                }

                // Expects a four-digit year, then a month and a day of one or two digits,
                // separated by slashes. Each named group is parsed as an integer with the
                // invariant culture and combined into the record's date.
                var regex = RegexWrapper.CreateRegex(@"(?<year>\d{4})/(?<month>\d{1,2})/(?<day>\d{1,2})");
                var year = Int32.Parse(regex.Match(holiday).Result("${year}"), System.Globalization.CultureInfo.InvariantCulture);
                var month = Int32.Parse(regex.Match(holiday).Result("${month}"), System.Globalization.CultureInfo.InvariantCulture);
                var day = Int32.Parse(regex.Match(holiday).Result("${day}"), System.Globalization.CultureInfo.InvariantCulture);

                var openCalendarRecord = new CalendarRecord();
                openCalendarRecord.Date = new DateTime(year, month, day);

                switch (holidayType)
                {
                    case HolidayType.HolidayOne:
                        {
                            openCalendarRecord.DayType = DayType.Holiday_Type1;
                            break;
                        }
                    case HolidayType.HolidayTwo:
                        {
                            openCalendarRecord.DayType = DayType.Holiday_Type2;
                            break;
                        }
                    case HolidayType.HolidayThree:
                        {
                            openCalendarRecord.DayType = DayType.Holiday_Type3;
                            break;
                        }
                }

                // Callers pass NoRecurrence here, so these dates apply only to the year they name.
                openCalendarRecord.Recurrence = recurrence;
                
                list.Add(openCalendarRecord);
            }
        }

        /// <summary>
        /// Parses recurring dates that carry no year. The day type and recurrence are set the same
        /// way as for one-off dates.
        /// </summary>
        private static void setAnnuallyHolidays(string[] holidays, HolidayType holidayType, RecurrenceType recurrence, List<CalendarRecord> list)
        {
            if (holidays == null)
                return;

            foreach (string holiday in holidays)
            {
                if (holiday.Length == 0)
                {
                    continue;
                }

                // The order is day first, then month, which is the reverse of the one-off format.
                // For example "3/7" gives day 3 and month 7.
                string[] components = holiday.Split('/');
                int day = int.Parse(components[0]);
                int month = int.Parse(components[1]);

                var openCalendarRecord = new Solrovia.Core.Access.CalendarRecord();
                // Only day and month are stored, so the year is taken from the local clock's
                // current year to build a valid date. The annual recurrence set below makes it
                // repeat.
                openCalendarRecord.Date = new DateTime(DateTime.Now.Year, month, day);

                switch (holidayType)
                {
                    case HolidayType.HolidayOne:
                        {
                            openCalendarRecord.DayType = DayType.Holiday_Type1;
                            break;
                        }
                    case HolidayType.HolidayTwo:
                        {
                            openCalendarRecord.DayType = DayType.Holiday_Type2;
                            break;
                        }
                    case HolidayType.HolidayThree:
                        {
                            openCalendarRecord.DayType = DayType.Holiday_Type3;
                            break;
                        }
                }

                openCalendarRecord.Recurrence = recurrence;

                list.Add(openCalendarRecord);
            }
        }

        /// <summary>
        /// Private selector used only to choose which DayType each parsed record receives.
        /// </summary>
        private enum HolidayType
        {
            HolidayOne = 0,
            HolidayTwo = 1,
            HolidayThree = 2
        }
    }
}
