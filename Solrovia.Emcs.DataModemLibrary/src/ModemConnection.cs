/*
 * Wraps one modem line as a connection object. Initialization finds the modem by GUID or COM port,
 * opens a line through the shared Tapi32Manager instance and subscribes to its Connected,
 * Disconnected, RingingDetected and LineClosed callbacks. Those callbacks move the isConnecting,
 * isConnected and valid flags, and get or release the comms handle that reads and writes use. A
 * background thread waits on two overlapped I/O events. It issues reads while a call is connected,
 * raises DataAvailable for received bytes and frees pinned write buffers as completions arrive.
 * Shared call state is guarded by a ReaderWriterLockSlim, and public events are raised only after
 * that lock is released. Initialize must succeed before MakeCall, AnswerIncomingCall or Write do
 * anything, and Dispose stops the thread and closes the line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using Solrovia.Diagnostics;
using System.Globalization;
using System.Timers;

namespace Solrovia.Emcs.DataModemLibrary
{
    /// <summary>
    /// One instance owns one line and at most one call on it, incoming or outgoing. Instances from
    /// the public constructor use a 30 second one-shot timer to reopen the line after the manager
    /// reports it closed.
    /// </summary>
    public class ModemConnection : IDisposable
    {
        private static readonly SolroviaLogger log =
            SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set when ringing is detected or MakeCall starts dialling. Cleared when the call
        /// connects, drops, or lineMakeCall fails.
        /// </summary>
        private bool isConnecting = false;
        /// <summary>
        /// Set by Disconnect while a call exists, and cleared by onDisconnected or onLineClosed.
        /// While it is true the read/write thread issues no new reads.
        /// </summary>
        private bool isDisconnecting = false;
        /// <summary>
        /// True from onConnected until the call drops or the line closes. The read/write thread
        /// only reads, and CallDirection only reports a direction, while this is true.
        /// </summary>
        private bool isConnected = false;
        /// <summary>
        /// Read in onRingingDetected when a call arrives. A change takes effect from the next ring.
        /// </summary>
        private bool autoAnswerCalls = false;
        /// <summary>
        /// The only effect of this flag is to enable writeDisconnectStrings.
        /// </summary>
        private bool is1075 = false;

        /// <summary>
        /// Started by onLineClosed unless shutting down. Its Elapsed handler calls reinitialize to
        /// reopen the line.
        /// </summary>
        private readonly System.Timers.Timer reinitializeTimer = new System.Timers.Timer();
        /// <summary>
        /// Set by Dispose. It ends the read/write thread's loop and stops onLineClosed from
        /// scheduling a reopen.
        /// </summary>
        private bool shuttingDown = false;
        /// <summary>
        /// True once the line is open. False after onLineClosed until reinitialize reopens it.
        /// MakeCall, AnswerIncomingCall, Disconnect and Write return early while it is false.
        /// </summary>
        private bool valid = false;
        /// <summary>
        /// Set when a call connects. Cleared on disconnect, line close, SetDisconnected and at the
        /// start of writeDisconnectStrings, so the strings are sent at most once per connection.
        /// </summary>
        private bool isWritingDisconnectStringsRequired = false;
        private Guid modemId = Guid.Empty;
        private string comPort = "";
        /// <summary>
        /// Stays -1 unless initialize finds a matching modem; -1 makes initialize fail.
        /// </summary>
        private int deviceId = -1;
        private readonly ModemCounters counters;
        private Thread readWriteThread = null;
        /// <summary>
        /// Both events are manual-reset and start unsignalled. Each is attached to its overlapped
        /// structure, and the read/write thread resets it after handling a completion.
        /// </summary>
        private IntPtr writeEvent = IntPtr.Zero;
        private IntPtr readEvent = IntPtr.Zero;
        /// <summary>
        /// A FIFO of pinned write buffers and their unsent byte counts. Write appends, and the
        /// read/write thread frees entries as completions report bytes. Both sides lock on the list
        /// itself with Monitor.
        /// </summary>
        private readonly List<BufferPinDetails> writeBufferPin = new List<BufferPinDetails>();
        /// <summary>
        /// Pin for the buffer of the read currently in progress. Allocated and freed only on the
        /// read/write thread.
        /// </summary>
        private GCHandle? readBufferPin = null;
        /// <summary>
        /// One overlapped structure is reused for every write and another for every read. Each is
        /// bound to its event in initialize.
        /// </summary>
        private NativeOverlapped overlappedWrite;
        private NativeOverlapped overlappedRead;
        /// <summary>
        /// Holds the number passed to MakeCall; incoming calls leave it empty. Cleared when the
        /// call drops.
        /// </summary>
        private string phoneNumber = "";
        /// <summary>
        /// Comms handle for the active call, taken from the manager in onConnected. IntPtr.Zero
        /// when there is no call. Whoever swaps it to zero under the write lock closes the old
        /// value after releasing the lock.
        /// </summary>
        private IntPtr commHandle = IntPtr.Zero;

        /// <summary>
        /// Guards the call handles, the comms handle and the phone number. Every section uses a
        /// TryEnter with modemLockTimeout and logs instead of throwing on timeout. Recursion is
        /// allowed, so the upgradeable read lock can be upgraded to a write lock in the callbacks.
        /// </summary>
        private readonly ReaderWriterLockSlim modemConnectionLock;
        /// <summary>
        /// Milliseconds, so a lock wait gives up after one minute.
        /// </summary>
        private const int modemLockTimeout = 60000;

        /// <summary>
        /// Zero means no call of that kind. A non-zero incomingCallHandle makes the call count as
        /// incoming wherever both handles are checked.
        /// </summary>
        private uint incomingCallHandle = 0;
        private uint outgoingCallHandle = 0;
        private uint lineHandle = 0;

        // To ensure that older modems don't loose characters...
        private TimeSpan transmitDelay;
        /// <summary>
        /// Stamped by the read/write thread whenever bytes arrive. Write waits until transmitDelay
        /// has passed since this time.
        /// </summary>
        private DateTime lastReadTime = DateTime.Now;
        private readonly Object lastReadTimeLock = new Object();

        /// <summary>
        /// All of these are raised outside the lock, so handlers may call back into this object
        /// without waiting on a lock it still holds.
        /// </summary>
        public event EventHandler<CallStatusEventArgs> Connected;
        public event EventHandler<CallStatusEventArgs> Disconnected;
        public event EventHandler RingingDetected;
        public event EventHandler<DataAvailableEventArgs> DataAvailable;
        public event EventHandler<WriteCompleteEventArgs> WriteComplete;
        public event EventHandler<System.EventArgs> InitializationFailed;

        /// <summary>
        /// Handles the manager's Connected callback. It acts only for this line while valid and not
        /// already connected. Under the write lock it fetches the comms handle for the pending
        /// incoming or outgoing call and clears fAbortOnError on the port. It then sets the
        /// connected flags, even if the write lock timed out, and raises Connected with the
        /// direction after all locks are released.
        /// </summary>
        private void onConnected(object sender, Tapi32ManagerEventArgs e)
        {
            bool sendEvent = false;
            CallDirection direction = CallDirection.NotInCall;
            log.Debug(() => String.Format("onConnected: valid = " + valid.ToString()));

            // The upgradeable read lock lets the flags be checked consistently and later upgraded
            // to the write lock without another thread slipping a writer in between.
            if (modemConnectionLock.TryEnterUpgradeableReadLock(modemLockTimeout))
            {
                try
                {
                    // Callbacks can carry any line's handle, so events for another line, or
                    // arriving while this line is closed, are ignored.
                    if (valid && lineHandle == e.LineHandle)
                    {
                        // Prevents a second Connected event and counter increment for a call that
                        // is already connected.
                        if (isConnected == false)
                        {
                            sendEvent = true;
                            if (modemConnectionLock.TryEnterWriteLock(modemLockTimeout))
                            {
                                try
                                {
                                    // A handle recorded by onRingingDetected means this connection
                                    // answered an incoming call; otherwise the outgoing handle
                                    // from MakeCall is used.
                                    if (incomingCallHandle != 0)
                                    {
                                        commHandle = Tapi32Manager.Instance(counters).getCommsHandle(incomingCallHandle,
                                                                                                     lineHandle, counters);
                                        direction = CallDirection.IncomingCall;
                                    }
                                    else
                                    {
                                        commHandle = Tapi32Manager.Instance(counters).getCommsHandle(outgoingCallHandle,
                                                                                                     lineHandle, counters);
                                        direction = CallDirection.OutgoingCall;
                                    }

                                    // Ignore errors since racal 5665 modems cause issues...
                                    NativeMethods.DCB dcb = new NativeMethods.DCB();
                                    NativeMethods.GetCommState(commHandle, ref dcb);
                                    // With fAbortOnError cleared, a line error does not make the
                                    // driver end outstanding reads and writes with an error. The
                                    // results of GetCommState and SetCommState are not checked.
                                    dcb.fAbortOnError = 0;
                                    NativeMethods.SetCommState(commHandle, ref dcb);
                                }
                                finally
                                {
                                    modemConnectionLock.ExitWriteLock();
                                }
                            }
                            else
                            {
                                log.Error("onConnected: writer lock failed.");
                            }

                            // From here on, Disconnect and Dispose send the disconnect strings if
                            // is1075 is set.
                            isWritingDisconnectStringsRequired = true;
                            isConnected = true;
                            isConnecting = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and not rethrown, so the manager's callback always
                    // returns normally.
                    log.Error(@"Modem.Catch : ex = " + ex.Message);
                }
                finally
                {
                    modemConnectionLock.ExitUpgradeableReadLock();
                }
            }
            else
            {
                log.Error("onConnected: reader lock failed.");
            }

            // Increment and send outside lock in mspec...
            if (sendEvent)
            {
                // Runs only on the transition into the connected state, so each call is counted
                // and announced once.
                counters.IncrementConnectedCounter();
                if (Connected != null)
                    Connected(this, new CallStatusEventArgs(direction));
            }

            log.Debug(() => String.Format("onConnected end: valid = " + valid.ToString()));
        }

        /// <summary>
        /// Handles the manager's Disconnected callback for this line while a call is connected or
        /// being set up. It clears all call flags and the phone number, and calls lineDisconnect
        /// for the incoming or outgoing handle. It detaches the comms handle under the write lock,
        /// raises Disconnected after the locks are released, and closes the old comms handle last.
        /// </summary>
        private void onDisconnected(object sender, Tapi32ManagerEventArgs e)
        {
            bool sendEvent = false;
            IntPtr oldcommHandle = IntPtr.Zero;

            log.Debug(() => String.Format("onDisconnected : valid = " + valid.ToString()));
            if (modemConnectionLock.TryEnterUpgradeableReadLock(modemLockTimeout))
            {
                try
                {
                    if (valid && lineHandle == e.LineHandle)
                    {
                        // If no call was in progress or being set up, nothing changes and no event
                        // is raised.
                        if (isConnected == true || isConnecting == true)
                        {
                            // The flags are cleared under the upgradeable read lock before the
                            // write lock is tried, so they are reset even if that lock times out.
                            counters.IncrementDisconnectedCounter();
                            isConnected = false;
                            isConnecting = false;
                            isDisconnecting = false;
                            isWritingDisconnectStringsRequired = false;

                            if (modemConnectionLock.TryEnterWriteLock(modemLockTimeout))
                            {
                                try
                                {
                                    phoneNumber = "";

                                    if (incomingCallHandle != 0)
                                    {
                                        // The handle is passed by ref, so lineDisconnect can
                                        // update the stored field.
                                        Tapi32Manager.Instance(counters).lineDisconnect(lineHandle, ref incomingCallHandle);
                                    }
                                    else
                                    {
                                        Tapi32Manager.Instance(counters).lineDisconnect(lineHandle, ref outgoingCallHandle);
                                    }

                                    // Only the value is taken here; it is closed after both locks
                                    // are released.
                                    oldcommHandle = commHandle;
                                    commHandle = IntPtr.Zero;
                                }
                                finally
                                {
                                    modemConnectionLock.ExitWriteLock();
                                }
                            }
                            else
                            {
                                log.Error("onDisconnected: writer lock failed.");
                            }

                            // Send Event...
                            sendEvent = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error(@"Modem.Catch : ex = " + ex.Message);
                }
                finally
                {
                    modemConnectionLock.ExitUpgradeableReadLock();
                }
            }
            else
            {
                log.Error("onDisconnected: reader lock failed.");
            }

            // Raised even when the write lock timed out, as long as a call was in progress.
            if (sendEvent)
            {
                if (Disconnected != null)
                    Disconnected(this, new CallStatusEventArgs(CallDirection.NotInCall));
            }

            // Cant dispose within Write lock...
            if (oldcommHandle != IntPtr.Zero)
                NativeMethods.CloseHandle(oldcommHandle);

            log.Debug(() => String.Format("onDisconnected end: valid = " + valid.ToString()));
        }

        /// <summary>
        /// Handles the manager's RingingDetected callback for this line. It marks the connection as
        /// connecting and stores the incoming call handle under the write lock. If autoAnswerCalls
        /// is set it answers at once, while still holding the upgradeable read lock. Otherwise a
        /// RingingDetected subscriber is expected to call AnswerIncomingCall, which needs both
        /// isConnecting and the stored handle.
        /// </summary>
        private void onRingingDetected(object sender, Tapi32ManagerEventArgs e)
        {
            bool sendEvent = false;
            log.Debug(() => String.Format("Modem.ringing : valid = " + valid.ToString()));
            if (modemConnectionLock.TryEnterUpgradeableReadLock(modemLockTimeout))
            {
                try
                {
                    if (valid && lineHandle == e.LineHandle)
                    {
                        // Set before the handle is stored, so AnswerIncomingCall finds both set
                        // once the lock is released.
                        isConnecting = true;
                        if (modemConnectionLock.TryEnterWriteLock(modemLockTimeout))
                        {
                            try
                            {
                                incomingCallHandle = e.CallHandle;
                            }
                            finally
                            {
                                modemConnectionLock.ExitWriteLock();
                            }
                        }
                        else
                        {
                            log.Error("onDisconnected: writer lock failed.");
                        }

                        sendEvent = true;

                        // Answering here only requests the connection; the call becomes connected
                        // later through onConnected.
                        if (autoAnswerCalls == true)
                            Tapi32Manager.Instance(counters).lineAnswer(lineHandle, incomingCallHandle, counters);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(@"Modem.Catch : ex = " + ex.Message);
                }
                finally
                {
                    modemConnectionLock.ExitUpgradeableReadLock();
                }
            }
            else
            {
                log.Error("onRingingDetected: reader lock failed.");
            }

            // Send Event, outside lock to that tapimanager can answer...
            if (sendEvent)
            {
                if (RingingDetected != null)
                    RingingDetected(this, new System.EventArgs());
            }

            log.Debug(() => String.Format("Modem.ringing end: valid = " + valid.ToString()));
        }

        /// <summary>
        /// Handles the manager's LineClosed callback for this line. It marks the line invalid, and
        /// if a call was active it tears it down as onDisconnected does and raises Disconnected.
        /// Otherwise it raises InitializationFailed. It then closes the line handle and, unless
        /// Dispose has started, starts the one-shot timer that calls reinitialize.
        /// </summary>
        private void onLineClosed(object sender, Tapi32ManagerEventArgs e)
        {
            bool sendEvent = false;
            bool sendInitializationFailedEvent = false;
            IntPtr oldcommHandle = IntPtr.Zero;

            log.Debug(() => String.Format("Modem.onLineClosed : valid = " + valid.ToString()));
            if (modemConnectionLock.TryEnterUpgradeableReadLock(modemLockTimeout))
            {
                try
                {
                    if (valid && lineHandle == e.LineHandle)
                    {
                        // Close the line.
                        valid = false;

                        if (isConnected == true || isConnecting == true)
                        {
                            counters.IncrementDisconnectedCounter();
                            isConnected = false;
                            isConnecting = false;
                            isDisconnecting = false;
                            isWritingDisconnectStringsRequired = false;

                            if (modemConnectionLock.TryEnterWriteLock(modemLockTimeout))
                            {
                                try
                                {
                                    phoneNumber = "";

                                    if (incomingCallHandle != 0)
                                    {
                                        Tapi32Manager.Instance(counters).lineDisconnect(lineHandle, ref incomingCallHandle);
                                    }
                                    else
                                    {
                                        Tapi32Manager.Instance(counters).lineDisconnect(lineHandle, ref outgoingCallHandle);
                                    }

                                    oldcommHandle = commHandle;
                                    commHandle = IntPtr.Zero;
                                }
                                finally
                                {
                                    modemConnectionLock.ExitWriteLock();
                                }
                            }
                            else
                            {
                                log.Error("onLineClosed: writer lock failed.");
                            }
                            
                            // Send Event...
                            sendEvent = true;
                        }
                        else
                        {
                            // A line that closes without a call in progress is reported as a
                            // failed initialization instead of a disconnection.
                            sendInitializationFailedEvent = true;
                        }

                        // lineClose takes the handle by ref, so the stored field can be updated
                        // before reinitialize opens a new one.
                        Tapi32Manager.Instance(counters).lineClose(ref lineHandle);

                        // shuttingDown is set by Dispose, so no reopen is scheduled for a
                        // connection that is being torn down.
                        if (shuttingDown == false)
                            reinitializeTimer.Start();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(@"Modem.Catch : ex = " + ex.Message);
                }
                finally
                {
                    modemConnectionLock.ExitUpgradeableReadLock();
                }
            }
            else
            {
                log.Error("onLineClosed: reader lock failed.");
            }

            if (sendEvent)
            {
                if (Disconnected != null)
                    Disconnected(this, new CallStatusEventArgs(CallDirection.NotInCall));
            }

            if (sendInitializationFailedEvent)
            {
                if (InitializationFailed != null)
                    InitializationFailed(this, new System.EventArgs());
            }

            // Cant dispose within Write lock...
            if (oldcommHandle != IntPtr.Zero)
                NativeMethods.CloseHandle(oldcommHandle);

            log.Debug(() => String.Format("Modem.onLineClosed end: valid = " + valid.ToString()));
        }

        /// <summary>
        /// Runs on a timer thread 30 seconds after the line closed, because AutoReset is false, it
        /// fires once per start.
        /// </summary>
        private void reinitializeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            reinitialize();
        }

        /// <summary>
        /// Runs on the read/write thread. The buffer it passes on is not reused, because the thread
        /// allocates a fresh one afterwards. A handler exception is logged here so it cannot end
        /// the thread.
        /// </summary>
        private void onDataAvailable(byte[] data, uint length)
        {
            try
            {
                counters.IncrementDataReceivedCounter((int)length);
                if (DataAvailable != null)
                    DataAvailable(this, new DataAvailableEventArgs(data, length));
            }
            catch (Exception ex)
            {
                log.Error(@"Modem.Catch : ex = " + ex.Message);
            }
        }

        /// <summary>
        /// Called from the read/write thread with the byte count the write completion reported.
        /// That can cover several queued Write calls, or only part of one.
        /// </summary>
        private void onWriteComplete(uint writeLength)
        {
            try
            {
                counters.IncrementDataSentCounter((int)writeLength);
                if (WriteComplete != null)
                    WriteComplete(this, new WriteCompleteEventArgs(writeLength));
            }
            catch (Exception ex)
            {
                log.Error(@"Modem.Catch : ex = " + ex.Message);
            }
        }

        /// <summary>
        /// Only acts when is1075 is set and a connection has been made since the last time the
        /// strings were sent. It clears the flag first, then runs up to the given number of rounds.
        /// Each round writes plusplusplus, waits 1.2 s, writes ath0, and checks OksReceived after a
        /// further 0.5 s and again after 1.5 s. A round takes about 3.2 s, so Disconnect's three
        /// retries can block the caller for roughly 9.6 s plus transmit delays.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        private void writeDisconnectStrings(int retries)
        {
            log.Debug(() => String.Format("Modem.writeDisconnectStrings : valid = " + valid.ToString()));

            // Send the disconnect string to the remote modem...
            // This prevents lockups when the modems don't properly disconnect...
            byte[] plusplusplus = new byte[] { 0x2B, 0x2B, 0x2B };
            byte[] ath0 = new byte[] { 0x41, 0x54, 0x48, 0x30, 0x0D };

            // This modem like to string lots of them...
            if (is1075 && isWritingDisconnectStringsRequired)
            {
                // Cleared before writing, so a second call for the same connection sends nothing.
                isWritingDisconnectStringsRequired = false;
                // Reset so that any reply counted by whoever sets OksReceived is known to belong
                // to this attempt.
                OksReceived = 0;
                for (int ii = 0; ii < retries; ++ii)
                {
                    Write(plusplusplus, plusplusplus.Length);
                    Thread.Sleep(1200);
                    Write(ath0, ath0.Length);
                    Thread.Sleep(500);
                    // An early return ends the retries and skips the end-of-method log line.
                    if (OksReceived != 0) return;
                    Thread.Sleep(1500);
                    if (OksReceived != 0) return;
                }
            }

            log.Debug(() => String.Format("Modem.writeDisconnectStrings end: valid = " + valid.ToString()));
        }

        /// <summary>
        /// Searches the installed modems for a matching GUID or, when none is given, a port name
        /// compared case-insensitively using the current culture; the first match wins. If none
        /// matches, deviceId stays -1 and the method returns false. It then creates the two I/O
        /// events, binds them to the overlapped structures and starts the read/write thread. It
        /// subscribes to the manager callbacks, opens the line and increments the manager's
        /// reference count. valid becomes true only at the very end, and any exception is logged
        /// and gives false.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        private bool initialize(Guid modemGlobalId, string comPortName, bool autoAnswer, bool is1075Modem, int millisecondsTransmitDelay)
        {
            log.Debug(() => String.Format("Modem.initialize : valid = " + valid.ToString()));
            try
            {
                is1075 = is1075Modem;

                // Each modem is tested against both criteria. The public overloads pass either an
                // empty GUID or an empty port name, so only one of the tests can match.
                foreach (ModemInfo currentmodem in ModemInfo.GetModems())
                {
                    // Search for com port name...
                    if (modemGlobalId != Guid.Empty && modemGlobalId == currentmodem.Guid)
                    {
                        modemId = currentmodem.Guid;
                        comPort = currentmodem.Port;
                        deviceId = currentmodem.DeviceId;
                        break;
                    }

                    // search for modemguid...
                    if (comPortName.Length > 0 &&
                        comPortName.ToUpper(CultureInfo.CurrentCulture) == currentmodem.Port.ToUpper(CultureInfo.CurrentCulture))
                    {
                        modemId = currentmodem.Guid;
                        comPort = currentmodem.Port;
                        deviceId = currentmodem.DeviceId;
                        break;
                    }
                }

                // -1 is the field's starting value, so it still being -1 means no modem in the
                // list matched.
                if (deviceId == -1)
                {
                    counters.IncrementErrorsCounter("Could not find modem!");
                    return false;
                }

                // Manual-reset, initially unsignalled events. The read/write thread resets them
                // itself after each completion.
                writeEvent = NativeMethods.CreateEvent(IntPtr.Zero, true, false, null);
                readEvent = NativeMethods.CreateEvent(IntPtr.Zero, true, false, null);
                if (writeEvent == IntPtr.Zero || readEvent == IntPtr.Zero)
                {
                    counters.IncrementErrorsCounter("Could not create event!");
                    return false;
                }

                overlappedWrite = new NativeOverlapped();
                overlappedWrite.EventHandle = writeEvent;
                overlappedRead = new NativeOverlapped();
                overlappedRead.EventHandle = readEvent;

                // The thread starts before the line is opened. It only times out every 500 ms
                // until a call connects and a comms handle exists.
                readWriteThread = new Thread(ReadWriteThread);
                readWriteThread.Start();

                // For example, a millisecondsTransmitDelay of 50 gives a 50 ms minimum gap between
                // the last received bytes and the next write.
                transmitDelay = new TimeSpan(0, 0, 0, 0, millisecondsTransmitDelay);
                autoAnswerCalls = autoAnswer;

                Tapi32Manager.Instance(counters).Connected += onConnected;
                Tapi32Manager.Instance(counters).Disconnected += onDisconnected;
                Tapi32Manager.Instance(counters).RingingDetected += onRingingDetected;
                Tapi32Manager.Instance(counters).LineClosed += onLineClosed;

                // The line handle comes back through the out parameter. The manager callbacks are
                // matched against it from here on.
                Tapi32Manager.Instance(counters).lineOpen((uint)deviceId, out lineHandle, counters);

                Tapi32Manager.Instance(counters).incrementReferenceCount();

                valid = true;
                log.Debug(() => String.Format("initialize finished: valid = " + valid.ToString()));
                return true;
            }
            catch (Exception ex)
            {
                log.Error(@"Modem.Catch : ex = " + ex.Message);
            }

            return false;
        }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        private void reinitialize()
        {
            log.Debug(() => String.Format("reinitialize : valid = " + valid.ToString()));
            try
            {
                Tapi32Manager.Instance(counters).lineOpen((uint)deviceId, out lineHandle, counters);
                valid = true;
            }
            catch (Exception ex)
            {
                log.Error(@"Modem.Catch : ex = " + ex.Message);
            }

            log.Debug(() => String.Format("Modem.reinitialize end: valid = " + valid.ToString()));
        }

        // This sets properties for the counters...
        public ModemConnection()
            : this(new ModemCounters())
        {
            // Chains to the internal constructor, then configures the reopen timer. It is a
            // single-shot 30 second delay, and only this constructor sets it up.
            modemConnectionLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

            reinitializeTimer.AutoReset = false;
            reinitializeTimer.Interval = 30000;
            reinitializeTimer.Elapsed += reinitializeTimer_Elapsed;
        }

        // This allows the counters to be set from the outside...
        internal ModemConnection(ModemCounters counters)
        {
            // Lets a caller supply the counters object. The Counters property returns this same
            // instance, and every Tapi32Manager.Instance call passes it.
            modemConnectionLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            this.counters = counters;
        }

        /// <summary>
        /// Reports a direction only while connected, and returns NotInCall if the read lock times
        /// out. When both handles are non-zero, the incoming one wins.
        /// </summary>
        public CallDirection CallDirection
        {
            get
            {
                CallDirection dir = CallDirection.NotInCall;
                if (modemConnectionLock.TryEnterReadLock(modemLockTimeout))
                {
                    try
                    {
                        if (isConnected)
                        {
                            if (incomingCallHandle != 0)
                                dir = CallDirection.IncomingCall;
                            else if (outgoingCallHandle != 0)
                                dir = CallDirection.OutgoingCall;
                        }
                    }
                    finally
                    {
                        modemConnectionLock.ExitReadLock();
                    }
                }
                else
                {
                    log.Error("CallDirection: reader lock failed.");
                }

                return dir;
            }
        }

        public bool IsConnected
        {
            get { return isConnected; }
        }

        public bool IsValid
        {
            get { return valid; }
        }

        public bool IsConnecting
        {
            get { return isConnecting; }
        }

        public Guid ModemId
        {
            get { return modemId; }
        }

        public string ComPort
        {
            get { return comPort; }
        }

        /// <summary>
        /// Returns the number dialled by MakeCall, or empty for incoming calls, when there is no
        /// call, or when the read lock times out.
        /// </summary>
        public string PhoneNumber
        {
            get
            {
                string inCallPhoneNo = string.Empty;

                if (modemConnectionLock.TryEnterReadLock(modemLockTimeout))
                {
                    try
                    {
                        inCallPhoneNo = phoneNumber;
                    }
                    finally
                    {
                        modemConnectionLock.ExitReadLock();
                    }
                }
                else
                {
                    log.Error("PhoneNumber: reader lock failed.");
                }

                return inCallPhoneNo;
            }
        }

        /// <summary>
        /// Read by onRingingDetected when a call arrives, so a change applies from the next ring.
        /// </summary>
        public bool AutoAnswerCalls
        {
            set { autoAnswerCalls = value; }
            get { return autoAnswerCalls; }
        }

        public ModemCounters Counters
        {
            get { return counters; }
        }

        // This allows the other thread to see if the modem returned OK in response to a ++++
        public int OksReceived { get; set; }

        /// <summary>
        /// Starts an outgoing call and returns true once lineMakeCall accepts it; the connection
        /// itself completes later through onConnected. It returns false when the line is invalid,
        /// when a call is already ringing, dialling or active, when the write lock times out, or
        /// when lineMakeCall fails. If lineMakeCall throws, the phone number and connecting flag
        /// are reset and the exception is rethrown.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public bool MakeCall(string telephoneNumber)
        {
            log.Debug(() => String.Format("Modem.MakeCall : valid = " + valid.ToString()));
            if (valid == false)
            {
                return false;
            }
            if (modemConnectionLock.TryEnterWriteLock(modemLockTimeout))
            {
                try
                {
                    // Any non-zero call handle counts as a call in progress, so a call must be
                    // torn down before another can be dialled.
                    if (isConnecting == true || incomingCallHandle != 0 || outgoingCallHandle != 0)
                    {
                        counters.IncrementErrorsCounter("Can't make call when a call is already in progress!");
                        log.Warn("MakeCall Can't make call when a call is already in progress");
                        return false;
                    }

                    phoneNumber = telephoneNumber;
                    isConnecting = true;
                    // The outgoing call handle comes back through the out parameter while the
                    // write lock is still held.
                    if (Tapi32Manager.Instance(counters).lineMakeCall(phoneNumber, lineHandle,
                                                                      out outgoingCallHandle, counters))
                    {
                        log.Debug("MakeCall lineMakeCall true");
                        return true;
                    }

                    // Reached only when lineMakeCall returned false, so the number and flag set
                    // above are rolled back.
                    phoneNumber = "";
                    isConnecting = false;
                }
                catch (Exception ex)
                {
                    phoneNumber = "";
                    isConnecting = false;
                    log.Error(@"Modem.Catch : ex = " + ex.Message);
                    // Rethrown after the rollback. The finally block still releases the write
                    // lock.
                    throw;
                }
                finally
                {
                    modemConnectionLock.ExitWriteLock();
                }
            }
            else
            {
                log.Error("Modem.MakeCall: writer lock failed.");
            }

            log.Debug(() => String.Format("Modem.MakeCall end fail : valid = " + valid.ToString()));
            return false;
        }

        /// <summary>
        /// Answers a call recorded by onRingingDetected. It only proceeds when isConnecting is set
        /// and an incoming handle exists, and returns lineAnswer's result. It returns false when
        /// the line is invalid, when there is nothing to answer, when the read lock times out, or
        /// when lineAnswer throws, which is logged. The call counts as connected only after
        /// onConnected runs.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public bool AnswerIncomingCall()
        {
            log.Debug(() => String.Format("AnswerIncomingCall : valid = " + valid.ToString()));
            if (valid == false)
            {
                return false;
            }
            if (modemConnectionLock.TryEnterReadLock(modemLockTimeout))
            {
                try
                {
                    if (isConnecting == true && incomingCallHandle != 0)
                    {
                        return Tapi32Manager.Instance(counters).lineAnswer(lineHandle, incomingCallHandle, counters);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(@"Modem.Catch : ex = " + ex.Message);
                }
                finally
                {
                    modemConnectionLock.ExitReadLock();
                }
            }
            else
            {
                log.Error("Modem.AnswerIncomingCall: reader lock failed.");
            }

            log.Debug(() => String.Format("Modem.AnswerIncomingCall end : valid = " + valid.ToString()));
            return false;
        }

        /// <summary>
        /// Sends the disconnect strings first, while the comms handle still exists, because Write
        /// refuses to run without it. Then, under the write lock, it marks the call as
        /// disconnecting and asks the manager to drop the incoming or outgoing call. It detaches
        /// the comms handle whether or not a call existed, and closes that handle after releasing
        /// the lock. The connected flags and the Disconnected event are left for onDisconnected.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public void Disconnect()
        {
            log.Debug(() => String.Format("Disconnect : valid = " + valid.ToString()));

            if (valid == false)
            {
                return;
            }

            // Before disconnecting - dispose of all comms resources...
            IntPtr oldcommHandle = IntPtr.Zero;

            writeDisconnectStrings(3);

            if (modemConnectionLock.TryEnterWriteLock(modemLockTimeout))
            {
                try
                {
                    if (isConnected == true || isConnecting == true)
                    {
                        // Stops the read/write thread from starting new reads while the drop is in
                        // progress.
                        isDisconnecting = true;
                        if (incomingCallHandle != 0)
                            Tapi32Manager.Instance(counters).lineDisconnect(lineHandle, ref incomingCallHandle);
                        else
                            Tapi32Manager.Instance(counters).lineDisconnect(lineHandle, ref outgoingCallHandle);
                    }

                    // This runs even with no call in progress, so a stray comms handle is still
                    // released.
                    oldcommHandle = commHandle;
                    commHandle = IntPtr.Zero;
                }
                catch (Exception ex)
                {
                    log.Error(@"Modem.Catch : ex = " + ex.Message);
                }
                finally
                {
                    modemConnectionLock.ExitWriteLock();
                }
            }
            else
            {
                log.Error("Modem.Disconnect: writer lock failed.");
            }

            // Cant dispose within Write lock...
            if (oldcommHandle != IntPtr.Zero)
                NativeMethods.CloseHandle(oldcommHandle);

            log.Debug(() => String.Format("Modem.Disconnect end : valid = " + valid.ToString()));
        }

        // Write can throw an exception, wrap any calls in a try-catch block.
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public bool Write(byte[] data, int length)
        {
            // Returns true when the bytes were handed to the port: the write either completed at
            // once or is pending. It returns false when the line is invalid, there is no comms
            // handle, the read lock times out or the write fails. The buffer stays pinned and
            // queued until the read/write thread sees its bytes completed, so the caller must not
            // expect the pin to end when Write returns. length may be shorter than data.Length;
            // only that many bytes are sent and tracked.
            GCHandle? pin = null;
            bool success = false;
            bool bufferLockTaken = false;

            if (!valid) return false;

            TimeSpan transmitTimeLeft = new TimeSpan(0);
            lock (lastReadTimeLock)
            {
                // transmitTimeLeft holds the time elapsed since the last received bytes. For
                // example, with transmitDelay 50 ms and the last read 20 ms ago, the next step
                // sleeps 30 ms, and with 60 ms elapsed it does not sleep.
                transmitTimeLeft = DateTime.Now - lastReadTime;
            }

            if (transmitDelay > transmitTimeLeft)
                Thread.Sleep(transmitDelay - transmitTimeLeft);

            // Only a read lock is taken, so several writers can run together. Access to the pin
            // list is serialised separately by the Monitor below.
            if (modemConnectionLock.TryEnterReadLock(modemLockTimeout))
            {
                try
                {
                    if (commHandle == IntPtr.Zero)
                    {
                        counters.IncrementErrorsCounter("Can't write without a valid comms handle!");
                        log.Error("Can't write without a valid modem comms handle!");
                        return false;
                    }

                    // Taken inside the read lock, the same order the read/write thread effectively
                    // uses. The ref flag makes the finally block release the monitor only if it
                    // was acquired.
                    Monitor.Enter(writeBufferPin, ref bufferLockTaken);

                    pin = GCHandle.Alloc(data, GCHandleType.Pinned);
                    // The entry is queued before WriteFile, so a completion that arrives quickly
                    // already finds it in the list.
                    writeBufferPin.Add(new BufferPinDetails(pin.Value, (uint)length));
                    // For an overlapped handle, a false return with ERROR_IO_PENDING means the
                    // write was queued and writeEvent will signal when it completes.
                    if (NativeMethods.WriteFile(commHandle, data, (uint)length, UIntPtr.Zero, ref overlappedWrite))
                        success = true;
                    else if (Marshal.GetLastWin32Error() == NativeMethods.ERROR_IO_PENDING)
                        success = true;
                }
                catch (Exception ex)
                {
                    success = false;
                    log.Error(@"Modem.Catch : ex = " + ex.Message);
                }
                finally
                {
                    // The monitor is still held, so the entry for this write is still the last one
                    // and is the one removed.
                    if (success == false && pin != null)
                    {
                        pin.Value.Free();
                        writeBufferPin.RemoveAt(writeBufferPin.Count - 1);
                    }

                    if (bufferLockTaken)
                        Monitor.Exit(writeBufferPin);
                    modemConnectionLock.ExitReadLock();
                }
            }
            else
            {
                log.Error("Modem.Write: reader lock failed.");
            }

            return success;
        }

        /// <summary>
        /// Finds the modem only by GUID; the empty port name disables the port match.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public bool Initialize(Guid modemGlobalId, bool autoAnswer, bool is1075Modem, int millisecondsTransmitDelay)
        {
            return initialize(modemGlobalId, string.Empty, autoAnswer, is1075Modem, millisecondsTransmitDelay);
        }

        /// <summary>
        /// Finds the modem only by COM port name; the empty GUID disables the GUID match.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public bool Initialize(string comPortName, bool autoAnswer, bool is1075Modem, int millisecondsTransmitDelay)
        {
            return initialize(Guid.Empty, comPortName, autoAnswer, is1075Modem, millisecondsTransmitDelay);
        }

        // This allows the external DataModem to mark the connection as dropped when there is a failure and the modem
        // dissapears, so that no disconnect strings are written afterwards.
        public void SetDisconnected()
        {
            // Only the flag is cleared. Call state and handles are still left to Disconnect and
            // the line callbacks.
            log.Debug(() => String.Format("SetDisconnected : valid = " + valid.ToString()));
            isWritingDisconnectStringsRequired = false;
        }

        /// <summary>
        /// Runs until Dispose sets shuttingDown. Each pass waits up to 500 ms for the read or write
        /// event, handles a completion that was signalled, and then starts a new read if a call is
        /// connected, not disconnecting and no read is pending. Reads use a pinned 1024-byte
        /// buffer; a fresh buffer is allocated after each non-empty read. An exception ends the
        /// thread after logging and freeing the read pin.
        /// </summary>
        private void ReadWriteThread()
        {
            try
            {
                // The read event is at index 0. When both are signalled, WaitForMultipleObjects
                // reports the lowest index, so read completions are handled first.
                IntPtr[] temp = new IntPtr[2];
                temp[0] = readEvent;
                temp[1] = writeEvent;

                bool pendingRead = false;
                byte[] readbuffer = new byte[1024];
                IntPtr dataHandleRead = IntPtr.Zero;

                while (shuttingDown == false)
                {
                    // The 500 ms timeout bounds how long shutdown waits to be noticed, and gives
                    // the read-issue step below a chance to run on every pass.
                    UInt32 result = NativeMethods.WaitForMultipleObjects(2, temp, false, 500);
                    switch (result)
                    {
                        case NativeMethods.WAIT_OBJECT_0:
                            {
                                uint amountRead = 0;
                                // bWait is false because the event has already signalled, so the
                                // result is available without blocking.
                                NativeMethods.GetOverlappedResult(dataHandleRead, ref overlappedRead, out amountRead, false);

                                // The events are manual-reset, so without this the next wait would
                                // return immediately for the same completion.
                                NativeMethods.ResetEvent(readEvent);
                                pendingRead = false;
                                if (readBufferPin != null) readBufferPin.Value.Free();

                                if (amountRead != 0)
                                {
                                    lock (lastReadTimeLock)
                                    {
                                        lastReadTime = DateTime.Now;
                                    }
                                    onDataAvailable(readbuffer, amountRead);
                                    // A new array is used because the previous one was handed to
                                    // DataAvailable subscribers and must not be overwritten by the
                                    // next read.
                                    readbuffer = new byte[1024];
                                }
                            }
                            break;

                        case NativeMethods.WAIT_OBJECT_0 + 1:
                            {
                                UInt32 bytesWritten = 0;
                                // One completion can report bytes that span several Write calls,
                                // or only part of one; the loop below matches the count against
                                // the FIFO.
                                NativeMethods.GetOverlappedResult(dataHandleRead, ref overlappedWrite, out bytesWritten, false);
                                NativeMethods.ResetEvent(writeEvent);

                                if (bytesWritten != 0)
                                {
                                    onWriteComplete(bytesWritten);

                                    // The lock must include the bytesWritten for the correct behavior, otherwise modem might close...
                                    Monitor.Enter(writeBufferPin);
                                    try
                                    {
                                        while (true)
                                        {
                                            // More bytes were reported than are queued. The loop
                                            // stops with a warning so it does not index an empty
                                            // list.
                                            if (writeBufferPin.Count == 0)
                                            {
                                                log.Warn("DataModemLibrary ReadWriteThread writeBufferPin issues has occured.");
                                                break;
                                            }
                                            // Worked example: with queue entries of 5 and 10 bytes
                                            // and 12 bytes reported, the first entry (5 < 12) is
                                            // freed and 7 remain. Then 10 > 7, so the second
                                            // entry's remaining count drops to 3 and it stays
                                            // pinned.
                                            if (writeBufferPin[0].DataRemaining == bytesWritten)
                                            {
                                                writeBufferPin[0].Pin.Free();
                                                writeBufferPin.RemoveAt(0);
                                                break;
                                            }
                                            if (writeBufferPin[0].DataRemaining > bytesWritten)
                                            {
                                                writeBufferPin[0].DataRemaining = writeBufferPin[0].DataRemaining - bytesWritten;
                                                break;
                                            }

                                            bytesWritten -= writeBufferPin[0].DataRemaining;
                                            writeBufferPin[0].Pin.Free();
                                            writeBufferPin.RemoveAt(0);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        log.Error(@"Modem.Catch : ex = " + ex.Message);
                                    }
                                    finally
                                    {
                                        Monitor.Exit(writeBufferPin);
                                    }
                                }
                            }
                            break;

                        // Abandoned and timeout results need no handling and fall through to the
                        // read-issue step.
                        case (int)NativeMethods.WAIT_ABANDONED_0:
                        case (int)NativeMethods.WAIT_ABANDONED_0 + 1:
                            break;
                        case NativeMethods.WAIT_TIMEOUT:
                            break;    // Do nothing, it was just a timeout...
                    }
                    // No new read is started while disconnecting, before a connection, or while a
                    // read is still outstanding.
                    if (!isDisconnecting)
                    {
                        if (isConnected && !pendingRead)
                        {
                            if (modemConnectionLock.TryEnterReadLock(modemLockTimeout))
                            {
                                try
                                {
                                    // The handle is copied to dataHandleRead, and
                                    // GetOverlappedResult later uses that copy instead of the
                                    // shared field, which Disconnect or the callbacks may clear.
                                    if (commHandle != IntPtr.Zero)
                                    {
                                        dataHandleRead = commHandle;
                                        readBufferPin = GCHandle.Alloc(readbuffer, GCHandleType.Pinned);
                                        // For an overlapped handle, both a synchronous success and
                                        // ERROR_IO_PENDING end with readEvent signalled, so both
                                        // are handled by the completion case above.
                                        if (NativeMethods.ReadFile(dataHandleRead, readbuffer, (uint)readbuffer.Length, UIntPtr.Zero,
                                                                   ref overlappedRead) ||
                                            Marshal.GetLastWin32Error() == NativeMethods.ERROR_IO_PENDING)
                                        {
                                            pendingRead = true;
                                        }
                                        else
                                        {
                                            // The read failed outright, so the pin is released at
                                            // once and no completion is expected.
                                            readBufferPin.Value.Free();
                                            readBufferPin = null;
                                        }
                                    }
                                }
                                finally
                                {
                                    modemConnectionLock.ExitReadLock();
                                }
                            }
                            else
                            {
                                log.Error("Modem.ReadWriteThread: reader lock failed.");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(@"Modem.Catch : ex = " + ex.Message);
                if (readBufferPin != null) readBufferPin.Value.Free();
            }
        }

        /// <summary>
        /// Runs from Dispose and from the finalizer, and does the cleanup in a fixed order. If the
        /// line is valid, it sends the disconnect strings once and then detaches and closes the
        /// comms handle. It then sets shuttingDown, closes both I/O events and, if still valid,
        /// drops any calls and closes the line. Timer and manager unsubscription, disposal of the
        /// manager instance and disposal of the lock happen only when disposing is true. Exceptions
        /// are counted and logged, never thrown.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        private void Dispose(bool disposing)
        {
            try
            {
                log.Debug(() => String.Format("Dispose : valid = " + valid.ToString()));
                if (valid == true)
                {
                    IntPtr oldcommHandle = IntPtr.Zero;

                    // Sent before the comms handle is detached, because Write needs it; a single
                    // round is used here, against three in Disconnect.
                    writeDisconnectStrings(1);

                    if (modemConnectionLock.TryEnterWriteLock(modemLockTimeout))
                    {
                        try
                        {
                            oldcommHandle = commHandle;
                            commHandle = IntPtr.Zero;
                        }
                        finally
                        {
                            modemConnectionLock.ExitWriteLock();
                        }
                    }
                    else
                    {
                        log.Error("Modem.Dispose: writer lock failed.");
                    }

                    // Cant dispose within Write lock...
                    if (oldcommHandle != IntPtr.Zero)
                        NativeMethods.CloseHandle(oldcommHandle);
                }
                // From here the read/write thread leaves its loop within about 500 ms, and
                // onLineClosed no longer schedules a reopen.
                shuttingDown = true;

                // Close the event handles
                if (writeEvent != IntPtr.Zero)
                {
                    NativeMethods.CloseHandle(writeEvent);
                    writeEvent = IntPtr.Zero;
                }
                if (readEvent != IntPtr.Zero)
                {
                    NativeMethods.CloseHandle(readEvent);
                    readEvent = IntPtr.Zero;
                }

                // Both call handles are checked separately, so a ringing incoming call and a
                // dialled outgoing call are each dropped before the line itself is closed.
                if (valid == true)
                {
                    // Disconnect and line-close the modem. The write thread is still running...
                    if (modemConnectionLock.TryEnterWriteLock(modemLockTimeout))
                    {
                        try
                        {
                            if (incomingCallHandle != 0)
                                Tapi32Manager.Instance(counters).lineDisconnect(lineHandle, ref incomingCallHandle);
                            if (outgoingCallHandle != 0)
                                Tapi32Manager.Instance(counters).lineDisconnect(lineHandle, ref outgoingCallHandle);
                            if (lineHandle != 0)
                                Tapi32Manager.Instance(counters).lineClose(ref lineHandle);
                        }
                        finally
                        {
                            modemConnectionLock.ExitWriteLock();
                        }
                    }
                    else
                    {
                        log.Error("Modem.Dispose: writer lock failed.");
                    }
                }

                // Managed objects such as the timer, the manager subscriptions and the lock are
                // touched only on the Dispose path, not from the finalizer.
                if (disposing)
                {
                    // Unhooked before disposal so a pending Elapsed event does not call
                    // reinitialize on a disposed connection.
                    reinitializeTimer.Elapsed -= reinitializeTimer_Elapsed;
                    reinitializeTimer.Dispose();

                    Tapi32Manager.Instance(counters).Connected -= onConnected;
                    Tapi32Manager.Instance(counters).Disconnected -= onDisconnected;
                    Tapi32Manager.Instance(counters).RingingDetected -= onRingingDetected;
                    Tapi32Manager.Instance(counters).LineClosed -= onLineClosed;
                    Tapi32Manager.Instance(counters).Dispose();

                    // Disposed last, because every step above may still take this lock.
                    modemConnectionLock.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The full exception text goes to both the error counter and the log.
                counters.IncrementErrorsCounter("Unhandled Exception in ModemConnection dispose : " + ex.ToString());
                log.Error(@"Unhandled Exception in ModemConnection dispose : " + ex.ToString());
            }

            log.Debug(() => String.Format("Modem.Dispose end : valid = " + valid.ToString()));
        }

        /// <summary>
        /// Runs the full cleanup, then suppresses finalization so Dispose(false) does not run again
        /// later.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization; the
        /// cleanup then skips the managed-only steps.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        ~ModemConnection() //finaliser
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.         
            Dispose(false);
            DebuggingAsserter<ModemConnection>.DisplayAlertIfDebuggee(this);
        }
    }
}
