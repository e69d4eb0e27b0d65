/*
 * Provides the TCP physical layer for the protocol service. In listener mode it runs a TcpListener
 * that accepts clients asynchronously and hands each one, wrapped in a TcpIPConnection, to
 * OnIncomingConnection subscribers. In the other mode it opens no socket and only builds outgoing
 * RecreatableTcpIPConnection objects. Initialize opens the listening socket, and Close or Dispose
 * stops it. The accept callback re-arms itself after each attempt that does not end in
 * ObjectDisposedException, and it restarts the port if the listener is gone while the open flag is
 * still set. Start, stop, the accept callback and Dispose all take the writer lock of one
 * ReaderWriterLock before touching the listener reference and the open flag.
 */
namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    using Solrovia.Diagnostics;
    using System;
    using System.Globalization;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// TCP Port
    /// </summary>
    public sealed class TcpIPManager : ProtocolService.CommonProtocol.IPhysicalConnectionFactory, System.IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TcpIPManager" /> class.
        /// </summary>
        /// <param name="counters">The counters.</param>
        /// <param name="configuration">The configuration.</param>
        /// <param name="isListener">listener or other station</param>
        public TcpIPManager(ProtocolService.CommonProtocol.IPortPerformanceCounters counters, ProtocolService.CommonProtocol.IConfiguration configuration, bool isListener)
            : base()
        {
            if (null == counters)
            {
                throw new ArgumentNullException("counters");
            }

            if (null == configuration)
            {
                throw new ArgumentNullException("configuration");
            }

            this.counters = counters;
            // The as cast gives null when the argument is not a TcpIPConfiguration, and later
            // members read this field without a null check, so callers must pass a
            // TcpIPConfiguration.
            this.tcpConfiguration = configuration as TcpIPConfiguration;
            // isListener chooses which branch of CreateConnection runs and whether Initialize
            // opens a listening socket.
            this.isListener = isListener;
        }

        /// <summary>
        /// Occurs when [on incoming connection].
        /// </summary>
        public event System.EventHandler<ProtocolService.CommonProtocol.IncomingConnectionEventArgs> OnIncomingConnection;

        /// <summary>
        /// Occurs when [on port failure].
        /// </summary>
        public event System.EventHandler<System.EventArgs> OnPortFailure
        {
            // Both accessors are empty, so a handler added here is not stored and is never called.
            add
            {
            }

            remove
            {
            }
        }

        /// <summary>
        /// Creates the connection.
        /// </summary>
        /// <param name="physicalAddress">The physical address.</param>
        /// <param name="configuration">The configuration.</param>
        /// <returns>
        /// IProtocolConnection.
        /// </returns>
        public ProtocolService.CommonProtocol.IProtocolConnection CreateConnection(string physicalAddress, ProtocolService.CommonProtocol.IConfiguration configuration)
        {
            // On the listener side, the configuration argument is ignored and the manager's own
            // TcpIPConfiguration is passed to the connection.
            if (this.isListener)
            {
                if (string.IsNullOrEmpty(physicalAddress))
                {
                    // A null or empty address yields null rather than an exception.
                    return null;
                }

                // allows connections only on ListeningAddress, if specified                
                if (!string.IsNullOrEmpty(this.tcpConfiguration.ListeningAddress))
                {
                    try
                    {
                        // IPAddress.Parse runs before the constructor. A malformed
                        // ListeningAddress raises FormatException, which the catch below counts as
                        // OtherErrors. Control then falls through to the constructor without a
                        // local address.
                        return new TcpIPConnection(physicalAddress, this.tcpConfiguration, this.counters, IPAddress.Parse(this.tcpConfiguration.ListeningAddress));
                    }
                    catch (System.FormatException exc)
                    {
                        try
                        {
                            if (null != this.counters)
                            {
                                this.counters.IncrementErrorCount("OtherErrors", exc);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // Reached when ListeningAddress is empty or when building the bound connection
                // threw FormatException.
                return new TcpIPConnection(physicalAddress, this.tcpConfiguration, this.counters);
            }
            else
            {
                // On the outgoing side, a missing address is built from the configuration
                // argument. Because that argument is cast directly, a value of another type throws
                // InvalidCastException here.
                if (string.IsNullOrEmpty(physicalAddress))
                {
                    physicalAddress = ((TcpIPConfiguration)configuration).ExternalConnectionIPAddress + ":" + ((TcpIPConfiguration)configuration).ExternalConnectionIPPort.ToString(CultureInfo.InvariantCulture);
                }

                // allows connections only on ListeningAddress, if specified                
                if (!string.IsNullOrEmpty(this.tcpConfiguration.ListeningAddress))
                {
                    try
                    {
                        // Uses the same parse-then-fallback pattern as the listener side, but the
                        // result is a RecreatableTcpIPConnection, and FormatException falls
                        // through to the unbound constructor below.
                        return new RecreatableTcpIPConnection(physicalAddress, this.tcpConfiguration, this.counters, IPAddress.Parse(this.tcpConfiguration.ListeningAddress));
                    }
                    catch (System.FormatException exc)
                    {
                        try
                        {
                            if (null != this.counters)
                            {
                                this.counters.IncrementErrorCount("OtherErrors", exc);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                return new RecreatableTcpIPConnection(physicalAddress, this.tcpConfiguration, this.counters);
            }
        }

        /// <summary>
        /// Initialize the manager
        /// </summary>
        /// <returns>Result of call.</returns>
        public ProtocolService.CommonProtocol.InitializeResult Initialize()
        {
            // The result defaults to Success, so a non-listener manager reports success without
            // opening any socket.
            ProtocolService.CommonProtocol.InitializeResult result = ProtocolService.CommonProtocol.InitializeResult.Success;
            if (this.isListener)
            {
                result = this.startPort();
            }
            return result;
        }

        /// <summary>
        /// Close the manager
        /// </summary>
        public void Close()
        {
            try
            {
                // SocketException and InvalidOperationException from stopping are counted rather
                // than thrown, so Close does not fail on them. Other exception types still reach
                // the caller.
                this.stopPort();
            }
            catch (System.Net.Sockets.SocketException exc)
            {
                try
                {
                    if (null != this.counters)
                    {
                        this.counters.IncrementErrorCount("ConnectionErrors", "Stop TCP port failed : " + exc.Message);
                    }
                }
                catch
                {
                }
            }
            catch (System.InvalidOperationException exc)
            {
                try
                {
                    if (null != this.counters)
                    {
                        this.counters.IncrementErrorCount("ConnectionErrors", "Stop TCP port failed : " + exc.Message);
                    }
                }
                catch
                {
                }
            }
        }

        #region Private methods

        /// <summary>
        /// Starts the port.
        /// </summary>
        private void startPort(IPEndPoint localEndPoint)
        {
            // After disposal this returns without starting a listener and without an exception.
            // The calling startPort() therefore records Success.
            if (this.disposed)
            {
                return;
            }

            if (log.IsInfoEnabled)
            {
                log.Info(string.Format(CultureInfo.InvariantCulture, "Starting TCP Listener on '{0}'", localEndPoint));
            }

            try
            {
                // -1 means the writer lock is awaited with no timeout.
                this.listenerLock.AcquireWriterLock(-1);
                this.open = true;

                // An existing listener is stopped first, so a restart replaces the old socket
                // rather than keeping two. Note that stopPort also clears the open flag set just
                // above.
                if (null != this.portListener)
                {
                    this.stopPort();
                }

                // Create a TcpListener to accept client connections: 
                this.portListener = new TcpListener(localEndPoint);
                // Start binds and listens, and a busy port or unusable address surfaces here as
                // SocketException for startPort() to catch. The accept that follows passes the
                // listener as state, but the callback reads this.portListener instead.
                this.portListener.Start();

                // Start to asynchronously accept incoming client connections: 
                IAsyncResult arTemp = this.portListener.BeginAcceptTcpClient(this.doAcceptTcpClientCallback, this.portListener);
            }
            finally
            {
                // ReleaseLock runs even when Start or BeginAcceptTcpClient throws, so the
                // exception reaches startPort() with the lock released.
                this.listenerLock.ReleaseLock();
            }
        }

        /// <summary>
        /// Starts the port.
        /// </summary>
        private ProtocolService.CommonProtocol.InitializeResult startPort()
        {
            // Check disposed state
            if (this.disposed)
            {
                // A disposed manager reports OtherError instead of reopening the port.
                return ProtocolService.CommonProtocol.InitializeResult.OtherError;
            }

            // extract port number    
            int useListenPort = this.tcpConfiguration.ListeningPortNumber;
            // The port is ListeningPortNumber if positive, else PortNumber, else 3435 with an
            // error counted. For example, ListeningPortNumber 0 and PortNumber 5020 listen on
            // 5020.
            if (useListenPort <= 0)
            {
                useListenPort = this.tcpConfiguration.PortNumber;
            }

            if (useListenPort <= 0)
            {
                if (null != this.counters)
                {
                    this.counters.IncrementErrorCount("OtherErrors", "No listen port specified.");
                }

                useListenPort = 3435;
            }

            // IPAddress.Any binds all local interfaces. It stays in use when ListeningAddress is
            // empty or fails to parse, and a parse failure is counted as OtherErrors.
            IPAddress useListenIpAddress = IPAddress.Any;

            // set listening address if needed
            try
            {
                if (!string.IsNullOrEmpty(this.tcpConfiguration.ListeningAddress))
                {
                    useListenIpAddress = IPAddress.Parse(this.tcpConfiguration.ListeningAddress);
                }
            }
            catch (System.FormatException exc)
            {
                try
                {
                    if (null != this.counters)
                    {
                        this.counters.IncrementErrorCount("OtherErrors", exc);
                    }
                }
                catch
                {
                }
            }

            IPEndPoint useEndPoint = new IPEndPoint(useListenIpAddress, useListenPort);
            // returnValue starts as OtherError and becomes Success only when
            // startPort(useEndPoint) returns normally.
            ProtocolService.CommonProtocol.InitializeResult returnValue = ProtocolService.CommonProtocol.InitializeResult.OtherError;
            try
            {
                // start port
                this.startPort(useEndPoint);
                returnValue = ProtocolService.CommonProtocol.InitializeResult.Success;
            }
            catch (System.Net.Sockets.SocketException exc)
            {
                // The partly started listener is stopped before counting, which leaves
                // portListener null and open false ahead of the retry below.
                this.stopPort();
                try
                {
                    if (null != this.counters)
                    {
                        this.counters.IncrementErrorCount("ConnectionErrors", "Start TCP port failed : " + exc.Message);
                    }
                }
                catch
                {
                }
            }
            catch (System.InvalidOperationException exc)
            {
                this.stopPort();
                try
                {
                    if (null != this.counters)
                    {
                        this.counters.IncrementErrorCount("ConnectionErrors", "Start TCP port failed : " + exc.Message);
                    }
                }
                catch
                {
                }
            }

            // try any ip as backup, if failed
            if (returnValue != ProtocolService.CommonProtocol.InitializeResult.Success)
            {
                // The retry on IPAddress.Any runs after any failed first attempt, including one
                // that was already on IPAddress.Any. The same port number is kept.
                if (null != this.counters)
                {
                    this.counters.IncrementErrorCount("ConnectionErrors", "Restarting TCP port on ANY interface.");
                }

                useEndPoint = new IPEndPoint(IPAddress.Any, useListenPort);
                try
                {
                    // start port
                    this.startPort(useEndPoint);
                    returnValue = ProtocolService.CommonProtocol.InitializeResult.Success;
                }
                catch (System.Net.Sockets.SocketException exc)
                {
                    // After this second failure, the method returns no success value.
                    this.stopPort();

                    if (exc.ErrorCode == 10048) // 10048 WSAEADDRINUSE - Address already in use
                    {
                        returnValue = ProtocolService.CommonProtocol.InitializeResult.PortInUse;
                    }

                    // Unlike the first attempt, this failure is written to the error log with the
                    // UnableToOpenPort event id, and the counter is bumped without a message. Any
                    // socket error code other than 10048 leaves returnValue at OtherError.
                    try
                    {
                        if (null != this.counters)
                        {
                            this.counters.IncrementCounter("ConnectionErrors");
                        }

                        log.Error(ProtocolService.CommonProtocol.ProtocolEventIds.UnableToOpenPort, "Start TCP port failed : " + exc.Message);
                    }
                    catch
                    {
                    }
                }
                catch (System.InvalidOperationException exc)
                {
                    this.stopPort();

                    try
                    {
                        if (null != this.counters)
                        {
                            this.counters.IncrementCounter("ConnectionErrors");
                        }

                        log.Error(ProtocolService.CommonProtocol.ProtocolEventIds.UnableToOpenPort, "Start TCP port failed : " + exc.Message);
                    }
                    catch
                    {
                    }
                }
            }

            // Exceptions of other types from either attempt are not caught in this method and
            // reach the caller of Initialize.
            return returnValue;
        }

        /// <summary>
        /// Stops the port.
        /// </summary>
        private void stopPort()
        {
            try
            {
                // The endpoint text for the log message is read before the writer lock is taken.
                if (log.IsInfoEnabled)
                {
                    log.Info(string.Format(CultureInfo.InvariantCulture, "Stopping TCP Listener on '{0}'", this.portListener != null ? this.portListener.LocalEndpoint.ToString() : "unknown"));
                }

                this.listenerLock.AcquireWriterLock(-1);
                // Clearing open tells the accept callback not to rebuild the listener when it
                // later finds portListener null.
                this.open = false;
                if (null != this.portListener)
                {
                    // Stop closes the socket, and a BeginAcceptTcpClient still pending then
                    // completes. Its callback finds portListener null, skips EndAcceptTcpClient,
                    // and does not restart because open is false.
                    this.portListener.Stop();
                    this.portListener = null;
                }
            }
            finally
            {
                this.listenerLock.ReleaseLock();
            }
        }

        /// <summary>
        /// Handle the connection from client.
        /// </summary>
        /// <param name="ar">The ar.</param>
        private void doAcceptTcpClientCallback(IAsyncResult ar)
        {
            try
            {
                TcpClient newClient = null;
                try
                {
                    // EndAcceptTcpClient is called under the writer lock and only while
                    // portListener is set, so a callback arriving after stopPort produces no
                    // client.
                    this.listenerLock.AcquireWriterLock(-1);
                    if (null != this.portListener)
                    {
                        newClient = this.portListener.EndAcceptTcpClient(ar);
                    }
                }
                catch (System.Net.Sockets.SocketException exc)
                {
                    // A socket error on accept counts only as a warning. newClient stays null, and
                    // the code further down still re-arms the accept.
                    try
                    {
                        if (null != this.counters)
                        {
                            this.counters.IncrementWarningCount("ConnectionErrors", exc);
                        }
                    }
                    catch
                    {
                    }
                }
                catch (System.ObjectDisposedException exc)
                {
                    try
                    {
                        if (null != this.counters)
                        {
                            this.counters.IncrementWarningCount("ConnectionErrors", exc);
                        }
                    }
                    catch
                    {
                    }

                    // ObjectDisposedException means the listener socket is closed, so the callback
                    // returns here without re-arming.
                    return;
                }
                finally
                {
                    this.listenerLock.ReleaseLock();
                }

                try
                {
                if (null != newClient)
                {
                    // calculate destination address
                    IPEndPoint remoteEndPoint = newClient.Client.RemoteEndPoint as IPEndPoint;
                    // A client whose RemoteEndPoint is not an IPEndPoint is neither wrapped nor
                    // announced.
                    if (null != remoteEndPoint)
                    {
                        string physicalAddress = remoteEndPoint.Address?.ToString() + ":" + remoteEndPoint.Port.ToString();
                        ProtocolService.CommonProtocol.IProtocolConnection conn = new TcpIPConnection(physicalAddress, this.tcpConfiguration, this.counters, newClient);

                        log.Debug(() => String.Format("Client connected completed : " + physicalAddress));

                        // With no subscriber, the connection object is created but passed nowhere.
                        if (null != this.OnIncomingConnection)
                        {
                            // Handlers run on this callback's thread before the next accept is
                            // started, so a slow handler delays the next client. An exception from
                            // a handler is counted as a serious error by the catch below, and
                            // re-arming still happens.
                            this.OnIncomingConnection(this, new ProtocolService.CommonProtocol.IncomingConnectionEventArgs(conn));
                        }
                    }
                }
                }
                catch (System.Exception exc)
                {
                    try
                    {
                        if (null != this.counters)
                        {
                            this.counters.IncrementSeriousErrorCount("ConnectionErrors", exc);
                        }
                    }
                    catch
                    {
                    }
                }

                try
                {
                    // Re-arming happens only after the handler has returned, and it takes the
                    // writer lock again.
                    this.listenerLock.AcquireWriterLock(-1);

                    // listen for new client
                    if (null != this.portListener)
                    {
                        IAsyncResult arTemp = this.portListener.BeginAcceptTcpClient(this.doAcceptTcpClientCallback, this.portListener);
                    }

                    // port probably went down, try to bring up
                    if (null == this.portListener && this.open)
                    {
                        // With no listener while open is still true, startPort() rebuilds the
                        // listener from configuration, including its IPAddress.Any retry. Its
                        // nested writer-lock request on this thread is granted because
                        // ReaderWriterLock allows recursive acquisition.
                        this.startPort();
                    }
                }
                catch (System.Net.Sockets.SocketException exc)
                {
                    // A failure to start accepting stops the listener and clears open, so later
                    // callbacks do not try to restart it.
                    this.stopPort();
                    try
                    {
                        if (null != this.counters)
                        {
                            this.counters.IncrementWarningCount("ConnectionErrors", "Listen begin failed : " + exc.Message);
                        }
                    }
                    catch
                    {
                    }
                }
                catch (System.InvalidOperationException exc)
                {
                    this.stopPort();
                    try
                    {
                        if (null != this.counters)
                        {
                            this.counters.IncrementWarningCount("ConnectionErrors", "Listen begin failed : " + exc.Message);
                        }
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    this.listenerLock.ReleaseLock();
                }
            }
            catch (System.Exception exc)
            {
                // This outer catch keeps any remaining exception, including one from lock
                // handling, from escaping the asynchronous callback, and counts it as a serious
                // error.
                try
                {
                    if (null != this.counters)
                    {
                        this.counters.IncrementSeriousErrorCount("ConnectionErrors", exc);
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region IDisposable Members

        private void Dispose(bool disposing)
        {
            try
            {
                // Only the disposing path does any work, so Dispose(false) changes nothing.
                if (disposing)
                {
                    // disposed is set before stopping, so any later start, including a restart
                    // from the accept callback, does nothing.
                    this.disposed = true;

                    try
                    {
                        // The writer lock is taken here and again inside stopPort on the same
                        // thread, which ReaderWriterLock permits.
                        this.listenerLock.AcquireWriterLock(-1);
                        this.stopPort();
                    }
                    finally
                    {
                        this.listenerLock.ReleaseLock();
                    }
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose and Close both stop the port, but only Dispose also marks the manager
            // disposed, which blocks any later restart.
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion

        #region Private members

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// The counters.
        /// </summary>
        private readonly ProtocolService.CommonProtocol.IPortPerformanceCounters counters;

        /// <summary>
        /// The listener lock.
        /// </summary>
        private readonly ReaderWriterLock listenerLock = new ReaderWriterLock();

        /// <summary>
        /// The TCP listener.
        /// </summary>
        private TcpListener portListener;

        /// <summary>
        /// The TCP configuration.
        /// </summary>
        private readonly TcpIPConfiguration tcpConfiguration;

        /// <summary>
        /// is disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// is port open.
        /// </summary>
        private bool open;

        /// <summary>
        /// is listener.
        /// </summary>
        private readonly bool isListener = true;

        #endregion
    }
}
