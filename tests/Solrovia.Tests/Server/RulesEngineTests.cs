using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Emcs.RulesEngine;
using Solrovia.Emcs.RulesEngine.Rules;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Xunit;

namespace Solrovia.Tests
{
    public class RulesEngineTests : IDisposable
    {
        private sealed class Receiver : IMessageReceiver
        {
            public readonly List<IMessage> Sent = new List<IMessage>();

            public void Notify(IMessage message)
            {
                Sent.Add(message);
            }
        }

        private sealed class Sender : IMessageSender
        {
            public void SendMessage(Message message)
            {
            }
        }

        private readonly TimeSpan delay = BaseStationTimeSetRule.TimeSetActiveDelay;

        public void Dispose()
        {
            BaseStationTimeSetRule.TimeSetActiveDelay = delay;
        }

        private static BaseStationEventMessage connection(uint node, bool connected)
        {
            var station = new LogicalAddress(0, NodeType.BaseStation, node, OpenAlveVikType.BaseStation, 1);
            return new BaseStationEventMessage(station, station, DateTime.UtcNow, node, null, null, CauseType.None, null,
                BaseStationEventType.Offline, connected, MessageFormat.None, null);
        }

        // The engine hands each bus message to the rules whose pattern matches its topic: a base
        // station that connects gets its time set once the rule's delay has passed (on the next
        // message the engine sees); one that disconnected first gets none.
        [Fact]
        public void TimeSetRuleSendsSetTimeToConnectedBaseStationOnSchedule()
        {
            BaseStationTimeSetRule.TimeSetActiveDelay = TimeSpan.FromMilliseconds(200);
            var receiver = new Receiver();
            using (var engine = new RulesEngineBase(new IRule[] { new BaseStationTimeSetRule(RulesEngineBase.RulesEngineAddress) }))
            {
                engine.SetReceiver(receiver);
                engine.Initialize();

                engine.Update(1, connection(5, true), null);
                engine.Update(2, connection(6, true), null);
                engine.Update(3, connection(6, false), null);
                Assert.Empty(receiver.Sent);

                System.Threading.Thread.Sleep(400);
                engine.Update(4, connection(7, false), null);

                var command = Assert.IsType<BaseStationSetTimeCommand>(Assert.Single(receiver.Sent));
                Assert.Equal(5u, command.LogicalTargetAddress.NodeId);
                Assert.Equal(RulesEngineBase.RulesEngineAddress, command.LogicalSourceAddress);

                // The next time set is a day away.
                engine.Update(5, connection(8, false), null);
                Assert.Single(receiver.Sent);
            }
        }

        // A base station reports a port id without naming its port group: the active publisher
        // rule has no group to choose a publisher in, so it asks for nothing.
        [Fact]
        public void ActivePublisherRuleIgnoresAPortIdWithoutAPortGroup()
        {
            var address = RulesEngineBase.RulesEngineAddress;
            var rule = new ActivePublisherRule(address, new DeviceStatusMonitorRule(address), 30000);
            var station = new LogicalAddress(0, NodeType.BaseStation, 5, OpenAlveVikType.BaseStation, 1);
            var portAdded = new BaseStationEventMessage(station, station, DateTime.UtcNow, 5, null, null, CauseType.None, null,
                BaseStationEventType.PortIdAdded, false, MessageFormat.None, null);

            Assert.Empty(rule.ProcessMessage(portAdded));
        }

        // A GMS receiver came online through protocol service 3; when that service goes offline
        // the engine reports the receiver offline with the GMS offline event.
        [Fact]
        public void ProtocolServiceOfflineReportsItsGmsReceiverOffline()
        {
            var receiver = new Receiver();
            using (var engine = new RulesEngineBase(new IRule[] { new ProtocolServiceOfflineRule(RulesEngineBase.RulesEngineAddress) }))
            {
                engine.SetReceiver(receiver);
                engine.Initialize();

                var gms = new LogicalAddress(0, NodeType.GmsReceiver, 9);
                var online = new GmsEventMessage(gms, gms, DateTime.UtcNow, 9, null, null, CauseType.None, null, GmsEventType.Offline, true,
                    2, new Solrovia.Emcs.MessageBus.CompoundId(1, 4), MessageFormat.None, null) { ProtocolServiceSource = 3 };
                engine.Update(1, online, null);
                var service = new LogicalAddress(0, NodeType.ProtocolService, 3);
                engine.Update(2, new ServerEventMessage(service, service, DateTime.UtcNow, CauseType.None, null, null, null,
                    ServerEventType.Offline, false, MessageFormat.None, null), null);

                var offline = Assert.IsType<GmsEventMessage>(Assert.Single(receiver.Sent));
                Assert.Equal(gms, offline.EventAddress);
                Assert.Equal(GmsEventType.Offline, offline.EventType);
                Assert.False(offline.Restore);
            }
        }

        // Two tasks wait for an event past their expire time: the one posted as indefinite stays,
        // the other is cancelled and reported as expired.
        [Fact]
        public void ExpireTasksKeepsAnIndefiniteTask()
        {
            var manager = new TaskManager(new Sender());
            var reported = new List<TaskFinishedEventArgs>();
            manager.OnTaskCompleted += (s, e) => reported.Add(e);
            foreach (var indefinite in new[] { true, false })
                manager.PostTask(new TaskInformation("task-" + indefinite, connection(5, true).EventAddress, indefinite, TimeSpan.Zero,
                    new[] { new SubtaskInformation(connection(5, true), "Never", null) }));
            System.Threading.Thread.Sleep(20);

            Assert.Equal("task-False", Assert.Single(manager.ExpireTasks()).TaskId);
            Assert.Equal("Expired", Assert.Single(reported).FailReason);
            Assert.Empty(manager.ExpireTasks());
        }
    }
}
