using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IO.EBLClient;
using BRARINIA.ZENRELIA.Types;
using EBLControlUnit;
using Xunit;

namespace BRARINIA.Tests
{
    /// <summary>
    /// What the EBL client (108) waits for from a unit, and the README session: the control-unit
    /// stand-in's program and the EBL device handler (092) on their consoles.
    /// </summary>
    public class ControlUnitSessionTests
    {
        private const string Key = "4F2A-77C1-9E05";

        private static bool WaitFor(Func<bool> condition, int timeoutMs = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(50);
            return condition();
        }

        private static TCPIPEBLClient Connect(ControlUnitStandIn unit)
        {
            var client = new TCPIPEBLClient { HostName = "127.0.0.1", Port = unit.Port, LicenseKey = Key, UseHeartBeat = false };
            var started = new ManualResetEventSlim();
            client.OnClientStarted += (r, data) => started.Set();
            client.Start();
            Assert.True(started.Wait(15000));
            return client;
        }

        [Fact]
        public void TheUnitAnswersTheHeartbeat()
        {
            using (var unit = new ControlUnitStandIn(Key))
            {
                var client = Connect(unit);
                var replied = new ManualResetEventSlim();
                client.OnPingReply += dt => replied.Set();
                client.Ping();
                Assert.True(replied.Wait(10000));
                client.Stop();
            }
        }

        /// <summary>Without every unit's feedback the command handler gives up after 10 s and reports a failure.</summary>
        [Fact]
        public void AGlobalDisablementCompletesWithTheFeedbackOfTheUnits()
        {
            using (var unit = new ControlUnitStandIn(Key))
            {
                var client = Connect(unit);
                client.DisableOutputTypeGlobally(eOutputType.Control);
                Assert.True(WaitFor(() => unit.Received.OfType<GlobalDeviceTypeDisabledMessage>().Any(), 8000), "no outcome within the feedback wait");
                var outcome = unit.Received.OfType<GlobalDeviceTypeDisabledMessage>().Single();
                Assert.False(outcome.NotAllSucceeded);
                Assert.Equal(1u << unit.ControlUnit, outcome.ExtendedOrigin);
                client.Stop();
            }
        }

        [Fact]
        public void AResetOfAnAlarmPointIsCarriedOutByTheUnit()
        {
            using (var unit = new ControlUnitStandIn(Key))
            {
                var client = Connect(unit);
                var reset = new ManualResetEventSlim();
                client.OnFireAlarmPointReset += (dt, zone, address) => { if (zone == 12 && address == 3) reset.Set(); };
                unit.RaiseFireAlarm(12, 3, 1, 17);
                client.ResetFireAlarm(12, 3);
                Assert.True(reset.Wait(10000));
                client.Stop();
            }
        }

        /// <summary>A program of the test output run under mono, its console typed into and read.</summary>
        private sealed class ConsoleProgram : IDisposable
        {
            private readonly Process _Process;
            private readonly StringBuilder _Output = new StringBuilder();

            public ConsoleProgram(string exe, string args)
            {
                string path = Path.Combine(Path.GetDirectoryName(typeof(ControlUnitSessionTests).Assembly.Location), exe);
                _Process = Process.Start(new ProcessStartInfo("mono", "\"" + path + "\" " + args)
                {
                    UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
                });
                _Process.OutputDataReceived += (s, e) => { lock (_Output) _Output.AppendLine(e.Data); };
                _Process.ErrorDataReceived += (s, e) => { };
                _Process.BeginOutputReadLine();
                _Process.BeginErrorReadLine();
            }

            public string Output
            {
                get { lock (_Output) return _Output.ToString(); }
            }

            public void Type(string line)
            {
                _Process.StandardInput.WriteLine(line);
                _Process.StandardInput.Flush();
            }

            public void Dispose()
            {
                try
                {
                    Type("quit");
                    if (!_Process.WaitForExit(10000))
                        _Process.Kill();
                }
                catch (Exception)
                {
                }
            }
        }

        [Fact]
        public void InTheReadmeSessionATypedAlarmAndFaultBecomeTheDetectorsStatus()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (var unit = new ConsoleProgram("EBLControlUnit.exe", Key + " " + port))
            {
                Assert.True(WaitFor(() => unit.Output.Contains("stand-in on 127.0.0.1")), unit.Output);
                using (var handler = new ConsoleProgram("WELNETEC.Devices.EBL.exe", "IP=127.0.0.1 Port=" + port + " LicensIdStr=" + Key))
                {
                    handler.Type("node 1 ControlUnit CU1 TechId=1");
                    handler.Type("node 2 Zone Z12 TechId=12");
                    handler.Type("node 2 LoopNMast L1 TechId=1");
                    handler.Type("node 4 LoopUnitOPT_4401_4301_3304 D17 TechId=17 ZonePoint=12:3");
                    Assert.True(WaitFor(() => unit.Output.Contains("System information request")), "the handler did not log on");
                    handler.Type("method 3 ActivateTestMode");
                    handler.Type("method 1 ResetAllFanControls");
                    unit.Type("alarm 12 3");
                    unit.Type("fault 1 17");
                    Assert.True(WaitFor(() =>
                    {
                        handler.Type("status");
                        Thread.Sleep(300);
                        string status = handler.Output;
                        return status.Contains("D17 (5): Alarm status = 7") && status.Contains("D17 (5): Loop unit no reply fault = 1")
                            && status.Contains("Z12 (3): Zone in test mode = 1");
                    }), handler.Output);
                    Assert.Contains("Failed Error when MethodSent: The control unit offers no request to reset fan controls.", handler.Output);
                }
            }
        }
    }
}
