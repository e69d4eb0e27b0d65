using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Xml;
using Solrovia.ApplicationServer.Common.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService;
using Solrovia.ApplicationServer.SiteManagerCommon.Tasks;
using Solrovia.Emcs.ConfigurationContracts;
using Xunit;

namespace Solrovia.Tests
{
    // The site objects load WinForms (editors, the property grid): the classes of this collection run one after another.
    [Collection("Site object forms")]
    public class ProtocolServiceSettingsTests
    {
        // Mends of the protocol-service settings, converters and tasks (040).

        [Fact]
        public void TemplateIdConvertsToLongAsItSaysItCan()
        {
            var converter = new CustomSubscriptionTemplateIdConverter();

            Assert.True(converter.CanConvertTo(null, typeof(long)));
            Assert.Equal(5L, converter.ConvertTo(null, CultureInfo.InvariantCulture, 5, typeof(long)));
        }

        [Fact]
        public void TemplateIdNotYetListedShowsEmptyWithoutAGrid()
        {
            // A plain ConvertToString has no context, so there is no connection to fetch the templates from.
            var converter = new AddressMappingTemplateIdConverter();

            Assert.Equal(string.Empty, converter.ConvertToString(7));
        }

        [Fact]
        public void ShownSecondsCommittedOnACommaCultureKeepTheirValue()
        {
            var converter = new MillisecondsToSecondsConverter();
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                string shown = (string)converter.ConvertTo(null, CultureInfo.CurrentCulture, 1500, typeof(string));

                Assert.Equal("1.5", shown);
                Assert.Equal(1500, converter.ConvertFrom(null, CultureInfo.CurrentCulture, shown));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void PhysicalProtocolTextIsReadByANewConverter()
        {
            // Saved settings are read back by a converter that has shown nothing yet.
            var converter = new PhysicalProtocolTypeConverter(typeof(PhysicalLayerProtocol));

            Assert.Equal(PhysicalLayerProtocol.Serial, converter.ConvertFrom(null, CultureInfo.InvariantCulture, "Serial"));
        }

        [Fact]
        public void HeartbeatMessagesWithMarkupCharactersSaveAsReadableXml()
        {
            var protocol = new ExternalConnectionDigitalRXProtocol(true, null);
            protocol.HeartbeatMessage = "HB & \"1\"";
            protocol.HeartbeatResponseMessage = "<ACK>";

            var document = new XmlDocument();
            document.LoadXml("<Properties>" + protocol.GetPropertiesXml() + "</Properties>");

            Assert.Equal("HB & \"1\"", ((XmlElement)document.SelectSingleNode("//Property[@PropertyName='DigitalRxProtocolHeartbeatMessage']")).GetAttribute("PropertyValue"));
            Assert.Equal("<ACK>", ((XmlElement)document.SelectSingleNode("//Property[@PropertyName='DigitalRxProtocolHeartbeatResponseMessage']")).GetAttribute("PropertyValue"));
        }

        private static DateTime nextExecution(TaskBase task, DateTime utcNow)
        {
            MethodInfo calculate = typeof(TaskBase).GetMethod("CalculateNextExecutionTime", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DateTime) }, null);
            return (DateTime)calculate.Invoke(task, new object[] { utcNow });
        }

        [Fact]
        public void WeeklyTaskWhoseTimePassedTodayRunsNextWeek()
        {
            var task = new WindowsTask { ScheduledDateTime = new DateTime(2026, 12, 1, 8, 0, 0, DateTimeKind.Utc) };
            task.Recurrence = new TaskRecurrence(task, null, TaskRepeatType.WeeklyByDayOfWeek, 0, 0, DayOfWeek.Wednesday, null);

            // Wednesday 16 December 2026, 10:00: today's 08:00 has passed.
            Assert.Equal(new DateTime(2026, 12, 23, 8, 0, 0), nextExecution(task, new DateTime(2026, 12, 16, 10, 0, 0, DateTimeKind.Utc)));
        }

        [Fact]
        public void MonthlyTaskOnThe31stRunsOnThe31stAfterAShortMonth()
        {
            var task = new WindowsTask { ScheduledDateTime = new DateTime(2027, 1, 31, 8, 0, 0, DateTimeKind.Utc) };
            task.Recurrence = new TaskRecurrence(task, null, TaskRepeatType.MonthlyByDate, 0, 31, DayOfWeek.Sunday, null);

            // 28 February 2027, 10:00: February's run (the 28th, 08:00) has passed.
            Assert.Equal(new DateTime(2027, 3, 31, 8, 0, 0), nextExecution(task, new DateTime(2027, 2, 28, 10, 0, 0, DateTimeKind.Utc)));
        }
    }
}
