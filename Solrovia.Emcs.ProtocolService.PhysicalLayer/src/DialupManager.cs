using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Reflection;
using System.Security;
using Solrovia.Diagnostics;
using Solrovia.Emcs.DataModemLibrary;
using Solrovia.Emcs.Protocol.ProtocolDiagnostics.Serial;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Threading;

namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    /// <summary>
    /// Manager for the dial-up layer.
    /// </summary>
    public sealed class DialupManager : IPhysicalConnectionFactory, IDisposable
    {
        /// <summary>
        /// Raised when an incoming connection is established.
        /// </summary>
        public event EventHandler<IncomingConnectionEventArgs> OnIncomingConnection;

        // protocol configuration.
        private readonly DialupConfiguration dialConfiguration;
        private bool disposed;
        private readonly object writeQueueLock = new object();
        private readonly object remoteAddressLock = new object();
        private readonly object ackLock = new object();

        private bool initialized;
        // mirror of the state of the modem. This variable is used for handling the 
        // port failure of the modem, meaning one can check the modem.
        public bool Initialized
        {
            get { return initialized; }
        }

        //	modem (device) connection
        private readonly ModemConnection modem;

        // received data from the modem connection
        private readonly OpenSolroviaFifo receivedFifo;

        // data pending to be written to the modem.
        private readonly FifoQueueWithTimeToLive writeQueue;

        // address used when dialing
        private string remoteAddress;

        // pointer to the (single) connection
        private DialupConnection connection;

        // command timer
        private ProtocolTimer ackTimeout;
        // idle timer, used to detect idle connections and disconnect them when needed
        private ProtocolTimer idleTimeout;

        // the counters object is used to update the port performance counters
        private readonly IPortPerformanceCounters counters;
        //	used to ensure that the queued message is not sent twice when the ack timeout fires
        // after an ack has been received
        private bool ackTimeoutWaiting;
        // set to true when the manager is waiting for an acknowledge.
        private bool ackRequired;
        // used to detect when an acknowledge, we are expecting, has been sent.
        private int bytesTillAckRequired;

        // set to true when disposing the olad connection in a new incoming connection
        // event.
        private bool disposingOldConnectionOnNewConnection;

        // TraceMonitor
        private TraceMonitor traceMonitor;

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// Constructor.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        public DialupManager(
            IPortPerformanceCounters counters, IConfiguration configuration
            )
        {
            if (counters == null) throw new ArgumentNullException("counters");
            if (configuration == null) throw new ArgumentNullException("configuration");

            this.counters = counters;
            dialConfiguration = configuration as DialupConfiguration;

            if (dialConfiguration == null)
            {
                throw new ArgumentException("Should be of type DialupConfiguration.", "configuration");
            }

            try
            {
                modem = new ModemConnection();
                modem.Connected += modem_Connected;
                modem.DataAvailable += modem_DataAvailable;
                modem.WriteComplete += modem_WriteComplete;
                modem.Disconnected += modem_Disconnected;
                modem.Counters.Errors += modem_Errors;
                modem.InitializationFailed += modem_InitializationFailed;

                // create timers
                ackTimeout = new ProtocolTimer(dialConfiguration.AckTimeout, counters);
                ackTimeout.Elapsed += ackTimeout_Elapsed;

                idleTimeout = new ProtocolTimer(dialConfiguration.IdleTimeout, counters);
                idleTimeout.Elapsed += idleTimeout_Elapsed;

                receivedFifo = new OpenSolroviaFifo(dialConfiguration.InterMessageTimeout);
                receivedFifo.MessageAvailable += receivedFifo_MessageAvailable;
                receivedFifo.AckReceived += receivedFifo_AckReceived;

                if (dialConfiguration.Is1075)
                {
                    receivedFifo.NoCarrierReceived += receivedFifo_NoCarrierReceived;
                    receivedFifo.OkReceived += receivedFifo_OkReceived;
                }

                // set up the FIFO queue
                writeQueue = new FifoQueueWithTimeToLive(new TimeSpan(0, 0, 0, 0, dialConfiguration.MessageTimeToLive));

                if (dialConfiguration.UseTrace)
                {
                    int port = 0;
                    if (!string.IsNullOrEmpty(dialConfiguration.PortName) && dialConfiguration.PortName.Length > 3)
                        int.TryParse(dialConfiguration.PortName.Remove(0, 3), out port);

                    var traceSetting = new SerialSettings
                    {
                        Port = port,
                        BaudRate = 1200,
                        Bits = 8,
                        Parity = Parity.None,
                        Stops = StopBits.One,
                        ReceiveBufferSize = 1,
                        TransmitBufferSize = 1
                    };

                    var closeTime = new TimeSpan(0, 10, 0);

                    traceMonitor = new TraceMonitor(port, "Protocol Service Port : {0} at {1}"
                        , traceSetting, traceSetting, closeTime);
                }

            }
            catch (Exception e)
            {
                counters.IncrementSeriousErrorCount("OtherErrors", "Could not create modem." + e);
            }
        }

        private void modem_WriteComplete(object sender, WriteCompleteEventArgs e)
        {
            try
            {
                if (connection == null || disposed)
                    return;

                // must be inside the ack lock since the value is shared with 
                // receive_modem_Data.
                lock (ackLock)
                {
                    if (ackRequired)
                    {
                        bytesTillAckRequired -= e.Length;

                        if (bytesTillAckRequired <= 0)
                        {
                            // start the ack timeout
                            ackTimeout.Start();

                            // mark the fact that the dialup manager is not busy anymore.
                            ackRequired = false;
                        }
                    }
                }

                if (counters != null) counters.IncrementCounter("BytesSent", e.Length);
            }
            catch (Exception ex)
            {
                if (counters != null) counters.IncrementSeriousErrorCount("WriteErrors", ex);
            }
        }

        // Called after the modem notifies us that data has been received
        private void modem_DataAvailable(object sender, DataAvailableEventArgs e)
        {
            try
            {
                if (disposed)
                    return;

                if (counters != null) counters.IncrementCounter("BytesReceived", e.Length);

                // Receive the data.
                var buffer = e.GetData();
                receivedFifo.Enqueue(buffer, 0, e.Length);

                // trace message received.
                if (traceMonitor != null)
                {
                    var length = e.Length;
                    var bufferTrace = new byte[length];
                    Buffer.BlockCopy(buffer, 0, bufferTrace, 0, bufferTrace.Length);

                    traceMonitor.AddTraceBuffer(bufferTrace, CellOptions.DataReceived);
                }
            }
            catch (Exception e1)
            {
                log.Error("modem_DataAvailable " + e1);
                if (counters != null) counters.IncrementCounter("ReadErrors");
            }
        }

        // called after the modem notifies us that we have had an incoming connection
        private void modem_Connected(object sender, CallStatusEventArgs e)
        {
            try
            {
                if (disposed)
                    return;

                if (e.CallDirection == CallDirection.Incoming)
                {
                    // destroy the old connection
                    if (connection != null)
                    {
                        disposingOldConnectionOnNewConnection = true;
                        connection.Dispose();
                        disposingOldConnectionOnNewConnection = false;
                    }

                    //	create a new protocol connection object
                    connection = new DialupConnection(counters, this);

                    // flush what remains in the received queue.
                    receivedFifo.Reset();
                    lock (writeQueueLock)
                    {
                        writeQueue.Reset();
                    }
                }

                // this would usually happen at reset, if the physical connection was not completely
                // terminated (modem_Disconnected).
                lock (writeQueueLock)
                {
                    var firstObjectAccess = (byte[]) writeQueue.GetFirstValidObject;
                    if (firstObjectAccess != null)
                    {
                        //	send the first message in the fifo
                        try
                        {
                            lock (ackLock)
                            {
                                ackRequired = true;
                                bytesTillAckRequired = firstObjectAccess.Length;
                            }

                            connection.SetIsClearToSend(false);
                            writeToModem(firstObjectAccess);
                        }
                        catch (Exception e1)
                        {
                            connection.SetIsClearToSend(true);
                            log.Error("modem_Connected writeToModem : " + e1);
                            if (counters != null) counters.IncrementCounter("WriteErrors");
                        }
                    }
                    else
                    {
                        connection.SetIsClearToSend(true);
                    }
                }


                if (e.CallDirection == CallDirection.Incoming)
                {
                    // generate a port event.
                    if (OnIncomingConnection != null)
                        OnIncomingConnection(this, new IncomingConnectionEventArgs(connection));

                    log.Debug("Modem: Incoming call.");
                }
                else
                {
                    // generate a port event.
                    connection.Connected(new ConnectData
                    {
                        PhysicalAddress = remoteAddress,
                        IsPhysicalLayerConnect = true,
                        IsConnected = true
                    });
                    log.Debug("Modem: Outgoing connection complete.");
                }

                idleTimeout.Start();
            }
            catch (Exception e1)
            {
                log.Error("modem_Connected : " + e1);
                if (counters != null) counters.IncrementCounter("ConnectionErrors");
            }
        }

        // Called after we have disconnected
        private void modem_Disconnected(object sender, CallStatusEventArgs e)
        {
            try
            {
                //	stop all time outs
                idleTimeout.Stop();
                ackTimeout.Stop();

                if (connection != null)
                {
                    connection.Dispose();
                    connection = null;
                    log.Debug("Modem: Disconnect by modem.");
                }

                if (traceMonitor != null)
                {
                    traceMonitor.AddTraceBookmark("Disconnect.");
                }
            }
            catch (Exception e1)
            {
                log.Error("modem_Disconnected : " + e1);
                if (counters != null) counters.IncrementCounter("OtherErrors");
            }
        }

        private void modem_Errors(object sender, ModemCounterErrorEventArgs e)
        {
            try
            {
                log.Error("Modem error message : " + e.Message);
                if (counters != null) counters.IncrementCounter("OtherErrors");

                if (traceMonitor != null)
                {
                    traceMonitor.AddTraceBookmark(e.Message);
                }
            }
            catch (Exception e1)
            {
                log.Error("modem_Errors : " + e1);
                if (counters != null) counters.IncrementCounter("OtherErrors");
            }
        }

        private void modem_InitializationFailed(object sender, EventArgs e)
        {
            try
            {
                initialized = false;

                if (OnPortFailure != null)
                {
                    OnPortFailure(this, new EventArgs());
                }

                log.Error("Modem initialization failed.");
                if (counters != null) counters.IncrementCounter("OtherErrors");

                if (traceMonitor != null)
                {
                    traceMonitor.AddTraceBookmark("Modem initialization failed.");
                }
            }
            catch (Exception e1)
            {
                log.Error("modem_InitializationFailed : " + e1);
                if (counters != null) counters.IncrementCounter("OtherErrors");
            }
        }

        // Called after the time-out has expired
        private void ackTimeout_Elapsed(object sender, ProtocolTimerElapsedEventArgs e)
        {
            try
            {
                if (connection == null || disposed)
                    return;

                ackTimeoutWaiting = true;

                lock (writeQueueLock)
                {
                    if (ackTimeoutWaiting)
                    {
                        ackTimeoutWaiting = false;
                    }
                    else
                    {
                        return;
                    }

                    var firstObjectAccess = (byte[]) writeQueue.GetFirstValidObject;
                    if (firstObjectAccess != null)
                    {
                        //	send the first message in the fifo queue.
                        try
                        {
                            lock (ackLock)
                            {
                                ackRequired = true;
                                bytesTillAckRequired = firstObjectAccess.Length;
                            }
                            writeToModem(firstObjectAccess);
                        }
                        catch (Exception e1)
                        {
                            connection.SetIsClearToSend(true);
                            log.Error("ackTimeout_Elapsed writeToModem : " + e1);
                            if (counters != null) counters.IncrementCounter("WriteErrors");
                        }
                    }
                    else
                    {
                        connection.SetIsClearToSend(true);
                    }
                }
            }
            catch (Exception e1)
            {
                log.Error("ackTimeout_Elapsed : " + e1);
                if (counters != null) counters.IncrementCounter("OtherErrors");
            }
        }

        //	called after the idle time out has expired
        private void idleTimeout_Elapsed(object sender, ProtocolTimerElapsedEventArgs e)
        {
            try
            {
                if (disposed)
                    return;

                //	tell the port we are disconnecting
                if (connection != null)
                {
                    connection.Dispose();
                    connection = null;
                }

                modem.Disconnect();

                if (traceMonitor != null)
                {
                    traceMonitor.AddTraceBookmark("Idle timeout.");
                }

                log.Debug("Modem idle timeout.");
            }
            catch (Exception e1)
            {
                log.Error("idleTimeout_Elapsed : " + e1);
                if (counters != null) counters.IncrementCounter("OtherErrors");
            }
        }

        private void receivedFifo_MessageAvailable(object sender, MessageAvailableEventArgs e)
        {
            try
            {
                if (connection == null || disposed)
                    return;

                // restart the idle timeout
                idleTimeout.Start();

                var ack = receivedFifo.GetAck();

                //	send acknowledgment first
                try
                {
                    writeToModem(ack);
                }
                catch (Exception e1)
                {
                    log.Error("receivedFifo_MessageAvailable writeToModem : " + e1);
                    if (counters != null) counters.IncrementCounter("WriteErrors");
                    //	allow the fifo queue to continue to receive data
                    //	fall through and send the message up

                    if (traceMonitor != null)
                    {
                        traceMonitor.AddTraceBookmark("Write exception : " + e1.Message);
                    }
                }

                // pass the message up to the PortMessageManager.
                connection.ReceiveData(new ProtocolMessage(e.GetMessage()), false);
            }
            catch (Exception e1)
            {
                log.Error("receivedFifo_MessageAvailable : " + e1);
                if (counters != null) counters.IncrementCounter("OtherErrors");
            }
        }

        // the Write method is called by the modem to commence data transfer.
        private void writeToModem(byte[] data)
        {
            modem.Write(data, data.Length);
            if (traceMonitor != null)
            {
                traceMonitor.AddTraceBuffer(data, CellOptions.DataSent);
                traceMonitor.UpdateTraceFiles();
            }
        }

        // handling a no carrier tone
        private void receivedFifo_NoCarrierReceived(object sender, EventArgs e)
        {
            try
            {
                modem.SetDisconnected();
                modem_Disconnected(sender, new CallStatusEventArgs(CallDirection.NoCall));
                log.Debug("Modem: No carrier.");
            }
            catch (Exception e1)
            {
                log.Error("receivedFifo_NoCarrierReceived : " + e1);
                if (counters != null) counters.IncrementCounter("OtherErrors");
            }
        }

        // handling an "OK" tone
        private void receivedFifo_OkReceived(object sender, EventArgs e)
        {
            try
            {
                modem.OksReceived++;
            }
            catch (Exception e1)
            {
                log.Error("receivedFifo_OkReceived : " + e1);
                if (counters != null) counters.IncrementCounter("OtherErrors");
            }
        }

        // the protocol service received an acknowledgment.
        private void receivedFifo_AckReceived(object sender, EventArgs e)
        {
            try
            {
                if (connection == null || disposed)
                    return;

                lock (writeQueueLock)
                {
                    // stop the ack timeout
                    ackTimeout.Stop();

                    // remove the first message from the fifo
                    writeQueue.RemoveFirstObject();
                    var firstObjectAccess = (byte[]) writeQueue.GetFirstValidObject;
                    if (firstObjectAccess != null)
                    {
                        //	send the next message in the fifo
                        try
                        {
                            lock (ackLock)
                            {
                                ackRequired = true;
                                bytesTillAckRequired = firstObjectAccess.Length;
                            }
                            writeToModem(firstObjectAccess);
                        }
                        catch (Exception e1)
                        {
                            connection.SetIsClearToSend(true);
                            log.Error("receivedFifo_AckReceived writeToModem : " + e1);
                            if (counters != null) counters.IncrementCounter("WriteErrors");
                        }
                    }
                    else
                    {
                        connection.SetIsClearToSend(true);
                    }

                    ackTimeoutWaiting = false;
                }
            }
            catch (Exception e1)
            {
                log.Error("receivedFifo_AckReceived : " + e1);
                if (counters != null) counters.IncrementCounter("OtherErrors");
            }
        }

        // Start the port handling process
        private void startPort()
        {
            if (disposed)
                return;

            // Enable the incoming call processing
            log.Debug("DialupManager.startPort");
            if (modem.IsValid) modem.AutoAnswerCalls = true;
        }

        // Stop the port handling process
        private void stopPort()
        {
            if (disposed)
                return;

            // Disable the incoming call processing
            log.Debug("DialupManager.stopPort");
            if (modem.IsValid) modem.AutoAnswerCalls = false;
        }

        private void queueMessageForSending(byte[] data)
        {
            try
            {
                if (connection == null || disposed || data == null)
                    return;

                // synchronise
                lock (writeQueueLock)
                {
                    // add the message to the fifo
                    writeQueue.Add(data);

                    // if this is the only message, send it immediately.
                    if ((writeQueue.Count == 1)
                        && (ConnectionStatus == ConnectionState.Connected))
                    {
                        try
                        {
                            lock (ackLock)
                            {
                                ackRequired = true;
                                bytesTillAckRequired = data.Length;
                            }
                            connection.SetIsClearToSend(false);
                            writeToModem(data);
                        }
                        catch (Exception e1)
                        {
                            connection.SetIsClearToSend(true);
                            log.Error("queueMessageForSending writeToModem : " + e1);
                            if (counters != null) counters.IncrementCounter("WriteErrors");
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                log.Error("queueMessageForSending : " + e1);
                if (counters != null) counters.IncrementCounter("OtherErrors");
            }
        }

        #region IPhysicalConnectionFactory Members

        /// <summary>
        /// raised when a port failure event occurs
        /// </summary>
        public event EventHandler<EventArgs> OnPortFailure;

        /// <summary>
        /// Create a dial-up connection for this manager.
        /// </summary>
        /// <param name="physicalAddress">The physical address (private address in service).</param>
        /// <param name="configuration">The protocol configuration object.</param>
        /// <returns>The protocol connection.</returns>
        public IProtocolConnection CreateConnection(string physicalAddress, IConfiguration configuration)
        {
            if (connection != null)
                return null;

            lock (remoteAddressLock)
            {
                remoteAddress = physicalAddress;
            }

            connection = new DialupConnection(counters, this);

            if (modem.IsValid)
            {
                if (!Connect())
                {
                    log.Error("Modem could not dial : " + physicalAddress);
                    connection.Dispose();
                    connection = null;
                }
            }
            else
            {
                log.Error("Modem can't connect when offline : " + connection.PhysicalAddress);
                connection.Dispose();
                connection = null;
            }

            return connection;
        }

        /// <summary>
        /// Initialize the physical layer manager.
        /// </summary>
        /// <returns>The result.</returns>
        public InitializeResult Initialize()
        {
            try
            {
                initialized = modem.Initialize(
                    dialConfiguration.PortName
                    , false
                    , dialConfiguration.Is1075
                    , dialConfiguration.TransmitDelay);
            }
            catch (Exception e)
            {
                if (counters != null)
                {
                    counters.IncrementSeriousErrorCount("OtherErrors", "Could not initialize modem." + e);
                }
            }

            if (initialized)
                startPort();

            return (initialized) ? InitializeResult.Success : InitializeResult.Failed;
        }

        /// <summary>
        /// Close the protocol port.
        /// </summary>
        public void Close()
        {
            stopPort();
        }

        #endregion

        #region Internal Members

        /// <summary>
        /// Send a message.
        /// </summary>
        /// <param name="message">The message to be sent.</param>
        /// <param name="moreDataPending">Are there more message pending to be sent with this call?</param>
        /// <returns>The send result.</returns>
#if CODE_ANALYSIS
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters")]
#endif
        internal SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            if (connection == null || disposed)
            {
                if (counters != null)
                    counters.IncrementWarningCount("WriteErrors", "Can't send on dial-up connection.");
                return SendResult.ConnectionError;
            }

            var data = message.GetByteData();

            if (data == null)
                return SendResult.TooMuchData;

            if (!connection.IsClearToSend)
            {
                if (counters != null)
                    counters.IncrementWarningCount("WriteErrors", "Can't send on dial-up connection.");
                return SendResult.ConnectionError;
            }

            if (writeQueue.Count > 0)
            {
                // Do not fail the modem port on data type 3, 4 or 11 when the queue has messages.
                if ((message.MessageType == ProtocolMessageType.Data3) ||
                    (message.MessageType == ProtocolMessageType.Data4) ||
                    (message.MessageType == ProtocolMessageType.Data11))
                {
                    log.Debug("Dial-up layer is queuing " + message.MessageType + " message with size " + data.Length);
                    queueMessageForSending(data);
                    return SendResult.Throttled;
                }
                else
                {
                    log.Debug("Dial-up layer is failing " + message.MessageType + " message with size " + data.Length);
                    if (traceMonitor != null)
                    {
                        traceMonitor.AddTraceBookmark("Send fail.");
                    }
                    return SendResult.ConnectionError;
                }
            }
            else
            {
                log.Debug("Dial-up layer is sending " + message.MessageType + " message with size " + data.Length);
                queueMessageForSending(data);
                return SendResult.OK;
            }
        }

        /// <summary>
        /// Initiate a connection to the remote node.
        /// </summary>
        /// <returns>true for success.</returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        internal bool Connect()
        {
            if (!initialized)
            {
                connection.GeneratePortEvent(ConnectionEventType.InitializationFailed, false);
            }

            if (!modem.IsValid)
                return false;

            string remoteAddressReference;
            lock (remoteAddressLock)
            {
                remoteAddressReference = remoteAddress;
            }

            if (string.IsNullOrEmpty(remoteAddressReference))
                return false;

            log.Debug("Modem: Dial attempt out to : " + remoteAddressReference);
            
            try
            {
                modem.MakeCall(remoteAddressReference);

                // flush what remains in the received queue.
                receivedFifo.Reset();
                lock (writeQueueLock)
                {
                    writeQueue.Reset();
                }
            }
            catch (Exception e1)
            {
                log.Error("Connect : " + e1);
                if (counters != null) counters.IncrementCounter("ConnectionErrors");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Disconnect the current session.
        /// </summary>
        /// <returns>true for success.</returns>
        internal bool Disconnect()
        {
            if (!modem.IsValid)
                return false;

            if (connection == null || disposed)
                return true;

            try
            {
                // Stop the timeout timers
                idleTimeout.Stop();
                ackTimeout.Stop();

                // set this state to false in order not to have any sends until the underlying
                // connection has completely closed.
                connection.SetIsClearToSend(false);

                // if disposing of an old connection after a new one has just been established
                // we don't need to do this.
                if (disposingOldConnectionOnNewConnection)
                    return true;

                // Hang up
                modem.Disconnect();

                if (counters != null) log.Debug("Modem: Disconnect by Protocol Service.");
            }
            catch (Exception e)
            {
                log.Error("Disconnect : " + e);
                if (counters != null) counters.IncrementCounter("OtherErrors");
            }

            return true;
        }

        /// <summary>
        /// The status of the connection.
        /// </summary>
        internal ConnectionState ConnectionStatus
        {
            get
            {
                var state = ConnectionState.Disconnected;

                if (modem.IsValid)
                {
                    // Establish port state
                    if (modem.IsConnected)
                        state = ConnectionState.Connected;
                    else if (modem.IsConnecting)
                        state = ConnectionState.Connecting;
                    else
                        state = ConnectionState.Disconnected;
                }

                return state;
            }
        }

        /// <summary>
        /// Returns the physical address of the connection.
        /// </summary>
        internal string PhysicalAddress
        {
            get { return modem.PhoneNumber; }
        }

        #endregion

        #region IDisposable Members

        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (disposed == false)
                    {
                        disposed = true;

                        // destroy the underlying connection.
                        if (connection != null)
                        {
                            connection.Dispose();
                            connection = null;
                        }

                        modem.Connected -= modem_Connected;
                        modem.DataAvailable -= modem_DataAvailable;
                        modem.WriteComplete -= modem_WriteComplete;
                        modem.Disconnected -= modem_Disconnected;
                        modem.Counters.Errors -= modem_Errors;
                        modem.InitializationFailed -= modem_InitializationFailed;
                        // destroy the modem
                        modem.Dispose();

                        // dispose of the time-outs
                        if (ackTimeout != null) ackTimeout.Dispose();
                        if (idleTimeout != null) idleTimeout.Dispose();

                        // trace.
                        if (traceMonitor != null)
                        {
                            traceMonitor.Dispose();
                            traceMonitor = null;
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error("DialupManager.Dispose : " + e);
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        #endregion

        #region Destruction

        // We don't want to allow any manager or connection to be destroyed without
        // being properly disposed of

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~DialupManager()
        {
            Dispose(false);

            // check if the debugger is stil registered for this object.
            DebuggingAsserter<DialupManager>.DisplayAlertIfDebuggee(this);
            return;
        }

        #endregion
    }
}
