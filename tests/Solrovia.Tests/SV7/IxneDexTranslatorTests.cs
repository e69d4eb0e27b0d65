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
    }
}
