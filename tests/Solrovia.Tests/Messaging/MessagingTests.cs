using System;
using System.IO;
using System.Xml.Serialization;
using Solrovia.Configuration;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Messaging.Utilities;
using Xunit;

namespace Solrovia.Tests
{
    public class MessagingTests
    {
        private static readonly LogicalAddress server = new LogicalAddress(3, NodeType.EmcsServer, 1);

        private static LogicalAddress door(uint site, ushort door)
        {
            return new LogicalAddress(3, site, OpenAlveVikType.Door, door);
        }

        [Fact]
        public void CommandGoesThroughTheBusEncodingAndComesBackEqual()
        {
            var command = new DoorUnlockCommand(server, door(1205, 4), TimeSpan.FromMinutes(5), 4, false, TimeSpan.FromSeconds(8))
            {
                Route = new RoutingAddress(7, new CompoundId(3, 12), "10.0.0.1")
            };

            byte[] bytes = command.SerializeMessageUsingAsn1DerFormatter();
            var back = Assert.IsType<DoorUnlockCommand>(bytes.DeserializeMessageUsingAsn1DerFormatter());

            Assert.Equal(command, back);
            Assert.Equal(command.Topic, back.Topic);
            Assert.StartsWith("messageType=Command;logicalTargetAddress=3,Site,1205,Door,4;logicalSourceAddress=3,EmcsServer,1,System,0;objectType=Door;", back.Topic);
            Assert.Equal(door(1205, 4), back.LogicalTargetAddress);
            Assert.Equal(TimeSpan.FromSeconds(8), back.UnlockTime);
            Assert.Equal(TimeSpan.FromMinutes(5), back.TimeToLive);
            Assert.Equal(command.Route, back.Route);
            Assert.Equal(OpenAlveVikType.Door, back.ObjectType);
            Assert.Equal(NodeCategory.Door, back.Category);
        }

        [Fact]
        public void LogicalAddressesParseAndFormat()
        {
            var address = LogicalAddress.Parse("3,Site,1205,Door,4");
            Assert.Equal(door(1205, 4), address);
            Assert.Equal("3,Site,1205,Door,4", address.ToString());
            Assert.Equal(address, new LogicalAddress("3," + (int)NodeType.Site + ",1205," + (int)OpenAlveVikType.Door + ",4"));

            // A component's own address: no object part.
            Assert.Equal(new LogicalAddress(3, NodeType.MessageBus, 7), LogicalAddress.Parse("3,MessageBus,7"));
            Assert.Equal("3,MessageBus,7,System,0", new LogicalAddress(new BaseLogicalAddress(3, NodeType.MessageBus, 7)).ToString());
            Assert.Equal("3,MessageBus,7", new BaseLogicalAddress(3, NodeType.MessageBus, 7).ToString());

            Assert.Null(LogicalAddress.Parse("3.2.1.7.1"));
            Assert.Null(LogicalAddress.Parse("3,NoSuchNode,1,Door,4"));
            Assert.Null(LogicalAddress.Parse("70000,Site,1,Door,4"));
            Assert.Throws<FormatException>(() => new LogicalAddress("3,Site"));

            // The bus's consumer ids carry the address after a comma.
            Assert.Equal(address, LogicalAddressExtensions.ParseConsumerAddress(address.ConsumerAddressToString()));

            bool parsed;
            Assert.Equal(new BaseLogicalAddress(3, NodeType.ProtocolService, 2), BaseLogicalAddress.CreateFromString("3,ProtocolService,2", out parsed));
            Assert.True(parsed);
            Assert.True(BaseLogicalAddress.CreateFromString("not,an,address", out parsed).IsEmpty);
            Assert.False(parsed);
        }

        [Fact]
        public void LicenceMessagesReportThirtyDaysOfGrace()
        {
            Assert.True(new InvalidLicenseSystemMessage(DateTime.UtcNow.AddDays(-29), InvalidLicenseType.MissingLicense).InGracePeriod);
            Assert.False(new InvalidLicenseSystemMessage(DateTime.UtcNow.AddDays(-31), InvalidLicenseType.MissingLicense).InGracePeriod);
            Assert.False(new InvalidLicenseSystemMessage().InGracePeriod);

            var exceeded = new LicenseExceededSystemMessage(DateTime.UtcNow.AddDays(-30).AddMinutes(1), "Clients", 5, 6);
            var back = Assert.IsType<LicenseExceededSystemMessage>(exceeded.SerializeMessageUsingAsn1DerFormatter().DeserializeMessageUsingAsn1DerFormatter());
            Assert.True(back.InGracePeriod);
            Assert.Equal(6, back.NumberActive);
            Assert.Contains("className=LicenseExceededSystemMessage", back.Topic);
        }

        [Fact]
        public void CommandQueuerQueuesPerSiteAndReleasesInOrder()
        {
            var queuer = new CommandQueuer();
            var site = new LogicalAddress(3, 1205, OpenAlveVikType.System, 0);
            var first = new DoorUnlockCommand(server, door(1205, 4), TimeSpan.FromMinutes(5), 4, false);
            var second = new DoorUnlockCommand(server, door(1205, 5), TimeSpan.FromMinutes(5), 5, true);

            Assert.True(queuer.Enqueue(first));
            Assert.True(queuer.Enqueue(second));
            Assert.Equal(2, queuer.GetCommandCount(door(1205, 9)));
            Assert.Equal(0, queuer.GetCommandCount(door(1206, 4)));

            Assert.Same(first, queuer.Peek(site));
            Assert.Same(first, queuer.Dequeue(door(1205, 5)));
            Assert.Same(second, queuer.Dequeue(site));
            Assert.Null(queuer.Dequeue(site));

            for (int i = 0; i < 20; i++)
                Assert.True(queuer.Enqueue(new DoorUnlockCommand(server, door(1205, 4), TimeSpan.FromMinutes(5), 4, false)));
            Assert.False(queuer.Enqueue(first));
        }

        [Fact]
        public void CommandQueuerExpiresOnlyTheExpiredHead()
        {
            var queuer = new CommandQueuer();
            var site = CommandQueuer.ConvertToSiteAddress(door(1205, 4));
            var stale = new DoorUnlockCommand(server, door(1205, 4), TimeSpan.FromMinutes(5), 4, false) { UtcTimestamp = DateTime.UtcNow.AddMinutes(-10) };
            var fresh = new DoorUnlockCommand(server, door(1205, 4), TimeSpan.FromMinutes(5), 4, false);
            queuer.Enqueue(stale);
            queuer.Enqueue(fresh);

            Assert.Empty(queuer.Expire(door(1205, 4)));
            Assert.Equal(new CommandMessage[] { stale }, queuer.Expire(site));
            Assert.Same(fresh, queuer.Peek(site));
        }

        [Fact]
        public void AWrappedDownloadEventKeepsItsState()
        {
            var received = new SoftwareDownloadEvent { StateValue = SoftwareDownloadState.Failed };
            Assert.Equal(SoftwareDownloadState.Failed, new IODeviceSoftwareDownloadEvent(received).StateValue);
        }

        [Fact]
        public void AnArmedShortCircuitStaysArmedThroughXml()
        {
            var serializer = new XmlSerializer(typeof(ShortCircuitEvent));
            var text = new StringWriter();
            serializer.Serialize(text, new ShortCircuitEvent { AreaArmed = true });
            Assert.True(((ShortCircuitEvent)serializer.Deserialize(new StringReader(text.ToString()))).AreaArmed);
        }
    }
}
