/*
 * Defines the performance counter category for the Digital Receiver translation port: five 64-bit
 * item counts for bytes and messages in each direction, plus parse errors. The base class reads
 * the CounterCreationData array to build the category and uses the overridden name properties to
 * find the counter for each kind of traffic. The three error-name properties return empty strings,
 * and none of them names an entry in the array. The constructor resets all counters before the
 * instance is returned.
 */
using System.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public sealed class DigitalReceiverCounters : PortPerformanceCategoryBase
    {
        /// <summary>
        /// The name constants are both the keys the array below is built from and the values the
        /// name properties return, so changing one changes both.
        /// </summary>
        public const string BytesReceivedName = "BytesReceived";
        public const string BytesSentName = "BytesSent";
        public const string MessagesReceivedName = "MessagesReceived";
        public const string MessagesSentName = "MessagesSent";
        public const string ParseErrorsName = "ParseErrors";
        /// <summary>
        /// Each entry is NumberOfItems64, a plain 64-bit count rather than a rate. ParseErrors has
        /// no matching name property in this class.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData =
        {
            new CounterCreationData(BytesReceivedName, "Number of bytes received on the Digital Receiver port.",
                PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(BytesSentName, "Number of bytes sent on the Digital Receiver port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(MessagesReceivedName, "Number of data messages received on the digital receiver port.",
                PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(MessagesSentName, "Number of data messages sent on the digital receiver port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(ParseErrorsName, "Number of parse errors on the Digital Receiver port.",
                PerformanceCounterType.NumberOfItems64)
        };

        public DigitalReceiverCounters() : base(true)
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
            // "P.DigitalReceiverTranslation". This keeps these counters apart from other ports
            // that use the same counter names.
            get { return base.CategoryName + ".DigitalReceiverTranslation"; }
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
