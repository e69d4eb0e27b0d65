using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Emcs.MessageBus.Client;
using Solrovia.Emcs.MessageBus.Wcf;
using Solrovia.Messaging;
using Solrovia.Server.ActiveActive;
using Solrovia.Server.Configuration;
using Solrovia.WcfLib;
using Xunit;

namespace Solrovia.Tests
{
    [Collection("Message bus")]
    public class WcfBusTests
    {
        private readonly EventServiceImplementer bus;

        public WcfBusTests(MessageBusFixture fixture)
        {
            bus = fixture.Bus;
        }

        // The bus offers its observer endpoint and ping service on the configured address
        // (127.0.0.1); a remote client follows it through a prioritiser, subscribes and publishes
        // through the endpoint, and gets the message back through its callback.
        [Fact]
        public void RemoteSubscriberGetsMessagePublishedOverWcf()
        {
            var address = WcfSection.Current.Server.Address;
            var port = WcfSection.Current.Server.Port;
            var connected = TestServer.ConnectedEvent(301, null);
            var subscriber = new RecordingSubscriber("bus-remote", new LogicalAddress(0, NodeType.Gms, 5));
            var list = new ActiveActivePriorityList(ActiveActiveClass.PeerProcessing, NodeType.MessageBus)
            {
                new KeyValuePair<ActiveActiveComponent, int>(new ActiveActiveComponent(address, port), 1)
            };

            using (var ping = new MessageBusPingComponent(bus, 60000))
            using (var pingHost = new WcfHost<IServerPing>(address, port, ping, false, true))
            using (var observerHost = new WcfObserverHost(address, port, bus, ping))
            using (var prioritiser = new Prioritiser(list, null, 1))
            {
                // The first ping may outlast its one-second send timeout on a loaded machine; the
                // prioritiser pings again each second, and the client is made once it has answered.
                Assert.True(SpinWait.SpinUntil(() => !prioritiser.TopPriorityComponent.IsEmpty, TimeSpan.FromSeconds(20)));
                using (var client = new EventServiceClientProxy(prioritiser))
                {
                    Assert.True(pingHost.IsActive);
                    Assert.NotNull(client.Subscribe(subscriber, new SubscriptionAttributes("remote", "^messageType=Event;.*eventAddress=" + Regex.Escape(connected.EventAddress.ToString()) + ";")));

                    Thread.Sleep(300);
                    client.Notify("bus-remote-publisher", connected);

                    Assert.True(subscriber.WaitFor(1, TimeSpan.FromSeconds(20)));
                    Assert.Equal(connected.UniqueId, subscriber.Last.UniqueId);
                    client.Unsubscribe(subscriber.SubscriberUId);
                }
            }
        }
    }
}
