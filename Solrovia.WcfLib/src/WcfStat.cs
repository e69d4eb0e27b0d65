using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Solrovia.Diagnostics;

namespace Solrovia.WcfLib
{
    /// <summary>
    /// Counts and times WCF calls: <see cref="Wrap"/> measures one call (logging it at debug level
    /// when it takes more than <see cref="SlowCallMilliseconds"/>), and the calls made to a host
    /// and port are counted as one-way or two-way by their operation contract, for
    /// <see cref="GetStatInfo"/>.
    /// </summary>
    public static class WcfStat
    {
        public const int SlowCallMilliseconds = 1000;

        private static readonly object sync = new object();
        private static readonly Dictionary<string, uint[]> callCounts = new Dictionary<string, uint[]>(StringComparer.OrdinalIgnoreCase);

        public enum CallType
        {
            Method,
            Incoming,
            Outgoing
        }

        /// <summary>The far end of a call: its host, port and operation.</summary>
        public class ClientExtraData
        {
            public ClientExtraData(string hostName, int port, MethodInfo method)
            {
                HostName = hostName;
                Port = port;
                Method = method;
            }

            public string HostName { get; private set; }

            public int Port { get; private set; }

            public MethodInfo Method { get; private set; }
        }

        public static IDisposable Wrap(CallType callType, Type contract, string name, SolroviaLogger log)
        {
            return Wrap(callType, contract, name, log, null);
        }

        public static IDisposable Wrap(CallType callType, Type contract, string name, SolroviaLogger log, ClientExtraData extraData)
        {
            if (extraData != null)
                count(extraData);

            var watch = Stopwatch.StartNew();
            return new Solrovia.Utilities.DisposableAction(() =>
            {
                watch.Stop();
                if (watch.ElapsedMilliseconds > SlowCallMilliseconds && log != null && log.IsDebugEnabled)
                    log.DebugFormat("{0} call {1}.{2} took {3} ms", callType, contract.Name, name, watch.ElapsedMilliseconds);
            });
        }

        /// <summary>
        /// The one-way and two-way calls counted for the host and port since the last reset, or
        /// null when there were none.
        /// </summary>
        public static Tuple<uint, uint> GetStatInfo(string hostName, int port, bool reset)
        {
            lock (sync)
            {
                uint[] counts;
                var key = hostName + ":" + port;
                if (!callCounts.TryGetValue(key, out counts))
                    return null;
                if (reset)
                    callCounts.Remove(key);
                return new Tuple<uint, uint>(counts[0], counts[1]);
            }
        }

        private static void count(ClientExtraData extraData)
        {
            var oneWay = false;
            if (extraData.Method != null)
            {
                var operation = (OperationContractAttribute)Attribute.GetCustomAttribute(extraData.Method, typeof(OperationContractAttribute));
                oneWay = operation != null && operation.IsOneWay;
            }

            lock (sync)
            {
                uint[] counts;
                var key = extraData.HostName + ":" + extraData.Port;
                if (!callCounts.TryGetValue(key, out counts))
                    callCounts[key] = counts = new uint[2];
                counts[oneWay ? 0 : 1]++;
            }
        }
    }

    /// <summary>
    /// A pause after each call a client handles, to slow a fast server down for tests of flow
    /// control; none unless <see cref="Delay"/> is set.
    /// </summary>
    public static class WcfDelayManager
    {
        public static TimeSpan Delay { get; set; }

        public static void Wait()
        {
            var delay = Delay;
            if (delay > TimeSpan.Zero)
                Thread.Sleep(delay);
        }
    }
}
