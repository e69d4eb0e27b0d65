using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Contracts;
using Solrovia.Core.Access;
using Solrovia.Emcs.ProtocolService.ConfigurationRequest;
using Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;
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

        // A fixed-per-week schedule open on Monday 08:00-17:00, without reader modes: Monday gets
        // one record, where the door is allowed and the reader unlocked within the period, and
        // not before or after it.
        [Fact]
        public void FixedPerWeekScheduleOpensWithinItsPeriod()
        {
            var timeSchedule = new SolroviaOpenTimeSchedule { TimeScheduleType = OpenTimeScheduleType.FixedPerWeek };
            timeSchedule.TimeScheduleCollection[0].Monday.Start = TimeSpan.FromHours(8);
            timeSchedule.TimeScheduleCollection[0].Monday.Stop = TimeSpan.FromHours(17);

            Assert.False(OpenSolroviaScheduleTranslator.IsReaderSchedule(timeSchedule));
            var door = OpenSolroviaScheduleTranslator.ToOpenBasicSchedule(timeSchedule).Schedules.Single();
            Assert.Equal(DayType.SchedMonday, door.DayType);
            Assert.Equal(new[] { 0, 8, 17 }, door.Intervals.Select(i => i.StartTime.Hour));
            Assert.Equal(new[] { BasicScheduleLevel.Disallow, BasicScheduleLevel.Allow, BasicScheduleLevel.Disallow }, door.Intervals.Select(i => i.Level).ToArray());
            var reader = OpenSolroviaScheduleTranslator.ToOpenReaderSchedule(timeSchedule).Schedules.Single();
            Assert.Equal(new[] { Reader8003ScheduleLevel.Locked, Reader8003ScheduleLevel.Unlocked, Reader8003ScheduleLevel.Locked }, reader.Intervals.Select(i => i.Level).ToArray());
        }

        // A device tree status file posted by controller 12 becomes a device tree status event of
        // node 12, as the short status file of the same controller does.
        [Fact]
        public void DeviceTreeStatusIsGivenTheSendersNode()
        {
            var controller = new LogicalAddress(3, NodeType.Site, 12, OpenAlveVikType.Controller, 1);
            var file = new MemoryStream();
            new Asn1DerFieldFormatter(typeof(SiteDeviceTreeStatus), new StreamingContext(StreamingContextStates.CrossMachine, true))
                .Serialize(file, new SiteDeviceTreeStatus());

            var handler = new StatusTransferHandler(new LogicalAddress(3, NodeType.ProtocolService, 1));
            var status = Assert.IsType<SiteDeviceTreeStatusEvent>(handler.PostData("DEVTREE.STS", controller, file));

            Assert.Equal(controller, status.EventAddress);
            Assert.Equal(12u, status.ObjectId);
        }
    }
}
