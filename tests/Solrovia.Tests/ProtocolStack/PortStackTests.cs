using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.PhysicalLayer;
using Solrovia.Emcs.ProtocolService.Ports;
using Solrovia.Emcs.Translation.Zendenex;
using Solrovia.Emcs.Translation.Zendenex.Commands.Output;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization;
using Xunit;

namespace Solrovia.Tests
{
    public class PortStackTests
    {
        private static readonly TimeSpan wait = TimeSpan.FromSeconds(15);

        // A Zendenex head-end link as the site manager writes it: EPCP (over SerialOverIP on
        // TCP/IP), no session layer, Zendenex messages; the external connection 7.1.
        private static ConfigurationDictionary zendenexListener(int portNumber)
        {
            return new ConfigurationDictionary
            {
                { "PortGroup", new CompoundId(3, 1) },
                { "PhysicalProtocol", "TcpIP" },
                { "LinkProtocol", "Epcp" },
                { "SessionProtocol", "None" },
                { "MessageFormat", "Zendenex" },
                { "ExternalConnectionType", "SolroviaProtocol" },
                { "ExternalConnectionCompoundId", "7.1" },
                { "TcpIPListeningAddress", "127.0.0.1" },
                { "TcpIPListeningPortNumber", portNumber },
                { "EpcpResponseTimeout", 300 },
            };
        }

        // A panel connects to the listener port made from the settings above and sends an alarm
        // frame of its RTU 42: it comes up through SerialOverIP, EPCP, the session and the
        // translation layer as the RTU's input alarm, from the port connection that carried it.
        [Fact]
        public void ListenerPortPassesZendenexAlarmUpToAMessage()
        {
            int portNumber = TestPortHost.FreePort();
            using (var host = new TestPortHost())
            {
                IPort port = host.Open(11, zendenexListener(portNumber));
                Assert.True(port.IsOnline);
                using (var panel = new TestPanel(portNumber))
                {
                    Assert.True(panel.Link.IsClearToSend);
                    var alarm = new ExternalAlarmSetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, new DateTime(2026, 6, 21, 14, 30, 15));
                    panel.Link.Send(new ProtocolMessage(new ZendenexMessage(42, 0, false, false, alarm).GetBytes()), false);

                    Tuple<object, Message> up;
                    Assert.True(host.Unhandled.TryTake(out up, wait));
                    var connection = Assert.IsType<PortConnection>(up.Item1);
                    Assert.Equal(11, connection.PortId);
                    var input = Assert.IsType<InputEventMessage>(up.Item2);
                    Assert.Equal(InputEventType.Alarm, input.EventType);
                    Assert.Equal(3u, input.ObjectId);
                    Assert.Equal(new LogicalAddress(7, 42), input.EventAddress);
                }
            }
        }

        // The command path: the port hands the connection of a panel that came up to the device
        // side, which sends an output command on it; the panel gets the command frame of RTU 42.
        [Fact]
        public void CommandOnThePortConnectionReachesThePanel()
        {
            int portNumber = TestPortHost.FreePort();
            using (var host = new TestPortHost())
            {
                host.Open(12, zendenexListener(portNumber));
                using (var panel = new TestPanel(portNumber))
                {
                    // The line comes up first, then the EPCP link over it.
                    Tuple<object, ConnectData> connected;
                    do
                        Assert.True(host.Connections.TryTake(out connected, wait));
                    while (connected.Item2.ProtocolType != ControllerProtocolType.Epcp);
                    var connection = Assert.IsType<PortConnection>(connected.Item1);
                    Assert.Equal(ControllerProtocolType.Epcp, connection.Protocol);

                    var command = new OutputActivateCommand(new LogicalAddress(7, NodeType.Computer, 1), new LogicalAddress(7, 42), TimeSpan.FromMinutes(4), 5, false);
                    // EPCP sends at once and reports the message pending until the panel acknowledges it.
                    Assert.Equal(UpdateResult.More, connection.Send(new OutgoingMessage(command), false));

                    byte[] frame;
                    Assert.True(panel.Received.TryTake(out frame, wait));
                    var sent = new ZendenexMessage(frame, 0);
                    Assert.Equal(ZendenexFunctionCode.ActivateOrIsolateOutput, sent.FunctionCode);
                    Assert.Equal(42, sent.RtuNumber);
                    Assert.Equal(5, Assert.IsAssignableFrom<ActivateOrIsolateOutputCommand>(sent.Payload).OutputNumber);
                }
            }
        }

