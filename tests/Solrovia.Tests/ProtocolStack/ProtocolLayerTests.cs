using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.LinkLayer;
using Solrovia.Emcs.ProtocolService.LinkLayer.DigitalReceiver;
using Solrovia.Emcs.ProtocolService.LinkLayer.Redcare;
using Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol;
using Solrovia.Emcs.ProtocolService.PhysicalLayer;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Xunit;

namespace Solrovia.Tests
{
    public class ProtocolLayerTests
    {
        private static readonly byte[] sessionKey = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();

        private static EventLogOnMessage logOn(long conversationId)
        {
            var encryptedKey = TestSessionPort.Secrets.EncryptSessionKey(TestSessionPort.Controller, sessionKey, HashType.Sha1, KeyAlgorithmType.AesHash);
            return new EventLogOnMessage(TestSessionPort.Service, TestSessionPort.Controller, conversationId, "SN-12", 5, 8, ControllerAuthenticationMode.Untrusted,
                KeyAlgorithmType.AesHash, MacType.Hmac, encryptedKey, null, HashType.Sha1, null, 1, ControllerType.Unknown, 1, 0, 0, "8003");
        }

        // A controller connects to the listener on 127.0.0.1, logs on (the first log-on learns the
        // conversation id the service expects) and sends an event: it reaches the layer above the
        // session as event data, with the controller's address.
        [Fact]
        public void ListenerPassesControllerEventUpThroughLinkAndSession()
        {
            using (var port = new TestSessionPort())
            using (var controller = new TestController(port))
            {
                Assert.Equal(ConnectionState.Connected, controller.Link.ConnectionStatus);

                controller.Send(OpenProtocolType.OpenEvent, logOn(1), sessionKey);
                var expected = controller.Next<EventLogOnResponseMessage>();
                Assert.Equal(LogOnResult.Fail, expected.Result);
                Assert.Equal(FailReason.BadConversationId, expected.Reason);

                controller.Send(OpenProtocolType.OpenEvent, logOn(expected.NextConversationId), sessionKey);
                var accepted = controller.Next<EventLogOnResponseMessage>();
                Assert.Equal(LogOnResult.Success, accepted.Result);
                var connect = port.Upper.SessionConnect();
                Assert.Equal(TestSessionPort.Controller, connect.RemoteAddress);
                Assert.Equal(ControllerProtocolType.RemoteEvents, connect.ProtocolType);

                // The log-on response hands over the next session key, encrypted under the first.
                var nextKey = TestController.DecryptKey(sessionKey, accepted.SessionKey);
                var payload = new byte[] { 0x30, 0x03, 0x02, 0x01, 0x07 };
                controller.Send(OpenProtocolType.OpenEvent,
                    new EventDataMessage(TestSessionPort.Service, TestSessionPort.Controller, expected.NextConversationId, 5, DataEncodingFormat.Asn1Der, payload), nextKey);

                IProtocolMessage up;
                Assert.True(port.Upper.Data.TryTake(out up, 10000));
                var eventData = Assert.IsType<SessionProtocolMessage>(up);
                Assert.Equal(ProtocolMessageType.EventData, eventData.MessageType);
                Assert.Equal(TestSessionPort.Controller, eventData.RemoteAddress);
                Assert.Equal(5, eventData.SequenceId);
                Assert.Equal(payload, eventData.GetByteData());
            }
        }

        // A log-on whose MAC was made with another key is refused: no response, no connection,
        // and a master-key log-on failure event for the controller goes to the host.
        [Fact]
        public void LogOnWithWrongMacIsRefused()
        {
            using (var port = new TestSessionPort())
            using (var controller = new TestController(port))
            {
                controller.Send(OpenProtocolType.OpenEvent, logOn(1), new byte[16]);

                Message refused;
                Assert.True(port.Host.Messages.TryTake(out refused, 10000));
                var failure = Assert.IsType<ControllerEventMessage>(refused);
                Assert.Equal(ControllerEventType.MasterKeyFail, failure.EventType);
                Assert.Equal(TestSessionPort.Controller, failure.EventAddress);
                object response;
                Assert.False(controller.Received.TryTake(out response, 500));
                Assert.Null(port.Upper.SessionConnect(500).RemoteAddress);
            }
        }

