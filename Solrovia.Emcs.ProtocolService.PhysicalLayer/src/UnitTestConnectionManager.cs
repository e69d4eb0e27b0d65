/*
 * Creates UnitTestConnection objects and records each one in a dictionary keyed by address. The
 * dictionary is shared by all instances and readable through the static GetConnection, so a test
 * can find the connection a component created. Creating a connection for an address already
 * present replaces the recorded one, and entries are never removed.
 */
namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    using System;
    using Solrovia.Emcs.ProtocolService.CommonProtocol;
    using System.Collections.Generic;

    public sealed class UnitTestConnectionManager : IPhysicalConnectionFactory, IDisposable
    {
        #region Member Fields

        /// <summary>
        /// Static, so it outlives any single manager; every access takes a lock on the dictionary
        /// itself.
        /// </summary>
        private static readonly Dictionary<string, UnitTestConnection> connectionList = new Dictionary<string, UnitTestConnection>();
        
        private readonly IPortPerformanceCounters counters;

        #endregion Member Fields

        #region Construction / Destruction

        public UnitTestConnectionManager(IPortPerformanceCounters counters)
        {
            if (counters == null)
            {
                throw new ArgumentNullException("counters");
            }

            this.counters = counters;
        }

        #endregion Construction / Destruction

        #region IDisposable Members

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Members

        #region Methods

        /// <summary>
        /// Returns the most recently created connection for the address, or null if none was
        /// created; a null address makes the dictionary throw ArgumentNullException.
        /// </summary>
        public static UnitTestConnection GetConnection(string address)
        {
            UnitTestConnection currentConnection = null;
            lock (connectionList)
            {
                connectionList.TryGetValue(address, out currentConnection);
            }
            return currentConnection;
         }

        #endregion Methods

        #region IPhysicalConnectionFactory Members

        public event EventHandler<IncomingConnectionEventArgs> OnIncomingConnection;

        /// <summary>
        /// Subscriptions are discarded, so handlers are never called.
        /// </summary>
        public event EventHandler<EventArgs> OnPortFailure
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// The configuration is ignored. Example: two calls with "A" leave only the second
        /// connection registered, though the first caller still holds the first one.
        /// </summary>
        public IProtocolConnection CreateConnection(string physicalAddress, IConfiguration configuration)
        {
            UnitTestConnection connection = new UnitTestConnection(counters, physicalAddress);
            lock (connectionList)
            {
                if (connectionList.ContainsKey(physicalAddress))
                    connectionList[physicalAddress] = connection;
                else
                    connectionList.Add(physicalAddress, connection);
            }
            return connection;
        }

        public InitializeResult Initialize()
        {
            return InitializeResult.ResultOk;
        }

        public void Close()
        {
        }

        #endregion IPhysicalConnectionFactory Members
    }
}