        // A digital receiver on this machine (a TCP server) and a port that dials it: a Contact ID
        // line from the receiver is acknowledged (0x06) and reaches the mapped site's input alarm.
        [Fact]
        public void DigitalReceiverLineThroughAPortReachesAMessage()
        {
            var receiver = new TcpListener(IPAddress.Loopback, 0);
            receiver.Start();
            try
            {
                using (var host = new TestPortHost())
                {
                    host.Open(13, new ConfigurationDictionary
                    {
                        { "PortGroup", new CompoundId(3, 2) },
                        { "PhysicalProtocol", "TcpIP" },
                        { "LinkProtocol", "DigitalReceiver" },
                        { "SessionProtocol", "None" },
                        { "MessageFormat", "DigitalReceiver" },
                        { "ExternalConnectionType", "DigitalReceiver" },
                        { "ExternalConnectionCompoundId", "1.1" },
                        { "ExternalConnectionIPAddress", "127.0.0.1" },
                        { "ExternalConnectionIPPort", ((IPEndPoint)receiver.LocalEndpoint).Port },
                        { "DigitalRxProtocolSendHeartbeat", "False" },
                        { "DigitalRxProtocolHeartbeatMessage", "1011           @    [DC4]" },
                        { "DigitalRxProtocolHeartbeatResponseMessage", "[ACK]" },
                        { "DigitalRxProtocolTemplateId", 1 },
                        { "DigitalRxProtocolTemplateXML", TestPortHost.Template("DigitalReceiverProtocolTemplate.xml") },
                        { "DigitalRxAddressMappingTemplateId", 1 },
                        { "DigitalRxAddressMappingTemplateXML", TestPortHost.Template("DigitalReceiverAddressMappingTemplate.xml") },
                        { "DigitalRxDigitalRxToOpenSolroviaConversionTemplateId", 1 },
                        { "DigitalRxDigitalRxToOpenSolroviaConversionTemplateXML", TestPortHost.Template("DigitalReceiverToOpenSolroviaConversionTemplate.xml") },
                        { "DigitalRxDefaultReceiver", 1 },
                        { "DigitalRxDefaultLine", 1 },
                    });
                    var accepted = receiver.AcceptTcpClientAsync();
                    Assert.True(accepted.Wait(wait));
                    using (var line = accepted.Result)
                    {
                        var stream = line.GetStream();
                        stream.ReadTimeout = (int)wait.TotalMilliseconds;
                        byte[] contactId = Encoding.ASCII.GetBytes("5011 181234113001003\x14");
                        stream.Write(contactId, 0, contactId.Length);

                        Tuple<object, Message> up;
                        Assert.True(host.Unhandled.TryTake(out up, wait));
                        var alarm = Assert.IsType<InputEventMessage>(up.Item2);
                        Assert.Equal(InputEventType.Alarm, alarm.EventType);
                        Assert.Equal(new LogicalAddress(1, NodeType.Site, 42, OpenAlveVikType.AIO, 1), alarm.EventAddress);
                        Assert.Equal(0x06, stream.ReadByte());
                    }
                }
            }
            finally
            {
                receiver.Stop();
            }
        }

        // A port configuration passed on in binary form keeps its TCP/IP settings, as its serial
        // settings are kept.
        [Fact]
        public void TcpIPPortConfigurationKeepsItsPhysicalSettingsThroughSerialization()
        {
            var configuration = new PortConfiguration(zendenexListener(3001), 11, 3);

            var back = configuration.SerializeToByteArrayUsingBinaryFormatter().DeserializeFromByteArrayUsingBinaryFormatter<PortConfiguration>();

            var tcpIP = Assert.IsType<TcpIPConfiguration>(back.PhysicalConfiguration);
            Assert.Equal("127.0.0.1", tcpIP.ListeningAddress);
            Assert.Equal(3001, tcpIP.ListeningPortNumber);
        }

        // A listener whose address is taken can't start: the port reports a start failure for
        // itself (a port event of the protocol service) and is not online. A port whose physical
        // layer has no code (UDP) is not made.
        [Fact]
        public void PortThatCannotStartReportsStartFailure()
        {
            var taken = new TcpListener(IPAddress.Any, 0);
            taken.Start();
            try
            {
                using (var host = new TestPortHost())
                {
                    IPort port = host.Open(14, zendenexListener(((IPEndPoint)taken.LocalEndpoint).Port));
                    Assert.False(port.IsOnline);
                    var failure = host.PortEvents.OfType<PortEventMessage>().First();
                    Assert.Equal(PortEventType.StartFail, failure.EventType);
                    Assert.False(failure.Restore);
                    Assert.Equal(14u, failure.ObjectId);
                    Assert.Equal(TestSessionPort.Service, failure.LogicalSourceAddress);

                    var settings = zendenexListener(TestPortHost.FreePort());
                    settings["PhysicalProtocol"] = "UdpIP";
                    Assert.Null(host.Open(15, settings));
                }
            }
            finally
            {
                taken.Stop();
            }
        }
    }
}
