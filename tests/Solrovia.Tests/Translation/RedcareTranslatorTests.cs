using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Solrovia.Emcs.Translation.Redcare;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Xunit;

namespace Solrovia.Tests
{
    public class RedcareTranslatorTests
    {
        private static readonly LogicalAddress receiver = new LogicalAddress(1, NodeType.DigitalReceiver, 3);

        private static string template(string name)
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(RedcareTranslatorTests).Assembly.Location), "templates", name));
        }

        [Fact]
        public void AlsLineBecomesAnInputAlarmOfTheMappedStu()
        {
            var configuration = new RedcareConfiguration(new Dictionary<string, object>
            {
                { "DigitalRxAddressMappingTemplateId", 1 },
                { "DigitalRxAddressMappingTemplateXML", template("RedcareAddressMappingTemplate.xml") },
                { "DigitalRxDigitalRxToOpenSolroviaConversionTemplateId", 1 },
                { "DigitalRxDigitalRxToOpenSolroviaConversionTemplateXML", template("RedcareToOpenSolroviaConversionTemplate.xml") },
            });
            var translator = new RedcareTranslator(configuration, receiver, new RedcareOverrideTemplateCache(null), new OpenSolroviaOverrideTemplateCache(null));

            // STU 012345678 reports position 1 in alarm ("A") and position 2 normal, at 14:30 on 21 June 2026.
            ICollection<Message> messages = translator.ToMessage(Encoding.ASCII.GetBytes("|ALS|1|21062026|1430|0|0|0|0|ALM|0|0|012345678|0|0|AN|"));

            var alarm = Assert.IsType<InputEventMessage>(messages.Single());
            Assert.Equal(InputEventType.Alarm, alarm.EventType);
            Assert.False(alarm.Restore);
            Assert.Equal(1u, alarm.ObjectId);
            Assert.Equal(new LogicalAddress(1, NodeType.Site, 9, OpenAlveVikType.AIO, 1), alarm.EventAddress);
            Assert.Equal(new System.DateTime(2026, 6, 21, 14, 30, 0), alarm.UtcTimestamp);
        }

        [Fact]
        public void AcceptanceWithAHexadecimalTaNumberAnswersForItsSite()
        {
            // Site 9 of system 1 is reached through TA number 26, 1A in hexadecimal.
            var configuration = new RedcareConfiguration(new Dictionary<string, object>
            {
                { "DigitalRxAddressMappingTemplateId", 1 },
                { "DigitalRxAddressMappingTemplateXML", "<RedcareAddressMappingTemplate><AddressMappingList><AddressMappingTemplateEntry><TANumber>26</TANumber>"
                    + "<OpenSolroviaAddress><SystemId>1</SystemId><NodeType>Site</NodeType><NodeId>9</NodeId><ObjectType>AIO</ObjectType><ObjectId>1</ObjectId></OpenSolroviaAddress>"
                    + "</AddressMappingTemplateEntry></AddressMappingList></RedcareAddressMappingTemplate>" },
                { "RedcareRadix", "Hexadecimal" },
            });
            var translator = new RedcareTranslator(configuration, receiver, new RedcareOverrideTemplateCache(null), new OpenSolroviaOverrideTemplateCache(null));

            var accepted = Assert.IsType<ResponseMessage>(translator.ToMessage(Encoding.ASCII.GetBytes("|ACC|5|0|1A|")).Single());
            Assert.Equal(new LogicalAddress(1, NodeType.Site, 9, OpenAlveVikType.AIO, 1), accepted.LogicalSourceAddress);
        }
    }
}
