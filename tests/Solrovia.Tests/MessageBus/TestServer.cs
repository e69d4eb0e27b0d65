using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Tests
{
    /// <summary>
    /// Runs the message bus tests on the server configuration 052 ships (Server.config, copied beside the
    /// tests): under xunit with app domains off, the process reads the test host's own .config,
    /// so Mono's configuration system is pointed at that file before the first read.
    /// </summary>
    internal static class TestServer
    {
        private static readonly object sync = new object();
        private static bool configured;

        public static void Configure()
        {
            lock (sync)
            {
                if (configured)
                    return;
                var file = Path.Combine(Path.GetDirectoryName(typeof(TestServer).Assembly.Location), "MessageBus", "Server.config");
                var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
                setup.ConfigurationFile = file;
                var field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
                field.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
                configured = true;
            }
        }

        /// <summary>A controller connected event of the site's controller, as a protocol service publishes it.</summary>
        public static ControllerConnectedEvent ConnectedEvent(uint site, TimeSpan? nextConnection)
        {
            var controller = new LogicalAddress(0, NodeType.Site, site, OpenAlveVikType.Controller, 1);
            return new ControllerConnectedEvent(controller, controller, DateTime.UtcNow, 1, "controller", "", CauseType.None, null,
                false, nextConnection, new CompoundId(0, 1), ControllerAuthenticationMode.None, 1, ControllerType.Unknown, "",
                ControllerAuthenticationMode.None, "127.0.0.1", 0, false, ControllerProtocolType.None, null, MessageFormat.None, null);
        }
    }

    /// <summary>A subscriber of the bus that keeps what it is handed.</summary>
    internal sealed class RecordingSubscriber : ISubscriber
    {
        private readonly List<IMessage> messages = new List<IMessage>();
        private readonly AutoResetEvent received = new AutoResetEvent(false);

        public RecordingSubscriber(string uid, LogicalAddress consumerAddress)
        {
            SubscriberUId = uid;
            ConsumerAddress = consumerAddress;
        }

        public string SubscriberUId { get; private set; }
        public CriticalLevel CriticalityLevel { get { return CriticalLevel.Normal; } }
        public string SubscriberAddress { get { return string.Empty; } }
        public int QueueSize { get { return 1000; } }
        public int UpperQueueThreshold { get { return 900; } }
        public int LowerQueueThreshold { get { return 800; } }
        public string SubsystemTag { get { return string.Empty; } }
        public LogicalAddress ConsumerAddress { get; private set; }

        public UpdateResult Update(long messageUId, IMessage message, string[] subscriptionAttributeNames)
        {
            lock (messages)
                messages.Add(message);
            received.Set();
            return UpdateResult.Delivered;
        }

        public int Count
        {
            get { lock (messages) return messages.Count; }
        }

        /// <summary>Waits until at least count messages arrived; false on time-out.</summary>
        public bool WaitFor(int count, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (Count < count)
            {
                var left = end - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !received.WaitOne(left))
                    return Count >= count;
            }
            return true;
        }

        public IMessage Last
        {
            get { lock (messages) return messages[messages.Count - 1]; }
        }

        public IMessage[] All
        {
            get { lock (messages) return messages.ToArray(); }
        }
    }
}
