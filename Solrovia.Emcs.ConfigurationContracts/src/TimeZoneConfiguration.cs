/*
 * Caches TimeZoneInfo lookups by ID behind a reader-writer lock, so concurrent callers share one
 * resolved instance per zone. A read lock guards the cache check. On a miss, the zone is resolved
 * from the system outside any lock and then added under the write lock. Dispose must come after
 * all lookups, because it disposes the lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Solrovia.Serialization;
using Solrovia.Diagnostics;
using Solrovia.Utilities;
using Solrovia.Messaging;
using System.Threading;
using System.Timers;

namespace Solrovia.Emcs.ConfigurationContracts
{
    public class TimeZoneConfiguration : IDisposable
    {
        private readonly Dictionary<string, TimeZoneInfo> cachedEntries = new Dictionary<string, TimeZoneInfo>();

        private readonly ReaderWriterLockSlim timeZoneDictionaryLock = new ReaderWriterLockSlim();

        public TimeZoneConfiguration()
        {
        }

        public TimeZoneInfo GetTimeZoneById(string name)
        {
            TimeZoneInfo result = null;

            timeZoneDictionaryLock.EnterReadLock();
            try
            {
                cachedEntries.TryGetValue(name, out result);
            }
            finally
            {
                timeZoneDictionaryLock.ExitReadLock();
            }

            if (result != null)
                return result;

            // FindSystemTimeZoneById throws TimeZoneNotFoundException for an unknown ID, and that
            // exception reaches the caller; SiteTimeZones catches it.
            result = TimeZoneInfo.FindSystemTimeZoneById(name);

            if (result != null)
            {
                timeZoneDictionaryLock.EnterWriteLock();

                try
                {
                    // Two threads can miss the cache at once and both resolve the same zone, so
                    // this check keeps the second Add from throwing on a duplicate key.
                    if (!cachedEntries.ContainsKey(result.Id))
                    {
                        // The entry is keyed by the resolved zone's Id, not by the name that was
                        // passed in.
                        cachedEntries.Add(result.Id, result);
                    }
                }
                finally
                {
                    timeZoneDictionaryLock.ExitWriteLock();
                }
            }

            return result;
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    // Taking the write lock waits until no reader or writer holds it. The finally
                    // then releases and disposes the lock, so later calls to GetTimeZoneById throw
                    // ObjectDisposedException.
                    timeZoneDictionaryLock.EnterWriteLock();
                }
                finally
                {
                    timeZoneDictionaryLock.ExitWriteLock();
                    timeZoneDictionaryLock.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


    }
}
