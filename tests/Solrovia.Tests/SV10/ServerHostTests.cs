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
    [CollectionDefinition("SV10 server", DisableParallelization = true)]
    public class Sv10ServerCollection
    {
    }

    /// <summary>
    /// The server program started as the README says (mono Solrovia.Server.Host.exe in its build
    /// folder), with the port and bus settings it ships: a Zendenex listener on 127.0.0.1:3435 and
    /// the bus on 127.0.0.1:19300. The panel's link and the bus client run on this process's thread
    /// pool, so the test runs alone, after the others.
    /// </summary>
    [Collection("SV10 server")]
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

        private sealed class RunningHost : IDisposable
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

        // A panel of external connection 7 connects to the listener and sends the alarm frame of
        // its RTU 42; the protocol service translates it and publishes the input alarm on the bus,
        // where a subscriber of another process gets it. Closing the program's input stops it.
        [Fact]
        public void PanelAlarmThroughTheServerReachesABusSubscriber()
        {
            using (var host = new RunningHost())
            {
                Assert.True(host.WaitFor("Port 1 online", TimeSpan.FromSeconds(60)), host.Output);
                Assert.True(host.WaitFor("Rules engine started", TimeSpan.FromSeconds(30)), host.Output);

                var subscriber = new RecordingSubscriber("sv10-alarms", new LogicalAddress(0, NodeType.Gms, 10));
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
                    Assert.NotNull(client.Subscribe(subscriber, new SubscriptionAttributes("sv10", "^messageType=Event;.*className=InputEventMessage;")));
                    Thread.Sleep(300);

                    // Under a loaded machine the server's poll of the panel may time out and reset the link,
                    // losing the frame: the panel then connects again and sends it again.
                    bool received = false;
                    for (int attempt = 0; attempt < 3 && !received; attempt++)
                    {
                        using (var panel = new Sv9Panel(panelPort))
                        {
                            if (!panel.Link.IsClearToSend)
                                continue;
                            var alarm = new ExternalAlarmSetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, new DateTime(2026, 6, 21, 14, 30, 15));
                            panel.Link.Send(new ProtocolMessage(new ZendenexMessage(42, 0, false, false, alarm).GetBytes()), false);
                            received = subscriber.WaitFor(1, TimeSpan.FromSeconds(20));
                        }
                    }
                    Assert.True(received, host.Output);
                    var input = Assert.IsType<InputEventMessage>(subscriber.Last);
                    Assert.Equal(InputEventType.Alarm, input.EventType);
                    Assert.Equal(new LogicalAddress(7, 42), input.EventAddress);
                    client.Unsubscribe(subscriber.SubscriberUId);
                }
                Assert.Equal(0, host.Stop());
            }
        }
    }
}
