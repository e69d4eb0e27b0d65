/*
 * Defines the performance counter category for the message logger, with its name, the counters it
 * creates and whether it is enabled. The counter names are public constants, so code that updates
 * counters can use the same strings under which they are created. The base class
 * PerfCounterCategoryBase reads these values through the CategoryName, CounterCreationData and
 * GetEnabled overrides. The enabled state comes from the PerfCounterEnabled setting of the
 * MessageLogger configuration section.
 */
namespace Solrovia.Emcs.MessageLogger
{
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;

	using Solrovia.Diagnostics;
	using Solrovia.Emcs.MessageLogger.Configuration;

	/// <summary>
	/// Performance counter category
	/// </summary>
	public sealed class MessageLoggerPerformanceCategory
		: PerfCounterCategoryBase
	{
		#region Constants

		/// <summary>
		/// Most names come in pairs: a NumberOfItems32 total and a "/sec" partner of type
		/// RateOfCountsPerSecond32. The rate counter reports the change in count over elapsed time;
		/// for example, 50 increments across a 10-second sample read as 5.
		/// </summary>
		public const string PerformanceNumberMessagesReceived = "#MessagesReceived";
		public const string PerformanceNumberMessagesReceivedPerSecond = "#MessagesReceived/sec";
		public const string PerformanceNumberMessagesLogged = "#Messages Logged";
		public const string PerformanceNumberMessagesLoggedPerSecond = "#Messages Logged/sec";
		public const string PerformanceNumberAttributesLogged = "#Attributes Logged";
		public const string PerformanceNumberAttributesLoggedPerSecond = "#Attributes Logged/sec";
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ack")]
		public const string PerformanceNumberAckMessagesSent = "#ACKMessagesSent";
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ack")]
		public const string PerformanceNumberAckMessagesSentPerSecond = "#ACKMessagesSent/sec";
		/// <summary>
		/// Has a total only, with no per-second partner.
		/// </summary>
		public const string PerformanceNumberBulkCopyRetries = "#BulkCopyRetries";
		public const string PerformanceNumberFilteredMessages = "#FilteredMessages";
		public const string PerformanceNumberFilteredMessagesPerSecond = "#FilteredMessages/sec";
		public const string PerformanceNumberDuplicatesFound = "#Duplicates";
		public const string PerformanceNumberDuplicatesFoundPerSecond = "#Duplicates/Sec";
		/// <summary>
		/// The category under which all thirteen counters are registered; counter names must be
		/// unique within it.
		/// </summary>
		private const string categoryName = "Solrovia.Emcs.MessageLogger";

		#endregion
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageLoggerPerformanceCategory"/> class.
		/// </summary>
		public MessageLoggerPerformanceCategory()
		{
		}

		#endregion

		#region PerfCounterCategoryBase Overrides

		/// <summary>
		/// Gets the name of the category.
		/// </summary>
		/// <value>The name of the category.</value>
		public override string CategoryName
		{
			// Returns the constant, so the category name does not depend on configuration.
			get { return categoryName; }
		}

		/// <summary>
		/// Gets the counter creation entries.
		/// </summary>
		/// <value>The counter creation data.</value>
		protected override CounterCreationData[] CounterCreationData
		{
			// Returns the same array instance on every call.
			get { return this.counterCreationData; }
		}

		/// <summary>
		/// Gets a value indicating whether this performance counter category is enabled.
		/// </summary>
		/// <returns>
		/// <c>true</c> if enabled; otherwise, <c>false</c>.
		/// </returns>
		protected override bool? GetEnabled()
		{
			// Reads the configuration section on each call. bool.Parse accepts only "True" or
			// "False" in any letter case, so any other setting text throws here instead of
			// returning null.
			bool enabledFromSettings = MessageLoggerSection.Current.PerformanceCounterEnabled;
			return enabledFromSettings;
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Each of the thirteen public name constants appears here exactly once, with its help text
		/// and counter type. The order of entries does not have to follow the order of the
		/// constants.
		/// </summary>
		private readonly CounterCreationData[] counterCreationData =
		{
			new CounterCreationData(PerformanceNumberMessagesReceived, "Number of messages received", PerformanceCounterType.NumberOfItems32),
			new CounterCreationData(PerformanceNumberMessagesReceivedPerSecond, "Number of messages received per second", PerformanceCounterType.RateOfCountsPerSecond32),
			new CounterCreationData(PerformanceNumberAckMessagesSent, "Number of ACK messages sent", PerformanceCounterType.NumberOfItems32),
			new CounterCreationData(PerformanceNumberAckMessagesSentPerSecond, "Number of ACK messages sent per second", PerformanceCounterType.RateOfCountsPerSecond32),
			new CounterCreationData(PerformanceNumberBulkCopyRetries, "Number of Bulk Copy retries", PerformanceCounterType.NumberOfItems32),
			new CounterCreationData(PerformanceNumberFilteredMessages, "Number of messages filtered", PerformanceCounterType.NumberOfItems32),
			new CounterCreationData(PerformanceNumberFilteredMessagesPerSecond, "Number of messages filtered per second", PerformanceCounterType.RateOfCountsPerSecond32),
			new CounterCreationData(PerformanceNumberDuplicatesFound, "Number of Duplicates found", PerformanceCounterType.NumberOfItems32),
			new CounterCreationData(PerformanceNumberDuplicatesFoundPerSecond, "Number of Duplicates found per second", PerformanceCounterType.RateOfCountsPerSecond32),
			new CounterCreationData(PerformanceNumberMessagesLogged, "Number of Messages logged", PerformanceCounterType.NumberOfItems32),
			new CounterCreationData(PerformanceNumberMessagesLoggedPerSecond, "Number of Messages logged per second", PerformanceCounterType.RateOfCountsPerSecond32),
			new CounterCreationData(PerformanceNumberAttributesLogged, "Number of Attributes logged", PerformanceCounterType.NumberOfItems32),
			new CounterCreationData(PerformanceNumberAttributesLoggedPerSecond, "Number of Attributes logged per second", PerformanceCounterType.RateOfCountsPerSecond32)
		};

		#endregion
	}
}
