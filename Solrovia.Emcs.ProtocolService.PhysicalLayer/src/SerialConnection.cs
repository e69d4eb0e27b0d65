/*
 * Wraps a System.IO.Ports.SerialPort as a ProtocolConnection. Connect starts a background thread
 * that opens the port and then loops on three auto-reset events (close, data received, data
 * queued) with a 500 ms timeout. Send only queues byte arrays and signals that thread, which
 * writes them, recomputes flow control from the free write-buffer space, and passes received bytes
 * upward through ReceiveData. Every use of the SerialPort object, from the constructor, the worker
 * thread and Dispose, is wrapped in one mutex. The closing, isPortOpen and disposed flags drive
 * ConnectionStatus, and Disconnect stops the thread by signalling the close event and joining it.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Solrovia.Emcs.Protocol.ProtocolDiagnostics;
using Solrovia.Emcs.Protocol.ProtocolDiagnostics.Serial;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Diagnostics;
using Solrovia.Threading;

#region Disable Code Analysis Warnings

#pragma warning disable 56502
#pragma warning disable 56506

#endregion // Disable Code Analysis Warnings

namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    internal class SerialConnection : ProtocolConnection
    {
        #region Constructors

        /// <summary>
        /// Builds the SerialPort from the configuration but does not open it; opening happens later
        /// on the worker thread in initializePort. The base constructor gets null and the supplied
        /// counters, and every counter call in this class is guarded by a null check on Counters.
        /// </summary>
        public SerialConnection(SerialConfiguration configuration, IPortPerformanceCounters counters)
            : base(null, counters)
        {
            portName = configuration.PortName;

            serialPort = new SerialPort(
                configuration.PortName,
                configuration.PortBaudRate,
                configuration.PortParity,
                configuration.PortDataBits,
                configuration.PortStopBits);

            if (configuration.UseTrace)
            {
                var portNumber = 0;
                // The numeric port used for tracing is taken by dropping the first three
                // characters of the name, so a name such as "COM12" gives 12. A name of three
                // characters or fewer, or a remainder that is not a number, leaves portNumber at
                // 0, because TryParse writes 0 when it fails.
                if (!String.IsNullOrEmpty(portName)
                    && portName.Length > 3)
                {
                    Int32.TryParse(portName.Remove(0, 3), out portNumber);
                }

                // The trace settings mirror the port settings, including the fixed 10000-byte
                // buffer sizes that are applied to the port just below.
                var settings = new SerialSettings
                {
                    Port = portNumber,
                    BaudRate = configuration.PortBaudRate,
                    Bits = configuration.PortDataBits,
                    Parity = configuration.PortParity,
                    Stops = configuration.PortStopBits,
                    ReceiveBufferSize = readBufferSize,
                    TransmitBufferSize = writeBufferSize,
                };

                var timeOffset = new TimeSpan(0, 10, 0);
                traceMonitor = new TraceMonitor(portNumber,
                "Protocol Service Port : {0} at {1}", settings, settings, timeOffset);
            }

            // Protect Serial port writes with a mutex
            serialPortLock.WaitOne();

            // Buffer sizes and the receive threshold are set before the port is opened. An
            // IOException here is only counted, not rethrown, so construction still succeeds.
            try
            {
                serialPort.WriteBufferSize = writeBufferSize;
                serialPort.ReadBufferSize = readBufferSize;
                serialPort.ReceivedBytesThreshold = receiveBytesThreshold;
            }
            catch (IOException e)
            {
                try
                {
                    if (Counters != null)
                    {
                        Counters.IncrementSeriousErrorCount("WriteErrors", e);
                    }
                }
                catch { }
            }
            finally 
            {
                // Release the Mutex.
                serialPortLock.ReleaseMutex();
            }
        }

        #endregion // Constructors

        // Private Methods
        #region Private Methods

        private void serialPortTask()
        {
            // The array order fixes the WaitAny indices used by the switch: 0 is close, 1 is
            // receive and 2 is send. If several handles are signalled, WaitAny returns the lowest
            // index, so a close request wins over pending receive and send work.
            WaitHandle[] waitHandles = new WaitHandle[] { closePortEvent, receiveDataEvent, sendDataEvent };

            bool failed = false;
            try
            {
                if (!initializePort())
                {
                    return;
                }

                int waitResult;

                do
                {
                    // After 500 ms with nothing signalled, WaitAny returns WaitHandle.WaitTimeout.
                    // That value falls into the default branch, so the send path, the flow-control
                    // check and the trace-file update also run about every half second even
                    // without a send signal.
                    waitResult = WaitHandle.WaitAny(waitHandles, 500, false);

                    try
                    {
                        switch (waitResult)
                        {
                            case 0: // CLOSE EVENT
                                shutdownPort();
                                return;

                            case 1: // RECEIVE DATA EVENT
                                readNewData();
                                break;

                            default: // SEND DATA EVENT
                                int bytesToWrite = 0;
                                sendPendingData();

                                serialPortLock.WaitOne();
                                try
                                {
                                    // This is free space, not pending data: the write buffer size
                                    // minus the bytes still waiting to go out.
                                    bytesToWrite = serialPort.WriteBufferSize - serialPort.BytesToWrite;
                                    // isPortOpen is set here (and cleared by shutdownPort), so
                                    // ConnectionStatus reports Up only after the first pass
                                    // through this branch.
                                    isPortOpen = serialPort.IsOpen;
                                }
                                catch (Exception ex)
                                {
                                    if (Counters != null)
                                    {
                                        Counters.IncrementSeriousErrorCount("WriteErrors", ex);
                                    }
                                }
                                finally
                                {
                                    serialPortLock.ReleaseMutex();
                                }

                                // Flow control uses hysteresis between two free-space thresholds,
                                // so IsClearToSend does not flip on every pass. With the
                                // 10000-byte buffer, 9800 pending bytes leave 200 free, which is
                                // below 300, so sending stops. It resumes only once pending bytes
                                // fall under 9000, leaving more than 1000 free. Between 300 and
                                // 1000 free, the previous state is kept.
                                if (IsClearToSend)
                                {
                                    if (bytesToWrite < clearToSendBufferStopThreshold)
                                    {
                                        IsClearToSend = false;
                                    }
                                }
                                else
                                {
                                    if (bytesToWrite > clearToSendBufferTriggerThreshold)
                                    {
                                        IsClearToSend = true;
                                    }
                                }

                                if (traceMonitor != null)
                                {
                                    traceMonitor.UpdateTraceFiles();
                                }

                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from one pass is counted and the loop continues, so a
                        // single failed read or write does not end the worker thread.
                        if (Counters != null)
                        {
                            Counters.IncrementSeriousErrorCount("WriteErrors", "SerialConnection Critical Error " + ex.Message);
                        }
                    }
                }
                while (waitResult != 0);

                shutdownPort();
            }
            catch (ThreadAbortException ex)
            {
                try
                {
                    // ResetAbort cancels the pending abort, so the thread ends through this
                    // handler without the abort being rethrown. PortFailed is not raised on this
                    // path because failed stays false.
                    Thread.ResetAbort();

                    if (Counters != null)
                    {
                        Counters.IncrementSeriousErrorCount("WriteErrors", "SerialConnection Fatal Thread Abort Error : " + ex.Message);
                    }
                }
                catch { }
            }
            catch (Exception ex)
            {
                if (Counters != null)
                {
                    Counters.IncrementSeriousErrorCount("WriteErrors", "SerialConnection Fatal Error : " + ex.Message);
                }
                failed = true;
            }
            // PortFailed is raised after every handler has finished, and only for an exception
            // that was not caught inside the loop.
            if (failed)
                GeneratePortEvent(ConnectionEventType.PortFailed, false);
        }

        /// <summary>
        /// Opens the port under the lock and subscribes to DataReceived. If Open throws
        /// UnauthorizedAccessException or IOException, it raises PortFailed and returns false, and
        /// serialPortTask then returns without entering its loop. Any other exception reaches the
        /// outer handler in serialPortTask.
        /// </summary>
        private bool initializePort()
        {
            log.Info(portName + " Serial Port Initialize");
            // Protect Serial port open and property writes with a mutex
            serialPortLock.WaitOne();

            try
            {
                serialPort.Open();

                // The handler is attached only after Open succeeds, so no receive signal is wired
                // up for a port that failed to open.
                serialPort.DataReceived += serialPort_DataReceived;
            }
            catch (UnauthorizedAccessException ex)
            {
                if (Counters != null)
                {
                    Counters.IncrementSeriousErrorCount("OtherErrors", ex);
                }

                GeneratePortEvent(ConnectionEventType.PortFailed, false);
                return false;
            }
            catch (IOException ex)
            {
                if (Counters != null)
                {
                    Counters.IncrementSeriousErrorCount("OtherErrors", ex);
                }

                GeneratePortEvent(ConnectionEventType.PortFailed, false);
                return false;
            }
            finally
            {
                // Release the Mutex.
                serialPortLock.ReleaseMutex();
            }

            // Sending is enabled and the upper layer is told that the physical link is connected
            // only after the lock has been released.
            IsClearToSend = true;

            Connected(new ConnectData
            {
                IsPhysicalLayerConnect = true,
                IsConnected = true
            });

            return true;
        }

        private void shutdownPort()
        {
            log.Info(portName + " Serial Port Shutdown");
            // closing is raised before the lock is taken, so readNewData, sendPendingData, Send
            // and Connect back off while the port is being closed.
            closing = true;

            // Protect Serial port close and property writes with a mutex
            serialPortLock.WaitOne();

            try
            {
                serialPort.DataReceived -= serialPort_DataReceived;

                serialPort.Close();
            }
            catch (Exception ex)
            {
                if (Counters != null)
                {
                    Counters.IncrementSeriousErrorCount("OtherErrors", ex);
                }
            }
            finally
            {
                // Release the Mutex.
                serialPortLock.ReleaseMutex();
            }

            // Both flags are reset even when Close threw, which moves ConnectionStatus from
            // Closing to Closed.
            isPortOpen = false;
            closing = false;
        }

        /// <summary>
        /// Reads everything currently buffered in one call. The buffer is sized from BytesToRead,
        /// and the read counts as good only if Read returned exactly that many bytes.
        /// </summary>
        private void readNewData()
        {
            if (closing)
                return;

            bool readOk = false;
            bool hasMoreData = false;
            bool errorOccurred = false;
            byte[] dataBuffer = null;

            // Protect Serial port reads with a mutex
            serialPortLock.WaitOne();

            try
            {
                int bytesToRead = serialPort.BytesToRead;

                dataBuffer = new byte[bytesToRead];

                if (serialPort.Read(dataBuffer, 0, bytesToRead) == bytesToRead)
                    readOk = true;

                if (serialPort.BytesToRead > 1) // is more data pending (kept at 1 to avoid being overwhelmed by serial).
                    hasMoreData = true;
            }
            catch (Exception ex)
            {
                log.Error("readNewData : " + ex);
                if (Counters != null)
                {
                    Counters.IncrementCounter("WriteErrors");
                }

                readOk = false;
                errorOccurred = true;
            }
            finally
            {
                // Release the Mutex.
                serialPortLock.ReleaseMutex();
            }

            // Update our data stream to file
            if (traceMonitor != null)
            {
                // Tracing and delivery happen after the mutex is released, so ReceiveData runs
                // without holding the port lock.
                if (!readOk)
                    traceMonitor.AddTraceBookmark("Read error.");

                traceMonitor.AddTraceBuffer(dataBuffer, CellOptions.Bookmark1);
            }

            if (readOk)
            {
                log.Debug(() => String.Format(portName + " Read : {0}", BitConverter.ToString(dataBuffer)));

                if (Counters != null)
                {
             		Counters.IncrementCounter("BytesReceived", (long)dataBuffer.Length);
         		}

                // hasMoreData tells the receiver whether further bytes were already waiting once
                // this read finished.
                ReceiveData(new ProtocolMessage(dataBuffer), hasMoreData);
            }
            // PortFailed is raised only after the failed read has been traced, and only when Read
            // or BytesToRead threw.
            if (errorOccurred)
                GeneratePortEvent(ConnectionEventType.PortFailed, false);
        }

        /// <summary>
        /// Runs on the SerialPort's own event thread and only signals receiveDataEvent, so all
        /// reads happen on the worker thread under the mutex. Because the event is auto-reset,
        /// several arrivals before the worker wakes collapse into one signal, which readNewData
        /// covers by reading every buffered byte.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                receiveDataEvent.Set();
            }
            catch (Exception ex)
            {
                if (Counters != null)
                    ((ICriticalPerfCategory)Counters).IncrementCriticalErrorCount("serialPort_DataReceived unhandled exception : ", ex);
            }
        }

        /// <summary>
        /// Drains the send queue until Dequeue yields null or closing is set. The mutex is taken
        /// and released once per message, not once for the whole drain.
        /// </summary>
        private void sendPendingData()
        {
            byte[] data = sendQueue.Dequeue();

            while (data != null && !closing)
            {
                bool writeFailed = false;
                bool sendFailed = false;
                // Protect Serial port write with a mutex
                serialPortLock.WaitOne();
                try
                {

                    // A message is written only if it fits into the remaining output buffer;
                    // otherwise it is skipped, not requeued, and only a warning is logged. For
                    // example, with 9950 bytes pending, a 60-byte message is skipped because 10010
                    // is not below 10000.
                    if (serialPort.BytesToWrite + data.Length < serialPort.WriteBufferSize)
                    {
                        serialPort.Write(data, 0, data.Length);
                    }
                    else
                        sendFailed = true;
                }
                catch (IOException e)
                {
                    log.Error("sendPendingData : " + e);
                    if (Counters != null)
                    {
                        Counters.IncrementCounter("WriteErrors");
                    }
                    writeFailed = true;
                    sendFailed = true;
                }
                catch(Exception e)
                {
                    log.Error("sendPendingData : " + e);
                    if (Counters != null)
                    {
                        Counters.IncrementCounter("WriteErrors");
                    }
                    writeFailed = true;
                    sendFailed = true;
                }
                finally
                {
                    // Release the Mutex.
                    serialPortLock.ReleaseMutex();
                }

                if (sendFailed)
                {
                    log.Warn(portName + " Serial send failed " + BitConverter.ToString(data));
                }

                // Only an exception thrown during Write raises PortFailed; a message skipped for
                // lack of buffer space does not.
                if (writeFailed)
                    GeneratePortEvent(ConnectionEventType.PortFailed, false);

                // Update our data stream to file
                if (traceMonitor != null)
                    traceMonitor.AddTraceBuffer(data, CellOptions.None);
                log.Debug(() => String.Format(portName + " Write : {0}", BitConverter.ToString(data)));

                if (Counters != null)
                {
             		Counters.IncrementCounter("BytesSent", (long)data.Length);
         		}
             
                data = sendQueue.Dequeue();
            }
        }
        #endregion PrivateMethods

        #region IProtocolConnection Implementation

        /// <summary>
        /// Never writes to the port itself. It queues the message bytes and signals the worker
        /// thread, so Success means queued, not transmitted. It fails while closing, while the
        /// status is not Up, or while flow control has cleared IsClearToSend. A null byte array
        /// gives ProtocolMessageError.
        /// </summary>
        public override SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            if (closing)
                return SendResult.SendFailure;
            else if (ConnectionStatus == ConnectionState.Up)
            {
                if (!IsClearToSend)
                {
                    // FIFO Buffer is full.
                    return SendResult.SendFailure;
                }

                byte[] buffer = message.GetByteData();

                // Error when getting buffer of the message.
                if (buffer == null)
                {
                    return SendResult.ProtocolMessageError;
                }

                sendQueue.Enqueue(buffer);
                sendDataEvent.Set();

                return SendResult.Success;
            }
            // Port is not open.
            return SendResult.SendFailure;
        }

        private readonly SerialPort serialPort;
        /// <summary>
        /// Written on the worker thread (in the send branch and in shutdownPort) and read by
        /// ConnectionStatus from callers' threads.
        /// </summary>
        private bool isPortOpen = false;
        private Thread serialPortThread;

        /// <summary>
        /// With a threshold of 1, DataReceived is raised as soon as a single byte is buffered.
        /// </summary>
        private const int receiveBytesThreshold = 1;
        /// <summary>
        /// The write size is also the bound used by the fits-in-buffer check in sendPendingData and
        /// by the free-space calculation for flow control.
        /// </summary>
        private const int readBufferSize = 10000;
        private const int writeBufferSize = 10000;

        /// <summary>
        /// Free-space thresholds in bytes: sending stops below 300 free and restarts above 1000
        /// free.
        /// </summary>
        private const int clearToSendBufferStopThreshold = 300;
        private const int clearToSendBufferTriggerThreshold = 1000;

        /// <summary>
        /// Set for the duration of shutdownPort. While it is true, reads and sends are skipped, and
        /// Connect, Send and Disconnect return failure.
        /// </summary>
        private bool closing;
        private readonly string portName;

        /// <summary>
        /// A Mutex must be released by the thread that acquired it, so each WaitOne is paired with
        /// ReleaseMutex in a finally block on the same thread.
        /// </summary>
        private readonly Mutex serialPortLock = new Mutex(false);

        /// <summary>
        /// Each Set wakes the worker once and resets automatically, so repeated Sets before a wait
        /// count as one.
        /// </summary>
        private AutoResetEvent closePortEvent = new AutoResetEvent(false);
        private AutoResetEvent receiveDataEvent = new AutoResetEvent(false);
        private AutoResetEvent sendDataEvent = new AutoResetEvent(false);

        /// <summary>
        /// Filled by Send and drained by sendPendingData on the worker thread; it is created with a
        /// limit of 100 entries.
        /// </summary>
        private readonly LimitedLengthQueue<byte[]> sendQueue = new LimitedLengthQueue<byte[]>(100);
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // The trace monitor for debugging the data streams.
        private TraceMonitor traceMonitor;
        /// <summary>
        /// Set at the end of Dispose whatever happened there; from then on ConnectionStatus reports
        /// Closed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Status of the connection device.  
        /// </summary>
        public override ConnectionState ConnectionStatus
        {
            get
            {
                // The checks run in priority order (disposed, then closing, then isPortOpen), so a
                // port that is still open but closing reports Closing.
                if (disposed)
                {
                    return ConnectionState.Closed;
                }
                if (closing)
                {
                    return ConnectionState.Closing;
                }
                if (isPortOpen)
                {
                    return ConnectionState.Up;
                }

                return ConnectionState.Closed;
            }
        }

        /// <summary>
        /// Returns true as soon as a worker thread is running or has been started. Opening happens
        /// asynchronously, so a failed open is reported later through PortFailed rather than
        /// through this return value.
        /// </summary>
        public override bool Connect()
        {
            if (closing)
                return false;
            if (ConnectionStatus == ConnectionState.Up)
            {
                return true;
            }

            // Start thread to connect serial port and read data.
            if (serialPortThread == null || !serialPortThread.IsAlive)
            {
                // A new thread is created only when none exists or the previous one has ended, for
                // example after a failed open. As a background thread, it does not keep the
                // process alive.
                serialPortThread = new Thread(serialPortTask);

                serialPortThread.Name = portName + "Thread";
                serialPortThread.IsBackground = true;
                serialPortThread.Start();
            }

            return true;
        }

        /// <summary>
        /// Refuses while closing or after disposal, counting a warning, and returns true at once if
        /// the status is already Closed. Otherwise it signals the worker to close and waits up to 5
        /// seconds for the thread to finish.
        /// </summary>
        public override bool Disconnect()
        {
            if (closing)
            {
                if (Counters != null)
                {
                    Counters.IncrementWarningCount("OtherErrors", "Disconnect on closing port.");
                }
                return false;
            }
            if (disposed)
            {
                if (Counters != null)
                {
                    Counters.IncrementWarningCount("OtherErrors", "Disconnect on disposed port.");
                }
                return false;
            }
            if (ConnectionStatus == ConnectionState.Closed)
            {
                return true;
            }

            // Kill thread which disconnects at the serial port.
            if (serialPortThread != null)
            {
                if (serialPortThread.IsAlive)
                {
                    //stop the thread action
                    closePortEvent.Set();
                    bool bThreadFinished = serialPortThread.Join(5000);

                    if (!bThreadFinished)
                    {
                        //log time to Die.
                        try
                        {
                            log.Fatal("Failed shutting down timerThread thread.");
                        }
                        finally
                        {
                            // PerformSuicide sits in a finally block, so it is called even if
                            // writing the fatal log entry throws.
                            ProcessorBase.PerformSuicide();
                        }

                        if (Counters != null)
                        {
                            Counters.IncrementSeriousErrorCount("OtherErrors", "Serial Thread Aborted");
                        }
                    }

                    // Clearing the reference makes the next Connect start a fresh thread.
                    serialPortThread = null;
                }
            }

            return true;
        }

        /// <summary>
        /// The status is fixed: the getter always returns InControl, and any attempt to set it
        /// throws ArgumentException.
        /// </summary>
        public override FlowControlState FlowControlStatus
        {
            get
            {
                return FlowControlState.InControl;
            }
            set
            {
                throw new ArgumentException("Serial port cannot change its flow control status.");
            }
        }

        public override string PhysicalAddress
        {
            get { return string.Empty; }
        }
        #endregion IProtocolConnection Implementation

        #region IDisposable Implementation
        /// <summary>
        /// Dispose(false) releases none of the port, mutex or events here; it only marks the object
        /// disposed and passes on to the base class.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~SerialConnection()
        {
            //if event never generated we will get an alert here.
            Dispose(false);

            DebuggingAsserter<SerialConnection>.DisplayAlertIfDebuggee(this);
        }

        /// <summary>
        /// Cleanup order matters. Disconnect first stops the worker thread; then the port is
        /// disposed under the mutex; only then are the mutex and events closed, because a running
        /// worker would still wait on them. Any exception is counted as critical and swallowed. A
        /// repeated call skips the cleanup because disposed is already set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && !disposed)
                {
                    Disconnect();

                    serialPortLock.WaitOne();
                    try
                    {
                        serialPort.Dispose();
                    }
                    finally
                    {
                        serialPortLock.ReleaseMutex();
                    }

                    serialPortLock.Close();
                    closePortEvent.Close();
                    sendDataEvent.Close();
                    receiveDataEvent.Close();

                    if (traceMonitor != null)
                        traceMonitor.Dispose();
                    traceMonitor = null;
                }
            }
            catch (Exception exception)
            {
                try
                {
                    if (Counters != null)
                    {
                        ((ICriticalPerfCategory)Counters).IncrementCriticalErrorCount("OtherErrors", exception);
                    }
                }
                catch { }
            }
            finally
            {
                // Runs whether or not cleanup threw, so the object is always marked disposed and
                // the base Dispose is always called.
                disposed = true;
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
#pragma warning restore 56506
#pragma warning restore 56502
