/*
 * Defines the performance counter category for the Redcare translation port. It declares five
 * 64-bit item counters: bytes and data messages in each direction, plus parse errors. They are
 * registered under the base category name with .RedcareTranslation appended.
 */
using System.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public sealed class RedcareCounters : PortPerformanceCategoryBase
    {
        /// <summary>
        /// The initializer can use the name constants declared below it because const values are
        /// fixed at compile time, whatever the field order.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData =
        {
            new CounterCreationData(BytesReceivedName,
                "Number of bytes received on the Redcare port.",
                PerformanceCounterType.NumberOfItems64),

            new CounterCreationData(BytesSentName,
                "Number of bytes sent on the Redcare port.",
                PerformanceCounterType.NumberOfItems64),

            new CounterCreationData(MessagesReceivedName,
                "Number of data messages received on the Redcare port.",
                PerformanceCounterType.NumberOfItems64),

            new CounterCreationData(MessagesSentName,
                "Number of data messages sent on the Redcare port.",
                PerformanceCounterType.NumberOfItems64),

            new CounterCreationData(ParseErrorsName,
                "Number of parse errors on the Redcare port.",
                PerformanceCounterType.NumberOfItems64)
        };

        public const string BytesReceivedName = "BytesReceived";
        public const string BytesSentName = "BytesSent";
        public const string MessagesReceivedName = "MessagesReceived";
        public const string MessagesSentName = "MessagesSent";
        public const string ParseErrorsName = "ParseErrors";

        /// <summary>
        /// Passes true to the base constructor and then resets every counter, so each new instance
        /// starts from zero counts.
        /// </summary>
        public RedcareCounters()
            : base(true)
        {
            base.ResetAllCounters();
        }

        protected override CounterCreationData[] CounterCreationData { get { return counterCreationData; } }
        /// <summary>
        /// For example, a base category name of Ports yields Ports.RedcareTranslation.
        /// </summary>
        public override string CategoryName { get { return base.CategoryName + ".RedcareTranslation"; } }

        public override string BytesReceivedCounterName { get { return BytesReceivedName; } }
        public override string BytesSentCounterName { get { return BytesSentName; } }
        public override string MessagesReceivedCounterName { get { return MessagesReceivedName; } }
        public override string MessagesSentCounterName { get { return MessagesSentName; } }
        /// <summary>
        /// The read, write and other error counter names are empty because the array defines no
        /// such counters, and parse errors is the only error counter it has.
        /// </summary>
        public override string ReadErrorCounterName { get { return string.Empty; } }
        public override string WriteErrorCounterName { get { return string.Empty; } }
        public override string OtherErrorCounterName { get { return string.Empty; } }
    }
}
