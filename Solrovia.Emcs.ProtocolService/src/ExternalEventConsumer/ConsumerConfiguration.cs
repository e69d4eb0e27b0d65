/*
 * Holds one consumer's settings: fixed identity values (node address, port group, physical
 * address, allowed message types), settable queue values, a custom subscription template and a
 * list of site ranges. QueueConfiguration bundles the five queue values into a new QueueSettings
 * on each read. After construction, the site range list is read and written only under a
 * reader-writer lock. SiteRanges hands out a copy built under the reader lock, and
 * UpdateSiteRanges rewrites the stored list under the writer lock, so callers never get a
 * reference to the internal list.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Solrovia.Classes;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.ExternalEventConsumer
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "To be used iteration 7")]
    internal sealed class ConsumerConfiguration
    {
        private readonly int portGroup;
        private readonly string physicalAddress;
        private readonly LogicalAddress nodeAddress;
        private readonly AllowedMessagesType allowedMessages;
        /// <summary>
        /// Never null once the constructor has run; after construction it is only read or changed
        /// while siteRangeLock is held.
        /// </summary>
        private readonly List<Pair<long, long>> siteRanges;
        /// <summary>
        /// Lets many SiteRanges reads run at once but gives UpdateSiteRanges sole access; both
        /// sides wait with Timeout.Infinite, so a caller blocks until the lock is free.
        /// </summary>
        private readonly ReaderWriterLock siteRangeLock = new ReaderWriterLock();
        private CriticalLevel criticalLevel;
        private string subsystemTag;
        private int queueSize;
        private int upperQueueThreshold;
        private int lowerQueueThreshold;

        public ConsumerConfiguration(LogicalAddress nodeAddress, int portGroup, string physicalAddress, AllowedMessagesType allowedMessages, List<Pair<long, long>> siteRanges, CriticalLevel criticalLevel, string subsystemTag, int queueSize, int upperQueueThreshold, int lowerQueueThreshold, CustomSubscription customSubscriptionTemplate)
        {
            this.portGroup = portGroup;
            this.physicalAddress = physicalAddress;
            this.nodeAddress = nodeAddress;
            this.allowedMessages = allowedMessages;

            this.criticalLevel = criticalLevel;
            this.subsystemTag = subsystemTag;
            this.queueSize = queueSize;
            this.upperQueueThreshold = upperQueueThreshold;
            this.lowerQueueThreshold = lowerQueueThreshold;

            CustomSubscriptionTemplate = customSubscriptionTemplate;

            // The caller's list is copied into a new list, so adding to or removing from it later
            // does not change this configuration; a null argument becomes an empty list.
            if (siteRanges != null)
            {
                this.siteRanges = new List<Pair<long, long>>(siteRanges);
            }
            else
            {
                this.siteRanges = new List<Pair<long, long>>();
            }
        }

        public int PortGroup
        {
            get { return portGroup; }
        }

        public string PhysicalAddress
        {
            get { return physicalAddress; }
        }

        public LogicalAddress NodeAddress
        {
            get { return nodeAddress; }
        }

        public AllowedMessagesType AllowedMessages
        {
            get { return allowedMessages; }
        }

        /// <summary>
        /// Built from the current queue values at the moment of the read, so setting a value on the
        /// returned object does not change this configuration, and later setter calls are not
        /// reflected in a value already returned.
        /// </summary>
        public QueueSettings QueueConfiguration
        {
            get
            {
                return new QueueSettings()
                           {
                               CriticalityLevel = CriticalityLevel,
                               SubsystemTag = SubsystemTag,
                               QueueSize = QueueSize,
                               LowerQueueThreshold = LowerQueueThreshold,
                               UpperQueueThreshold = UpperQueueThreshold
                           };
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<Pair<long,long>> SiteRanges
        {
            get
            {
                // Each pair is rebuilt with new Pair, so the caller can change the returned list
                // or its pairs without touching the stored ranges.
                List<Pair<long,long>> list = new List<Pair<long, long>>();
                siteRangeLock.AcquireReaderLock(Timeout.Infinite);
                try
                {
                    if (siteRanges != null)
                    {
                        foreach (Pair<long, long> pair in siteRanges)
                        {
                            list.Add(new Pair<long, long>(pair.First, pair.Second));
                        }
                    }
                }
                finally
                {
                    siteRangeLock.ReleaseReaderLock();                    
                }
                return list;
            }
        }

        public CriticalLevel CriticalityLevel
        {
            get { return criticalLevel;}
            set { criticalLevel = value;}
        }

        public string SubsystemTag
        {
            get { return subsystemTag;}
            set { subsystemTag = value;}
        }

        public int QueueSize
        {
            get { return queueSize;}
            set { queueSize = value;}
        }

        public int UpperQueueThreshold
        {
            get { return upperQueueThreshold;}
            set { upperQueueThreshold = value;}
        }

        public int LowerQueueThreshold
        {
            get { return lowerQueueThreshold;}
            set { lowerQueueThreshold = value;}
        }

        public CustomSubscription CustomSubscriptionTemplate { get; set; }

        /// <summary>
        /// Refills the existing list in place while the writer lock is held, so a concurrent
        /// SiteRanges read sees either the whole old set or the whole new set and never a partly
        /// filled list.
        /// </summary>
        internal void UpdateSiteRanges(List<Pair<long, long>> updatedSiteRanges)
        {
            siteRangeLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                // The clear comes before the null check, so passing null removes every stored
                // range and leaves the list empty.
                siteRanges.Clear();
                if (updatedSiteRanges != null)
                {
                    foreach (Pair<long, long> pair in updatedSiteRanges)
                    {
                        siteRanges.Add(new Pair<long, long>(pair.First, pair.Second));
                    }
                }
            }
            finally
            {
                siteRangeLock.ReleaseWriterLock();
            }
        }
    }
}
