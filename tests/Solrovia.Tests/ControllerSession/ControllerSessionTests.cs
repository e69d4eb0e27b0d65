using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Emcs.MessageBus.Client;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Server.ActiveActive;
using Xunit;

namespace Solrovia.Tests
{
    /// <summary>
    /// The server program with the controllers and the OpenSolrovia port it ships (Controllers.xml:
    /// site 12, password panel12; site 13, blacklisted; port 2 on 127.0.0.1:3436). The controllers
    /// are played with the session layer's own message classes, each knowing only its password.
    /// </summary>
    [Collection("Server host")]
    public class ControllerSessionTests
    {
        private const int controllerPort = 3436;
        private static readonly LogicalAddress service = new LogicalAddress(0, NodeType.ProtocolService, 1);
        private static readonly byte[] sessionKey = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();

        private static LogicalAddress controller(uint site)
        {
            return new LogicalAddress(0, NodeType.Site, site, OpenAlveVikType.ControllerIalcx, 1);
        }

        /// <summary>The session key, encrypted under the controller's password as the controller does it.</summary>
        private static byte[] encryptedKey(LogicalAddress address, string password)
        {
            var secrets = new ControllerSecurityData(new Dictionary<LogicalAddress, ControllerSecurityInfo>
            {
                { address, new ControllerSecurityInfo(Encoding.BigEndianUnicode.GetBytes(password), null, ControllerAuthenticationMode.Untrusted) }
            });
            return secrets.EncryptSessionKey(address, sessionKey, HashType.Sha1, KeyAlgorithmType.AesHash);
        }

        private static EventLogOnResponseMessage logOn(TestController link, LogicalAddress address, string password, long conversationId, int seconds = 10)
        {
            link.Send(OpenProtocolType.OpenEvent, new EventLogOnMessage(service, address, conversationId, "SN", 5, 8, ControllerAuthenticationMode.Untrusted,
                KeyAlgorithmType.AesHash, MacType.Hmac, encryptedKey(address, password), null, HashType.Sha1, null, 1, ControllerType.Solrovia8003, 1, 0, 0, "8003"), sessionKey);
            return link.Next<EventLogOnResponseMessage>(seconds);
        }

        /// <summary>The server started, with a subscriber of this process on its bus.</summary>
        private sealed class Server : IDisposable
        {
            public readonly ServerHostTests.RunningHost Host = new ServerHostTests.RunningHost();
            public readonly RecordingSubscriber Subscriber = new RecordingSubscriber("session", new LogicalAddress(0, NodeType.Gms, 12));
            private readonly Prioritiser prioritiser;
            private readonly EventServiceClientProxy client;

            public Server(string topic)
            {
                Assert.True(Host.WaitFor("Port 2 online", TimeSpan.FromSeconds(60)), Host.Output);
                Assert.True(Host.WaitFor("Rules engine started", TimeSpan.FromSeconds(30)), Host.Output);
                var list = new ActiveActivePriorityList(ActiveActiveClass.PeerProcessing, NodeType.MessageBus)
                {
                    new KeyValuePair<ActiveActiveComponent, int>(new ActiveActiveComponent("127.0.0.1", 19300), 1)
                };
                prioritiser = new Prioritiser(list, null, 1);
                client = new EventServiceClientProxy(prioritiser);
                var end = DateTime.UtcNow.AddSeconds(20);
                while (prioritiser.TopPriorityComponent.IsEmpty && DateTime.UtcNow < end)
                    Thread.Sleep(100);
                Assert.NotNull(client.Subscribe(Subscriber, new SubscriptionAttributes("session", "^messageType=Event;.*" + topic + ";")));
            }

            public void Dispose()
            {
                client.Dispose();
                prioritiser.Dispose();
                Assert.Equal(0, Host.Stop());
                Host.Dispose();
            }
        }

