using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.MonitoringSystem.Messages;
using BRARINIA.ZENRELIA.Protocol;
using Xunit;
using MonitoringSystemProtocol = BRARINIA.ZENRELIA.MonitoringSystem.Protocol;
using RS232StatusMessage = BRARINIA.ZENRELIA.MonitoringSystem.Messages.RS232StatusMessage;
using MonitoringSystemMessageFactory = BRARINIA.ZENRELIA.MonitoringSystem.Messages.MessageFactory;

namespace BRARINIA.Tests
{
    public class ProtocolTests
    {
        /// <summary>A line that takes every frame and never answers.</summary>
        private class SilentPort : ILowLevelPort
        {
            public readonly BlockingCollection<byte[]> Frames = new BlockingCollection<byte[]>();
            public bool IsOpen { get; private set; }
            public bool Open() { return IsOpen = true; }
            public void Close() { IsOpen = false; }
            public uint Write(byte[] theData, uint theLength)
            {
                var frame = new byte[theLength];
                Array.Copy(theData, frame, theLength);
                Frames.Add(frame);
                return theLength;
            }
            public uint ReadBuffer(byte[] Data, uint Max) { return 0; }
            public uint GetNumberOfBytesInRx() { return 0; }
            public void PurgeRx() { }
            public void PurgeTx() { }
            public string GetNextEBLnetString() { return null; }
        }

        [Fact]
        public void SerialProtocolRetriesAnUnansweredFrameAndGivesUpAfterItsCount()
        {
            var port = new SilentPort();
            var protocol = new SerialProtocol { Port = port, MessageFactory = new BRARINIA.ZENRELIA.G3.Messages.V3_7.SerialMessageFactory() };
            SerialProtocol.Timeout = 50;
            SerialProtocol.MaxRetries = 3;
            var events = new BlockingCollection<string>();
            protocol.OnIncomingMessage += m => events.Add(m.GetType().Name);
            protocol.OnOutgoingMessage += m => { };
            protocol.OnException += x => events.Add(x.Message);
            protocol.Start();
            try
            {
                // Nothing is queued, so the protocol polls; the poll is sent three times unanswered.
                var frames = new List<byte[]>();
                for (int i = 0; i < 4; i++)
                {
                    Assert.True(port.Frames.TryTake(out byte[] f, 5000));
                    frames.Add(f);
                }
                Assert.True(events.TryTake(out string e, 5000));
                Assert.Equal("NoReplyMessage", e);

                // Start marker, length 7 with the sequence bit, id 0 ... end marker.
                Assert.Equal(83, frames[0][0]);
                Assert.Equal(69, frames[0][frames[0].Length - 1]);
                Assert.Equal(7, frames[0][1] & 0x7F);
                Assert.Equal(frames[0], frames[1]);
                Assert.Equal(frames[0], frames[2]);
                // After giving up, the next frame goes out with the other sequence number.
                Assert.Equal((frames[0][1] ^ 0x80), frames[3][1]);
            }
            finally
            {
                protocol.Stop();
                protocol.Join();
            }
        }

        [Fact]
        public void SerialProtocolRunsWithoutSubscribers()
        {
            var port = new SilentPort();
            var protocol = new SerialProtocol { Port = port, MessageFactory = new BRARINIA.ZENRELIA.G3.Messages.V3_7.SerialMessageFactory() };
            SerialProtocol.Timeout = 50;
            SerialProtocol.MaxRetries = 3;
            var errors = new BlockingCollection<Exception>();
            protocol.OnException += x => errors.Add(x);
            protocol.Start();
            try
            {
                // Three unanswered polls and the next one go out with nobody taking the sent frames or the no-reply.
                for (int i = 0; i < 4; i++)
                {
                    Assert.True(port.Frames.TryTake(out byte[] f, 5000));
                }
                Assert.Empty(errors);
                Assert.True(port.IsOpen);
            }
            finally
            {
                protocol.Stop();
                protocol.Join();
            }
        }

