/*
 * Wraps a TcpIPConnection, forwards every connection member to it, and replaces it with a freshly
 * built one when a connect attempt leaves it closed. Each member fetches the current inner
 * connection through GetUnderlyingConnection, which reads the field under the read side of
 * recreateLock. RecreateConnection swaps the field under the write side and then disposes the old
 * instance. Once Dispose has run, GetUnderlyingConnection returns null, and every member returns a
 * fixed default instead of forwarding. The address, configuration, counters and optional local
 * address are kept so that each replacement is built the same way as the first.
 */
namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    using System;
    using System.Net;
    using Solrovia.Emcs.ProtocolService.CommonProtocol;
    using System.Threading;

    /// <summary>
    /// This class handles trying to recreate connections that are teared down
    /// as it is not recommended to reuse connections that have been torn down.
    /// </summary> 
    public sealed class RecreatableTcpIPConnection : IRecreatableProtocolConnection 
    {
        #region Members

        /// <summary>
        /// These values are kept so that RecreateConnection can build each replacement with the
        /// same arguments the constructor used.
        /// </summary>
        private readonly string physicalAddress;
        private readonly TcpIPConfiguration configuration;
        private readonly IPortPerformanceCounters counters;
        /// <summary>
        /// Null when the three-argument constructor was used; RecreateConnection then uses the
        /// TcpIPConnection constructor that takes no local address.
        /// </summary>
        private readonly IPAddress localIPAddress;
        /// <summary>
        /// The current inner connection; only RecreateConnection reassigns it, and it does so under
        /// the write lock.
        /// </summary>
        private TcpIPConnection tcpIPConnection;
        /// <summary>
        /// Set as the last step of Dispose; once true, GetUnderlyingConnection stops handing out
        /// the inner connection.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// With SupportsRecursion, a thread that already holds this lock can enter it again instead
        /// of getting a LockRecursionException.
        /// </summary>
        private readonly ReaderWriterLockSlim recreateLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        #endregion Members

        #region Constructor

        /// <summary>
        /// Builds the first inner connection at once; localIPAddress stays null, so every
        /// replacement also omits a local address.
        /// </summary>
        public RecreatableTcpIPConnection(string physicalAddress, TcpIPConfiguration configuration, IPortPerformanceCounters counters)
        {
            this.physicalAddress = physicalAddress;
            this.configuration = configuration;
            this.counters = counters;

            tcpIPConnection = new TcpIPConnection(physicalAddress, configuration, counters);
        }

        /// <summary>
        /// Binds the first inner connection to localIPAddress, and binds every replacement to it
        /// too unless it is null, in which case replacements use the constructor without it.
        /// </summary>
        public RecreatableTcpIPConnection(string physicalAddress, TcpIPConfiguration configuration, IPortPerformanceCounters counters, IPAddress localIPAddress)
        {
            this.physicalAddress = physicalAddress;
            this.configuration = configuration;
            this.counters = counters;
            this.localIPAddress = localIPAddress;

            tcpIPConnection = new TcpIPConnection(physicalAddress, configuration, counters, localIPAddress);
        }

        #endregion Constructor

        #region IProtocolConnection Members
        
        /// <summary>
        /// Like each forwarding member below, it reads the current inner connection once and uses
        /// that reference; after Dispose the getter returns null and the setter does nothing.
        /// </summary>
        public IDataReceiver Receiver
        {
            get
            {
                IDataReceiver dataReceiver = null;

                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    dataReceiver = connection.Receiver;
                }
                return dataReceiver;
            }
            set
            {
                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    connection.Receiver = value;
                }
            }
        }

        /// <summary>
        /// RecreateConnection does not copy this value onto the replacement connection.
        /// </summary>
        public bool IsActivePublisher
        {
            get
            {
                bool isActive = false;

                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    isActive = connection.IsActivePublisher;
                }
                return isActive;
            }
            set
            {
                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    connection.IsActivePublisher = value;
                }
            }
        }

        public ConnectionState ConnectionStatus
        {
            get 
            {
                // Reports closed once the wrapper is disposed.
                ConnectionState connectionState = ConnectionState.ConnectionClosed;

                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    connectionState = connection.ConnectionStatus;
                }
                return connectionState;
            }
        }

        public FlowControlState FlowControlStatus
        {
            get
            {
                // After Dispose this reports FlowControlring rather than the inner connection's
                // state.
                FlowControlState flowControlState = FlowControlState.FlowControlring;

                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    flowControlState = connection.FlowControlStatus;
                }
                return flowControlState;
            }
            // As with IsActivePublisher, RecreateConnection does not copy a value set here onto
            // the replacement.
            set
            {
                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    connection.FlowControlStatus = value;
                }
            }
        }

        public bool IsClearToSend
        {
            get
            {
                // False after Dispose, so callers see the wrapper as not ready to send.
                bool ret = false;

                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    ret = connection.IsClearToSend;
                }
                return ret;
            }
        }

        public IProtocolConnection LowerLayerConnection
        {
            get 
            {
                IProtocolConnection protocolConnection = null;
                
                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    protocolConnection = connection.LowerLayerConnection;
                }
                return protocolConnection;
            }
        }

        public string PhysicalAddress
        {
            get 
            {
                string ret = null;
                
                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    ret = connection.PhysicalAddress;
                }
                return ret; 
            }
        }

        public TimeSpan MaximumConnectionTime
        {
            get 
            {
                // A default TimeSpan is zero, which is what a disposed wrapper reports.
                TimeSpan timespan = new TimeSpan();

                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    timespan = connection.MaximumConnectionTime;
                }
                return timespan; 
            }
        }

        public bool IsDialup
        {
            get 
            {
                bool ret = false;

                TcpIPConnection connection = GetUnderlyingConnection();
                if (connection != null)
                {
                    ret = connection.IsDialup;
                }
                return ret;
            }
        }

        public SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            // A disposed wrapper sends nothing and reports InternalError.
            SendResult result = SendResult.InternalError;

            TcpIPConnection connection = GetUnderlyingConnection();
            if (connection != null)
            {
                result = connection.Send(message, moreDataPending);
            }
            return result;
        }

        public bool ReceiveData(IProtocolMessage message, bool morePending)
        {
            bool result = false;

            TcpIPConnection connection = GetUnderlyingConnection();
            if (connection != null)
            {
                result = connection.ReceiveData(message, morePending);
            }
            return result;
        }

        #endregion IProtocolConnection Members

        #region IConnection Members

        /// <summary>
        /// Connects through the current inner connection and, if it is still closed afterwards,
        /// replaces it so that the next attempt starts on a new instance. The returned value comes
        /// from the attempt on the old connection. Example: a first Connect fails and leaves
        /// ConnectionClosed, so RecreateConnection swaps in a new TcpIPConnection carrying the same
        /// receiver and disposes the failed one; a second Connect then runs against the new
        /// instance.
        /// </summary>
        public bool Connect()
        {
            bool ret = false;

            TcpIPConnection connection = GetUnderlyingConnection();
            if (connection != null)
            {
                ret = connection.Connect();
                // The status is read through the local reference, so it checks the instance that
                // just tried to connect even if the field has been swapped meanwhile.
                if (connection.ConnectionStatus == ConnectionState.ConnectionClosed)
                {
                    RecreateConnection();
                }
            }
            return ret;
        }

        /// <summary>
        /// Disconnect does not trigger recreation; only Connect checks for a closed state.
        /// </summary>
        public bool Disconnect()
        {
            bool ret = false;

            TcpIPConnection connection = GetUnderlyingConnection();
            if (connection != null)
            {
                ret = connection.Disconnect();
                
            }
            return ret;
        }

        public void ClearToSend()
        {
            TcpIPConnection connection = GetUnderlyingConnection();
            if (connection != null)
            {
                connection.ClearToSend();
            } 
        }

        public void Connected(ConnectData data)
        {
            TcpIPConnection connection = GetUnderlyingConnection();
            if (connection != null)
            {
                connection.Connected(data);
            } 
        }

        public void Disconnected()
        {
            TcpIPConnection connection = GetUnderlyingConnection();
            if (connection != null)
            {
                connection.Disconnected();
            }
        }

        public void GeneratePortEvent(ConnectionEventType eventType, bool restore)
        {
            TcpIPConnection connection = GetUnderlyingConnection();
            if (connection != null)
            {
                connection.GeneratePortEvent(eventType, restore);
            }
        }

        public void DelayedSendFailed(byte[] data)
        {
            TcpIPConnection connection = GetUnderlyingConnection();
            if (connection != null)
            {
                connection.DelayedSendFailed(data);
            }
        }

        #endregion IConnection Members

        #region IDisposable Members

        /// <summary>
        /// Disposes the inner connection and then the lock; a second call returns at once because
        /// of the isDisposed check.
        /// </summary>
        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }

            // acquire a read lock to ensure the underlying connection
            // is not replaced whilst we perform dispose on it.
            recreateLock.EnterReadLock();
            try
            {
                tcpIPConnection.Dispose();
            }
            finally
            {
                recreateLock.ExitReadLock();
            }

            // The read lock has to be released first, because ReaderWriterLockSlim.Dispose throws
            // SynchronizationLockException while the lock is held.
            recreateLock.Dispose();

            // From here on, GetUnderlyingConnection returns null without entering the disposed
            // lock.
            isDisposed = true;
        }
        #endregion IDisposable Members

        #region Private Methods

        /// <summary>
        /// Returns the inner connection as it stands at the moment of the call, or null once the
        /// wrapper is disposed; callers treat null as the signal to return their default.
        /// </summary>
        private TcpIPConnection GetUnderlyingConnection()
        {
            TcpIPConnection connection = null;

            if (!isDisposed)
            {
                // acquire a read lock to ensure the underlying connection is not replaced
                // while we are accessing it.
                recreateLock.EnterReadLock();
                try
                {
                    connection = tcpIPConnection;
                }
                finally
                {
                    recreateLock.ExitReadLock();
                }
            }

            return connection;
        }

        /// <summary>
        /// Builds a new inner connection with the stored arguments, moves the receiver from the old
        /// connection to the new one, and disposes the old one. Only the receiver is carried over.
        /// Calling this after Dispose fails, because entering the disposed lock throws
        /// ObjectDisposedException.
        /// </summary>
        public void RecreateConnection()
        {
            TcpIPConnection existingConnection = null;

            // acquire the write lock to ensure no other thread
            // accesses the connection property as we replace it
            recreateLock.EnterWriteLock();
            try
            {
                // Read before the field is overwritten, so the new connection delivers incoming
                // data to the same receiver as the old one.
                IDataReceiver receiver = tcpIPConnection.Receiver; 

                existingConnection = tcpIPConnection;
                // Picks the constructor that matches how this wrapper was created, so a wrapper
                // built with a local address binds each replacement to it.
                if (localIPAddress != null) 
                    tcpIPConnection = new TcpIPConnection(physicalAddress, configuration, counters, localIPAddress);
                else
                    tcpIPConnection = new TcpIPConnection(physicalAddress, configuration, counters);

                tcpIPConnection.Receiver = receiver;
            }
            finally
            {
                recreateLock.ExitWriteLock();
            }

            // dispose of the old connection outside of the write lock.
            if (existingConnection != null) existingConnection.Dispose();
        }

        #endregion Private Methods
    }
}
