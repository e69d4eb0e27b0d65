using System.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.DigitalReceiver
{
	/// <summary>
    /// Defines the serial performance monitor categories and counters.
    /// This class is also used to manipulate the registered counters.
    /// </summary>
    public sealed class DigitalReceiverProtocolCounters : PortPerformanceCategoryBase
    {
		#region Constant and readonly variables.
		/// <summary>
		/// The number of bytes received.
		/// </summary>
        public const string BytesReceivedName = "BytesReceived";

		/// <summary>
		/// The number of bytes sent.
		/// </summary>
        public const string BytesSentName = "BytesSent";

		/// <summary>
		/// The number of read errors.
		/// </summary>
        public const string ReadErrorsName = "ReadErrors";

		/// <summary>
		/// The number of write errors.
		/// </summary>
        public const string WriteErrorsName = "WriteErrors";

		/// <summary>
		/// The number of unclassified errors.
		/// </summary>
        public const string OtherErrorsName = "OtherErrors";

		/// <summary>
		/// The number of send timeout errors.
		/// </summary>
        public const string SendTimeoutErrorsName = "SendTimeoutErrors";

		/// <summary>
		/// The category counter creation data.
		/// </summary>
        private readonly CounterCreationData[] counterCreationData =
        {
            new CounterCreationData(BytesReceivedName, "Number of bytes received on the digital receiver port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(BytesSentName, "Number of bytes sent on the digital receiver port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(ReadErrorsName, "Number of receive errors on the digital receiver port.", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(WriteErrorsName, "Number of write errors on the digital receiver port.", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(SendTimeoutErrorsName, "Number of send timeout errors on the digital receiver port.", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(OtherErrorsName, "Number of unclassified errors on the digital receiver port.", PerformanceCounterType.NumberOfItems32),
        };
		#endregion;

		#region Constructors
        /// <summary>
        /// Creates a new digital receiver protocol counter category.
        /// </summary>
        public DigitalReceiverProtocolCounters() : base(true)
        {
            // Counters start at zero each time the category object is created.
            ResetAllCounters();
        }
		#endregion;

		#region Public Properties
		/// <summary>
		/// Gets the structure describes the custom category.
		/// </summary>
		protected override CounterCreationData[] CounterCreationData
		{
			get { return counterCreationData; }
		}

		/// <summary>
		/// Gets the category name.
		/// </summary>
		public override string CategoryName
		{
			// Gives "<base category>.DigitalReceiver", so each port type has its own category.
			get { return base.CategoryName + ".DigitalReceiver"; }
        }

        /// <summary>
        /// Gets the name for the bytes received counter.
        /// </summary>
        public override string BytesReceivedCounterName
        {
            get { return BytesReceivedName; }
        }

        /// <summary>
        /// Gets the name for the bytes sent counter.
        /// </summary>
        public override string BytesSentCounterName
        {
            get { return BytesSentName; }
        }

        /// <summary>
        /// Gets the name for the read errors counter.
        /// </summary>
        public override string ReadErrorCounterName
        {
            get { return ReadErrorsName; }
        }

        /// <summary>
        /// Gets the name for the write errors counter.
        /// </summary>
        public override string WriteErrorCounterName
        {
            get { return WriteErrorsName; }
        }

        /// <summary>
        /// Gets the name for the other errors counter.
        /// </summary>
        public override string OtherErrorCounterName
        {
            get { return OtherErrorsName; }
        }
		#endregion;
    }
}
