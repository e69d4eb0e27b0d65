using System;
using System.Collections.Concurrent;
using System.Linq;
using Solrovia.Diagnostics;
using System.Reflection;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol
{
    /// <summary>
    /// Caches, per time zone standard name, the next daylight-saving transition and recomputes it
    /// once that moment has passed.
    /// </summary>
    class DaylightSavingsChangeMonitor
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        private readonly ConcurrentDictionary<string, DateTime> nextAdjustmentLookup = new ConcurrentDictionary<string, DateTime>();

        public TimeSpan TimeUntilDaylightSavingsChange(TimeZoneInfo timeZone)
        {
            DateTime currentTime = TimeProvider.Current.NowInTimeZone(timeZone);

            DateTime nextAdjustment;
            // Zones sharing a standard name share one cached entry.
            if (!nextAdjustmentLookup.TryGetValue(timeZone.StandardName, out nextAdjustment))
            {
                nextAdjustment = CalculateNextAdjustment(timeZone, currentTime);
                log.Debug($"CalculateNextAdjustment : {nextAdjustment.ToString("yyyy-MM-ddTHH:mm:ss.fff")}");

                nextAdjustmentLookup[timeZone.StandardName] = nextAdjustment;
            }

            // Calculate difference
            var timeUntilDaylightSavings = nextAdjustment - currentTime;
            // A cached moment in the past means the transition occurred; compute the following one
            // so the result is never negative unless no later transition is found.
            if (timeUntilDaylightSavings.Ticks < 0)
            {
                // War! Next change has already been used, calculate a daylight savings change
                nextAdjustment = CalculateNextAdjustment(timeZone, currentTime);
                nextAdjustmentLookup[timeZone.StandardName] = nextAdjustment;

                timeUntilDaylightSavings = nextAdjustment - currentTime;
            }

            return timeUntilDaylightSavings;
        }

        static DateTime CalculateNextAdjustment(TimeZoneInfo timeZone, DateTime currentTime)
        {
            // Rules starting as late as next year are kept so a rule taking effect soon still
            // yields transitions; both transitions of each rule are mapped into the current year
            // and, while the rule lasts, the next year, and only those not yet past are kept.
            var nextChanges = timeZone.GetAdjustmentRules()
                .Where(adj => currentTime.Year >= adj.DateStart.Year - 1 &&
                              currentTime.Year <= adj.DateEnd.Year)
                .SelectMany(r => new[] { r.DaylightTransitionStart, r.DaylightTransitionEnd }
                    .SelectMany(tr => new[] { currentTime, currentTime.AddYears(1) }
                        .Where(y => y.Year <= r.DateEnd.Year)
                        .Select(y => convertTransition(tr, y))))
                .Where(t => currentTime <= t)
                .OrderBy(t => t);

            // With no upcoming transition a far-future date is returned, giving a very long wait
            // rather than none.
            return (nextChanges.Any()) ? nextChanges.First() : new DateTime(2100, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        }

        static DateTime convertTransition(TimeZoneInfo.TransitionTime transition, DateTime currentTime)
        {
            DateTime result;
            if (transition.IsFixedDateRule)
            {
                result = new DateTime(currentTime.Year,
                    transition.Month,
                    transition.Day,
                    transition.TimeOfDay.Hour,
                    transition.TimeOfDay.Minute,
                    transition.TimeOfDay.Second);
            }
            else
            {
                // Week n starts on day (n - 1) * 7 + 1, e.g. week 2 starts on day 8. Week 5 starts
                // on day 29, limited to the month's last day for February outside leap years.
                var startOfMonth = new DateTime(currentTime.Year,
                    transition.Month,
                    Math.Min((transition.Week - 1) * 7 + 1, DateTime.DaysInMonth(currentTime.Year, transition.Month)),
                    transition.TimeOfDay.Hour,
                    transition.TimeOfDay.Minute,
                    transition.TimeOfDay.Second);

                result = nextDayOfWeek(startOfMonth, transition.DayOfWeek);
                // Moving to the weekday can cross into the next month for week 5; stepping back a
                // week gives the month's last such weekday.
                if (result.Month != transition.Month)
                {
                    // Week 5 means the last occurrence within the month
                    result = result.AddDays(-7);
                }
            }

            return result;
        }

        /// <summary>
        /// Return the next occurrence of the specified day of the week, 
        /// starting from the given date.
        /// </summary>        
        static DateTime nextDayOfWeek(DateTime date, DayOfWeek dayOfWeek)
        {
            var startDow = (int)date.DayOfWeek;
            var targetDow = (int)dayOfWeek;

            // Adding 7 before the modulo keeps the offset in 0 to 6; e.g. from Friday (5) to
            // Monday (1) is (1 + 7 - 5) % 7 = 3 days, and the same weekday gives 0.
            return date.AddDays((targetDow + 7 - startDow) % 7);
        }
    }
}
