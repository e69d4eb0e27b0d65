/*
 * Reuses GlobalObjectConverter, passing the Timeschedule object type to its base constructor.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class TimeScheduleConverter : GlobalObjectConverter
    {
        public TimeScheduleConverter()
            : base(OpenAlveVikType.Timeschedule)
        {
        }
    }
}
