using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using Solrovia.Emcs.MessageBus;
using Solrovia.Management;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.Server;
using Xunit;

namespace Solrovia.Tests
{
    /// <summary>One message bus of this process, started on the shipped server configuration.</summary>
    public sealed class MessageBusFixture : IDisposable
    {
        public MessageBusFixture()
        {
            TestServer.Configure();
            Bus = new EventServiceImplementer();
            Bus.Start();
        }

        public EventServiceImplementer Bus { get; private set; }

        public void Dispose()
        {
            Bus.Dispose();
        }
    }

    [CollectionDefinition("Message bus")]
    public class MessageBusCollection : ICollectionFixture<MessageBusFixture>
    {
    }

    [Collection("Message bus")]
    public class MessageBusTests
    {
        private static readonly TimeSpan wait = TimeSpan.FromSeconds(15);
        private readonly EventServiceImplementer bus;

        public MessageBusTests(MessageBusFixture fixture)
        {
            bus = fixture.Bus;
        }

        // A new subscriber loads its backlog on its own thread first; without a message log the
        // messages published meanwhile carry no id and only the first is held, so the tests let
        // the load end before they publish.
        private void subscribe(RecordingSubscriber subscriber, SubscriptionAttributes attributes)
        {
            bus.Subscribe(subscriber, attributes);
            Thread.Sleep(300);
        }

        private static SubscriptionAttributes eventsOf(ControllerConnectedEvent connected, string negative = null)
        {
            return new SubscriptionAttributes("bus", "^messageType=Event;.*eventAddress=" + Regex.Escape(connected.EventAddress.ToString()) + ";", negativeSubscriptionAttribute: negative);
        }

        [Fact]
        public void PublishedMessageReachesItsSubscriberOnly()
        {
            var mine = TestServer.ConnectedEvent(101, null);
            var other = TestServer.ConnectedEvent(102, null);
            var subscriber = new RecordingSubscriber("bus-pubsub", new LogicalAddress(0, NodeType.Gms, 1));
            subscribe(subscriber, eventsOf(mine));

            var publisher = new Publisher(bus, "bus-publisher");
            publisher.Notify(other);
            publisher.Notify(mine);

            Assert.True(subscriber.WaitFor(1, wait));
            Assert.Equal(mine.UniqueId, subscriber.Last.UniqueId);
            Assert.False(subscriber.WaitFor(2, TimeSpan.FromMilliseconds(500)));
            Assert.True(bus.IsPrimaryMessageBus);
            bus.Unsubscribe(subscriber.SubscriberUId);
        }

        [Fact]
        public void NegativeAttributeKeepsMatchingMessagesAway()
        {
            var connected = TestServer.ConnectedEvent(103, null);
            var subscriber = new RecordingSubscriber("bus-negative", new LogicalAddress(0, NodeType.Gms, 2));
            subscribe(subscriber, eventsOf(connected, "className=ControllerEventMessage;"));

            new Publisher(bus, "bus-publisher").Notify(connected);

            Assert.False(subscriber.WaitFor(1, TimeSpan.FromSeconds(1)));
            bus.Unsubscribe(subscriber.SubscriberUId);
        }

        [Fact]
        public void XoffHoldsMessagesUntilRestored()
        {
            var connected = TestServer.ConnectedEvent(104, null);
            var consumer = new LogicalAddress(0, NodeType.Gms, 3);
            var subscriber = new RecordingSubscriber("bus-xoff", consumer);
            subscribe(subscriber, eventsOf(connected));

            bus.XoffSubscription(consumer, false);
            new Publisher(bus, "bus-publisher").Notify(connected);
            Assert.False(subscriber.WaitFor(1, TimeSpan.FromSeconds(2)));

            bus.XoffSubscription(consumer, true);
            Assert.True(subscriber.WaitFor(1, wait));
            Assert.Equal(connected.UniqueId, subscriber.Last.UniqueId);
            bus.Unsubscribe(subscriber.SubscriberUId);
        }

