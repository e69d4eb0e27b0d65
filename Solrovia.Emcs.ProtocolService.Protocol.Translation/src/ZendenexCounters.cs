/*
 * Defines the Zendenex port's performance counter category with six 64-bit item counts: bytes and
 * messages in each direction, parse errors and other errors. The base class builds the category
 * from CounterCreationData and maps each kind of traffic to a counter through the name properties.
 * The read and write error names return empty strings, but OtherErrorCounterName returns a name
 * that exists in the array. Counters are reset once when an instance is constructed.
 */
using System.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public sealed class ZendenexCounters : PortPerformanceCategoryBase
    {
        public const string BytesReceivedName = "BytesReceived";
        public const string BytesSentName = "BytesSent";
        public const string MessagesReceivedName = "MessagesReceived";
        public const string MessagesSentName = "MessagesSent";
        public const string ParseErrorsName = "ParseErrors";
        /// <summary>
        /// The literal "OtherErrors" also appears in the connection factories' Dispose error
        /// handling, so changing this value separates the two.
        /// </summary>
        public const string OtherErrorsName = "OtherErrors";

        /// <summary>
        /// All six entries are NumberOfItems64, a plain 64-bit count rather than a rate.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData = new[]
        {
            new CounterCreationData(BytesReceivedName, "Number of bytes received on the Zendenex port.",
                PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(BytesSentName, "Number of bytes sent on the Zendenex port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(MessagesReceivedName, "Number of messages received on the Zendenex port.",
                PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(MessagesSentName, "Number of messages sent on the Zendenex port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(ParseErrorsName, "Number of parse errors on the Solrovia 1000 port.",
                PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(OtherErrorsName, "Number of other errors on the Solrovia 1000 port.",
                PerformanceCounterType.NumberOfItems64)

        };

        public ZendenexCounters() 
            : base(true)
        {
            // The reset runs once at construction, before any traffic is counted through this
            // instance.
            ResetAllCounters();
        }

        protected override CounterCreationData[] CounterCreationData
        {
            get { return counterCreationData; }
        }

        /// <summary>
        /// Gets the name of the category.
        /// </summary>
        /// <value>The name of the category.</value>
        public override string CategoryName
        {
            // A base name of "P" becomes "P.Zendenex". The suffix keeps these counters separate
            // from other ports that use the same counter names.
            get { return base.CategoryName + ".Zendenex"; }
        }

        /// <summary>
        /// The name of the byte receiver counter
        /// </summary>
        public override string BytesReceivedCounterName
        {
            get { return BytesReceivedName; }
        }

        /// <summary>
        /// The name of the byte sent counter
        /// </summary>
        public override string BytesSentCounterName
        {
            get { return BytesSentName; }
        }

        /// <summary>
        /// The name of the message received counter
        /// </summary>
        public override string MessagesReceivedCounterName
        {
            get { return MessagesReceivedName; }
        }

        /// <summary>
        /// The name of the message sent counter
        /// </summary>
        public override string MessagesSentCounterName
        {
            get { return MessagesSentName; }
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        public override string ReadErrorCounterName
        {
            // No entry in counterCreationData matches this empty name.
            get { return string.Empty; }
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public override string WriteErrorCounterName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Maps to the OtherErrors entry, the only error name besides ParseErrors that this class
        /// backs with a counter.
        /// </summary>
        public override string OtherErrorCounterName
        {
            get { return OtherErrorsName; }
        }
    }
}
