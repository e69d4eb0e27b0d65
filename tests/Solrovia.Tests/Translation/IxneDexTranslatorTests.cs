using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Solrovia.Emcs.Translation.IxneDex;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Xunit;

namespace Solrovia.Tests
{
    public class IxneDexTranslatorTests
    {
        private static readonly LogicalAddress receiver = new LogicalAddress(1, NodeType.DigitalReceiver, 2);

        private static string template(string name)
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(IxneDexTranslatorTests).Assembly.Location), "templates", name));
        }

        [Fact]
        public void AreaZoneAlarmBecomesAnInputAlarmOfTheMappedPanel()
        {
            var configuration = new IxneDexConfiguration(new Dictionary<string, object>
            {
                { "DigitalRxAddressMappingTemplateId", 1 },
                { "DigitalRxAddressMappingTemplateXML", template("IxneDexAddressMappingTemplate.xml") },
                { "DigitalRxDigitalRxToOpenSolroviaConversionTemplateId", 1 },
                { "DigitalRxDigitalRxToOpenSolroviaConversionTemplateXML", template("IxneDexToOpenSolroviaTemplate.xml") },
            });
            var translator = new IxneDexTranslator(configuration, null, receiver,
                new IxneDexOverrideTemplateCache(null), new OpenSolroviaOverrideTemplateCache(null));

            ICollection<Message> messages = translator.ToMessage(Encoding.ASCII.GetBytes(
                "<Alarm Serial=\"IX0001\" SiteID=\"1\" Format=\"1\" Data=\"2|5|BA|\" />"));

            var alarm = Assert.IsType<InputEventMessage>(messages.Single());
            Assert.Equal(InputEventType.Alarm, alarm.EventType);
            Assert.False(alarm.Restore);
            Assert.Equal(5u, alarm.ObjectId);
            Assert.Equal(2, alarm.Area);
            Assert.Equal(new LogicalAddress(1, NodeType.Site, 7, OpenAlveVikType.AIO, 1), alarm.EventAddress);
            Assert.Equal(receiver, alarm.LogicalSourceAddress);
        }

        [Fact]
        public void ConfigurationPassedThroughSerializationStillTranslatesAlarms()
        {
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            var buffer = new MemoryStream();
            formatter.Serialize(buffer, new IxneDexConfiguration(new Dictionary<string, object>
            {
                { "DigitalRxAddressMappingTemplateId", 1 },
                { "DigitalRxAddressMappingTemplateXML", template("IxneDexAddressMappingTemplate.xml") },
                { "DigitalRxDigitalRxToOpenSolroviaConversionTemplateId", 1 },
                { "DigitalRxDigitalRxToOpenSolroviaConversionTemplateXML", template("IxneDexToOpenSolroviaTemplate.xml") },
            }));
            buffer.Position = 0;
            var configuration = (IxneDexConfiguration)formatter.Deserialize(buffer);
            var translator = new IxneDexTranslator(configuration, null, receiver,
                new IxneDexOverrideTemplateCache(null), new OpenSolroviaOverrideTemplateCache(null));

            ICollection<Message> messages = translator.ToMessage(Encoding.ASCII.GetBytes(
                "<Alarm Serial=\"IX0001\" SiteID=\"1\" Format=\"1\" Data=\"2|5|BA|\" />"));

            var alarm = Assert.IsType<InputEventMessage>(messages.Single());
            Assert.Equal(5u, alarm.ObjectId);
            Assert.Equal(new LogicalAddress(1, NodeType.Site, 7, OpenAlveVikType.AIO, 1), alarm.EventAddress);
        }

        [Fact]
        public void OutboundEntryWithNoObjectIdLimitsMatchesAnAlarm()
        {
            // -1 for both limits means the entry applies to every object id.
            var entry = new OpenSolroviaToIxneDexConversionTemplateEntry(true, "InputEventMessage", -1, -1, null, null, "0001", null);
            var table = new OpenSolroviaConversionDictionary();
            table.Add(new OpenSolroviaMessagePrimaryKey("InputEventMessage", null), new List<OpenSolroviaToIxneDexConversionTemplateEntry> { entry });
            var alarm = new InputEventMessage(new LogicalAddress(1, NodeType.Site, 7, OpenAlveVikType.AIO, 1), receiver, System.DateTime.UtcNow, 5, null, null,
                CauseType.None, null, InputEventType.Alarm, false, false, false, 2, MessageFormat.None, null);

            Assert.Same(entry, table.FindMatch("InputEventMessage", null, 5, alarm));
        }
    }
}
