using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Offers the interval calendars of the system, and none.
    /// </summary>
    public class CalendarConverter : GlobalObjectConverter
    {
        public CalendarConverter()
            : base(OpenAlveVikType.IntervalCalendar, true)
        {
        }
    }
}
