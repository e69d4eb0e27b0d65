using Solrovia.Core.Contracts;

namespace Solrovia.Core.Access
{
    /// <summary>
    /// A named set of special days; each entry carries its own date, day type and recurrence.
    /// </summary>
    public class Calendar : ConfigurationBase
    {
        /// <summary>
        /// The calendar entries of this calendar.
        /// </summary>
        public CalendarRecord[] DayTypes { get; set; }
    }
}
