using System;
using System.Threading;
using Solrovia.Server;
using Xunit;

namespace Solrovia.Tests
{
    public class FailoverTests
    {
        private sealed class Timing : IFailoverConfigurationReader
        {
            public TimeSpan HeartbeatFrequency { get { return TimeSpan.FromMilliseconds(100); } }
            public TimeSpan HeartbeatTimeout { get { return TimeSpan.FromMilliseconds(600); } }
        }

        private static bool waitUntil(Func<bool> condition)
        {
            var end = DateTime.UtcNow + TimeSpan.FromSeconds(10);
            while (!condition() && DateTime.UtcNow < end)
                Thread.Sleep(20);
            return condition();
        }

        // The heartbeats of two instances of one service type go to the dummy data access that
        // stands in for SQL Server when the "Master" connection string is empty.
        [Fact]
        public void ElectionFollowsPriorityAndHeartbeats()
        {
            TestServer.Configure();
            var timing = new Timing();
            var a = new FailoverManager(timing) { ServiceType = "TestElection", ServiceHost = "hostA", ServicePort = 1, Priority = 2 };
            var b = new FailoverManager(timing) { ServiceType = "TestElection", ServiceHost = "hostB", ServicePort = 2, Priority = 1 };
            int aElected = 0, aStandby = 0;
            a.ServerElected += (s, e) => Interlocked.Increment(ref aElected);
            a.ServerStandby += (s, e) => Interlocked.Increment(ref aStandby);
            try
            {
                a.StartHeartbeat("A");
                Assert.True(waitUntil(() => a.ClusterRole == FailoverClusterRank.IsPrimaryRank));

                // B has the better priority: it takes over and A falls back to stand-by.
                b.StartHeartbeat("B");
                Assert.True(waitUntil(() => b.ClusterRole == FailoverClusterRank.IsPrimaryRank && a.ClusterRole == FailoverClusterRank.Normal));
                Assert.True(waitUntil(() => Volatile.Read(ref aStandby) == 1));

                // B's heartbeats stop: after its time-out A is elected again.
                b.StopHeartbeat();
                Assert.True(waitUntil(() => a.ClusterRole == FailoverClusterRank.IsPrimaryRank));
                Assert.True(waitUntil(() => Volatile.Read(ref aElected) == 2));
            }
            finally
            {
                a.StopHeartbeat();
                b.StopHeartbeat();
            }
        }
    }
}
