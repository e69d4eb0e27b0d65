/*
 * Publishes the protocol service's performance counters as one shared category object, created
 * either lazily through Instance or ahead of time through InitializeCounters. A fixed table of
 * twelve counters defines the category, and each new instance zeroes all of them. Byte-count
 * updates add a length to a running total. Message updates pick one counter from message type and
 * direction. Both kinds of update do nothing while the configuration-driven Enabled flag is off.
 * ReleaseInstance zeroes and disposes the shared object, so the next access builds a new one.
 */
using System;
using System.Diagnostics;

using Solrovia.Diagnostics;
using Solrovia.Emcs.Configuration;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService
{
    public sealed class ProtocolPerformanceCategory : PerfCounterCategoryBase
    {
        #region Internal Data Members

        private const string categoryName = "Solrovia.ProtocolService";

        #endregion Internal Data Members

        #region Singleton Code

        private static readonly object singletonLock = new object();

        private static ProtocolPerformanceCategory instance;

        /// <summary>
        /// The unlocked null test returns quickly once the instance exists. The second test inside
        /// the lock stops two threads that both saw null from each constructing an instance.
        /// </summary>
        public static ProtocolPerformanceCategory Instance
        {
            get
            {
                if (instance != null)
                    return instance;

                lock (singletonLock)
                {
                    if (instance == null)
                        instance = new ProtocolPerformanceCategory();
                }

                return instance;
            }
        }

        /// <summary>
        /// The counters are zeroed before Dispose, while the instance can still write to them.
        /// Clearing the field afterwards means a later Instance read constructs a fresh object.
        /// </summary>
        public static void ReleaseInstance()
        {
            if (instance == null)
                return;

            lock (singletonLock)
            {
                if (instance != null)
                {
                    instance.ResetAllCounters();
                    instance.Dispose();
                    instance = null;
                }
            }
        }

        /// <summary>
        /// Unlike the Instance getter, which passes false to the base, this passes true. It does
        /// nothing if an instance already exists, so calling it after Instance has been read keeps
        /// the instance that was built with false.
        /// </summary>
        public static void InitializeCounters()
        {
            lock (singletonLock)
            {
                if (instance == null)
                    instance = new ProtocolPerformanceCategory(true);
            }
        }

        #endregion Singleton Code

        #region Defined PerfCounters

        public const string IncomingEventsCounterName = "#IncomingEvents";
        public const string IncomingCommandsCounterName = "#IncomingCommands";
        public const string IncomingResponsesCounterName = "#IncomingResponses";
        public const string IncomingBytesCounterName = "#IncomingBytes";

        public const string OutgoingEventsCounterName = "#OutgoingEvents";
        public const string OutgoingCommandsCounterName = "#OutgoingCommands";
        public const string OutgoingResponsesCounterName = "#OutgoingResponses";
        public const string OutgoingBytesCounterName = "#OutgoingBytes";
        public const string OutgoingSendFailsCounterName = "#OutgoingSendFails";

        public const string ConnectionsEstablishedCounterName = "#ConnectionsEstablished";
        public const string ConnectionsActiveCounterName = "#ConnectionsActive";

        public const string CriticalErrors = "#CriticalErrors";

        /// <summary>
        /// ResetAllCounters walks this table, so a counter added here is zeroed automatically. The
        /// two byte totals use 64-bit counters because they accumulate raw lengths. Every other
        /// counter counts single messages or connections in 32 bits.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData = new CounterCreationData[]
                    {
                        // CounterName, Help, CounterType
                        new CounterCreationData ( IncomingEventsCounterName, "Number of incoming events from hardware, published to the message bus.",
                                                    PerformanceCounterType.NumberOfItems32)
                        , new CounterCreationData ( IncomingCommandsCounterName, "Number of incoming commands from hardware, published to the message bus.",
                                                    PerformanceCounterType.NumberOfItems32)
                        , new CounterCreationData ( IncomingResponsesCounterName, "Number of incoming responses from hardware, published to the message bus.",
                                                    PerformanceCounterType.NumberOfItems32)
                        , new CounterCreationData ( IncomingBytesCounterName, "Number of incoming bytes from hardware.",
                                                    PerformanceCounterType.NumberOfItems64)

                        , new CounterCreationData ( OutgoingEventsCounterName, "Number of outgoing events to hardware, received from the message bus.",
                                                    PerformanceCounterType.NumberOfItems32)
                        , new CounterCreationData ( OutgoingCommandsCounterName, "Number of outgoing commands to hardware, received from the message bus.",
                                                    PerformanceCounterType.NumberOfItems32)
                        , new CounterCreationData ( OutgoingResponsesCounterName, "Number of outgoing responses to hardware, received from the message bus.",
                                                    PerformanceCounterType.NumberOfItems32)
                        , new CounterCreationData ( OutgoingBytesCounterName, "Number of outgoing bytes to hardware.",
                                                    PerformanceCounterType.NumberOfItems64)
                        , new CounterCreationData ( OutgoingSendFailsCounterName, "Number of outgoing messages that failed to be sent.",PerformanceCounterType.NumberOfItems32)

                        , new CounterCreationData ( ConnectionsEstablishedCounterName, "Number of connections established",PerformanceCounterType.NumberOfItems32)
                        , new CounterCreationData ( ConnectionsActiveCounterName, "Number of active connections",PerformanceCounterType.NumberOfItems32)
                        , new CounterCreationData ( CriticalErrors, "Number of critical errors encountered in Protocol Service.",PerformanceCounterType.NumberOfItems32)
                    };

        #endregion Defined PerfCounters

        #region Constructor

        /// <summary>
        /// Used by the lazy Instance getter. Like the other constructor, it zeroes every counter,
        /// so each new instance starts from 0.
        /// </summary>
        private ProtocolPerformanceCategory()
            : base(false)
        {
            ResetAllCounters();
        }

        /// <summary>
        /// Used only by InitializeCounters, which passes true through to the base.
        /// </summary>
        private ProtocolPerformanceCategory(bool initialize)
            : base(initialize)
        {
            ResetAllCounters();
        }

        #endregion Constructor

        #region Category Name

        public override string CategoryName
        {
            get
            {
                return categoryName;
            }
        }

        #endregion Category Name
        protected override CounterCreationData[] CounterCreationData
        {
            get
            {
                return counterCreationData;
            }
        }

        /// <summary>
        /// The answer comes from the current protocol service configuration rather than from a
        /// stored field, so it follows that configuration.
        /// </summary>
        protected override bool? GetEnabled()
        {
            return ProtocolServiceConfigurationMonitor.Current.PerformanceCounterEnabled;
        }

        #region Public Accessors
        /// <summary>
        /// Reads the current raw total, widens the length to long and writes back the sum. For
        /// example, a total of 1000 plus a messageLength of 250 stores 1250.
        /// </summary>
        public void UpdateIncomingBytes(Int32 messageLength)
        {
            if (!this.Enabled)
                return;

            long currentValue = this.GetRawValue(IncomingBytesCounterName, PerfCounterInstanceType.Single);
            currentValue += (long)messageLength;
            this.SetRawValue(IncomingBytesCounterName, PerfCounterInstanceType.Single, currentValue);
        }

        /// <summary>
        /// Follows the same read, add and write steps as UpdateIncomingBytes, but on the outgoing
        /// byte counter.
        /// </summary>
        public void UpdateOutgoingBytes(Int32 messageLength)
        {
            if (!this.Enabled)
                return;

            long currentValue = this.GetRawValue(OutgoingBytesCounterName, PerfCounterInstanceType.Single);
            currentValue += (long)messageLength;
            this.SetRawValue(OutgoingBytesCounterName, PerfCounterInstanceType.Single, currentValue);
        }

        /// <summary>
        /// The Enabled check runs before the null check, so a null message throws only while
        /// counters are enabled.
        /// </summary>
        public void UpdateMessageCounters(Message message, bool outgoing)
        {
        	if (!this.Enabled)
                return;
        	
            if (message == null)
                throw new ArgumentNullException("message");

            String counterName;
            // Type and direction select exactly one counter. For example, a Response with outgoing
            // set to true increments #OutgoingResponses. Any other message type returns without
            // counting anything.
            switch (message.Type)
            {
                case Solrovia.Messaging.Enums.MessageType.Event:
                    counterName = outgoing ? OutgoingEventsCounterName : IncomingEventsCounterName;
                    break;
                case Solrovia.Messaging.Enums.MessageType.Command:
                    counterName = outgoing ? OutgoingCommandsCounterName : IncomingCommandsCounterName;
                    break;
                case Solrovia.Messaging.Enums.MessageType.Response:
                    counterName = outgoing ? OutgoingResponsesCounterName : IncomingResponsesCounterName;
                    break;
                default:
                    return;
            }
            this.Increment(counterName, PerfCounterInstanceType.Single);
        }

        /// <summary>
        /// Iterates the overridden CounterCreationData property and writes 0 to each of the twelve
        /// counters, without checking Enabled. It is safe to call from the constructors because
        /// field initializers have already filled counterCreationData before any constructor body
        /// runs.
        /// </summary>
        public void ResetAllCounters()
        {
            foreach (CounterCreationData data in CounterCreationData)
            {
                this.SetRawValue(data.CounterName, PerfCounterInstanceType.Single, (long)0);
            }
        }
        #endregion Public Accessors
    }
}
