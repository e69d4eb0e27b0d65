using System;
using System.Collections.Generic;
using System.Threading;
using Solrovia.Emcs.Utilities;
using Solrovia.Messaging;
using Xunit;

namespace Solrovia.Tests
{
    public class HeartbeatMonitorTests
    {
        [Fact]
        public void ControllerLostAfterTimeoutAndConnectedOnHeartbeat()
        {
            var changes = new List<RtuHeartbeatEventArgs>();
            var changed = new AutoResetEvent(false);
            var heartbeat = TestServer.ConnectedEvent(201, TimeSpan.FromSeconds(1));
            using (var monitor = new ControllerHeartbeatMonitor(new List<LogicalAddress>(), TimeSpan.FromMinutes(30), 1))
            {
                monitor.OfflineStatusChanged += (s, e) => { lock (changes) changes.Add(e); changed.Set(); };
                monitor.AddSite(heartbeat.EventAddress, TimeSpan.FromSeconds(1));
                monitor.Start();

                Assert.True(changed.WaitOne(TimeSpan.FromSeconds(10)));
                lock (changes) Assert.True(changes[0].Offline);

                monitor.ProcessEvent(heartbeat);
                Assert.True(changed.WaitOne(TimeSpan.FromSeconds(10)));
                lock (changes)
                {
                    Assert.False(changes[1].Offline);
                    Assert.Equal(heartbeat.EventAddress, changes[1].RtuAddress);
                }

                // No further heartbeat: lost again after the one second the event announced.
                Assert.True(changed.WaitOne(TimeSpan.FromSeconds(10)));
                lock (changes) Assert.True(changes[2].Offline);
            }
        }
    }
}
