/*
 * Manages Windows performance counters for a multi-instance category whose name and counter
 * definitions come from a subclass. Register creates the category, or deletes and recreates it
 * when the counter names already on the machine differ from CounterCreationData, and throttles its
 * own error logging. Every read, set, increment and decrement checks Enabled first. It then
 * resolves a PerformanceCounter through a lazily filled two-level cache guarded by a reader-writer
 * lock, and each write is mirrored onto the category's _Total instance. Failures are logged and
 * turned into a zero result or a no-op instead of being thrown to the caller.
 */
namespace Solrovia.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Reflection;
    using System.Threading;

    /// <summary>
    /// Base for one counter category: subclasses supply CategoryName, CounterCreationData and
    /// GetEnabled, and callers address counters by counter name plus either an explicit instance
    /// name or a PerfCounterInstanceType.
    /// </summary>
    public abstract class PerfCounterCategoryBase : IDisposable
    {
        /// <summary>
        /// Logger keyed by the declaring type, which is PerfCounterCategoryBase itself, so every
        /// subclass logs under the same name.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set once per process by the static constructor; it is the instance name for Process
        /// counters and the prefix of Thread instance names.
        /// </summary>
        private static readonly string defaultProcessInstanceName;
        private const string totalsName = "_Total";

        static PerfCounterCategoryBase()
        {
            // Uses the file name of the process's main module, so two processes started from the
            // same executable produce the same instance name.
            defaultProcessInstanceName = Process.GetCurrentProcess().MainModule.ModuleName;
        }

        public abstract string CategoryName { get; }
        protected abstract CounterCreationData[] CounterCreationData { get; }

        // Prevent too many error messages as the system recovers
        private const int ErrorMaxReported = 3;
        /// <summary>
        /// Once the error count passes ErrorMaxReported, only every hundredth further error is
        /// logged again, as a reminder.
        /// </summary>
        private const int ErrorReminderMultiple = 100;
        /// <summary>
        /// Outer key is "CategoryName:counterName" and inner key is the instance name, so each
        /// counter/instance pair gets one cached PerformanceCounter for the life of this object.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, PerformanceCounter>> counters = new Dictionary<string, Dictionary<string, PerformanceCounter>>();
        /// <summary>
        /// Guards both levels of the counters dictionary; lookups share the read lock and only
        /// cache misses upgrade to the writer lock.
        /// </summary>
        private ReaderWriterLock rwl = new ReaderWriterLock();
        /// <summary>
        /// Set to 1 once Dispose runs; Interlocked makes the flip atomic across threads.
        /// </summary>
        private int disposed;
        /// <summary>
        /// Static, so these error counts are shared by every subclass and instance in the process
        /// rather than kept per category.
        /// </summary>
        private static int registerErrorCount;
        private static int unregisterErrorCount;

        protected PerfCounterCategoryBase() : this(false) { }
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Affects too many places.")]
        protected PerfCounterCategoryBase(bool initialize)
        {
            // Register reads the abstract CategoryName and CounterCreationData here, before any
            // subclass constructor body has run, so those members must not depend on fields that
            // the subclass constructor assigns.
            if (initialize)
                Register();
        }

        ~PerfCounterCategoryBase()
        {
            // Passing false skips the Interlocked check in Dispose(bool), so finalization changes
            // no state.
            Dispose(false);
        }

        private void Dispose(bool disposing)
        {
            // Only an explicit Dispose call atomically flips disposed from 0 to 1; a second call
            // sees 1 and returns at once.
            if (disposing && Interlocked.CompareExchange(ref disposed, 1, 0) == 1)
            {
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected abstract bool? GetEnabled();

        /// <summary>
        /// True only when GetEnabled returns true; a null result counts as disabled, so no counter
        /// is touched or created.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Change affects too many files.")]
        public bool Enabled { get { return GetEnabled() != null && GetEnabled().Value == true; } }

        /// <summary>
        /// Returns 0 when disabled, on any failure, or when the counter really holds 0, so callers
        /// cannot tell these cases apart from the result.
        /// </summary>
        public long GetRawValue(string counterName, string instanceName)
        {
            if (!Enabled)
                return 0;
            try
            {
                // A null instanceName reaches Dictionary.TryGetValue in the cache lookup, which
                // throws ArgumentNullException; that exception is caught below and logged with the
                // placeholder name.
                PerformanceCounter pc = getPerfCounterInstance(counterName, instanceName);
                return pc.RawValue;
            }
            catch (Exception ex)
            {
                string cn = counterName;
                if (string.IsNullOrEmpty(counterName))
                    cn = "[Counter Name Not Available]";
                string iname = instanceName;
                if (string.IsNullOrEmpty(instanceName))
                    iname = "[Instance Name Not Available]";
                log.Error(string.Format(CultureInfo.InvariantCulture, "GetRawValue failed for counter {0} and instance {1}. Error {2}", cn, iname, ex.Message), ex);
            }
            return 0;
        }
        /// <summary>
        /// Process counters ignore the thread id, while any other type uses the calling thread's
        /// managed id, so Thread instances are per calling thread.
        /// </summary>
        public long GetRawValue(string counterName, PerfCounterInstanceType instanceType)
        {
            return GetRawValue(counterName, instanceType, (instanceType == PerfCounterInstanceType.Process) ? null : (int?)Thread.CurrentThread.ManagedThreadId);
        }
        /// <summary>
        /// An explicit threadId lets one thread read another thread's instance; getInstanceName
        /// throws for an unknown instanceType, and that lands in this catch.
        /// </summary>
        public long GetRawValue(string counterName, PerfCounterInstanceType instanceType, int? threadId)
        {
            if (!Enabled)
                return 0;
            try
            {
                PerformanceCounter pc = getPerfCounterInstance(counterName, getInstanceName(instanceType, threadId));
                return pc.RawValue;
            }
            catch (Exception ex)
            {
                string cn = counterName;
                if (string.IsNullOrEmpty(counterName))
                    cn = "[Counter Name Not Available]";
                log.Error(string.Format(CultureInfo.InvariantCulture, "GetRawValue failed for counter {0} and instance type {1}. Error {2}", cn, instanceType.ToString(), ex.Message), ex);
            }
            return 0;
        }

        // Setting the raw value also updates the total.
        public void SetRawValue(string counterName, string instanceName, long value)
        {
            if (!Enabled)
                return;
            try
            {
                PerformanceCounter pc = getPerfCounterInstance(counterName, instanceName);
                // The old value is read before the overwrite so the difference can be applied to
                // the total.
                long oldValue = pc.RawValue;
                pc.RawValue = value;

                PerformanceCounter totalpc = getPerfCounterInstance(counterName, totalsName);
                long currentTotal = totalpc.RawValue;
                // The total moves by the change rather than being recomputed: instance 5, total
                // 12, new value 8 gives total 12 + (8 - 5) = 15.
                totalpc.RawValue = currentTotal + (value - oldValue);
            }
            catch (Exception ex)
            {
                string cn = counterName;
                if (string.IsNullOrEmpty(counterName))
                    cn = "[Counter Name Not Available]";
                string iname = instanceName;
                if (string.IsNullOrEmpty(instanceName))
                    iname = "[Instance Name Not Available]";
                log.Error(string.Format(CultureInfo.InvariantCulture, "SetRawValue failed for counter {0} and instance {1}. Error {2}", cn, iname, ex.Message), ex);
            }
        }
        public void SetRawValue(string counterName, PerfCounterInstanceType instanceType, long value)
        {
            // Same thread-id choice as the GetRawValue overload: null for Process, otherwise the
            // current managed thread id.
            SetRawValue(counterName, instanceType, value, (instanceType == PerfCounterInstanceType.Process) ? null : (int?)Thread.CurrentThread.ManagedThreadId);
        }
        public void SetRawValue(string counterName, PerfCounterInstanceType instanceType, long value, int? threadId)
        {
            if (!Enabled)
                return;
            try
            {
                PerformanceCounter pc = getPerfCounterInstance(counterName, getInstanceName(instanceType, threadId));
                long oldValue = pc.RawValue;
                pc.RawValue = value;

                PerformanceCounter totalpc = getPerfCounterInstance(counterName, totalsName);
                long currentTotal = totalpc.RawValue;
                // Same delta rule as the string overload; if the instance write succeeds but the
                // total lookup fails, the instance keeps its new value and the total does not
                // change.
                totalpc.RawValue = currentTotal + (value - oldValue);
            }
            catch (Exception ex)
            {
                string cn = counterName;
                if (string.IsNullOrEmpty(counterName))
                    cn = "[Counter Name Not Available]";
                log.Error(string.Format(CultureInfo.InvariantCulture, "SetRawValue failed for counter {0} and instance type {1}. Error {2}", cn, instanceType.ToString(), ex.Message), ex);
            }
        }
        /// <summary>
        /// Returns the instance's value after the increment, or 0 when disabled or on failure.
        /// </summary>
        public long Increment(string counterName, string instanceName)
        {
            if (!Enabled)
                return 0;
            long ret = 0;
            try
            {
                PerformanceCounter pc = getPerfCounterInstance(counterName, instanceName);

                // PerformanceCounter.Increment adds one atomically and returns the new value,
                // which becomes the result.
                ret = pc.Increment();

                PerformanceCounter totalpc = getPerfCounterInstance(counterName, totalsName);
                // The total is bumped after the instance, so an exception here leaves the instance
                // incremented while ret still holds its new value.
                totalpc.Increment();
            }
            catch (Exception ex)
            {
                string cn = counterName;
                if (string.IsNullOrEmpty(counterName))
                    cn = "[Counter Name Not Available]";
                string iname = instanceName;
                if (string.IsNullOrEmpty(instanceName))
                    iname = "[Instance Name Not Available]";
                log.Error(string.Format(CultureInfo.InvariantCulture, "Increment failed for counter {0} and instance {1}. Error {2}", cn, iname, ex.Message), ex);
            }
            return ret;
        }
        public long Increment(string counterName, PerfCounterInstanceType instanceType)
        {
            return Increment(counterName, instanceType, (instanceType == PerfCounterInstanceType.Process) ? null : (int?)Thread.CurrentThread.ManagedThreadId);
        }
        /// <summary>
        /// Same as the string overload except the instance name is built by getInstanceName from
        /// the type and thread id.
        /// </summary>
        public long Increment(string counterName, PerfCounterInstanceType instanceType, int? threadId)
        {
            if (!Enabled)
                return 0;
            long ret = 0;
            try
            {
                PerformanceCounter pc = getPerfCounterInstance(counterName, getInstanceName(instanceType, threadId));
                ret = pc.Increment();

                PerformanceCounter totalpc = getPerfCounterInstance(counterName, totalsName);
                totalpc.Increment();
            }
            catch (Exception ex)
            {
                string cn = counterName;
                if (string.IsNullOrEmpty(counterName))
                    cn = "[Counter Name Not Available]";
                log.Error(string.Format(CultureInfo.InvariantCulture, "Increment failed for counter {0} and instance type {1}. Error {2}", cn, instanceType.ToString(), ex.Message), ex);
            }
            return ret;
        }
        /// <summary>
        /// Mirror of Increment: lowers the instance and the _Total by one each and returns the
        /// instance's new value, or 0 when disabled or on failure.
        /// </summary>
        public long Decrement(string counterName, string instanceName)
        {
            if (!Enabled)
                return 0;
            long ret = 0;
            try
            {
                PerformanceCounter pc = getPerfCounterInstance(counterName, instanceName);
                ret = pc.Decrement();

                PerformanceCounter totalpc = getPerfCounterInstance(counterName, totalsName);
                totalpc.Decrement();
            }
            catch (Exception ex)
            {
                string cn = counterName;
                if (string.IsNullOrEmpty(counterName))
                    cn = "[Counter Name Not Available]";
                string iname = instanceName;
                if (string.IsNullOrEmpty(instanceName))
                    iname = "[Instance Name Not Available]";
                log.Error(string.Format(CultureInfo.InvariantCulture, "Decrement failed for counter {0} and instance {1}. Error {2}", cn, iname, ex.Message), ex);
            }
            return ret;
        }
        /// <summary>
        /// Picks the calling thread's id unless the type is Process, then delegates.
        /// </summary>
        public long Decrement(string counterName, PerfCounterInstanceType instanceType)
        {
            return Decrement(counterName, instanceType, (instanceType == PerfCounterInstanceType.Process) ? null : (int?)Thread.CurrentThread.ManagedThreadId);
        }
        public long Decrement(string counterName, PerfCounterInstanceType instanceType, int? threadId)
        {
            if (!Enabled)
                return 0;
            long ret = 0;
            try
            {
                PerformanceCounter pc = getPerfCounterInstance(counterName, getInstanceName(instanceType, threadId));
                ret = pc.Decrement();

                PerformanceCounter totalpc = getPerfCounterInstance(counterName, totalsName);
                totalpc.Decrement();
            }
            catch (Exception ex)
            {
                string cn = counterName;
                if (string.IsNullOrEmpty(counterName))
                    cn = "[Counter Name Not Available]";
                log.Error(string.Format(CultureInfo.InvariantCulture, "Decrement failed for counter {0} and instance type {1}. Error {2}", cn, instanceType.ToString(), ex.Message), ex);
            }
            return ret;
        }

        /// <summary>
        /// Reads the _Total instance, which holds the running sum of every change made through this
        /// class's set, increment and decrement methods.
        /// </summary>
        public long GetTotalRawValue(string counterName)
        {
            if (!Enabled)
                return 0;
            try
            {
                PerformanceCounter pc = getPerfCounterInstance(counterName, totalsName);
                return pc.RawValue;
            }
            catch (Exception ex)
            {
                string cn = counterName;
                if (string.IsNullOrEmpty(counterName))
                    cn = "[Counter Name Not Available]";
                log.Error(string.Format(CultureInfo.InvariantCulture, "GetTotalRawValue failed for counter {0}. Error {1}", cn, ex.Message), ex);
            }
            return 0;
        }

        /// <summary>
        /// Double-checked lookup: the reader lock covers the common hit, and each miss upgrades to
        /// the writer lock and checks again, because another thread may have added the entry while
        /// this one waited for the upgrade.
        /// </summary>
        private PerformanceCounter getPerfCounterInstance(string counterName, string instanceName)
        {
            // A timeout of -1 waits indefinitely instead of throwing when the lock is held.
            rwl.AcquireReaderLock(-1);
            try
            {
                Dictionary<string, PerformanceCounter> hoc;
                // The category name is part of the key even though each instance has its own
                // dictionary.
                string key = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", CategoryName, counterName);
                if (!counters.TryGetValue(key, out hoc))
                {
                    LockCookie lc = rwl.UpgradeToWriterLock(-1);
                    // UpgradeToWriterLock can let another writer run before this thread gets the
                    // lock, so the dictionary is checked again before adding.
                    if (!counters.TryGetValue(key, out hoc))
                    {
                        hoc = new Dictionary<string, PerformanceCounter>();
                        counters.Add(key, hoc);
                    }
                    // Returns to the reader lock so the outer ReleaseLock in finally releases what
                    // this thread holds.
                    rwl.DowngradeFromWriterLock(ref lc);
                }
                PerformanceCounter ret;
                if (!hoc.TryGetValue(instanceName, out ret))
                {
                    LockCookie lc = rwl.UpgradeToWriterLock(-1);
                    if (!hoc.TryGetValue(instanceName, out ret))
                    {
                        // Opens the counter with readOnly set to false so RawValue, Increment and
                        // Decrement can write to it; the instance appears in the category on first
                        // use.
                        ret = new PerformanceCounter(CategoryName, counterName, instanceName, false);
                        hoc.Add(instanceName, ret);
                    }
                    rwl.DowngradeFromWriterLock(ref lc);
                }
                return ret;
            }
            finally
            {
                // ReleaseLock drops the reader lock whichever path was taken, including after an
                // exception.
                rwl.ReleaseLock();
            }
        }

        /// <summary>
        /// Returns true only when it has deleted the category, so Register knows to create it
        /// again; an absent category, a match, or any exception gives false.
        /// </summary>
        private bool unregister()
        {
            try
            {
                bool exists = PerformanceCounterCategory.Exists(CategoryName);
                if (exists)
                {
                    bool equal = true;
                    PerformanceCounterCategory pcc = new PerformanceCounterCategory(CategoryName);
                    if (pcc != null)
                    {
                        // ReadCategory returns a collection keyed by counter name, and these names
                        // are compared with the ones defined in CounterCreationData.
                        InstanceDataCollectionCollection counterAndInstanceData = pcc.ReadCategory();
                        string[] counterAndInstanceNames = new string[counterAndInstanceData.Count];
                        counterAndInstanceData.Keys.CopyTo(counterAndInstanceNames, 0);
                        // Both name lists are sorted without regard to case so that a
                        // position-by-position comparison can detect any difference: for example,
                        // on-machine {B, A} against defined {a, b} counts as equal.
                        Array.Sort(counterAndInstanceNames, StringComparer.OrdinalIgnoreCase);

                        string[] ourCounterNames = new string[CounterCreationData.Length];
                        for (int i = 0; i < CounterCreationData.Length; ++i)
                            ourCounterNames[i] = CounterCreationData[i].CounterName;

                        // A differing count already decides the result, so the element loop runs
                        // only when the lengths match.
                        if (ourCounterNames.Length != counterAndInstanceNames.Length)
                            equal = false;
                        Array.Sort(ourCounterNames, StringComparer.OrdinalIgnoreCase);
                        if (equal)
                        {
                            for (int i = 0; i < ourCounterNames.Length; ++i)
                            {
                                if (!ourCounterNames[i].Equals(counterAndInstanceNames[i], StringComparison.OrdinalIgnoreCase))
                                {
                                    equal = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        equal = false;
                    }

                    if (!equal)
                    {
                        // Deleting the category discards all of its existing instances and their
                        // values.
                        PerformanceCounterCategory.Delete(CategoryName);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors 1 and 2 are logged in full, error 3 logs a suppression notice, and after
                // that only errors 100, 200, 300 and so on log a warning.
                int errors = Interlocked.Increment(ref unregisterErrorCount);
                if (errors < ErrorMaxReported)
                {
                    log.Error(string.Format(CultureInfo.InvariantCulture, "Error occurred trying to unregister performance counters for category '{0}'.", CategoryName), ex);
                }
                else if (errors == ErrorMaxReported)
                {
                    log.Error(string.Format(CultureInfo.InvariantCulture, "Multiple errors have occurred trying to unregister performance counters. Additional errors suppressed. (Error occurred when unregistering category '{0}'.)", CategoryName), ex);

                }
                else if (errors % ErrorReminderMultiple == 0)
                {
                    // The reminder shows the exception message and the running count of errors so
                    // far.
                    log.Warn(ex.Message, ex);
                    log.Warn(string.Format(CultureInfo.InvariantCulture, "Reminder: Multiple errors have occurred trying to unregister performance counters and have been suppressed. {1} errors have occurred. (Error occurred when unregistering category '{0}'.)", CategoryName, errors), ex);

                }
            }
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected void Register()
        {
            try
            {
                // reload stays true when no category exists yet, so the first registration always
                // creates it.
                bool reload = true;
                // When the category exists it is recreated only if unregister found a mismatch and
                // deleted it; an identical category is kept as it is.
                if (PerformanceCounterCategory.Exists(CategoryName))
                    reload = unregister();
                if (reload)
                {
                    CounterCreationDataCollection creationData = new CounterCreationDataCollection(CounterCreationData);
                    // Created as MultiInstance so each counter can hold the process, per-thread
                    // and _Total instances side by side.
                    PerformanceCounterCategory.Create(CategoryName, CategoryName, PerformanceCounterCategoryType.MultiInstance, creationData);
                }
            }
            catch (Exception ex)
            {
                // Uses its own static count separate from unregister's, with the same 1-2 full, 3
                // notice, every-100th reminder pattern.
                int errors = Interlocked.Increment(ref registerErrorCount);
                if (errors < ErrorMaxReported)
                {
                    log.Error(string.Format(CultureInfo.InvariantCulture, "Error occurred trying to register performance counters for category '{0}'.", CategoryName), ex);
                }
                else if (errors == ErrorMaxReported)
                {
                    log.Error(string.Format(CultureInfo.InvariantCulture, "Multiple errors have occurred trying to register performance counters. Additional errors suppressed. (Error occurred when registering category '{0}'.)", CategoryName), ex);

                }
                else if (errors % ErrorReminderMultiple == 0)
                {
                    log.Warn(ex.Message, ex);
                    log.Warn(string.Format(CultureInfo.InvariantCulture, "Reminder: Multiple errors have occurred trying to register performance counters and have been suppressed. {1} errors have occurred. (Error occurred when registering category '{0}'.)", CategoryName, errors), ex);

                }
            }
        }
        /// <summary>
        /// Turns an instance type into the name used as the cache key and as the counter instance.
        /// </summary>
        private static string getInstanceName(PerfCounterInstanceType instanceType, int? threadId)
        {
            switch (instanceType)
            {
                case PerfCounterInstanceType.Process:
                    return defaultProcessInstanceName;
                case PerfCounterInstanceType.Thread:
                    // For example, a process whose main module is app.exe and thread id 7 gives
                    // "app.exe_Thread_7"; a null threadId formats as empty, giving
                    // "app.exe_Thread_".
                    return string.Format(CultureInfo.InvariantCulture, "{0}_Thread_{1}", defaultProcessInstanceName, threadId);
                default:
                    // Callers run this inside their try blocks, so an unknown type is logged and
                    // yields 0 or no change rather than reaching the caller.
                    throw new ArgumentOutOfRangeException("instanceType");
            }
        }
    }
}
