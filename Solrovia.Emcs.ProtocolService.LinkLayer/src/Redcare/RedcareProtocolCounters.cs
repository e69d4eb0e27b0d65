using System.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.Redcare
{
    /// <summary>
    /// Counter Definitions for the Redcare protocol, this includes the performance counters 
    /// for TCP/IP links.
    /// </summary>
    public sealed class RedcareProtocolCounters : PortPerformanceCategoryBase
    {
        /// <summary>
        /// Counter Names
        /// </summary>
        public const string BytesReceivedName = "BytesReceived";
        /// <summary>
        /// The string values of these names are used as literals elsewhere, so renaming a value
        /// breaks those callers.
        /// </summary>
        public const string BytesSentName = "BytesSent";
        public const string ReadErrorsName = "ReadErrors";
        public const string WriteErrorsName = "WriteErrors";
        public const string OtherErrorsName = "OtherErrors";
        /// <summary>
        /// SendTimeoutErrors is created with the others, but no override here returns its name.
        /// </summary>
        public const string SendTimeoutErrorsName = "SendTimeoutErrors";

        /// <summary>
        /// List of counters that need to be created.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData = new[]
                                                                          {
                                                                              new CounterCreationData(BytesReceivedName, "Number of bytes received on the redcare port.", PerformanceCounterType.NumberOfItems64),
                                                                              new CounterCreationData(BytesSentName, "Number of bytes sent on the redcare port.", PerformanceCounterType.NumberOfItems64),
                                                                              new CounterCreationData(ReadErrorsName, "Number of receive errors on the redcare port.", PerformanceCounterType.NumberOfItems32),
                                                                              new CounterCreationData(WriteErrorsName, "Number of write errors on the redcare port.", PerformanceCounterType.NumberOfItems32),
                                                                              new CounterCreationData(SendTimeoutErrorsName, "Number of send timeout errors on the redcare port.", PerformanceCounterType.NumberOfItems32),
                                                                              new CounterCreationData(OtherErrorsName, "Number of unclassified errors on the redcare port.", PerformanceCounterType.NumberOfItems32)
                                                                          };

        /// <summary>
        /// Initializes a new instance of the <see cref="RedcareProtocolCounters"/> class. Creates the 
        /// perfomance counter categories, and CPM counters but resets all counter values.
        /// </summary>
        public RedcareProtocolCounters() : base(true)
        {
            //this will reset all of the counters whether they were created or not, 
            //this ensures that the counter values will be zero at startup.
            ResetAllCounters();
        }

        /// <summary>
        /// List of counters.
        /// </summary>
        protected override CounterCreationData[] CounterCreationData
        {
            // The base class creates exactly the counters listed in this array, so a counter
            // missing from it cannot be incremented.
            get
            {
                return counterCreationData;
            }
        }

        /// <see cref="IPortPerformanceCounters.CategoryName"/>
        public override string CategoryName
        {
            // The Redcare counters are placed in a subcategory of the base category, so they are
            // kept apart from other port types.
            get
            {
                return base.CategoryName + ".Redcare";
            }
        }

        /// <see cref="PortPerformanceCategoryBase.BytesReceivedCounterName"/>
        public override string BytesReceivedCounterName
        {
            get
            {
                return BytesReceivedName;
            }
        }

        /// <see cref="PortPerformanceCategoryBase.BytesSentCounterName"/>
        public override string BytesSentCounterName
        {
            get
            {
                return BytesSentName;
            }
        }

        /// <see cref="PortPerformanceCategoryBase.ReadErrorCounterName"/>        
        public override string ReadErrorCounterName
        {
            get
            {
                // These overrides map the base class's generic counter roles onto the Redcare
                // counter names above.
                return ReadErrorsName;
            }
        }

        /// <see cref="PortPerformanceCategoryBase.WriteErrorCounterName"/>        
        public override string WriteErrorCounterName
        {
            get
            {
                return WriteErrorsName;
            }
        }

        /// <see cref="PortPerformanceCategoryBase.OtherErrorCounterName"/>        
        public override string OtherErrorCounterName
        {
            get
            {
                return OtherErrorsName;
            }
        }
    }
}