        // Controller 12 of the list connects to the OpenSolrovia port, logs on with the password of
        // the list (the first log-on learns the conversation id; events from 5, window 8) and sends
        // 12 input alarms in ASN.1, as an 8003 does, never more than its window unacknowledged: a
        // subscriber in this process receives each from the server's bus, and the controller gets
        // an acknowledgement of each (the message log's, through the protocol service), in order.
        [Fact]
        public void ListedControllerLogsOnAndItsEventsReachABusSubscriberAndAreAcknowledged()
        {
            var address = controller(12);
            using (var server = new Server("className=InputEventMessage"))
            using (var link = new TestController(controllerPort, service, address, false))
            {
                var expected = logOn(link, address, "panel12", 1);
                Assert.Equal(FailReason.BadConversationId, expected.Reason);
                var accepted = logOn(link, address, "panel12", expected.NextConversationId);
                Assert.Equal(LogOnResult.Success, accepted.Result);
                byte[] key = TestController.DecryptKey(sessionKey, accepted.SessionKey);

                var acknowledged = new List<long>();
                Action awaitAck = () =>
                {
                    var ack = link.Next<EventDataAcknowledgeMessage>(20);
                    Assert.True(ack != null, server.Host.Output);
                    acknowledged.Add(ack.SequenceId);
                };
                for (int i = 0; i < 12; i++)
                {
                    if (i - acknowledged.Count >= accepted.WindowSize)
                        awaitAck();
                    var input = new LogicalAddress(0, NodeType.Site, 12, OpenAlveVikType.Input, (ushort)(i + 1));
                    var alarm = new InputEventMessage(input, address, DateTime.UtcNow, 3, null, null, CauseType.NotApplicable, null, InputEventType.Alarm, false, MessageFormat.None, null);
                    byte[] der = alarm.SerializeMessageUsingAsn1DerFormatter();
                    link.Send(OpenProtocolType.OpenEvent, new EventDataMessage(service, address, expected.NextConversationId, 5 + i, DataEncodingFormat.Asn1Der, der), key);
                }
                while (acknowledged.Count < 12)
                    awaitAck();
                Assert.Equal(Enumerable.Range(5, 12).Select(i => (long)i), acknowledged);

                Assert.True(server.Subscriber.WaitFor(12, TimeSpan.FromSeconds(20)), server.Host.Output);
                var received = server.Subscriber.All.Cast<InputEventMessage>().ToList();
                Assert.Equal(Enumerable.Range(1, 12).Select(i => (long)i), received.Select(m => (long)m.EventAddress.ObjectId));
                Assert.All(received, m => Assert.Equal(InputEventType.Alarm, m.EventType));
                Assert.DoesNotContain("Event Sequence ID received", server.Host.Output);
            }
        }

        // The server answers the first log-on of a listed controller with the conversation id it
        // expects; a controller not in the list is told it is unknown, and controller 13, which is
        // listed with its password but blacklisted, gets no answer.
        [Fact]
        public void UnlistedAndBlacklistedControllersAreRefused()
        {
            using (new Server("className=ControllerEventMessage"))
            {
                using (var listed = new TestController(controllerPort, service, controller(12), false))
                    Assert.Equal(FailReason.BadConversationId, logOn(listed, controller(12), "panel12", 1).Reason);
                using (var unlisted = new TestController(controllerPort, service, controller(99), false))
                {
                    var refused = logOn(unlisted, controller(99), "panel99", 1);
                    Assert.Equal(LogOnResult.Fail, refused.Result);
                    Assert.Equal(FailReason.UnknownDevice, refused.Reason);
                }
                using (var blacklisted = new TestController(controllerPort, service, controller(13), false))
                    Assert.Null(logOn(blacklisted, controller(13), "panel13", 1, 3));
            }
        }

