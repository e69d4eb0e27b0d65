/*
 * Wraps an asynchronous modem connection and turns its events into blocking calls. MakeCall, Read,
 * Write, Disconnect and WaitForCall each poll the wrapped connection's state every 10 ms until a
 * condition holds or a millisecond timeout passes. Incoming data goes one of two ways, chosen by a
 * flag that Initialize sets: into a locked byte FIFO that Read drains, or back out through
 * DataAvailable. Write completions add up in a locked byte count, which Write resets and then
 * polls. A successful Initialize creates the FIFO and subscribes the handlers, and Dispose removes
 * the handlers and disposes the wrapped connection.
 */
using System;
using System.Security.Permissions;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Solrovia.Emcs.DataModemLibrary
{
    /// <summary>
    /// ModemConnectioSynchronous - modem connection data type which provides a
    /// synchronous method interface to the underlying asynchronous ModemConnection 
    /// implementation.
    /// </summary>
    public class ModemConnectionSynchronous : IDisposable
    {
        /// <summary>
        /// Built in the constructor with this class's counters object, so counter events from both
        /// layers come from one ModemCounters.
        /// </summary>
        private readonly ModemConnection modemConnectionAsynchronous;

        /// <summary>
        /// Set only by Initialize. When true, incoming bytes are buffered for Read and
        /// DataAvailable is not raised.
        /// </summary>
        private bool synchronousRead;

        private readonly ModemCounters counters;

        private readonly object synchronousWriteLengthLock = new object();
        /// <summary>
        /// Bytes reported written since the current Write began: Write sets it to zero and
        /// onWriteComplete adds to it.
        /// </summary>
        private uint synchronousWriteLength;

        private readonly object synchronousReadFifoLock = new object();
        /// <summary>
        /// Null until an Initialize overload succeeds.
        /// </summary>
        private Fifo<byte> synchronousReadFifo;

        private void onDataAvailable(object sender, DataAvailableEventArgs e)
        {
            if (synchronousRead)
            {
                lock (synchronousReadFifoLock)
                {
                    // Copies e.Length bytes into the FIFO under the same lock that Read holds
                    // while checking Length and dequeuing, so both see a consistent count.
                    synchronousReadFifo.Enqueue(e.GetData(), 0, e.Length);
                }
            }
            else if (DataAvailable != null)
            {
                // Re-raises the event with this wrapper as sender instead of the inner connection.
                DataAvailable(this, e);
            }
        }

        private void onWriteComplete(object sender, WriteCompleteEventArgs e)
        {
            lock (synchronousWriteLengthLock)
            {
                // Adds up across several completion events, so a 100-byte write reported as 60 and
                // then 40 reaches 100.
                synchronousWriteLength += (uint)e.Length;
            }
        }

        private void onDisconnected(object sender, CallStatusEventArgs e)
        {
            if (Disconnected != null)
            {
                // Forwarded with this wrapper as sender, whichever read mode was chosen.
                Disconnected(this, e);
            }
        }

        /// <summary>
        /// Data Available - This event is triggered when data has arrived from the PSTN line.
        /// </summary>
        public event EventHandler<DataAvailableEventArgs> DataAvailable;
        
        /// <summary>
        /// Disconnected
        /// </summary>
        public event EventHandler<CallStatusEventArgs> Disconnected;

        /// <summary>
        /// MakeCall - initiate a modem connection
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public ModemConnectionResult MakeCall(string phoneNumber, int millisecondsTimeout)
        {
            // If the dial request is refused, returns Failure at once without waiting or counting
            // a timeout.
            if (!modemConnectionAsynchronous.MakeCall(phoneNumber))
                return ModemConnectionResult.Failure;

            DateTime start = DateTime.Now;
            TimeSpan runningTime = new TimeSpan(0L);
            TimeSpan timeout = new TimeSpan(0, 0, 0, 0, millisecondsTimeout);

            // Waits while the connection still reports connecting. The loop ends when that stops
            // or when elapsed wall-clock time reaches the timeout.
            while (runningTime < timeout)
            {
                if (!modemConnectionAsynchronous.IsConnecting)
                    break;

                System.Threading.Thread.Sleep(10);
                runningTime = DateTime.Now - start;
            }

            // Success depends only on the call direction being outgoing, not on how the loop
            // ended.
            if (modemConnectionAsynchronous.CallDirection == CallDirection.OutgoingCall)
                return ModemConnectionResult.Success;

            // A timeout is counted and reported only when the loop ran out of time; if connecting
            // stopped without an outgoing call, the result is Failure. With millisecondsTimeout 0
            // the loop never runs and 0 >= 0 holds, so the result is Timeout unless the call is
            // already outgoing.
            if (runningTime >= timeout)
            {
                counters.IncrementMakeCallTimedoutCounter();
                return ModemConnectionResult.Timeout;
            }
            else
                return ModemConnectionResult.Failure;
        }

        /// <summary>
        /// Read - synchronously read data from the modem over the PSTN connection. 
        /// Should only be called by the transmitting end changing data using a half-duplex protocol.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int Read(ref byte[] data, int offset, int length,
            int millisecondsInterMessageTimeout, int millisecondsTotalTimeout)
        {
            // Returns 0 and leaves data untouched if the connection is not valid.
            if (!modemConnectionAsynchronous.IsValid)
                return 0;

            DateTime start = DateTime.Now;
            TimeSpan runningTime = new TimeSpan(0L);
            TimeSpan timeout = new TimeSpan(0, 0, 0, 0, millisecondsTotalTimeout);

            int lastReadCount = 0;
            // The gap timer starts at entry, so if no byte arrives within
            // millisecondsInterMessageTimeout the wait ends early even when total time remains.
            DateTime lastReadTimeStamp = DateTime.Now;
            TimeSpan messageTimeout = new TimeSpan(0L);
            TimeSpan inteMessageTimeout = new TimeSpan(0, 0, 0, 0, millisecondsInterMessageTimeout);

            // Waits until the FIFO holds length bytes, the connection drops, the total timeout
            // passes, or the buffer stops growing for longer than the inter-message timeout.
            while (runningTime < timeout && modemConnectionAsynchronous.IsConnected)
            {
                lock (synchronousReadFifoLock)
                {
                    if (synchronousReadFifo.Length >= length)
                        break;

                    // Any change in the buffered count restarts the gap timer. For example, with a
                    // 500 ms gap limit and bytes arriving every 100 ms, only the total timeout or
                    // reaching length ends the wait.
                    if (synchronousReadFifo.Length != lastReadCount)
                    {
                        lastReadCount = synchronousReadFifo.Length;
                        lastReadTimeStamp = DateTime.Now;
                    }
                }

                messageTimeout = DateTime.Now - lastReadTimeStamp;
                if (messageTimeout > inteMessageTimeout)
                    break;

                System.Threading.Thread.Sleep(10);
                runningTime = DateTime.Now - start;
            }

            // Whatever ended the wait, this returns at most length bytes from what is buffered
            // now, which may be fewer or zero. Any extra bytes stay in the FIFO for the next Read.
            lock (synchronousReadFifoLock)
            {
                int count;
                if (synchronousReadFifo.Length >= length)
                    count = length;
                else
                    count = synchronousReadFifo.Length;

                // Dequeues into data starting at offset, so the caller's array needs room for
                // count bytes from that position.
                synchronousReadFifo.Dequeue(ref data, offset, count);

                return count;
            }
        }

        /// <summary>
        /// Disconnect - drop the modem connection.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public ModemConnectionResult Disconnect(int millisecondsTimeout)
        {
            // An invalid connection is treated as already disconnected.
            if (!modemConnectionAsynchronous.IsValid)
                return ModemConnectionResult.Success;

            modemConnectionAsynchronous.Disconnect();

            DateTime start = DateTime.Now;
            TimeSpan runningTime = new TimeSpan(0L);
            TimeSpan timeout = new TimeSpan(0, 0, 0, 0, millisecondsTimeout);

            // Polls every 10 ms until the connection reports not connected or the timeout passes.
            while (runningTime < timeout)
            {
                if (!modemConnectionAsynchronous.IsConnected)
                    break;

                System.Threading.Thread.Sleep(10);
                runningTime = DateTime.Now - start;
            }

            // The result comes from the final state, not from elapsed time, so a drop seen just
            // after the loop ends still gives Success.
            if (!modemConnectionAsynchronous.IsConnected)
                return ModemConnectionResult.Success;

            return ModemConnectionResult.Timeout;
        }

        /// <summary>
        /// Write - synchronously write data to the modem over the PSTN connection.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int Write(byte[] data, int length, int millisecondsTimeout)
        {
            lock (synchronousWriteLengthLock)
            {
                // Reset before the write is issued, so the total counts completions from this call
                // onward.
                synchronousWriteLength = 0;
            }

            // If the wrapped connection refuses the write, returns 0 without waiting.
            if (modemConnectionAsynchronous.Write(data, length))
            {
                DateTime start = DateTime.Now;
                TimeSpan runningTime = new TimeSpan(0L);
                TimeSpan timeout = new TimeSpan(0, 0, 0, 0, millisecondsTimeout);

                while (runningTime < timeout && modemConnectionAsynchronous.IsConnected)
                {
                    lock (synchronousWriteLengthLock)
                    {
                        // The wait ends early only when the reported total equals length exactly;
                        // otherwise it runs until timeout or disconnect.
                        if (synchronousWriteLength == length)
                            break;
                    }

                    System.Threading.Thread.Sleep(10);
                    runningTime = DateTime.Now - start;
                }

                // Returns the bytes confirmed written so far, which can be fewer than length after
                // a timeout or disconnect.
                lock (synchronousWriteLengthLock)
                {
                    // cast and use normal int from now...
                    return (int)synchronousWriteLength;
                }
            }
            else
                return 0;
        }

        /// <summary>
        /// WaitForCall
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public ModemConnectionResult WaitForCall(int millisecondsTimeout)
        {
            // Unlike Disconnect, an invalid connection is reported here as Failure.
            if (!modemConnectionAsynchronous.IsValid)
                return ModemConnectionResult.Failure;

            DateTime start = DateTime.Now;
            TimeSpan runningTime = new TimeSpan(0L);
            TimeSpan timeout = new TimeSpan(0, 0, 0, 0, millisecondsTimeout);

            // Returns Success as soon as the connection reports connected, whatever the call
            // direction, so a connection already up when this is called counts at once.
            while (runningTime < timeout)
            {
                if (modemConnectionAsynchronous.IsConnected)
                    return ModemConnectionResult.Success;

                System.Threading.Thread.Sleep(10);
                runningTime = DateTime.Now - start;
            }

            return ModemConnectionResult.Timeout;

        }

        /// <summary> 
        /// Initialize
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public bool Initialize(
            Guid modemGlobalId,
            bool is1075Modem,
            int millisecondsTransmitDelay,
            bool isSynchronousRead)
        {
            // If the wrapped initialization fails, returns false before the FIFO is created or any
            // handler is subscribed.
            if (!modemConnectionAsynchronous.Initialize(modemGlobalId, true,
                is1075Modem, millisecondsTransmitDelay))
                return false;

            // Each successful Initialize starts with a fresh, empty FIFO.
            synchronousReadFifo = new Fifo<byte>();

            modemConnectionAsynchronous.DataAvailable += onDataAvailable;
            modemConnectionAsynchronous.WriteComplete += onWriteComplete;
            modemConnectionAsynchronous.Disconnected += onDisconnected;

            // Set after subscribing. Until this line the flag keeps its earlier value (false on a
            // new object), so data arriving in between goes to DataAvailable.
            synchronousRead = isSynchronousRead;

            return true;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public bool Initialize(
            string comPortName,
            bool is1075Modem,
            int millisecondsTransmitDelay,
            bool isSynchronousRead)
        {
            // Same sequence as the Guid overload, but selects the modem by COM port name.
            if (!modemConnectionAsynchronous.Initialize(comPortName, true,
                is1075Modem, millisecondsTransmitDelay))
                return false;

            synchronousReadFifo = new Fifo<byte>();

            modemConnectionAsynchronous.DataAvailable += onDataAvailable;
            modemConnectionAsynchronous.WriteComplete += onWriteComplete;
            modemConnectionAsynchronous.Disconnected += onDisconnected;

            synchronousRead = isSynchronousRead;

            return true;
        }

        /// <summary>
        /// Counters - get the modem connection counters
        /// </summary>
        public ModemCounters Counters
        {
            // The same instance passed to the wrapped connection, so subscribers see counters
            // raised by both layers.
            get { return counters; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public ModemConnectionSynchronous()
        {
            // Created first because the wrapped connection takes the counters at construction.
            counters = new ModemCounters();
            modemConnectionAsynchronous = new ModemConnection(counters);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        private void Dispose(bool disposing)
        {
            // Exceptions during teardown go to the Errors counter and trace output instead of
            // propagating to the caller.
            try
            {
                // Handlers are removed and the wrapped connection disposed only on the Dispose()
                // path; the finalizer path does no cleanup here.
                if (disposing)
                {
                    modemConnectionAsynchronous.DataAvailable -= onDataAvailable;
                    modemConnectionAsynchronous.WriteComplete -= onWriteComplete;
                    modemConnectionAsynchronous.Disconnected -= onDisconnected;
                    modemConnectionAsynchronous.Dispose();
                }
            }
            catch (Exception ex)
            {
                counters.IncrementErrorsCounter("Unhandled Exception in ModemConnectionSynchronous dispose : " + ex.ToString());
                Trace.WriteLine("Unhandled Exception in ModemConnectionSynchronous dispose : " + ex.ToString());
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because cleanup has already run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        [SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        ~ModemConnectionSynchronous()
        {
            Dispose(false);
            // Reached only when the object was finalized without Dispose() having been called,
            // since Dispose() suppresses finalization.
            Solrovia.Diagnostics.DebuggingAsserter<ModemConnectionSynchronous>.DisplayAlertIfDebuggee(this);
        }
    }
}
