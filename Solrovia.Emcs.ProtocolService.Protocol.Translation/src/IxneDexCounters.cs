/*
 * Defines the performance counter category for the IxneDex translation port: five 64-bit item
 * counts for bytes and messages in each direction, plus parse errors. The base class builds the
 * category from the CounterCreationData array and uses the overridden name properties to find the
 * counter for each kind of traffic. The read, write and other error names are empty strings with
 * no matching array entry. The constructor resets all counters before the instance is returned.
 */
using System.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public sealed class IxneDexCounters : PortPerformanceCategoryBase
    {
        public const string BytesReceivedName = "BytesReceived";
        public const string BytesSentName = "BytesSent";
        public const string MessagesReceivedName = "MessagesReceived";
        public const string MessagesSentName = "MessagesSent";
        public const string ParseErrorsName = "ParseErrors";
        /// <summary>
        /// Every entry is NumberOfItems64, a plain 64-bit count rather than a rate. ParseErrors is
        /// declared here but no name property in this class returns it.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData =
        {
            new CounterCreationData(BytesReceivedName, "Number of bytes received on the IxneDex port.",
                PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(BytesSentName, "Number of bytes sent on the IxneDex port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(MessagesReceivedName, "Number of data messages received on the IxneDex port.",
                PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(MessagesSentName, "Number of data messages sent on the IxneDex port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(ParseErrorsName, "Number of parse errors on the IxneDex port.",
                PerformanceCounterType.NumberOfItems64)

        };

        public IxneDexCounters()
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
        /// The category under which the port should be listed
        /// </summary>
        public override string CategoryName
        {
            // Appends a suffix to the base category, so a base name of "P" yields
            // "P.IxneDexTranslation". This keeps these counters separate from other ports that
            // reuse the same counter names.
            get { return base.CategoryName + ".IxneDexTranslation"; }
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
        /// No implemented
        /// </summary>
        public override string OtherErrorCounterName
        {
            get { return string.Empty; }
        }
    }
}
