/*
 * Describes the message bus performance counter category for the base class
 * PerfCounterCategoryBase: a category name, the set of counters to create in it, and whether
 * counters are enabled. The counter names are public constants, so callers pass the same strings
 * to Increment and Decrement that the creation array registers. Both shortcuts target the Total
 * instance type. The enabled flag is read from the message bus configuration section.
 */
using System.Diagnostics;

namespace Solrovia.Diagnostics
{
    public sealed class MessageBusPerformanceCategory : PerfCounterCategoryBase
    {
        /// <summary>
        /// A counter name must equal a name in the creation array exactly, or the string passed to
        /// Increment or Decrement will not match any created counter.
        /// </summary>
        public const string NumberOfPublishers = "#Publishers";
        /// <summary>
        /// The initializer can use the constants declared below because const values are fixed at
        /// compile time, so declaration order does not matter. NumberOfItems32 entries hold a raw
        /// 32-bit count, while RateOfCountsPerSecond32 entries report the change in count per
        /// second between two samples.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData = new[]
        {
            new CounterCreationData(NumberOfSubscriptions, "Number of subscriptions", PerformanceCounterType.NumberOfItems32), 
            new CounterCreationData(NumberOfPublishers, "Number of publishers", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(NumberOfSubscribers, "Number of subscribers", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData("MessagesDeliveredToSubscribersPerSecond", "Messages delivered to subscribers per second", PerformanceCounterType.RateOfCountsPerSecond32),
            new CounterCreationData(NumberOfMessagesDeliveredToSubscribers, "Number of messages delivered to subscribers", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(MessagesPublishedPerSecond, "Messages delivered to subscribers per second", PerformanceCounterType.RateOfCountsPerSecond32),
            new CounterCreationData(NumberOfMessagesPublished, "Number of messages published on the bus", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(IsPrimaryMessageBusCounter, "Indicates if this is the primary message bus", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(NumberOfMessagesMessagesQueued, "Number of messages queued", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(NumberOfFatalErrors, "Number of fatal errors that has occured", PerformanceCounterType.NumberOfItems32)
        };

        public const string NumberOfSubscriptions = "#Subscriptions";
        public const string NumberOfSubscribers = "#Subscribers"; 
        public const string MessagesPublishedPerSecond = "MessagesPublishedPerSecond";
        public const string NumberOfMessagesPublished = "#MessagesPublished";
        public const string NumberOfMessagesDeliveredToSubscribers = "#MessagesDeliveredToSubscribers"; 
        public const string IsPrimaryMessageBusCounter = "#IsPrimaryMessagebus";
        public const string NumberOfMessagesMessagesQueued = "#MessagesQueued"; 
        public const string NumberOfFatalErrors = "#FatalErrors";

        /// <summary>
        /// CategoryName returns this value, so every counter in the array sits under this one
        /// category.
        /// </summary>
        private const string categoryName = "Solrovia.Emcs.MessageBus";

        public override string CategoryName
        {
            get { return categoryName; }
        }

        protected override CounterCreationData[] CounterCreationData
        {
            get
            {
                return this.counterCreationData;
            }
        }

        /// <summary>
        /// Nullable result lets the base class tell an unset config value apart from an explicit
        /// true or false.
        /// </summary>
        /// <summary>Adds one to the counter's total.</summary>
        public long Increment(string counterName)
        {
            // Passes PerfCounterInstanceType.Total and returns whatever the base overload returns.
            return Increment(counterName, PerfCounterInstanceType.Total);
        }

        /// <summary>Takes one from the counter's total.</summary>
        public long Decrement(string counterName)
        {
            return Decrement(counterName, PerfCounterInstanceType.Total);
        }

        /// <summary>
        /// The configuration section is read on every call, so the result follows the section's
        /// current value rather than one stored at construction.
        /// </summary>
        protected override bool? GetEnabled()
        {
            return Solrovia.Emcs.MessageBus.Configuration.MessageBusSection.Current.PerformanceCounterEnabled;
        }
    }
}
