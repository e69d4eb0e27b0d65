using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Emcs.MessageBus.Client;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.Translation.Zendenex;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server.ActiveActive;
using Solrovia.WcfLib;
using Xunit;

namespace Solrovia.Tests
{
    [CollectionDefinition("Server host", DisableParallelization = true)]
    public class ServerHostCollection
    {
    }

    /// <summary>
    /// The server program started as the README says (mono Solrovia.Server.Host.exe in its build
    /// folder), with the port and bus settings it ships: a Zendenex listener on 127.0.0.1:3435 and
    /// the bus on 127.0.0.1:19300. The panel's link and the bus client run on this process's thread
    /// pool, so the test runs alone, after the others.
    /// </summary>
    [Collection("Server host")]
    public class ServerHostTests
    {
        private const string busAddress = "127.0.0.1";
        private const int busPort = 19300;
        private const int panelPort = 3435;

        private static string hostFolder()
        {
            var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(ServerHostTests).Assembly.Location));
            string configuration = dir.Parent.Name; // bin/<Configuration>/net48
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "Solrovia.Server.Host")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "Solrovia.Server.Host", "bin", configuration, "net48");
        }

        internal sealed class RunningHost : IDisposable
        {
            private readonly Process process;
            private readonly StringBuilder output = new StringBuilder();

            public RunningHost()
            {
                var start = new ProcessStartInfo("mono", "Solrovia.Server.Host.exe")
                {
                    WorkingDirectory = hostFolder(),
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };
                process = Process.Start(start);
                process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
                process.ErrorDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
            }

            public string Output
            {
                get { lock (output) return output.ToString(); }
            }

            public bool WaitFor(string text, TimeSpan timeout)
            {
                var end = DateTime.UtcNow + timeout;
                while (DateTime.UtcNow < end && !process.HasExited)
                {
                    if (Output.Contains(text))
                        return true;
                    Thread.Sleep(100);
                }
                return Output.Contains(text);
            }

            public int Stop()
            {
                process.StandardInput.Close();
                if (!process.WaitForExit(30000))
                    process.Kill();
                return process.ExitCode;
            }

            public void Dispose()
            {
                if (!process.HasExited)
                    process.Kill();
                process.Dispose();
            }
        }

        // A panel of external connection 7 connects to the listener and sends three events of its
        // RTU 42 (an alarm, a tamper, the alarm's reset); the protocol service translates them and
        // publishes the input events on the bus, where a subscriber of another process gets each
        // of them, in order. Closing the program's input stops it.
        [Fact]
        public void PanelEventsThroughTheServerReachABusSubscriber()
        {
            using (var host = new RunningHost())
            {
                Assert.True(host.WaitFor("Port 1 online", TimeSpan.FromSeconds(60)), host.Output);
                Assert.True(host.WaitFor("Rules engine started", TimeSpan.FromSeconds(30)), host.Output);

                var subscriber = new RecordingSubscriber("server-alarms", new LogicalAddress(0, NodeType.Gms, 10));
                var list = new ActiveActivePriorityList(ActiveActiveClass.PeerProcessing, NodeType.MessageBus)
                {
                    new KeyValuePair<ActiveActiveComponent, int>(new ActiveActiveComponent(busAddress, busPort), 1)
                };
                using (var prioritiser = new Prioritiser(list, null, 1))
                using (var client = new EventServiceClientProxy(prioritiser))
                {
                    var end = DateTime.UtcNow.AddSeconds(20);
                    while (prioritiser.TopPriorityComponent.IsEmpty && DateTime.UtcNow < end)
                        Thread.Sleep(100);
                    Assert.NotNull(client.Subscribe(subscriber, new SubscriptionAttributes("server", "^messageType=Event;.*className=InputEventMessage;")));
                    Thread.Sleep(300);

                    var time = new DateTime(2026, 6, 21, 14, 30, 15);
                    var events = new ZendenexEvent[]
                    {
                        new ExternalAlarmSetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, time),
                        new ExternalAlarmSetEvent(ExternalAlarmType.InputSea, 4, 4, 1, VocabularyList.GreatBritain, 0, time),
                        new ExternalAlarmResetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, time),
                    };
                    // Under a loaded machine the server's poll of the panel may time out and reset the link,
                    // losing a frame: the panel then connects again and sends the rest again.
                    for (int attempt = 0; attempt < 3 && subscriber.Count < events.Length; attempt++)
                    {
                        using (var panel = new TestPanel(panelPort))
                        {
                            for (int i = subscriber.Count; i < events.Length && panel.Link.IsClearToSend; i++)
                            {
                                panel.Link.Send(new ProtocolMessage(new ZendenexMessage(42, 0, false, false, events[i]).GetBytes()), false);
                                if (!subscriber.WaitFor(i + 1, TimeSpan.FromSeconds(20)))
                                    break;
                            }
                        }
                    }
                    Assert.True(subscriber.Count == events.Length, host.Output);
                    var received = Array.ConvertAll(subscriber.All, m => Assert.IsType<InputEventMessage>(m));
                    Assert.Equal(new[] { InputEventType.Alarm, InputEventType.Tamper, InputEventType.Alarm }, Array.ConvertAll(received, m => m.EventType));
                    Assert.Equal(new[] { false, false, true }, Array.ConvertAll(received, m => m.Restore));
                    Assert.Equal(new LogicalAddress(7, 42), received[0].EventAddress);
                    client.Unsubscribe(subscriber.SubscriberUId);
                }
                Assert.Equal(0, host.Stop());
            }
        }
    }
}
