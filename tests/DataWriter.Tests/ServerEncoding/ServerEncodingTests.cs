using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DataWriterEngineLib;
using DataWriterEngineSvc;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterReaderLib;
using DataWriterSelfUILib;
using DataWriterStationLib;
using SoftwareCardReader;
using Xunit;
using TaskState = DataWriterLib.TaskState;

namespace DataWriter.Tests
{
    /// <summary>
    /// The server host and a station with its encoding view on this machine (on a free port, set in the server
    /// configuration): the station starts the work, the server runs it on the station's software card reader.
    /// </summary>
    public class ServerEncodingTests : IDisposable
    {
        private readonly DWServerConfiguration config = DWServerConfiguration.GetSingletonInstance();
        private readonly int defaultPort;
        private readonly RemoteEncodingServer server;
        private readonly DWSharedConfiguration shared;
        private readonly ChipDriverFactory chipDriver;
        private readonly EncodingDeviceConfig[] chipDriverConfigs;
        private StationWorkController controller;

        public ServerEncodingTests()
        {
            DataWriterDatabase.Start();
            shared = DWSharedConfiguration.GetSingletonInstance();
            chipDriver = shared.ChipDriver;
            chipDriverConfigs = shared.ChipDriverConfigs;
            shared.ChipDriver = new SoftwareCardReaderFactory();
            shared.ChipDriverConfigs = new EncodingDeviceConfig[] { new SoftwareCardReaderConfig { Alias = string.Empty } };
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            defaultPort = config.Port;
            config.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = new RemoteEncodingServer(config);
            server.Start();
        }

        public void Dispose()
        {
            if (controller != null)
                controller.TryQuit();
            server.Stop();
            config.Port = defaultPort;
            shared.ChipDriver = chipDriver;
            shared.ChipDriverConfigs = chipDriverConfigs;
        }

        private StationView Connect(string name)
        {
            ServerEntryPoint entryPoint = StationTests.Operator(name);
            entryPoint.Uri = "ws://127.0.0.1:" + config.Port;
            controller = new StationWorkController(entryPoint);
            var view = new StationView { WorkController = controller };
            controller.SetView(new GenericEncodingProcessViewForm { View = view });
            var ready = new ManualResetEvent(false);
            controller.AuthenticatedAndReady += (s, e) => ready.Set();
            controller.Init(true);
            Assert.True(ready.WaitOne(20000));
            Assert.True(SpinWait.SpinUntil(() => RemoteEncodingServer.Sessions.Any(s => s.User != null && s.User.Username == name && s.Devices.Count == 1), 10000));
            return view;
        }

        private SoftwareCardReader.SoftwareCardReader Reader(int cards)
        {
            var reader = (SoftwareCardReader.SoftwareCardReader)controller.Station.GetDevice(string.Empty);
            reader.RemoveWhenAsked = true;
            for (int i = 0; i < cards; i++)
                reader.Hopper.Enqueue(new SoftwareMemoryCard());
            return reader;
        }

        private static string[] Written(SoftwareCardReader.SoftwareCardReader reader)
        {
            return reader.Output.Select(c => Encoding.UTF8.GetString(c.Memory, 32, 16).TrimEnd('\0')).ToArray();
        }

        private static TaskRecord[] Stored(EncodingTask task)
        {
            return DbLayerQueryFactory.GetInstance(true).CreateEncodingTaskQueryDb().GetEncodingTaskByIdentifier(task.Identifier).Records.ToArray();
        }

        private void RunUntilStopped(Action start, StationView view)
        {
            var stopped = new ManualResetEvent(false);
            controller.TaskStopped += (s, e) => stopped.Set();
            start();
            Assert.True(stopped.WaitOne(60000), string.Join(Environment.NewLine, view.Messages));
        }

        [Fact]
        public void StationStartsATaskAndTheServerEncodesItsRecordsOnTheStationsCards()
        {
            EncodingTask task = DataWriterDatabase.CreateTask("Served badges", "R-001", "R-002");
            StationView view = Connect("task station");
            var reader = Reader(2);

            RunUntilStopped(() => controller.StartTask(task.Identifier), view);

            Assert.Equal(new[] { "R-001", "R-002" }, Written(reader));
            Assert.All(Stored(task), r => Assert.Equal(TaskState.Created, r.State));
            Assert.True(view.Errors.Count == 0, string.Join(Environment.NewLine, view.Errors));
        }

        [Fact]
        public void TokensRecordsAreEncodedThroughStartEncodingProcess()
        {
            EncodingTask task = DataWriterDatabase.CreateTask("Token run", "K-1", "K-2", "K-3");
            EncodingToken token = TokenServer.GetInstance().CreateToken();
            foreach (TaskRecord record in new[] { task.Records[0], task.Records[2] })
            {
                record.Token = token;
                record.DbLayer.SaveToDB();
            }
            StationView view = Connect("token station");
            var reader = Reader(2);

            RunUntilStopped(() => controller.StartToken(token.Value), view);

            Assert.Equal(new[] { "K-1", "K-3" }, Written(reader));
            Assert.Equal(new[] { TaskState.Created, TaskState.New, TaskState.Created }, Stored(task).OrderBy(r => r.Index).Select(r => r.State).ToArray());
            Assert.True(view.Errors.Count == 0, string.Join(Environment.NewLine, view.Errors));
        }

        [Fact]
        public void UnknownTaskIsAnsweredWithTheViewsErrorAndTheStationKeepsItsChannel()
        {
            StationView view = Connect("unknown station");
            string sessionId = RemoteEncodingServer.Sessions.Single(s => s.User.Username == "unknown station").Id;

            controller.StartTask(987654321);

            Assert.True(SpinWait.SpinUntil(() => view.Errors.Count > 0, 10000));
            Assert.Contains("987654321", view.Errors[0]);
            Thread.Sleep(500);
            lock (DWWebSocketBehavior.Sessions["Tasks"])
                Assert.Contains(sessionId, DWWebSocketBehavior.Sessions["Tasks"].Values);
        }

        /// <summary>The station's encoding view, keeping the messages it shows.</summary>
        private class StationView : EncodingProcessControl
        {
            public readonly List<string> Messages = new List<string>();
            public readonly List<string> Errors = new List<string>();

            public override void NotifyEncodingMessageNotified(EncodingStateView step, EncodingMessageType msgType, string message)
            {
                lock (Messages)
                {
                    Messages.Add(message);
                    if (msgType == EncodingMessageType.Error)
                        Errors.Add(message);
                }
                base.NotifyEncodingMessageNotified(step, msgType, message);
            }
        }
    }
}
