using System;
using System.Collections.Generic;
using System.Threading;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// Class to hold references to application queuers for
    /// Connection Workers that have an AddressCache in use.
    /// </summary>
    public class ApplicationQueuerFactory
    {
        /// <summary>
        /// Skeleton Lookup of TopTran to ApplicationInterface connection paths.
        /// </summary>
        private readonly IDictionary<LogicalAddress, IApplicationQueuer> applicationQueuerLookup = 
            new Dictionary<LogicalAddress, IApplicationQueuer>();

        /// <summary>
        /// Reader writer lock for the Top Tran to Application Queuer lookup.
        /// </summary>
        private readonly ReaderWriterLock lookupLock = new ReaderWriterLock();

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static ApplicationQueuerFactory instance;
        
        /// <summary>
        /// lock target
        /// </summary>
        private static readonly Object singletonLock = new Object();

        /// <summary>
        /// Initialises an instance of <see cref="ApplicationQueuerFactory"/>.
        /// </summary>
        public ApplicationQueuerFactory()
        { 
        }

        /// <summary>
        /// Gets a singleton instance.
        /// </summary>
        /// <value>Returns the singleton used for all users.</value>
        public static ApplicationQueuerFactory Instance
        {
            get
            {
                // The lock guards creation only. The public constructor still allows other,
                // separate instances.
                lock (singletonLock)
                {
                    if (instance == null)
                    {
                        instance = new ApplicationQueuerFactory();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns the ApplicationQueuer registered for the address,
        /// creating and registering a new one if there is none yet
        /// </summary>
        /// <param name="address">
        /// The base address of the service
        /// </param>
        /// <param name="maxApplicationQueueLength">Max external interface internal queue length.</param>
        /// <param name="sendXoffs">Option for XON and XOFF</param>
        /// <returns>
        /// The <see cref="IApplicationQueuer"/> interface on the
        /// ApplicationQueuer object
        /// </returns>
        public IApplicationQueuer Create(
            LogicalAddress address,
            Int32 maxApplicationQueueLength,
            Boolean sendXoffs = false)
        {
            IApplicationQueuer applicationQueuer = null;

            this.lookupLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                // Queuers are keyed by address, so repeated calls with the same address return the
                // existing queuer. In that case the queue length and sendXoffs arguments are
                // ignored.
                if (!this.applicationQueuerLookup.TryGetValue(address, out applicationQueuer))
                {
                    // Upgrading may briefly release the lock, so another thread could add the same
                    // address first. The lookup is therefore checked again under the writer lock.
                    this.lookupLock.UpgradeToWriterLock(Timeout.Infinite);
                    if (!this.applicationQueuerLookup.TryGetValue(address, out applicationQueuer))
                    {
                        applicationQueuer = new ApplicationQueuer(maxApplicationQueueLength, sendXoffs);
                        this.applicationQueuerLookup.Add(address, applicationQueuer);
                    }
                }
            }
            finally
            {
                // ReleaseLock frees the reader lock or the upgraded writer lock, whichever is
                // held.
                this.lookupLock.ReleaseLock();
            }

            return applicationQueuer;
        }

        /// <summary>
        /// Clears all connections out of the app queue
        /// factory lookup
        /// </summary>
        public void ClearQueues()
        {
            this.lookupLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                // Queuers already handed out keep working. Later Create calls build new ones for
                // the same addresses.
                this.applicationQueuerLookup.Clear();
            }
            finally
            {
                this.lookupLock.ReleaseLock();
            }
        }
    }
}
