using System;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Core.Access;
using Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia;
using Xunit;

namespace Solrovia.Tests
{
    public class ConfigurationRequestTests
    {
        // A site calendar goes to the 8003 calendar: dated holidays (year/month/day) once, recurring
        // ones (day/month) every year, each with its holiday type.
        [Fact]
        public void CalendarTranslatesDatedAndRecurringHolidays()
        {
            var calendar = new SolroviaCalendar { HolidayOne = "2021/12/24,", RecurringHolidayTwo = "25/12" };
            calendar.LogicalId = 4;

            var open = OpenSolroviaCalendarTranslator.ToOpenCalendar(calendar);

            Assert.Equal(4, open.Id);
            Assert.Equal(2, open.DayTypes.Length);
            Assert.Equal(new DateTime(2021, 12, 24), open.DayTypes[0].Date);
            Assert.Equal(RecurrenceType.OneOff, open.DayTypes[0].Recurrence);
            Assert.Equal(new DateTime(DateTime.Now.Year, 12, 25), open.DayTypes[1].Date);
            Assert.Equal(RecurrenceType.Annually, open.DayTypes[1].Recurrence);
            Assert.NotEqual(open.DayTypes[0].DayType, open.DayTypes[1].DayType);
        }

        // A calendar without holidays gives no calendar at all.
        [Fact]
        public void CalendarWithoutHolidaysIsNull()
        {
            Assert.Null(OpenSolroviaCalendarTranslator.ToOpenCalendar(new SolroviaCalendar()));
        }
    }
}
