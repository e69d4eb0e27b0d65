/*
 * Declares the performance counters of the dialup port and tells the shared base class which of
 * them fill its generic roles. Each name constant both creates a counter in counterCreationData
 * and later identifies it, as DialupConnection does with OtherErrorsName. A counter renamed in
 * only one of those places would therefore not be found. The category name is the base category
 * name with ".Dialup" appended.
 */
using System.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    public sealed class DialupCounters : PortPerformanceCategoryBase
    {
        public const string BytesReceivedName = "BytesReceived";
        public const string BytesSentName = "BytesSent";

        public const string ReadErrorsName = "ReadErrors";
        public const string WriteErrorsName = "WriteErrors";
        public const string ConnectionErrorsName = "ConnectionErrors";
        public const string OtherErrorsName = "OtherErrors";

        /// <summary>
        /// The two byte totals use 64-bit counters and the four error counts use 32-bit ones. A new
        /// entry here creates a counter but gives it no role unless a property below maps it.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData = new[]
                                                         {
                                                             new CounterCreationData(BytesReceivedName,
                                                                                     "Number of bytes received on the dialup port.",
                                                                                     PerformanceCounterType.NumberOfItems64),
                                                             new CounterCreationData(BytesSentName,
                                                                                     "Number of bytes sent on the dialup port.",
                                                                                     PerformanceCounterType.NumberOfItems64),
                                                             new CounterCreationData(ReadErrorsName,
                                                                                     "Number of read errors on the dialup port.",
                                                                                     PerformanceCounterType.NumberOfItems32),
                                                             new CounterCreationData(WriteErrorsName,
                                                                                     "Number of write errors on the dialup port.",
                                                                                     PerformanceCounterType.NumberOfItems32),
                                                             new CounterCreationData(ConnectionErrorsName,
                                                                                     "Number of connection errors on the dialup port.",
                                                                                     PerformanceCounterType.NumberOfItems32),
                                                             new CounterCreationData(OtherErrorsName,
                                                                                     "Number of unclassified errors on the dialup port.",
                                                                                     PerformanceCounterType.NumberOfItems32),
                                                         };

        /// <summary>
        /// ResetAllCounters runs after the base constructor has finished, so the counters described
        /// by CounterCreationData are already defined when the reset is made.
        /// </summary>
        public DialupCounters()
            : base(true)
        {
            ResetAllCounters();
        }

        protected override CounterCreationData[] CounterCreationData
        {
            get { return counterCreationData; }
        }

        /// <summary>
        /// A base category name of, say, Ports becomes Ports.Dialup, which keeps the dialup
        /// counters in a category of their own.
        /// </summary>
        public override string CategoryName
        {
            get { return base.CategoryName + ".Dialup"; }
        }

        /// <summary>
        /// Five of the six counters are mapped to roles here. ConnectionErrors has no role property
        /// and is reached through its constant name.
        /// </summary>
        public override string BytesReceivedCounterName
        {
            get { return BytesReceivedName; }
        }

        public override string BytesSentCounterName
        {
            get { return BytesSentName; }
        }

        public override string ReadErrorCounterName
        {
            get { return ReadErrorsName; }
        }

        public override string WriteErrorCounterName
        {
            get { return WriteErrorsName; }
        }

        public override string OtherErrorCounterName
        {
            get { return OtherErrorsName; }
        }
    }
}
