/*
 * Runs all protocol timers off one shared background thread: each ProtocolTimer registers itself
 * with the singleton ProtocolTimerManager on Start and unregisters on Stop, and both calls only
 * queue the change in pending dictionaries and signal the thread. On each pass the thread picks
 * the active timer with the least time remaining, waits for that long or until a stop or
 * list-change signal, fires that timer if the wait ran out, subtracts the measured elapsed
 * milliseconds from every active timer, and merges queued adds and removes when a list change woke
 * it. A fired timer is dropped from the active set, so it fires again only after another Start,
 * which resets its remaining time to Interval. Elapsed handlers run on the manager thread while
 * the timer's dispose lock is held, so disposal waits for a running handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// Protocol Timer Object. When started will callback event when timer elasped.
    /// </summary>
    public class ProtocolTimer : IDisposable
    {
        /// <summary>
        /// Per-instance identity used for equality and hashing, so two timers created with the same
        /// id remain distinct entries in the manager's dictionaries.
        /// </summary>
        private readonly Guid internalId = Guid.NewGuid();
        /// <summary>
        /// Serializes an Elapsed callback with disposal, so Dispose cannot finish while a handler
        /// is running on the manager thread.
        /// </summary>
        private readonly ReaderWriterLock disposeLock = new ReaderWriterLock();
        /// <summary>
        /// Guards timeRemaining, which the manager thread decrements and resets while other threads
        /// may read it.
        /// </summary>
        private readonly ReaderWriterLock timeRemainingLock = new ReaderWriterLock();
        /// <summary>
        /// Copied into TimeRemaining each time the manager merges a queued Start, so a changed
        /// value takes effect from the next Start.
        /// </summary>
        private int interval;
        private readonly int id;
        private int timeRemaining;
        /// <summary>
        /// 0 while live, 1 once disposed; a long so it can be read and swapped with Interlocked
        /// without taking a lock.
        /// </summary>
        private long disposed;
        /// <summary>
        /// Handed to the shared manager on every Start, where it is used to count errors raised on
        /// the timer thread.
        /// </summary>
        private ICriticalPerfCategory criticalCounterCategory;

        /// <summary>
        /// Maximum interval that can be set.
        /// </summary>
        public const int MaxInterval = 100000000;


        /// <summary>
        /// Protocol Timer event. Raised when the timer elapses.
        /// </summary>
        public event EventHandler<ProtocolTimerElapsedEventArgs> Elapsed;

        /// <summary>
        /// Protocol Timer Constructor.
        /// </summary>
        /// <param name="timeout"></param>
        /// <param name="criticalCounterCategory"></param>
        public ProtocolTimer(int timeout, ICriticalPerfCategory criticalCounterCategory)
            : this(1, timeout, criticalCounterCategory)
        {
        }

        /// <summary>
        /// Protocol Timer Constructor.
        /// </summary>
        /// <param name="id">Id of the retry timer.</param>
        /// <param name="timeout">Timeout in milliseconds</param>
        /// <param name="criticalCounterCategory"></param>
        public ProtocolTimer(int id, int timeout, ICriticalPerfCategory criticalCounterCategory)
        {
            // MaxInterval is 100000000 ms, about 27.8 hours; the manager also uses it as the wait
            // when no timer is active, so a timeout at or above it is rejected.
            if (timeout >= MaxInterval)
                throw new ArgumentOutOfRangeException("timeout");
            
            this.interval = timeout;
            // Set here only so the value is readable before Start; the manager overwrites it with
            // Interval when the timer is added.
            this.TimeRemaining = timeout;
            this.id = id;
            this.criticalCounterCategory = criticalCounterCategory;
        }

        public int Id
        {
            get { return id; }
        }

        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        /// <summary>
        /// Can go negative when the manager thread wakes late; the manager clamps the wait to zero
        /// rather than the stored value.
        /// </summary>
        public int TimeRemaining
        {
            get
            {
                int timeLeft = 0;

                try
                {
                    timeRemainingLock.AcquireReaderLock(Timeout.Infinite);
                    timeLeft = timeRemaining;
                }
                finally
                {
                    timeRemainingLock.ReleaseReaderLock();
                }

                return timeLeft;
            }
            // Internal so only this assembly's manager thread and constructor move the countdown.
            internal set
            {
                try
                {
                    timeRemainingLock.AcquireWriterLock(Timeout.Infinite);
                    timeRemaining = value;
                }
                finally
                {
                    timeRemainingLock.ReleaseWriterLock();
                }
            }
        }

        /// <summary>
        /// Combines the caller-supplied id with the unique Guid, so timers sharing an id can still
        /// be told apart in output.
        /// </summary>
        public string Identifier
        {
            get { return id.ToString() + " (" + internalId.ToString() + ")"; }
        }

        /// <summary>
        /// Equality is by Guid only, so a timer equals nothing but itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ProtocolTimer timer = obj as ProtocolTimer;

            if (timer == null)
                return false;

            return timer.internalId == this.internalId;
        }


        /// <summary>
        /// The manager keys all of its dictionaries by this value, so it must stay in step with
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.internalId.GetHashCode();
        }

        /// <summary>
        /// Starts the timer.
        /// </summary>
        public void Start()
        {
            // Start on a disposed timer is ignored rather than queued.
            if (Interlocked.Read(ref disposed) != 0)
                return;

            // The manager holds a single category, so the most recently started timer's category
            // is the one used for errors on the shared thread.
            ProtocolTimerManager.Instance.CriticalCounterCategory = criticalCounterCategory;
            // Only queues the timer; it becomes active on the manager thread's next pass, with its
            // countdown reset to Interval.
            ProtocolTimerManager.Instance.AddTimer(this);
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        public void Stop()
        {
            if (Interlocked.Read(ref disposed) != 0)
                return;

            // Only queues removal; if the timer's wait already ran out before the manager merges
            // the change, Elapsed can still fire once.
            ProtocolTimerManager.Instance.RemoveTimer(this);
        }

        /// <summary>
        /// Called from the ProtocolTimerManager.
        /// </summary>
        internal void TriggerTimer()
        {
            // Cheap early exit; the same flag is checked again under the lock because Dispose may
            // set it while this call waits.
            if (Interlocked.Read(ref disposed) != 0)
                return;

            // ReaderWriterLock lets the same thread take the writer lock again, so a handler that
            // disposes this timer on the manager thread does not block on itself.
            disposeLock.AcquireWriterLock(Timeout.Infinite);

            try
            {
                // Dispose sets the flag before taking this lock, so a trigger that was waiting for
                // the lock sees it here and skips the handlers.
                if (disposed == 1)
                    return;

                // Handlers run synchronously on the shared manager thread, so a slow handler
                // delays every other timer by the same amount.
                if (Elapsed != null)
                    Elapsed(this, new ProtocolTimerElapsedEventArgs());
            }
            finally
            {
                disposeLock.ReleaseWriterLock();
            }
        }

        #region Dispose Logic

        protected virtual void Dispose(bool disposing)
        {
            try
            {
                // Only the first caller swaps 0 to 1; later or concurrent calls return
                // immediately.
                if (Interlocked.CompareExchange(ref disposed, 1, 0) == 1)
                    return;

                if (disposing)
                {
                    // Waits for any Elapsed handler in progress to finish before disposal
                    // completes.
                    disposeLock.AcquireWriterLock(Timeout.Infinite);

                    try
                    {
                        Stop();
                    }
                    finally
                    {
                        disposeLock.ReleaseWriterLock();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // After Dispose the finalizer is skipped, so the finalizer runs only for timers that
            // were never disposed.
            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ProtocolTimer()
        {
            Dispose(false);
            DebuggingAsserter<ProtocolTimer>.DisplayAlertIfDebuggee(this);
        }

        #endregion
    }

    /// <summary>
    /// Singleton Thread Manager.
    /// </summary>
    public class ProtocolTimerManager : IDisposable
    {
        /// <summary>
        /// Set by whichever timer last called Start; read by the monitor thread when it reports
        /// errors.
        /// </summary>
        private ICriticalPerfCategory criticalCounterCategory;
        private readonly static SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly static object singletonLock = new object();
        /// <summary>
        /// Created on first access to Instance and cleared by DestroyInstance, after which the next
        /// access builds a fresh manager and thread.
        /// </summary>
        private static ProtocolTimerManager instance;

        private readonly Thread timerThread;
        /// <summary>
        /// Manual-reset, so once set it stays signalled and every later wait returns index 0.
        /// </summary>
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        /// <summary>
        /// Auto-reset, so several Add or Remove calls made before the thread wakes are handled in
        /// one merge.
        /// </summary>
        private readonly AutoResetEvent listChangedEvent = new AutoResetEvent(false);
        /// <summary>
        /// Active timers; read and changed only on the monitor thread, which is why it has no lock.
        /// </summary>
        private readonly Dictionary<int, ProtocolTimer> timerList = new Dictionary<int, ProtocolTimer>();
        /// <summary>
        /// Queued starts; a key here and in removeList are kept mutually exclusive by AddTimer and
        /// RemoveTimer, so the last request for a timer wins.
        /// </summary>
        private readonly Dictionary<int, ProtocolTimer> addList = new Dictionary<int, ProtocolTimer>();
        private readonly Dictionary<int, ProtocolTimer> removeList = new Dictionary<int, ProtocolTimer>();
        /// <summary>
        /// Guards addList and removeList, the only state shared between caller threads and the
        /// monitor thread.
        /// </summary>
        private readonly ReaderWriterLock addRemoveLock = new ReaderWriterLock();

        /// <summary>
        /// Private Constructor.
        /// </summary>
        private ProtocolTimerManager()
        {
            timerThread = new Thread(new ThreadStart(timerMonitorThread));
            timerThread.Name = "ProtocolTimer";
            timerThread.IsBackground = true;
            timerThread.Start();
        }

        /// <summary>
        /// The first access starts the background thread; as a background thread it does not keep
        /// the process alive.
        /// </summary>
        internal static ProtocolTimerManager Instance
        {
            get
            {
                lock (singletonLock)
                {
                    if (instance == null)
                        instance = new ProtocolTimerManager();
                }

                return instance;
            }
        }

        /// <summary>
        /// Signals stop, waits up to one second for the thread, aborts it if it has not exited,
        /// then disposes and clears the singleton.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void DestroyInstance()
        {
            if (instance != null)
            {
                instance.stopEvent.Set();

                const int joinTimeout = 1000;//ms
                bool success = instance.timerThread.Join(joinTimeout);

                if (!success)
                {
                    try
                    {
                        instance.timerThread.Abort();
                    }
                    catch (Exception ex)
                    {
                        log.Fatal("Exception aborting timerThread in DestroyInstance. ", ex);
                    }
                }

                // Dispose signals and joins again; the thread has already exited or been aborted
                // here, so that join returns at once.
                instance.Dispose();
                instance = null;
            }
        }

        public ICriticalPerfCategory CriticalCounterCategory
        {
            get { return criticalCounterCategory; }
            set { criticalCounterCategory = value; }
        }

        /// <summary>
        /// Starts a Protocol Timer.
        /// </summary>
        internal void AddTimer(ProtocolTimer timer)
        {
            // The key is the timer's Guid hash, the same key the monitor thread uses for the
            // active set.
            int hashCode = timer.GetHashCode();

            // Adding also cancels a queued removal, so Stop followed by Start before the next pass
            // leaves the timer running.
            addRemoveLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                // Make sure it is not on the removeList
                if (removeList.ContainsKey(hashCode))
                    removeList.Remove(hashCode);

                // Add to the add list
                if (addList.ContainsKey(hashCode))
                {
                    addList[hashCode] = timer;
                }
                else
                    addList.Add(hashCode, timer);
            }
            finally
            {
                addRemoveLock.ReleaseWriterLock();
            }

            // Signalled after the lock is released so the woken thread can take the lock for the
            // merge straight away.
            listChangedEvent.Set();
        }

        /// <summary>
        /// Stops a Protocol Timer.
        /// </summary>
        internal void RemoveTimer(ProtocolTimer timer)
        {
            // Removing a timer that is not active is harmless; the merge only removes keys it
            // finds.
            int hashCode = timer.GetHashCode();

            addRemoveLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                // Make sure it is not on the addList
                if (addList.ContainsKey(hashCode))
                    addList.Remove(hashCode);

                // Add to the remove list
                if (!removeList.ContainsKey(hashCode))
                    removeList.Add(hashCode, timer);
            }
            finally
            {
                addRemoveLock.ReleaseWriterLock();
            }

            listChangedEvent.Set();
        }

        /// <summary>
        /// Runs until stopEvent is seen; an exception inside one pass is counted and the loop
        /// continues, but an exception escaping the loop ends the thread.
        /// </summary>
        private void timerMonitorThread()
        {
            try
            {
                // WaitAny returns the lowest signalled index, so a stop takes priority over a list
                // change when both are set.
                WaitHandle[] waitHandles = new WaitHandle[] { stopEvent, listChangedEvent };
                bool processRequests = true;
                while (processRequests)
                {
                    try
                    {
                        ProtocolTimer lowestTimer = null;
                        // With no active timers the wait is MaxInterval ms and lowestTimer stays
                        // null, so the thread sleeps until a list change or stop arrives.
                        int minTime = ProtocolTimer.MaxInterval;

                        // Find the lowest timer
                        foreach (ProtocolTimer timer in timerList.Values)
                        {
                            int elapsedTime = timer.TimeRemaining;

                            // Strictly less means ties keep the first timer enumerated; other
                            // timers at zero fire on the following passes with zero waits.
                            if (elapsedTime < minTime)
                            {
                                minTime = elapsedTime;
                                lowestTimer = timer;
                            }
                        }

                        // Make sure they are no negative wait times
                        if (minTime < 0)
                            minTime = 0;

                        // Get the time before the timeout
                        int tickCount = Environment.TickCount;

                        // Wait on the next timer to go off
                        int eventSignaled = WaitHandle.WaitAny(waitHandles, minTime, true);

                        // Any value other than 0 or 1 is the timeout result, meaning lowestTimer's
                        // remaining time has run out.
                        switch (eventSignaled)
                        {
                            // Process Stop
                            case 0:
                                processRequests = false;
                                break;
                            // List Changed
                            case 1:
                                break;
                            // Timer Elapsed
                            default:
                                if (lowestTimer != null)
                                {
                                    if (timerList.ContainsKey(lowestTimer.GetHashCode()))
                                    {
                                        try
                                        {
                                            // A handler exception is logged here so the timer is
                                            // still removed and the loop keeps going.
                                            lowestTimer.TriggerTimer();
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Error("Protocol Timer Callback Critical Exception : ", ex);
                                        }

                                        // Removal makes each Start fire once; a handler that calls
                                        // Start again re-queues the timer and sets
                                        // listChangedEvent, so the next wait returns at once and
                                        // merges it.
                                        timerList.Remove(lowestTimer.GetHashCode());
                                    }
                                }
                                break;
                        }

                        // Get or calculate the number of milliseconds to wake
                        // up from sleep.
                        int difference = 0;
                        int tickAfter = Environment.TickCount;
                        // TickCount wraps; the unchecked subtraction still gives the true gap,
                        // e.g. before = int.MaxValue - 5 and after = int.MinValue + 4 gives 10.
                        if (tickAfter >= tickCount)
                            difference = tickAfter - tickCount;
                        else
                            difference = unchecked(tickAfter - tickCount);

                        // Check if the events where not abandoned
                        if (processRequests)
                        {
                            // Change the time remaining in the timers
                            foreach (ProtocolTimer timer in timerList.Values)
                            {
                                // The gap includes time spent in Elapsed handlers, so other timers
                                // are charged for it and are not delayed by it.
                                timer.TimeRemaining -= difference;
                            }

                            // Add or Remove Timers from list
                            if (eventSignaled == 1)
                            {
                                // List has been updated
                                addRemoveLock.AcquireWriterLock(Timeout.Infinite);
                                try
                                {
                                    // Add Timers from the add list
                                    foreach (ProtocolTimer timer in addList.Values)
                                    {
                                        // The countdown is subtracted before this merge, so newly
                                        // added timers start at their full Interval.
                                        timer.TimeRemaining = timer.Interval;
                                        int hashCode = timer.GetHashCode();

                                        if (timerList.ContainsKey(hashCode))
                                        {
                                            timerList[hashCode] = timer;
                                        }
                                        else
                                            timerList.Add(timer.GetHashCode(), timer);
                                    }

                                    // Remove Timers from the remove list
                                    foreach (ProtocolTimer timer in removeList.Values)
                                    {
                                        int hashCode = timer.GetHashCode();

                                        if (timerList.ContainsKey(hashCode))
                                            timerList.Remove(hashCode);
                                    }

                                    // Clear the lists
                                    addList.Clear();
                                    // Both queues are emptied under the lock, so a request
                                    // arriving after this point waits for the next signal.
                                    removeList.Clear();
                                }
                                finally
                                {
                                    addRemoveLock.ReleaseWriterLock();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors inside a pass are only counted; the finally blocks have already
                        // released any lock taken.
                        try
                        {
                            if (criticalCounterCategory != null)
                                criticalCounterCategory.IncrementCriticalErrorCount("Protocol Timer Fatal Exception : ", ex);
                        }
                        catch
                        {
                            // Trap and forget
                        }
                    }
                }
            }
            catch (ThreadAbortException ex)
            {
                try
                {
                    // Cancels the abort so the exception does not rethrow from this catch; the
                    // thread then returns because this handler sits outside the loop.
                    Thread.ResetAbort();
                    if (criticalCounterCategory != null)
                        criticalCounterCategory.IncrementCriticalErrorCount("Protocol Timer Fatal Exception : ", ex);
                }
                catch
                {
                    // Trap and forget
                }
            }
            catch (Exception ex)
            {
                // Reached only if something escapes the per-pass handler; the thread ends and
                // timers stop firing until a new manager is created.
                try
                {
                    if (criticalCounterCategory != null)
                        criticalCounterCategory.IncrementCriticalErrorCount("Protocol Timer Fatal Exception : ", ex);
                }
                catch
                {
                    // Trap and forget
                }
            }
        }

        #region Dispose Logic

        /// <summary>
        /// Only the disposing path does work: stop the thread, abort it if it outlives the join,
        /// then close both wait handles.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Dispose of Monitor
                    stopEvent.Set();
                    const int joinTimeout = 1000;//ms
                    // Waiting for the thread to exit before the events are closed keeps it from
                    // waiting on a closed handle.
                    bool success = this.timerThread.Join(joinTimeout);

                    if (!success)
                    {
                        try
                        {
                            this.timerThread.Abort();
                        }
                        catch (Exception ex)
                        {
                            log.Fatal("Exception aborting timerThread in Dispose.", ex);
                        }
                    }

                    // Closed only after the thread has exited or been aborted.
                    stopEvent.Close();
                    listChangedEvent.Close();
                }
            }
            catch (Exception ex)
            {
                log.Fatal("Unhandled Exception in ProtocolTimerManager dispose : ", ex);
            }
        }

        /// <summary>
        /// Leaves the static instance set; DestroyInstance is the path that also clears it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ProtocolTimerManager()
        {
            Dispose(false);
            DebuggingAsserter<ProtocolTimerManager>.DisplayAlertIfDebuggee(this);
        }

        #endregion

    }
}