        // A command from the layer above opens a command session with the controller (log-on with
        // the session key encrypted under the controller's secret, retried with the session id
        // the controller hands out) and then goes down to the socket as command data.
        [Fact]
        public void CommandFromAboveGoesDownToTheController()
        {
            using (var port = new TestSessionPort())
            using (var controller = new TestController(port))
            {
                controller.SendAlive();
                var end = DateTime.UtcNow.AddSeconds(10);
                while (port.Top == null || (port.Top.ConnectionStatus != ConnectionState.Connected && DateTime.UtcNow < end))
                    Thread.Sleep(20);

                var command = new byte[] { 0x30, 0x02, 0x05, 0x00 };
                var sent = Task.Run(() => port.Top.Send(new SessionProtocolMessage(ProtocolMessageType.StatusCommand, TestSessionPort.Controller, command), false));

                for (long nextId = 500; nextId < 502; nextId++)
                {
                    var request = controller.Next<CommandLogOnMessage>();
                    Assert.NotNull(request);
                    var key = TestSessionPort.Secrets.DecryptSessionKey(TestSessionPort.Controller, request.SessionKey, request.HashAlgorithm, request.KeyAlgorithm, ControllerAuthenticationMode.None);
                    controller.Send(OpenProtocolType.OpenCommand, new CommandLogOnResponseMessage(TestSessionPort.Service, TestSessionPort.Controller, request.SessionId,
                        LogOnResult.Success, FailReason.None, nextId, "SN-12", null, null, null, DataEncodingFormat.None), key);
                }

                var data = controller.Next<CommandDataMessage>();
                Assert.NotNull(data);
                Assert.Equal(500, data.SessionId);
                Assert.Equal(command, data.Data);
                Assert.True(sent.Wait(10000));
                Assert.Equal(SendResult.Success, sent.Result);
            }
        }

        // Two EPCP ends: when their wires come up both poll with a sequence reset, go connected,
        // and a message sent on one is delivered up on the other (and acknowledged).
        [Fact]
        public void EpcpLinkConnectsAndDeliversData()
        {
            var counters = new PortPerformanceCategory(3);
            var configuration = new EpcpConfiguration { ResponseTimeout = 300 };
            var wireA = new UnitTestConnection(counters, "a");
            var wireB = new UnitTestConnection(counters, "b");
            var a = new EpcpConnection(wireA, configuration, counters);
            var b = new EpcpConnection(wireB, configuration, counters);
            wireA.MessageAvailable += (s, e) => { var m = e.GetMessage(); Task.Run(() => wireB.ReceiveData(new ProtocolMessage(m), false)); };
            wireB.MessageAvailable += (s, e) => { var m = e.GetMessage(); Task.Run(() => wireA.ReceiveData(new ProtocolMessage(m), false)); };
            var upA = new RecordingReceiver();
            var upB = new RecordingReceiver();
            a.Receiver = upA;
            b.Receiver = upB;
            try
            {
                a.Connected(new ConnectData());
                Thread.Sleep(5);
                b.Connected(new ConnectData());
                Assert.Equal(ControllerProtocolType.Epcp, upA.SessionConnect().ProtocolType);
                Assert.Equal(ControllerProtocolType.Epcp, upB.SessionConnect().ProtocolType);

                var end = DateTime.UtcNow.AddSeconds(10);
                while (!a.IsClearToSend && DateTime.UtcNow < end)
                    Thread.Sleep(20);
                a.Send(new ProtocolMessage(new byte[] { 1, 2, 3 }), false);
                IProtocolMessage delivered;
                Assert.True(upB.Data.TryTake(out delivered, 10000));
                Assert.Equal(new byte[] { 1, 2, 3 }, delivered.GetByteData());
            }
            finally
            {
                a.Dispose();
                b.Dispose();
            }
        }

