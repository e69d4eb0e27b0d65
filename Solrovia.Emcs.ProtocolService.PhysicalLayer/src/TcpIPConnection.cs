/*
 * Runs one TCP client link as a ProtocolConnection. Connect parses "address[:port]" and starts an
 * asynchronous connect; connectCompleteCallback then calls CompleteConnection, which marks the
 * link Connected and starts a chain of reads. Each finished read hands a copy of the bytes to
 * ReceiveData and starts the next read. Send starts one asynchronous write at a time, and
 * writeCompleteCallback finishes it. Every touch of the TcpClient happens under tcpClientLock. Any
 * read, write or lock failure ends in ForceDisconnect, which closes the client for good and raises
 * base.Disconnected once.
 */
namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    using Solrovia.Emcs.ProtocolService.CommonProtocol;
    using Solrovia.Diagnostics;

    internal class TcpIPConnection : ProtocolConnection
    {
        #region Constructors

        /// <summary>
        /// The socket wrapper used by every method. It is closed by ForceDisconnect or Dispose and
        /// is never replaced, so once disposedTcp is set this instance cannot connect again.
        /// </summary>
        private readonly TcpClient client;
        private readonly TcpIPConfiguration configuration;
        private readonly string remoteAddress;
        private const int receiveBufferSize = 8192;
        /// <summary>
        /// Guards every use of client. A Mutex belongs to the thread that acquired it, so each
        /// WaitOne here is paired with a ReleaseMutex on the same thread, inside a finally block.
        /// </summary>
        private readonly Mutex tcpClientLock = new Mutex();
        /// <summary>
        /// Allows one outstanding BeginWrite. Send takes it and writeCompleteCallback gives it
        /// back. A Semaphore has no owning thread, so the callback can release it on a different
        /// thread from the one in Send.
        /// </summary>
        private readonly Semaphore tcpWriteLock = new Semaphore(1, 1);
        /// <summary>
        /// The only read buffer, reused by every BeginRead. completeRead copies its bytes out
        /// before the next read is started, because that read overwrites them.
        /// </summary>
        private readonly byte[] receiveBuffer = new byte[8192];
        /// <summary>
        /// How long Send waits for the previous write to finish, 2 seconds, before it counts a
        /// write error and forces a disconnect.
        /// </summary>
        private static readonly TimeSpan writeLockTimeOut = new TimeSpan(0, 0, 2);
        /// <summary>
        /// How long any method waits for tcpClientLock, 10 seconds. Every timeout is counted and,
        /// except in Disconnect and ForceDisconnect, leads to ForceDisconnect.
        /// </summary>
        private static readonly TimeSpan clientLockTimeOut = new TimeSpan(0, 0, 10);
        /// <summary>
        /// True only while the TcpClient and its underlying Socket are both present and neither
        /// ForceDisconnect nor Dispose has set disposedTcp. Each use of client checks it together
        /// with client.Connected.
        /// </summary>
        private bool clientExists
        {
            get
            {
                return client != null && client.Client != null && !IsDisposedTcp;
            }
        }


        /// <summary>
        /// Creates an IPv4 client with no fixed local endpoint. The body runs after the chained
        /// constructor, so a new instance always starts Disconnected with sending blocked.
        /// </summary>
        public TcpIPConnection(string physicalAddress, TcpIPConfiguration configuration, IPortPerformanceCounters counters)
            : this(physicalAddress, configuration, counters, new TcpClient(AddressFamily.InterNetwork))
        {
            this.IsClearToSend = false;
            this.state = ConnectionState.Disconnected;
        }

        /// <summary>
        /// Binds the client to the given local address with port 0, which lets the operating system
        /// choose the local port. Like the first constructor, it leaves the state Disconnected
        /// afterwards.
        /// </summary>
        public TcpIPConnection(string physicalAddress, TcpIPConfiguration configuration, IPortPerformanceCounters counters, IPAddress localIpAddress)
            : this(physicalAddress, configuration, counters, new TcpClient(new IPEndPoint(localIpAddress, 0)))
        {
            this.IsClearToSend = false;
            this.state = ConnectionState.Disconnected;
        }

        /// <summary>
        /// physicalAddress is kept as remoteAddress and parsed only when Connect runs. When this
        /// constructor is called directly with a client that is already connected, the state
        /// becomes ClosingConnection. Connect then completes that connection instead of dialling.
        /// </summary>
        public TcpIPConnection(string physicalAddress, TcpIPConfiguration configuration, IPortPerformanceCounters counters, TcpClient client)
            : base(null, counters)
        {
            if (physicalAddress == null)
                throw new ArgumentNullException("physicalAddress", "IP address cannot be null.");

            this.configuration = configuration;
            this.client = client;
            this.remoteAddress = physicalAddress;

            if (tcpClientLock.WaitOne(clientLockTimeOut))
            {
                try
                {
                    if (this.client.Connected)
                    {
                        this.state = ConnectionState.ClosingConnection;
                    }
                }
                finally
                {
                    tcpClientLock.ReleaseMutex();
                }
            }
        }
        #endregion


        #region TCP Methods

        /// <summary>
        /// Called when BeginConnect finishes. It does not call EndConnect; CompleteConnection
        /// decides the outcome by checking client.Connected. Exceptions are counted and not
        /// rethrown.
        /// </summary>
        private void connectCompleteCallback(IAsyncResult ar)
        {
            try
            {
                if (IsDisposedTcp)
                    return;

                CompleteConnection();
            }
            catch (Exception ex)
            {
                suppressedCounterErrorIncrement("OtherErrors", "Uncaught exception in connectCompleteCallback : " + ex);
            }
        }

        /// <summary>
        /// Finishes the write started by Send. EndWrite runs under the client lock. An exception
        /// from EndWrite, or a lock timeout, leads to ForceDisconnect once the lock has been
        /// released. The write lock is released here only when the client lock was obtained.
        /// </summary>
        private void writeCompleteCallback(IAsyncResult ar)
        {
            if (IsDisposedTcp)
                return;

            if (this.state != ConnectionState.Connected)
                return;

            try
            {
                bool timeout = false;
                if (tcpClientLock.WaitOne(clientLockTimeOut))
                {
                    try
                    {
                        try
                        {
                            if (this.clientExists && client.Connected)
                            {
                                client.GetStream().EndWrite(ar);
                            }
                        }
                        catch (Exception ex)
                        {
                            suppressedCounterErrorIncrement("WriteErrors", "TCP.GetStream exception : " + ex);
                            timeout = true;
                        }
                    }
                    finally
                    {
                        // After Dispose has closed both wait handles, calling Release on them
                        // would throw, so the releases are skipped.
                        if (!this.disposeComplete)
                        {
                            tcpClientLock.ReleaseMutex();
                            tcpWriteLock.Release();
                        }
                    }
                }
                else
                {
                    suppressedCounterErrorIncrement("WriteErrors", "TCP client lock timeout.");
                    timeout = true;
                }

                if (timeout)
                {
                    ForceDisconnect();
                }
            }
            catch (Exception ex)
            {
                suppressedCounterCriticalIncrement("OtherErrors", "Uncaught exception in writeCompleteCallback : " + ex);
            }
        }

        /// <summary>
        /// The three wrappers choose a severity for suppressedCounterIncrement: critical only bumps
        /// the critical-error count, while error and warning log at that level and then increment
        /// the named counter.
        /// </summary>
        private void suppressedCounterCriticalIncrement(string counterName, string message)
        {
            suppressedCounterIncrement(counterName, message, true, false);
        }

        private void suppressedCounterErrorIncrement(string counterName, string message)
        {
            suppressedCounterIncrement(counterName, message, false, true);
        }

        private void suppressedCounterWarningIncrement(string counterName, string message)
        {
            suppressedCounterIncrement(counterName, message, false, false);
        }

        /// <summary>
        /// Works even when Counters is null, and only the non-critical paths write to the log. For
        /// example, ("ReadErrors", msg, false, true) logs msg as an error and increments
        /// "ReadErrors".
        /// </summary>
        private void suppressedCounterIncrement(string counterName, string message, bool isCritical, bool isError)
        {
            if (isCritical)
            {
                if (Counters != null)
                    Counters.IncrementCriticalErrorCount(counterName, message);
            }
            else
            {
                if (isError)
                    log.Error(message);
                else
                    log.Warn(message);

                if (Counters != null)
                    Counters.IncrementCounter(counterName);
            }
        }

        /// <summary>
        /// Ends one read and, if the link is still healthy, starts the next one, which keeps
        /// reading going for as long as the link lives. A zero-byte read means the remote end
        /// closed. That case, a lock timeout and any exception all set bad, and ForceDisconnect
        /// then runs outside every lock.
        /// </summary>
        private void completeRead(IAsyncResult ar)
        {
            bool bad = false;
            try
            {
                if (IsDisposedTcp)
                {
                    return;
                }

                byte[] receivedData = null;
                if (tcpClientLock.WaitOne(clientLockTimeOut))
                {
                    try
                    {
                        if (this.clientExists && client.Connected)
                        {
                            NetworkStream stream = client.GetStream();
                            int bytesRead = stream.EndRead(ar);

                            if (bytesRead > 0)
                            {
                                receivedData = new byte[bytesRead];
                                // Copies only the bytes actually read. For example, a 300-byte
                                // read produces a 300-byte array and leaves the rest of the
                                // 8192-byte buffer unused.
                                Buffer.BlockCopy(this.receiveBuffer, 0, receivedData, 0, bytesRead);
                            }
                            else
                            {
                                log.Debug("Remote end closed connection.");
                                bad = true;
                            }
                        }
                    }
                    finally
                    {
                        if (!this.disposeComplete)
                            tcpClientLock.ReleaseMutex();
                    }
                }
                else
                {
                    suppressedCounterErrorIncrement("ReadErrors", "completeRead clientLockTimeout.");
                    bad = true;
                }

                if (!bad)
                {
                    if (receivedData != null)
                    {
                        log.Debug(() => string.Format("{0} bytes <== {1}", receivedData.Length, this.remoteAddress));
                        // ReceiveData runs with no lock held, so the handlers it reaches can call
                        // Send without waiting on tcpClientLock.
                        ReceiveData(new ProtocolMessage(receivedData), false);
                    }

                    // Dispose or ForceDisconnect may have run during ReceiveData. Checking again
                    // here avoids starting a read on a closed client.
                    if (IsDisposedTcp)
                        return;

                    if (tcpClientLock.WaitOne(clientLockTimeOut))
                    {
                        try
                        {
                            if (this.clientExists && client.Connected)
                            {
                                NetworkStream stream = client.GetStream();
                                // The callback passed here is readCompleteCallback, which brings
                                // control back into completeRead and so continues the read loop.
                                stream.BeginRead(receiveBuffer, 0, receiveBuffer.Length, readCompleteCallback, stream);
                            }
                        }
                        finally
                        {
                            if (!this.disposeComplete)
                                tcpClientLock.ReleaseMutex();
                        }
                    }
                    else
                    {
                        suppressedCounterErrorIncrement("ReadErrors", "completeRead clientLockTimeout.");
                        bad = true;
                    }
                }
            }
            catch (SocketException ex)
            {
                suppressedCounterWarningIncrement("ReadErrors", "Read SocketException : " + ex);
                bad = true;
            }
            catch (System.IO.IOException ex)
            {
                suppressedCounterWarningIncrement("ReadErrors", "Read IOException : " + ex);
                bad = true;
            }
            catch (InvalidOperationException ex)
            {
                suppressedCounterErrorIncrement("ReadErrors", "Read InvalidOperationException : " + ex);
                bad = true;
            }
            catch (Exception ex)
            {
                suppressedCounterErrorIncrement("ReadErrors", "Read Exception : " + ex);
                bad = true;
            }

            // The disconnect is kept outside the try above so that it runs whichever catch block
            // set bad, and so that its own failures are reported as critical.
            try
            {
                if (bad)
                {
                    ForceDisconnect();
                }
            }
            catch (Exception ex)
            {
                suppressedCounterCriticalIncrement("OtherErrors", "Uncaught exception in completeRead-forceDisconnect : " + ex);
            }
        }

        /// <summary>
        /// Reads are accepted only while the state is Connected. A read that completed
        /// synchronously is moved to the thread pool: completeRead starts the next read itself, so
        /// running it inline could nest one call inside another on the same stack for as long as
        /// reads keep completing at once.
        /// </summary>
        private void readCompleteCallback(IAsyncResult ar)
        {
            if (IsDisposedTcp)
                return;

            if (this.state != ConnectionState.Connected)
                return;

            try
            {
                if (ar.CompletedSynchronously)
                {
                    ThreadPool.QueueUserWorkItem(delegate
                        {
                            try
                            {
                                this.completeRead(ar);
                            }
                            catch (Exception ex)
                            {
                                suppressedCounterErrorIncrement("ReadErrors", "Un-handled exception in TCP readCompleteCallback : " + ex.Message);
                            }
                        });
                }
                else
                    completeRead(ar);
            }
            catch (Exception ex)
            {
                suppressedCounterCriticalIncrement("ReadErrors", "Uncaught exception in readCompleteCallback: " + ex);
            }
        }


        /// <summary>
        /// Turns a connected socket into a working link. Under the lock it allows sending, sets
        /// Connected and starts the first read. After releasing the lock it either forces a
        /// disconnect or reports base.Connected, with IsConnected set to whether that first read
        /// was started.
        /// </summary>
        internal void CompleteConnection()
        {
            bool bad = false;
            bool readstarted = false;

            if (tcpClientLock.WaitOne(clientLockTimeOut))
            {
                try
                {
                    if (this.clientExists && client.Connected)
                    {
                        this.IsClearToSend = true;
                        this.state = ConnectionState.Connected;

                        NetworkStream stream = client.GetStream();
                        stream.BeginRead(receiveBuffer, 0, receiveBuffer.Length, readCompleteCallback, stream);
                        readstarted = true;
                    }
                    else
                    {
                        bad = true;
                        string remoteAddress = "";
                        if (this.PhysicalAddress != null)
                            remoteAddress = this.PhysicalAddress;
                        Counters.IncrementWarningCount("ConnectionErrors", "CompleteConnection failed : " + remoteAddress);
                    }
                }
                catch (Exception ex)
                {
                    suppressedCounterErrorIncrement("ConnectionErrors", "CompleteConnection unhandled : " + ex);
                    bad = true;
                }
                finally
                {
                    if (!this.disposeComplete)
                        tcpClientLock.ReleaseMutex();
                }
            }
            else
            {
                suppressedCounterErrorIncrement("ReadErrors", "CompleteConnection clientLockTimeout.");
                bad = true;
            }

            if (bad)
            {
                ForceDisconnect();
            }
            else
                base.Connected(new ConnectData { PhysicalAddress = this.remoteAddress, IsPhysicalLayerConnect = true, IsConnected = readstarted });
        }

        /// <summary>
        /// Stores n + 1 because Send decrements before it tests. With n = 2 the counter goes 3→2
        /// (ignored), 2→1 (ignored), 1→0 (sent), so exactly two sends are skipped.
        /// </summary>
        internal void IgnoreNextSends(int numberOfSendsToIgnore)
        {
            Interlocked.Exchange(ref this.sendsToIgnore, numberOfSendsToIgnore + 1);
        }

        #endregion // TCP Methods

        #region Send/Connect/Disconnect

        // Temp to try to handle send/close where receipt of multiple send message close/arrive simultaneously
        private long sendsToIgnore;

        /// <summary>
        /// Checks run in order: ignore count, disposed, clear-to-send, Connected, then null data.
        /// Each of these returns without touching the socket. The ignore counter is decremented on
        /// every call, including calls that a later check rejects.
        /// </summary>
        public override SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            if (Interlocked.Decrement(ref this.sendsToIgnore) > 0)
            {
                return SendResult.NoStatus;
            }

            if (IsDisposedTcp)
            {
                if (Counters != null)
                    this.Counters.IncrementWarningCount("WriteErrors",
                        "Can't send on TCP connection (Client Disposed).");
                return SendResult.NoStatus;
            }

            if (!this.IsClearToSend)
            {
                if (Counters != null)
                    this.Counters.IncrementWarningCount("WriteErrors",
                        "Can't send on TCP connection (CTS).");
                return SendResult.NoStatus;
            }

            if (this.state != ConnectionState.Connected)
                return SendResult.NoStatus;

            byte[] data = message.GetByteData();
            if (data == null)
                return SendResult.InvalidData;


            bool bad = false;
            try
            {
                // The write lock is taken before the client lock and is not released in this
                // method when BeginWrite starts. A second Send therefore waits until
                // writeCompleteCallback finishes the first write, and gives up after 2 seconds.
                if (tcpWriteLock.WaitOne(writeLockTimeOut))
                {
                    if (tcpClientLock.WaitOne(clientLockTimeOut))
                    {
                        try
                        {
                            if (this.clientExists && client.Connected)
                            {
                                log.Debug(() => string.Format("{0} bytes ==> {1}", data.Length, remoteAddress));
                                client.GetStream().BeginWrite(data, 0, data.Length, writeCompleteCallback, this);
                            }
                            else
                            {
                                // BeginWrite was not started, so no callback will release the
                                // write lock. It has to be released here, or every later Send
                                // times out. After Dispose has closed it, it is not released.
                                if (!this.disposeComplete)
                                    tcpWriteLock.Release();
                            }
                        }
                        finally
                        {
                            if (!this.disposeComplete)
                                tcpClientLock.ReleaseMutex();
                        }
                    }
                    else
                    {
                        suppressedCounterErrorIncrement("WriteErrors", "Send clientLockTimeout.");
                        bad = true;
                    }
                }
                else
                {
                    suppressedCounterErrorIncrement("WriteErrors", "Write lock timeout.");
                    bad = true;
                }
            }
            catch (SocketException ex)
            {
                suppressedCounterWarningIncrement("WriteErrors", "Send SocketException : " + ex);
                bad = true;
            }
            catch (InvalidOperationException ex)
            {
                suppressedCounterErrorIncrement("WriteErrors", "Send InvalidOperationException : " + ex);
                bad = true;
            }
            catch (System.IO.IOException ex)
            {
                suppressedCounterWarningIncrement("WriteErrors", "Send IOException : " + ex);
                bad = true;
            }

            // Exception types not caught above propagate to the caller. SendSuccessful means no
            // failure was recorded, which also covers the branch where the client was found not
            // connected and nothing was written.
            if (bad)
            {
                ForceDisconnect();
                return SendResult.NoStatus;
            }

            return SendResult.SendSuccessful;
        }

        /// <summary>
        /// Returns true only when the link is already Connected. A call that starts a connection
        /// returns false, and its result arrives later through connectCompleteCallback,
        /// CompleteConnection and base.Connected.
        /// </summary>
        public override bool Connect()
        {
            if (IsDisposedTcp)
                return false;

            if (string.IsNullOrEmpty(this.remoteAddress))
                return false;

            // ClosingConnection here means either that the constructor found the supplied client
            // already connected, or that an earlier BeginConnect is still pending.
            // CompleteConnection is tried once the socket reports connected. Until then the
            // pending connect is left to finish through connectCompleteCallback.
            if (this.state == ConnectionState.ClosingConnection)
            {
                // The connect is still pending, so no second BeginConnect is started.
                if (!this.clientExists || !client.Connected)
                    return false;

                CompleteConnection();
                if (this.state != ConnectionState.Connected)
                    return false;
            }

            if (this.state == ConnectionState.Connected)
                return true;

            string[] content = this.remoteAddress.Split(':');
            int portNumber = 0;
            bool parseSuccess = false;
            if (content.Length > 1)
                parseSuccess = int.TryParse(content[1], out portNumber);

            if (!parseSuccess)
                portNumber = this.configuration.PortNumber;

            IPAddress ipAddress;
            if (!IPAddress.TryParse(content[0], out ipAddress))
                return false;

            if (!this.clientExists)
            {
                log.Error("TCP Client doesn't exist.");

                if (this.Counters != null)
                    this.Counters.IncrementCounter("ConnectionErrors");

                return false;
            }

            // Set before BeginConnect, so that later calls take the pending branch above instead
            // of dialling again.
            this.state = ConnectionState.ClosingConnection;

            bool bad = false;
            if (tcpClientLock.WaitOne(clientLockTimeOut))
            {
                try
                {
                    // If the client is already connected, no connect is started. A later Connect
                    // call then finds ClosingConnection with a live socket and calls
                    // CompleteConnection.
                    if (!client.Connected)
                    {
                        client.BeginConnect(ipAddress, portNumber, connectCompleteCallback, this);
                    }
                }
                catch (SocketException ex)
                {
                    suppressedCounterWarningIncrement("ConnectionErrors", "Connect SocketException : " + ex);
                    bad = true;
                }
                catch (InvalidOperationException ex)
                {
                    suppressedCounterErrorIncrement("ConnectionErrors", "Connect InvalidOperationException : " + ex);
                    bad = true;
                }
                catch (System.IO.IOException ex)
                {
                    suppressedCounterWarningIncrement("ConnectionErrors", "Connect IOException : " + ex);
                    bad = true;
                }
                finally
                {
                    if (!this.disposeComplete)
                        tcpClientLock.ReleaseMutex();
                }
            }
            else
            {
                suppressedCounterErrorIncrement("ReadErrors", "Connect clientLockTimeout.");
                bad = true;
            }

            if (bad)
            {
                ForceDisconnect();
                return false;
            }

            return false;
        }

        /// <summary>
        /// Blocks sending before taking the lock. Disconnect(false) shuts the socket down without
        /// allowing the socket to be reused. The state becomes Disconnected even when the socket
        /// was not connected. A SocketException or a lock timeout leaves the state as it was. The
        /// result is always true.
        /// </summary>
        public override bool Disconnect()
        {
            if (IsDisposedTcp)
                return true;

            this.IsClearToSend = false;

            if (tcpClientLock.WaitOne(clientLockTimeOut))
            {
                try
                {
                    try
                    {
                        if (this.clientExists && client.Connected)
                        {
                            client.Client.Disconnect(false);
                        }
                        this.state = ConnectionState.Disconnected;
                    }
                    catch (SocketException ex)
                    {
                        suppressedCounterWarningIncrement("ConnectionErrors", "Disconnect SocketException : " + ex);
                    }
                }
                finally
                {
                    if (!this.disposeComplete)
                        tcpClientLock.ReleaseMutex();
                }
            }
            else
            {
                suppressedCounterErrorIncrement("ReadErrors", "Disconnect clientLockTimeout.");
            }

            return true;
        }

        public override ConnectionState ConnectionStatus
        {
            get
            {
                return this.state;
            }
        }

        /// <summary>
        /// This connection does no flow control: the status always reads Clear and the setter
        /// discards its value.
        /// </summary>
        public override FlowControlState FlowControlStatus
        {
            get
            {
                return FlowControlState.Clear;
            }
            set { }
        }
        public override string PhysicalAddress
        {
            get { return remoteAddress; }
        }

        public void ProcessUnhandledDataOnConnection()
        {
            Connect();
        }

        /// <summary>
        /// Disconnect runs before disposedTcp is set, because Disconnect returns at once when that
        /// flag is set. The compare-exchange lets only the first caller, whether this method or
        /// Dispose, close the client and raise base.Disconnected. Afterwards IsDisposedTcp is true
        /// and Connect always returns false.
        /// </summary>
        public void ForceDisconnect()
        {
            log.Debug(() => string.Format("TCP connection ForceDisconnect : {0}", PhysicalAddress));

            if (IsDisposedTcp)
                return;

            Disconnect();

            if (Interlocked.CompareExchange(ref this.disposedTcp, 1, 0) == 0)
            {
                if (tcpClientLock.WaitOne(clientLockTimeOut))
                {
                    try
                    {
                        client.Close();
                    }
                    finally
                    {
                        if (!this.disposeComplete)
                            tcpClientLock.ReleaseMutex();
                    }
                }
                else
                {
                    suppressedCounterErrorIncrement("ReadErrors", "ForceDisconnect clientLockTimeout.");
                }

                base.Disconnected();
            }
        }

        #endregion // Send/Connect/Disconnect

        #region Dispose

        /// <summary>
        /// 0 while the client is usable, 1 once ForceDisconnect or Dispose has claimed its
        /// teardown. It is read and set only through Interlocked calls.
        /// </summary>
        private long disposedTcp;

        protected bool IsDisposedTcp
        {
            get
            {
                if (Interlocked.Read(ref this.disposedTcp) == 0)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// If ForceDisconnect already set disposedTcp, the client is not closed a second time here.
        /// disposeComplete is then set before the wait handles are closed, so that other paths stop
        /// releasing them. Exceptions are sent to the critical counter, and base.Dispose runs in
        /// every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (Interlocked.CompareExchange(ref this.disposedTcp, 1, 0) == 0)
                    {
                        Disconnect();

                        if (tcpClientLock.WaitOne(clientLockTimeOut))
                        {
                            try
                            {
                                client.Close();
                            }
                            finally
                            {
                                tcpClientLock.ReleaseMutex();
                            }
                        }
                    }

                    this.disposeComplete = true;
                    tcpClientLock.Close();
                    tcpWriteLock.Close();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    if (Counters != null)
                        Counters.IncrementCriticalErrorCount("OtherErrors", ex);
                }
                catch
                {
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Set only by Dispose, just before the wait handles are closed. Every release in the other
        /// methods checks it, so a handle is never released after it has been closed.
        /// </summary>
        bool disposeComplete;

        /// <summary>
        /// One logger shared by all instances, named after the declaring type found through
        /// reflection.
        /// </summary>
        static readonly Solrovia.Diagnostics.SolroviaLogger log = Solrovia.Diagnostics.SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Auto-generated Destructor
        /// <summary>
        /// Destructs the TcpIPConnection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~TcpIPConnection()
        {
            // Dispose(false) skips all the teardown in this class and only reaches base.Dispose.
            Dispose(false);
            DebuggingAsserter<TcpIPConnection>.DisplayAlertIfDebuggee(this);
        }
        #endregion // Auto-generated Destructor

        #endregion // Dispose
        /// <summary>
        /// The current connection state, returned by ConnectionStatus. It is Disconnected at start
        /// and after Disconnect, ClosingConnection while a connect is pending, and Connected once
        /// CompleteConnection has started reading. The read and write callbacks and Send do nothing
        /// unless it is Connected.
        /// </summary>
        private ConnectionState state;
    }
}