        /// <summary>A line that opens but fails to read or to write.</summary>
        private class BrokenPort : ILowLevelPort
        {
            public bool FailRead;
            public bool IsOpen { get; private set; }
            public bool Open() { return IsOpen = true; }
            public void Close() { IsOpen = false; }
            public uint Write(byte[] theData, uint theLength) { throw new IOException("write failed"); }
            public uint ReadBuffer(byte[] Data, uint Max) { return 0; }
            public uint GetNumberOfBytesInRx() { return 0; }
            public void PurgeRx() { }
            public void PurgeTx() { }
            public string GetNextEBLnetString() { if (FailRead) throw new IOException("read failed"); return null; }
        }

        [Fact]
        public void ProtocolV3ClosesItsPortWhenReadingOrWritingFails()
        {
            foreach (bool failRead in new[] { true, false })
            {
                var port = new BrokenPort { FailRead = failRead };
                var protocol = new BRARINIA.ZENRELIA.MonitoringSystem.ProtocolV3 { Port = port, MessageFactory = new BRARINIA.ZENRELIA.G3.Messages.V3_7.SerialMessageFactory() };
                var started = new System.Threading.ManualResetEventSlim();
                protocol.OnStartException += x => started.Set();
                protocol.Start();
                if (failRead)
                {
                    Assert.True(started.Wait(5000));
                }
                else
                {
                    System.Threading.Thread.Sleep(200);
                    Assert.True(port.IsOpen);
                }
                protocol.Stop();
                protocol.Join();

                Assert.False(port.IsOpen);
            }
        }

        [Fact]
        public void MonitoringSystemProtocolPollIsAnsweredOverLoopbackPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var factory = new MonitoringSystemMessageFactory();
            var protocol = new MonitoringSystemProtocol
            {
                Port = new TCPIPPort { HostName = "127.0.0.1", Port = ((IPEndPoint)listener.LocalEndpoint).Port },
                MessageFactory = factory,
                OriginId = 80
            };
            var received = new BlockingCollection<IMessage>();
            protocol.OnIncomingMessage += m => received.Add(m);
            protocol.Start();
            try
            {
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    var reader = new StreamReader(peer.GetStream(), Encoding.ASCII);
                    protocol.PostMessage(factory.CreatePollMessage());

                    string poll = reader.ReadLine();
                    Assert.StartsWith("O80 D", poll);
                    Assert.EndsWith("*PING", poll);
                    Assert.IsType<Poll>(factory.CreateMessage(Encoding.ASCII.GetBytes(poll)));

                    // The monitoring system answers with its line state.
                    byte[] answer = Encoding.ASCII.GetBytes(new RS232StatusMessage(7, new DateTime(2024, 3, 15, 10, 20, 30), true, true).GetString());
                    peer.GetStream().Write(answer, 0, answer.Length);

                    Assert.True(received.TryTake(out IMessage m, 5000));
                    var status = Assert.IsType<RS232StatusMessage>(m);
                    Assert.True(status.Fault);
                    Assert.Equal(7, status.OriginId);
                    Assert.True(status.IsSynchronised);
                    Assert.Equal(new DateTime(2024, 3, 15, 10, 20, 30), status.TimeStamp);
                }
            }
            finally
            {
                protocol.Stop();
                protocol.Join();
                listener.Stop();
            }
        }

        [Fact]
        public void MonitoringSystemLinesOfOtherEventsAreNotMessages()
        {
            var factory = new MonitoringSystemMessageFactory();
            string fire = new AlarmPointFireMessage(3, new DateTime(2024, 3, 15, 10, 20, 30), false, 12, 3, 0, 0, 0, BRARINIA.ZENRELIA.Types.eAlarmSource.MCP, 4, 1).GetString().TrimEnd();

            var parsed = Assert.IsType<AlarmPointFireMessage>(factory.CreateMessage(Encoding.ASCII.GetBytes(fire)));
            Assert.Equal(12, parsed.Zone);
            Assert.Equal(3, parsed.Address);
            Assert.Equal(1, parsed.State);
            Assert.Null(factory.CreateMessage(Encoding.ASCII.GetBytes(fire.Replace("*FIRE ALARM", "*LOOP DISABLE"))));
            Assert.Throws<ArgumentOutOfRangeException>(() => new MonitoringSystemProtocol { OriginId = 90 });
        }
    }
}
