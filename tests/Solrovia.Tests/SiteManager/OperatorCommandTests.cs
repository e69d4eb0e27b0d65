using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common.CommandManagement.Commands.Areas;
using Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.Tasks;
using Solrovia.Messaging.Enums;
using Xunit;

namespace Solrovia.Tests
{
    // The site objects load WinForms (editors, the property grid): the classes of this collection run one after another.
    [Collection("Site object forms")]
    public class OperatorCommandTests
    {
        private static string element(string xml, string name)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return document.GetElementsByTagName(name)[0].InnerText;
        }

        [Fact]
        public void ArmAreaCommandOfATaskBuildsItsCommandMessage()
        {
            // A command task creates its command from the command's type name, as the task screen does.
            var task = new CommandTask(typeof(AreaArmedModeCommand).FullName, null, null);
            var arm = Assert.IsType<AreaArmedModeCommand>(task.ParameterSource);
            Assert.Equal("AreaCommand", task.Subtype);
            arm.SiteNumber = 12;
            arm.ObjectId = 3;

            Assert.Equal("AreaArmedModeCommand", arm.Code);
            Assert.Equal(CommandWindowType.Area, arm.WndType);
            Assert.Equal("Area Armed Mode Command", arm.Name);

            // The message the command travels as: its parameters as XML, led by the type to rebuild.
            string message = arm.SerializedParameters;
            Assert.Equal(arm.FullTypeName, element(message, "FullTypeName"));
            Assert.Equal("12", element(message, "SiteNumber"));
            Assert.Equal("3", element(message, "ObjectId"));
            Assert.Equal("Armed", element(message, "AreaStateName"));

            var received = (AreaArmedModeCommand)new XmlSerializer(typeof(AreaArmedModeCommand)).Deserialize(new StringReader(message));
            Assert.Equal(12, received.SiteNumber);
            Assert.Equal(3, received.ObjectId);
            Assert.Equal(AreaState.Armed, received.AreaStateName);
        }

        [Fact]
        public void UnlockDoorCommandBuildsItsCommandMessage()
        {
            var unlock = new UnlockDoorCommand { SiteNumber = 7, ObjectId = 21, UnlockTime = 15 };
            Assert.Equal("UnlockDoorCommand", unlock.Code);
            Assert.Equal(CommandWindowType.Door, unlock.WndType);

            string message = unlock.SerializedParameters;
            Assert.Equal("15", element(message, "UnlockTime"));
            var received = (UnlockDoorCommand)new XmlSerializer(typeof(UnlockDoorCommand)).Deserialize(new StringReader(message));
            Assert.Equal(7, received.SiteNumber);
            Assert.Equal(21, received.ObjectId);
            Assert.Equal(15, received.UnlockTime);
        }

        [Fact]
        public void NextDayTypeOccurrenceTakesTheStandardWeekBeforeALaterCalendarDate()
        {
            // Every weekday is day type 1 except Tuesday (2); the calendar also marks a Tuesday
            // three weeks ahead as day type 2.
            var week = new Solrovia.ApplicationServer.Common.TimeScheduling.StandardWeek();
            for (int day = 0; day < 7; day++)
                week.StandardWeekdayList.Add(new Solrovia.ApplicationServer.Common.TimeScheduling.StandardWeekday(day == 2 ? 2 : 1, day, ""));
            var region = new Solrovia.ApplicationServer.Common.TimeScheduling.RegionCalendarInfo(1) { StandardWeek = week };
            region.CalendarYearHolidayToDayType.Add(new Solrovia.ApplicationServer.Common.TimeScheduling.CalendarDay(2026, 3, 24),
                new Solrovia.ApplicationServer.Common.TimeScheduling.DayType(2, "Holiday", 0));

            // Monday 2 March 2026: the next day of type 2 is the next day, not the calendar date.
            var next = region.GetNextOccurrenceOfDayType(new System.DateTime(2026, 3, 2, 10, 0, 0, System.DateTimeKind.Utc), 2, new System.TimeSpan(9, 0, 0));
            Assert.Equal(new System.DateTime(2026, 3, 3), next.Date);
        }

        [Fact]
        public void AlveVikChangeKeepsItsCommandAndSiteThroughTheDataContractSerializer()
        {
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(Solrovia.ApplicationServer.Common.AlveVikChange));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, new Solrovia.ApplicationServer.Common.AlveVikChange(Solrovia.ApplicationServer.Common.SyncCommand.SaveFilter, 42));
            stream.Position = 0;

            var received = (Solrovia.ApplicationServer.Common.AlveVikChange)serializer.ReadObject(stream);
            Assert.Equal(Solrovia.ApplicationServer.Common.SyncCommand.SaveFilter, received.CommandName);
            Assert.Equal(42L, received.SiteId);
        }
    }
}
