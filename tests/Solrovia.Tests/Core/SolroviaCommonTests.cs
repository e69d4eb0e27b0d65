using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Solrovia.Classes;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Messaging;
using Solrovia.Server;
using Xunit;

namespace Solrovia.Tests
{
    public class SolroviaCommonTests
    {
        public sealed class Door : KeyedItemBase<int>
        {
            public Door(int id, string name) { KeyField = id; Name = name; }
            public string Name { get; }
        }

        [Fact]
        public void LookupListFindsReplacesAndRefusesDuplicates()
        {
            var list = new LookupList<string, int>();
            Assert.Equal(0, list.GetValueOrDefault("a"));
            list.Add("a", 1);
            list.Add("b", 2);

            Assert.Equal(2, list.GetValue("b"));
            Assert.Throws<KeyNotFoundException>(() => list.GetValue("c"));
            Assert.Throws<ArgumentException>(() => list.Add("a", 3));

            list.Set(new LookupItem<string, int> { Key = "a", Value = 5 });
            Assert.Equal(new[] { "b", "a" }, list.Keys.ToArray());
            Assert.Equal(new[] { 2, 5 }, list.Values.ToArray());
            Assert.Equal("(a) 5", list.Find("a").ToString());
            Assert.Throws<ArgumentException>(() => new LookupList<string, int>(new[] { list.Find("b"), new LookupItem<string, int> { Key = "b" } }));
        }

        [Fact]
        public void KeyedItemCollectionRemovesAndSortsByKey()
        {
            var doors = new KeyedItemCollection<int, Door>();
            doors.AddRange(new Door(3, "c"), new Door(1, "a"), new Door(2, "b"));

            Assert.Equal(1, doors.IndexOf(1));
            doors.Sort((x, y) => x.GetKey().CompareTo(y.GetKey()));
            Assert.Equal("abc", string.Concat(doors.GetItems().Select(d => d.Name)));
            Assert.Equal(1, doors.IndexOf(2));

            doors.RemoveRange(new Door(1, "other"), new Door(9, "missing"));
            Assert.Equal(new[] { 2, 3 }, doors.GetKeys().OrderBy(k => k).ToArray());
            Assert.Null(doors.Find(1));
            Assert.Throws<KeyNotFoundException>(() => doors.IndexOf(1));
        }

        [Fact]
        public void ActiveActiveListsRoundTripAndPickTheFirstActiveComponent()
        {
            var nodeType = (NodeType)4;
            var priorities = ActiveActivePriorityList.CreateFromDynamicConfigurationString("srvA:9000:1~~srvB:9001:2", ActiveActiveClass.PeerProcessing, nodeType);
            Assert.Equal("srvA:9000:1~srvB:9001:2", priorities.ToConfigurationString());

            // Components new to the state list start without heartbeat, so none is active.
            var empty = new ActiveActiveComponentStateList(ActiveActiveClass.PeerProcessing, nodeType, new ActiveActiveComponentState[0]);
            var states = new ActiveActiveComponentStateList(empty, priorities);
            Assert.True(states.TopPriorityComponent().IsEmpty);

            var a = new ActiveActiveComponent("srvA", 9000);
            var b = new ActiveActiveComponent("srvB", 9001);
            var running = new ActiveActiveComponentStateList(ActiveActiveClass.PeerProcessing, nodeType, new[]
            {
                new ActiveActiveComponentState(a, 11, 1, 1, FailoverServerStatus.Up, false),
                new ActiveActiveComponentState(b, 12, 2, 2, FailoverServerStatus.Active, true)
            });
            Assert.Equal(b, running.TopPriorityComponent().Component);

            string text = ActiveActiveComponentStateList.ActiveActiveComponentStateListsToString(new[] { running, states });
            var parsed = ActiveActiveComponentStateList.StringToActiveActiveComponentStateLists(text);
            Assert.True(ActiveActiveComponentStateList.AreEqual(new[] { running, states }, parsed));
            Assert.Equal("1:4~srvA:9000:11:1:1:1:0~srvB:9001:12:2:2:2:1", running.ToConfigurationString());

            // A new priority changes the original priority only.
            var reordered = new ActiveActiveComponentStateList(running, ActiveActivePriorityList.CreateFromDynamicConfigurationString("srvB:9001:5", ActiveActiveClass.PeerProcessing, nodeType));
            Assert.Equal("1:4~srvB:9001:12:5:2:2:1", reordered.ToConfigurationString());
            Assert.Throws<ArgumentException>(() => ActiveActivePriorityList.CreateFromDynamicConfigurationString("srvA:x:1", ActiveActiveClass.PeerProcessing, nodeType));
        }

        [Fact]
        public void ConsumerAddressesAndControllerOffsets()
        {
            var controller = new LogicalAddress(3, (NodeType)2, 99980, (OpenAlveVikType)7, 1);
            string consumer = controller.ConsumerAddressToString();
            Assert.Equal("ConsumerProcessor," + controller, consumer);
            Assert.Equal(controller.ToString(), LogicalAddressExtensions.ParseConsumerAddress(consumer).ToString());
            Assert.Null(LogicalAddressExtensions.ParseConsumerAddress("Subscriber,3.2.1.7.1"));
            Assert.Null(LogicalAddressExtensions.ParseConsumerAddress("ConsumerProcessor,not an address"));

            bool valid;
            Assert.Equal(99990u, controller.AddControllerOffset(10, out valid).NodeId);
            Assert.True(valid);
            Assert.Equal(100030u, controller.AddControllerOffset(50, out valid).NodeId);
            Assert.False(valid);
            Assert.Equal(99930u, controller.RemoveControllerOffset(50).NodeId);
        }

        [Fact]
        public void ControllerPortAddressTakesTheValidPublicParts()
        {
            var table = new DataTable();
            table.Columns.Add("IPEndpointAddress");
            table.Columns.Add("PublicIPAddress");
            table.Columns.Add("PublicUdpPort");
            Func<object, object, object, string> address = (endpoint, ip, port) =>
                Tools.ConstructControllerPortFullAddress(table.Rows.Add(endpoint, ip, port));

            Assert.Equal("192.0.2.7:4001", address("10.0.0.5:3001", "192.0.2.7", "4001"));
            Assert.Equal("10.0.0.5:3001", address("10.0.0.5:3001", "0.0.0.0", "0"));
            Assert.Equal("10.0.0.5:4001", address("10.0.0.5:3001", "not an ip", "4001"));
            Assert.Equal("fe80::1", address("fe80::1", "192.0.2.7", "4001"));
            Assert.Equal(string.Empty, address(DBNull.Value, "192.0.2.7", "4001"));
        }
    }
}