        // A remote client's calls by name: a subscriber subscribed to a set of subscriptions at
        // once, and a message notified unconditionally reaching its subscriber.
        [Fact]
        public void RemoteCallsSubscribeToASetAndNotifyUnconditionally()
        {
            var invokable = new EventServiceImplementerInvokable(bus);
            var remote = new SubscriberInfo(new RecordingSubscriber("bus-remote-set", new LogicalAddress(0, NodeType.Gms, 5)));
            var set = new SubscribePayload(remote, new[] { eventsOf(TestServer.ConnectedEvent(105, null)), eventsOf(TestServer.ConnectedEvent(106, null)) });

            var subscriptions = invokable.Invoke("SubscribeToSetOfSubscriptions", set.SerializeToByteArrayUsingBinaryFormatter()).DeserializeFromByteArrayUsingBinaryFormatter<ISubscription[]>();

            Assert.Equal(2, subscriptions.Length);
            Assert.True(bus.IsSubscribed(remote.SubscriberUId));
            bus.Unsubscribe(remote.SubscriberUId);

            var connected = TestServer.ConnectedEvent(107, null);
            var subscriber = new RecordingSubscriber("bus-unconditional", new LogicalAddress(0, NodeType.Gms, 6));
            subscribe(subscriber, eventsOf(connected));
            var notify = new MemoryStream();
            MessageSerializerFactory.CreateSerializer().Serialize(notify, new NotifyPayload("bus-publisher", connected));
            invokable.Invoke("NotifyUnconditionally", notify.ToArray());

            Assert.True(subscriber.WaitFor(1, wait));
            Assert.Equal(connected.UniqueId, subscriber.Last.UniqueId);
            bus.Unsubscribe(subscriber.SubscriberUId);
        }

        // The management service checks the licence on the primary bus's heartbeat; without a
        // licence file it publishes that the licence is missing.
        [Fact]
        public void LicenceCheckRefusesWithoutLicence()
        {
            var subscriber = new RecordingSubscriber("bus-licence", new LogicalAddress(0, NodeType.Gms, 4));
            subscribe(subscriber, new SubscriptionAttributes("licence", ".*className=InvalidLicenseSystemMessage;"));
            using (new ManagementService(bus))
            {
                Assert.True(subscriber.WaitFor(1, wait));
            }

            var refusal = Assert.IsType<InvalidLicenseSystemMessage>(subscriber.Last);
            Assert.Equal(Solrovia.Configuration.InvalidLicenseType.MissingLicense, refusal.ReasonInvalid);
            bus.Unsubscribe(subscriber.SubscriberUId);
        }

        // A retry band as the site manager stores it without a description holds two values,
        // the minimum cost and the retries; the command controller's routing reads it back.
        [Fact]
        public void RetryBandOfTwoValuesIsRead()
        {
            var bands = new Solrovia.ApplicationServer.SiteManagerCommon.Configuration.RoutingRetryBandCollection
            {
                new Solrovia.ApplicationServer.SiteManagerCommon.Configuration.RoutingRetryBand { MinimumCost = 2, Retries = 3 }
            };
            var section = new Solrovia.Emcs.Configuration.CommandControllerSection { RoutingRetryBandsXml = bands.ToXml() };

            Assert.Equal(3, section.RoutingRetryBands[2]);
        }

        // Payload bytes from a peer are read only into the program's own types and plain data: a
        // request as the site manager sends it, carrying a Uri besides its type and site id, is refused.
        [Fact]
        public void PayloadWithOtherTypeIsRefused()
        {
            byte[] payload = new object[] { OpenAlveVikType.Reader, 5L, new Uri("http://localhost/") }.SerializeToByteArrayUsingBinaryFormatter();

            Assert.Throws<SerializationException>(() => payload.DeserializeFromByteArrayUsingBinaryFormatter<object[]>());
        }
    }
}
