using System;
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Solrovia.WcfLib
{
    /// <summary>
    /// The addresses and binding the server's WCF services and their clients share. A service of
    /// contract IX on host h and port p is at net.tcp://h:p/IX. Mono's net.tcp transport can't
    /// share one port between service hosts, so under Mono the contracts of the message bus each
    /// listen on the next port after the configured one, in the order of <see cref="MonoPortOrder"/>
    /// (the observer on p+1, its second channel on p+2 ...), and any other contract on p itself.
    /// </summary>
    public static class WcfCommon
    {
        /// <summary>The contracts that get their own port under Mono, in port order.</summary>
        public static readonly string[] MonoPortOrder =
        {
            "IWcfObserverInternal", "IWcfObserverInternal2", "IServiceStatusReport",
            "IManagementService", "IConfigurationManager", "IServerPing"
        };

        private static readonly bool isMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>True when running under Mono.</summary>
        public static bool IsMono
        {
            get { return isMono; }
        }
        private static readonly object sync = new object();
        private static readonly Dictionary<string, object> localHosts = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The port the contract's service listens on, for the configured port.</summary>
        public static int GetPort(int port, Type contract)
        {
            return isMono ? port + Array.IndexOf(MonoPortOrder, contract.Name) + 1 : port;
        }

        public static string FormUri(string host, int port, Type contract)
        {
            return string.Format(CultureInfo.InvariantCulture, "net.tcp://{0}:{1}/{2}", host, GetPort(port, contract), contract.Name);
        }

        public static EndpointAddress GetServerEndPoint(string host, int port, Type contract)
        {
            return new EndpointAddress(FormUri(host, port, contract));
        }

        /// <summary>
        /// A net.tcp binding without message size limits, whose sessions stay open while idle.
        /// sendTimeout is in milliseconds; 0 keeps the default of one minute. Reliable, ordered
        /// sessions are used where asked for and where the platform has them.
        /// </summary>
        public static Binding CreateStandardBinding(bool reliableAndOrderedSession, int sendTimeout)
        {
            return CreateStandardBinding(reliableAndOrderedSession, sendTimeout, false);
        }

        public static Binding CreateStandardBinding(bool reliableAndOrderedSession, int sendTimeout, bool secure)
        {
            var binding = new NetTcpBinding(secure ? SecurityMode.Transport : SecurityMode.None)
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                ReceiveTimeout = TimeSpan.MaxValue
            };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = 256;
            if (sendTimeout > 0)
                binding.SendTimeout = TimeSpan.FromMilliseconds(sendTimeout);
            if (reliableAndOrderedSession && binding.ReliableSession != null)
            {
                binding.ReliableSession.Enabled = true;
                binding.ReliableSession.Ordered = true;
                binding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
            }
            return binding;
        }

        /// <summary>
        /// Registers a service instance of this process, so that clients here reach it directly,
        /// without a channel.
        /// </summary>
        public static void RegisterLocalHost<T>(string address, int port, T instance)
        {
            lock (sync)
                localHosts[FormUri(address, port, typeof(T))] = instance;
        }

        public static void UnregisterLocalHost<T>(string address, int port)
        {
            lock (sync)
                localHosts.Remove(FormUri(address, port, typeof(T)));
        }

        /// <summary>The instance registered for the endpoint in this process, or null.</summary>
        public static T GetLocalHost<T>(EndpointAddress endPoint) where T : class
        {
            object instance;
            lock (sync)
                localHosts.TryGetValue(endPoint.Uri.ToString(), out instance);
            return instance as T;
        }
    }
}
