using System;
using System.Collections.Generic;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Cache;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Xunit;

namespace Solrovia.Tests
{
    public class SystemStatusCacheTests
    {
        private static DigitalReceiverEventMessage receiverEvent(LogicalAddress receiver, DigitalReceiverEventType type, bool restore)
        {
            return new DigitalReceiverEventMessage(receiver, receiver, DateTime.UtcNow, 0, "receiver", "", CauseType.None, null, type, restore, MessageFormat.None, null);
        }

        [Fact]
        public void ReceiverGoesOfflineAndBackOnItsEvents()
        {
            var cache = new SystemStatusCache();
            // The node address as the cache keys node-level events: no object (NotSPecified, 0).
            var receiver = new LogicalAddress(2, NodeType.DigitalReceiver, 5, OpenAlveVikType.NotSPecified, 0);
            var changes = new List<LogicalAddress>();
            cache.SystemComponentOffline += (sender, e) => changes.Add(e.EventAddress);

            Assert.Null(cache.IsOffline(receiver));

            cache.ProcessEventMessage(receiverEvent(receiver, DigitalReceiverEventType.Offline, false));
            Assert.True(cache.IsOffline(receiver));

            // Another condition set and cleared leaves the receiver offline; the offline restore brings it back.
            cache.ProcessEventMessage(receiverEvent(receiver, DigitalReceiverEventType.Standby, false));
            cache.ProcessEventMessage(receiverEvent(receiver, DigitalReceiverEventType.Standby, true));
            Assert.True(cache.IsOffline(receiver));
            cache.ProcessEventMessage(receiverEvent(receiver, DigitalReceiverEventType.Offline, true));
            Assert.False(cache.IsOffline(receiver));

            // Only the two changes of the offline state are reported.
            Assert.Equal(new[] { receiver, receiver }, changes);
        }

        // The status cache starts its counters at zero; a configuration that does not set the
        // cache's counter switch leaves them off instead of failing the start.
        [Fact]
        public void CacheCountersAreOffWhenTheConfigurationDoesNotSetThem()
        {
            var counters = new CachePerformanceCounterCategory();

            counters.SetRawValue(CachePerformanceCounterCategory.PerformanceNumberObjectsCached, PerfCounterInstanceType.Base, 0L);
            Assert.False(counters.Enabled);
        }
    }
}
