/*
 * Defines the Transparent protocol's performance counter category with two 64-bit item counters,
 * BytesReceived and BytesSent, whose names are exposed both as constants and through the
 * byte-count name properties.
 */
using System.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public sealed class TransparentCounters : PortPerformanceCategoryBase
    {
        /// <summary>
        /// TransparentConnection increments these constants directly, so renaming one means keeping
        /// the creation data and the name properties in step.
        /// </summary>
        public const string BytesReceivedName = "BytesReceived";
        public const string BytesSentName = "BytesSent";

        readonly CounterCreationData[] counterCreationData = {
            new CounterCreationData(BytesReceivedName,
                "Number of bytes received on the Transparent protocol.", 
                PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(BytesSentName,
                "Number of bytes sent on the Transparent protocol.", 
                PerformanceCounterType.NumberOfItems64)
        };

        protected override CounterCreationData[] CounterCreationData
        {
            get { return counterCreationData; }
        }

        public TransparentCounters()
            : base(true)
        {
            ResetAllCounters();
        }

        public override string CategoryName
        {
            // Appends ".None" to the base category name, giving this protocol its own
            // sub-category.
            get { return base.CategoryName + ".None"; }
        }

        public override string BytesReceivedCounterName
        {
            get { return BytesReceivedName; }
        }

        public override string BytesSentCounterName
        {
            get { return BytesSentName; }
        }

        /// <summary>
        /// This and the two names below are empty because no read, write or other error counters
        /// are created above.
        /// </summary>
        public override string ReadErrorCounterName
        {
            get { return string.Empty; }
        }

        public override string WriteErrorCounterName
        {
            get { return string.Empty; }
        }

        public override string OtherErrorCounterName
        {
            get { return string.Empty; }
        }
    }
}