        // SerialOverIP frames carry the start marker AA 55 A5 5A: a frame whose marker is wrong is
        // dropped (no reply, nothing passed up), the same frame with its marker intact is answered.
        [Fact]
        public void SerialOverIPFrameWithBadMarkerIsRejected()
        {
            var counters = new PortPerformanceCategory(2);
            var clientWire = new UnitTestConnection(counters, "client");
            var serverWire = new UnitTestConnection(counters, "server");
            var client = new SerialOverIPConnection<object>(clientWire, new SerialOverIPConfiguration<object>(), counters, false);
            var server = new SerialOverIPConnection<object>(serverWire, new SerialOverIPConfiguration<object>(), counters, true);
            var serverReplies = 0;
            byte[] enquiry = null;
            clientWire.MessageAvailable += (s, e) => enquiry = e.GetMessage();
            serverWire.MessageAvailable += (s, e) => { serverReplies++; client.ReceiveData(new ProtocolMessage(e.GetMessage()), false); };

            client.Connected(new ConnectData());
            Assert.NotNull(enquiry);
            var bad = (byte[])enquiry.Clone();
            bad[1] = 0x54;
            server.ReceiveData(new ProtocolMessage(bad), false);
            Assert.Equal(0, serverReplies);

            server.ReceiveData(new ProtocolMessage(enquiry), false);
            Assert.Equal(1, serverReplies);
            Assert.Equal(ConnectionState.Connected, client.ConnectionStatus);
        }

        // A Redcare port's field delimiter is stored as RedcareMessageFieldDelimiter: with "#"
        // there, a "#MSG#..." frame from the panel is passed up.
        [Fact]
        public void RedcareLinkUsesTheStoredFieldDelimiter()
        {
            var counters = new PortPerformanceCategory(4);
            var wire = new UnitTestConnection(counters, "redcare");
            var configuration = new RedcareProtocolConfiguration(new Dictionary<string, object> { { "RedcareMessageFieldDelimiter", "#" } });
            var link = new RedcareProtocolConnection(wire, configuration, counters);
            var up = new RecordingReceiver();
            link.Receiver = up;
            try
            {
                var frame = "#MSG#1#12345678#0001#0#A#Door open#";
                link.ReceiveData(new ProtocolMessage(Encoding.ASCII.GetBytes(frame + "\r")), false);

                IProtocolMessage delivered;
                Assert.True(up.Data.TryTake(out delivered, 2000));
                Assert.Equal(frame, Encoding.ASCII.GetString(delivered.GetByteData()));
            }
            finally
            {
                link.Dispose();
            }
        }

        // A TCP listener on 127.0.0.1 whose handler fails for one incoming client still hands
        // the next client over.
        [Fact]
        public void ListenerKeepsAcceptingAfterAHandlerFails()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var portNumber = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var listener = new TcpIPManager(new PortPerformanceCategory(5), new TcpIPConfiguration(new Dictionary<string, object>
            {
                { "TcpIPListeningAddress", "127.0.0.1" },
                { "TcpIPListeningPortNumber", portNumber }
            }), true);
            var handed = new BlockingCollection<IProtocolConnection>();
            var calls = 0;
            listener.OnIncomingConnection += (sender, e) =>
            {
                if (Interlocked.Increment(ref calls) == 1)
                    throw new InvalidOperationException("the layer above is not ready");
                handed.Add(e.Connection);
            };
            Assert.Equal(InitializeResult.Success, listener.Initialize());
            try
            {
                using (var first = new TcpClient())
                using (var second = new TcpClient())
                {
                    first.Connect(IPAddress.Loopback, portNumber);
                    var end = DateTime.UtcNow.AddSeconds(10);
                    while (Volatile.Read(ref calls) == 0 && DateTime.UtcNow < end)
                        Thread.Sleep(20);
                    second.Connect(IPAddress.Loopback, portNumber);

                    IProtocolConnection connection;
                    Assert.True(handed.TryTake(out connection, 5000));
                    connection.Dispose();
                }
            }
            finally
            {
                listener.Close();
                listener.Dispose();
            }
        }

        // Digital receiver settings saved with no heartbeat text (the default) are read back.
        [Fact]
        public void DigitalReceiverSettingsWithoutHeartbeatTextAreRestored()
        {
            var formatter = new BinaryFormatter();
            using (var saved = new MemoryStream())
            {
                formatter.Serialize(saved, new DigitalReceiverProtocolConfiguration { Retries = 5 });
                saved.Position = 0;

                var restored = (DigitalReceiverProtocolConfiguration)formatter.Deserialize(saved);
                Assert.Equal(5, restored.Retries);
                Assert.Null(restored.HeartbeatMessage);
            }
        }
    }
}
