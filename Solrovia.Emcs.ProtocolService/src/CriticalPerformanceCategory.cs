/*
 * Records critical errors. Each report increments an in-memory count, writes an error log entry
 * and increments the Total instance of the #CriticalErrors counter in ProtocolPerformanceCategory.
 * Instance supplies a lazily created shared object. The static GetRawValue methods read the shared
 * counter rather than any object's count.
 */
using System;
using System.Reflection;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService
{
    public class CriticalPerformanceCategory : ICriticalPerfCategory
    {
        public void IncrementCriticalErrorCount(string errorName, string message)
        {
            // Any exception is swallowed, so reporting an error never throws to the caller; the
            // local count is raised first, so it still moves if logging or the counter throws.
            try
            {
                numberOfSeriousErrors += 1;
                log.Error(errorName + " : " + message);
                ProtocolPerformanceCategory.Instance.Increment("#CriticalErrors", PerfCounterInstanceType.Total);
            }
            catch
            {
            }
        }

        public void IncrementCriticalErrorCount(string errorName, Exception exception)
        {
            try
            {
                numberOfSeriousErrors += 1;
                log.Error(errorName + " : ", exception);
                ProtocolPerformanceCategory.Instance.Increment("#CriticalErrors", PerfCounterInstanceType.Total);
            }
            catch
            {
            }
        }
        private long numberOfSeriousErrors;

        public long NumberOfSeriousErrors
        {
            get { return numberOfSeriousErrors; }
        }

        /// <summary>
        /// Resets every counter in ProtocolPerformanceCategory, not only #CriticalErrors;
        /// numberOfSeriousErrors is left unchanged.
        /// </summary>
        public void RegisterCounters()
        {
            // Reset counters.
            ProtocolPerformanceCategory.Instance.ResetAllCounters();
        }

        #region Singleton
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static object singletonLock = new object();

        private static CriticalPerformanceCategory instance = null;

        public CriticalPerformanceCategory()
        {

        }

        public static CriticalPerformanceCategory Instance
        {
            get
            {
                // Double-checked creation: the unlocked read skips the lock once an instance
                // exists, and the second check inside the lock keeps two threads from each
                // creating one.
                if (instance != null)
                    return instance;

                lock (singletonLock)
                {
                    if (instance == null)
                        instance = new CriticalPerformanceCategory();
                }
                return instance;
            }
        }

        public static void ReleaseInstance()
        {
            // After a release, the next Instance call builds a new object whose count starts at
            // zero.
            if (instance == null)
                return;

            lock (singletonLock)
            {
                if (instance != null)
                {
                    instance = null;
                }
            }
        }
        #endregion //Singleton

        #region Callback Performance data

        public static long GetRawValue(string instanceName)
        {
            return ProtocolPerformanceCategory.Instance.GetRawValue("#CriticalErrors", instanceName);
        }

        public static long GetRawValue(PerfCounterInstanceType instanceType)
        {
            return ProtocolPerformanceCategory.Instance.GetRawValue("#CriticalErrors", instanceType);
        }
        #endregion Callback Performance data
    }

}
