using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Solrovia.Emcs.Translation.DigitalReceiver;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Xunit;

namespace Solrovia.Tests
{
    public class DigitalReceiverTranslatorTests
    {
        private static readonly LogicalAddress receiver = new LogicalAddress(1, NodeType.DigitalReceiver, 1);
        // The account 1234 of the shipped address map.
        private static readonly LogicalAddress site42 = new LogicalAddress(1, NodeType.Site, 42, OpenAlveVikType.AIO, 1);

        private static string template(string name)
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(DigitalReceiverTranslatorTests).Assembly.Location), "templates", name));
        }

        private static DigitalReceiverTranslator contactIdTranslator()
        {
            var configuration = new DigitalReceiverConfiguration(new Dictionary<string, object>
            {
                { "DigitalRxProtocolTemplateId", 1 },
                { "DigitalRxProtocolTemplateXML", template("DigitalReceiverProtocolTemplate.xml") },
                { "DigitalRxAddressMappingTemplateId", 1 },
                { "DigitalRxAddressMappingTemplateXML", template("DigitalReceiverAddressMappingTemplate.xml") },
                { "DigitalRxDigitalRxToOpenSolroviaConversionTemplateId", 1 },
                { "DigitalRxDigitalRxToOpenSolroviaConversionTemplateXML", template("DigitalReceiverToOpenSolroviaConversionTemplate.xml") },
                { "DigitalRxOpenSolroviaToDigitalRxConversionTemplateId", 1 },
                { "DigitalRxOpenSolroviaToDigitalRxConversionTemplateXML", template("OpenSolroviaToDigitalReceiverConversionTemplate.xml") },
                { "DigitalRxDefaultReceiver", 1 },
                { "DigitalRxDefaultLine", 1 },
            });
            return new DigitalReceiverTranslator(configuration, receiver, new DigitalReceiverOverrideTemplateCache(null), new OpenSolroviaOverrideTemplateCache(null));
        }

        [Fact]
        public void ContactIdAlarmBecomesAnInputAlarmOfTheMappedSite()
        {
            ICollection<Message> messages = contactIdTranslator().ToMessage(Encoding.ASCII.GetBytes("5011 181234113001003\x14"));

            var alarm = Assert.IsType<InputEventMessage>(messages.Single());
            Assert.Equal(InputEventType.Alarm, alarm.EventType);
            Assert.False(alarm.Restore);
            Assert.Equal(3u, alarm.ObjectId);
            Assert.Equal(1, alarm.Area);
            Assert.Equal(site42, alarm.EventAddress);
            Assert.Equal(receiver, alarm.LogicalSourceAddress);
        }

        [Fact]
        public void InputRestoreIsSentAsAContactIdRestore()
        {
            var restore = new InputEventMessage(site42, receiver, DateTime.UtcNow, 3, null, null, CauseType.None, null,
                InputEventType.Alarm, true, false, false, 1, MessageFormat.None, null);

            Assert.Equal("5011 181234313001003\x14", Encoding.ASCII.GetString(contactIdTranslator().GetBytes(restore)));
        }
    }
}
