#region Using Directives

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;
using Solrovia.Messaging;

#endregion Using Directives

namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    /// A class that dynamically manages a look-up table of OutgoingMessages that are older than a specified age.
    /// The aging occurs by calling RemoveExpiredMessages() which returns a list of messages that are older than the expirary time.
    /// The look-up is performed by calling Remove() that retrieves and removes the object assicated with a sequence number and a source logical address.
    /// </summary>
    internal class ExpirableLookupTable<T> : IDisposable where T : IMessageBusMessage
    {
        #region Private Fields

        private readonly static SolroviaLogger log = SolroviaLogger.GetLogger
                                                    (MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Keyed by sequence number combined with a hash of the source address, so the same
        /// sequence number from two sources maps to two entries.
        /// </summary>
        private readonly Dictionary<long, T> messageLookup = new Dictionary<long, T>();
        private readonly Mutex lookupLock = new Mutex();

        private readonly TimeSpan expiryTime;
        private readonly int maxLength;

        /// <summary>
        /// Starts at DateTime.MinValue, so TimeSinceExpired is very large until the first
        /// RemoveExpiredMessages call.
        /// </summary>
        private DateTime lastExpiredTime;

        #endregion Private Fields

        #region Public Constructors

        public ExpirableLookupTable(TimeSpan expiryTime, int maxLength)
        {
            this.expiryTime = expiryTime;
            this.maxLength = maxLength;
            this.lastExpiredTime = DateTime.MinValue;
        }

        #endregion Public Constructors

        #region Private Methods

        private static long buildLookUpKey(long sequenceNumber, LogicalAddress sourceAddress)
        {
            // A negative hash sign-extends when cast to long. That is harmless here, because the
            // shift discards the upper half of the extended value.
            var hcode = (long)sourceAddress.GetHashCode();
            // The hash fills the upper 32 bits and the sequence number the lower bits. A sequence
            // number that is negative or wider than 32 bits ORs into the hash bits, so different
            // pairs can then share a key. For example, sequence 5 with hash 2 gives
            // 0x0000000200000005.
            var lkey = sequenceNumber | (hcode << 32);
            return lkey;
        }

        #endregion Private Methods

        #region Public Properties

        /// <summary>
        /// Callers can compare this against a period to decide when to run RemoveExpiredMessages
        /// again.
        /// </summary>
        public TimeSpan TimeSinceExpired
        {
            get
            {
                return DateTime.UtcNow - this.lastExpiredTime;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns and removes a T based on it's sequence number.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number to be matched.</param>
        /// <param name="sourceAddress">The source logical address to be matched.</param>
        /// <returns>The obect associated with the given sequence number and source logical address, else returns 'null'.</returns>
        /// <remarks>The object is removed from the look-up table.</remarks>
        public T Remove(long sequenceNumber, LogicalAddress sourceAddress)
        {
            T result = default(T);
            long lookupKey = buildLookUpKey(sequenceNumber, sourceAddress);
            try
            {
                lookupLock.WaitOne();
                // ContainsKey then indexer then Remove form one lookup sequence. It is only
                // consistent because the mutex is held across all three.
                if (messageLookup.ContainsKey(lookupKey))
                {
                    result = messageLookup[lookupKey];
                    messageLookup.Remove(lookupKey);
                }
            }
            finally
            {
                lookupLock.ReleaseMutex();
            }

            // A null result means no entry matched; the caller gets default(T).
            if (result != null)
                log.Debug(() => String.Format("Remove queued item ID : " + sequenceNumber.ToString()
                                        + ", source : " + sourceAddress
                                        + ", key : " + lookupKey.ToString()));
            else
                log.Debug(() => String.Format("No message found to remove : " + sequenceNumber.ToString()
                                        + ", source : " + sourceAddress
                                        + ", key : " + lookupKey.ToString()));
            return result;
        }

        /// <summary>
        /// Gets the response. Removes reference to it from Lookup.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public T Remove(ResponseMessage response)
        {
            // The response's target address is matched against the stored message's source
            // address, because a reply travels in the opposite direction.
            return Remove(response.ResponseSequenceNumber, response.LogicalTargetAddress);
        }

        public void Add(T item)
        {
            Add(item.SequenceNumber, item);
        }

        public void Add(long sequenceNumber, T item)
        {
            long lookupKey = buildLookUpKey(sequenceNumber, item.SourceAddress);
            try
            {
                lookupLock.WaitOne();

                // When the table holds maxLength entries, or the key already exists, the item is
                // dropped without error. The debug line below is still written in both cases.
                if (this.messageLookup.Count < this.maxLength)
                    if (!this.messageLookup.ContainsKey(lookupKey))
                        this.messageLookup.Add(lookupKey, item);
            }
            finally
            {
                lookupLock.ReleaseMutex();
            }

            log.Debug(() => String.Format("Add Expiry Item ID : " + sequenceNumber.ToString()
                                        + ", source : " + item.SourceAddress
                                        + ", key : " + lookupKey.ToString()));
        }

        /// <summary>
        /// Removes and returns the expired T's which are older than the expiry time.
        /// </summary>
        /// <returns>The Ts that have expired.</returns>
        /// <remarks>Each T is removed from the look-up table.</remarks>
        public ICollection<T> RemoveExpiredMessages()
        {
            var currentTime = DateTime.UtcNow;
            List<T> resultList = new List<T>();
            Queue<long> removeQueue = new Queue<long>();

            // Stamped before the lock is taken, so TimeSinceExpired restarts even while this call
            // waits for the mutex.
            this.lastExpiredTime = currentTime;

            try
            {
                lookupLock.WaitOne();

                //find expired messages
                foreach (KeyValuePair<long, T> kvp in this.messageLookup)
                {
                    // Ages are measured against one captured time, so every entry is judged at the
                    // same instant.
                    var dtDiff = currentTime - kvp.Value.CreationTime;

                    if (dtDiff > this.expiryTime)
                    {
                        // Keys are queued rather than removed here, because removing from a
                        // Dictionary while enumerating it throws.
                        removeQueue.Enqueue(kvp.Key);
                    }
                }

                //remove & return expired messages
                foreach (var remKey in removeQueue)
                {
                    if (this.messageLookup.ContainsKey(remKey))
                    {
                        var expiredMessage = this.messageLookup[remKey];

                        resultList.Add(expiredMessage);
                        this.messageLookup.Remove(remKey);

                        log.Debug(() => String.Format("Remove Expiry Item ID : " + expiredMessage.SequenceNumber.ToString()
                                                    + ", source : " + expiredMessage.SourceAddress
                                                    + ", key : " + remKey.ToString()
                                                    + ", time : " + expiredMessage.CreationTime.ToShortTimeString()));
                    }
                    else
                    {
                        log.Error("ExpirableLookupTable<T> Key error : " + remKey.ToString());
                    }
                }
            }
            finally
            {
                lookupLock.ReleaseMutex();
            }

            return resultList;
        }

        #region IDisposable Members
        // Dispose() calls Dispose(true)
        public void Dispose()
        {
            Dispose(true);

            // Take yourself off of the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        // finalizer simply calls Dispose(false)
        ~ExpirableLookupTable()
        {
            Dispose(false);
            DebuggingAsserter<ExpirableLookupTable<T>>
                .DisplayAlertIfDebuggee(this);
        }
        /// <summary>
        /// Only the disposing path touches the mutex. A finalizer must not use other managed
        /// objects, which may already be finalized.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
                try
                {
                    // Taking the mutex waits for any Add, Remove or expiry pass in progress to
                    // finish before the handle is closed.
                    lookupLock.WaitOne();
                }
                finally
                {
                    lookupLock.ReleaseMutex();
                    lookupLock.Close();
                }
        }

        #endregion
        #endregion Public Methods
    }
}