        // Controller 12 uploads its SHORT.STS (the site's short status, ASN.1) over a data-transfer
        // session: 056's status handler turns it into a site status event on the bus.
        [Fact]
        public void ShortStatusUploadBecomesASiteStatusEvent()
        {
            var address = controller(12);
            // The file holds every list of the site's objects (one sequence each, in order), here
            // one input in alarm.
            var status = new SiteShortStatus
            {
                Controllers = new List<ControllerShortStatus>(), Inputs = new List<InputShortStatus> { new InputShortStatus { LogicalId = 3 } },
                Outputs = new List<OutputShortStatus>(), IODevices = new List<IODeviceShortStatus>(), Readers = new List<ReaderShortStatus>(),
                Doors = new List<DoorShortStatus>(), DoorControllers = new List<DoorControllerShortStatus>(), Keypads = new List<KeypadShortStatus>(),
                Areas = new List<AreaShortStatus>(), Ports = new List<PortShortStatus>()
            };
            status.Inputs[0].ChangeStatusBit(InputEventType.Alarm, true);
            var file = new MemoryStream();
            new Asn1DerFieldFormatter(typeof(SiteShortStatus), new StreamingContext(StreamingContextStates.CrossMachine, true)).Serialize(file, status);
            byte[] data = file.ToArray();

            using (var server = new Server("eventType=ShortStatus"))
            using (var link = new TestController(controllerPort, service, address, false))
            {
                Func<long, DataTransferLogOnResponseMessage> logOnUpload = transferId =>
                {
                    link.Send(OpenProtocolType.OpenDataTransfer, new DataTransferLogOnMessage(service, address, transferId, "SN-12", "SHORT.STS", DataEncodingFormat.Binary, 1024, null,
                        ControllerAuthenticationMode.Untrusted, KeyAlgorithmType.AesHash, MacType.Hmac, encryptedKey(address, "panel12"), null, HashType.Sha1, null, 1, data.Length), sessionKey);
                    return link.Next<DataTransferLogOnResponseMessage>();
                };
                long id = logOnUpload(1).NextTransferId;
                var accepted = logOnUpload(id);
                Assert.Equal(LogOnResult.Success, accepted.Result);
                byte[] key = TestController.DecryptKey(sessionKey, accepted.SessionKey);
                link.Send(OpenProtocolType.OpenDataTransfer, new DataTransferDataMessage(service, address, id, true, 0, data), key);
                Assert.NotNull(link.Next<DataTransferAcknowledgeMessage>());
                link.Send(OpenProtocolType.OpenDataTransfer, new DataTransferEndMessage(service, address, id, EndReason.None), key);

                Assert.True(server.Subscriber.WaitFor(1, TimeSpan.FromSeconds(20)), server.Host.Output);
                var received = Assert.IsType<SiteShortStatusEvent>(server.Subscriber.Last);
                Assert.Equal(address, received.EventAddress);
                Assert.True(received.Status.Inputs.Single(i => i.LogicalId == 3).IsStatusBitSet(InputEventType.Alarm));
            }
        }

        /// <summary>A clock stopped at one moment, for the event log-on's daylight-saving monitor.</summary>
        private sealed class FixedClock : TimeProvider
        {
            private readonly DateTime utcNow;

            public FixedClock(DateTime utcNow)
            {
                this.utcNow = utcNow;
            }

            public override DateTime UtcNow
            {
                get { return utcNow; }
            }
        }

        // A site in Berlin (summer time from the last Sunday of March to the last Sunday of
        // October): at a log-on in December the next change the monitor gives is next March's.
        [Fact]
        public void DaylightSavingsChangeAfterTheYearsLastIsNextYearsFirst()
        {
            var zone = TimeZoneInfo.FindSystemTimeZoneById("Europe/Berlin");
            var utcNow = new DateTime(2026, 12, 14, 11, 0, 0, DateTimeKind.Utc);
            TimeProvider.Current = new FixedClock(utcNow);
            try
            {
                var next = TimeZoneInfo.ConvertTimeFromUtc(utcNow, zone) + new DaylightSavingsChangeMonitor().TimeUntilDaylightSavingsChange(zone);
                Assert.Equal(new DateTime(2027, 3, 1), new DateTime(next.Year, next.Month, 1));
            }
            finally
            {
                TimeProvider.ResetToDefault();
            }
        }
    }
}
