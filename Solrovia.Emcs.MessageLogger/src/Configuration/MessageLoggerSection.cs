namespace Solrovia.Emcs.MessageLogger.Configuration
{
	using Solrovia.Server;

	/// <summary>
	/// Settings are stored as strings and parsed on each read, so bad values surface only when a
	/// property is read.
	/// </summary>
	public class MessageLoggerSection
		: ServerConfigurationSection
	{
		public const string SectionName = "MessageLogger";

		/// <summary>
		/// Initialises a new instance of the <see cref="MessageLoggerSection"/> class.
		/// </summary>
		public MessageLoggerSection()
		{
		}

		/// <summary>
		/// Gets the current.
		/// </summary>
		public static MessageLoggerSection Current
		{
			get
			{
				// Looked up again on every access, so callers see the configuration current at
				// that moment.
				return (MessageLoggerSection)ServerConfigurationManager.GetSection(SectionName, typeof(MessageLoggerSection));
			}
		}

		/// <summary>
		/// Performance counter enabled status
		/// </summary>
		public bool PerformanceCounterEnabled
		{
			get { return bool.Parse(this.Settings["PerfCounterEnabled"]); }
			set { Settings["PerfCounterEnabled"] = value.ToString(); }
		}

		/// <summary>
		/// Gets or sets the size of the message queue.
		/// </summary>
		/// <value>The size of the message queue.</value>
		public int MessageQueueSize
		{
			// int.Parse throws if the key is missing or not an integer; there is no default.
			get { return int.Parse(this.Settings["MessageQueueSize"]); }
			set { Settings["MessageQueueSize"] = value.ToString(); }
		}

		/// <summary>
		/// Gets or sets the message queue upper threshold.
		/// </summary>
		/// <value>The message queue upper threshold.</value>
		public int MessageQueueUpperThreshold
		{
			// Nothing here checks the thresholds against each other or against the queue size.
			get { return int.Parse(this.Settings["MessageQueueUpperThreshold"]); }
			set { Settings["MessageQueueUpperThreshold"] = value.ToString(); }
		}

		/// <summary>
		/// Gets or sets the message queue lower threshold.
		/// </summary>
		/// <value>The message queue lower threshold.</value>
		public int MessageQueueLowerThreshold
		{
			get { return int.Parse(this.Settings["MessageQueueLowerThreshold"]); }
			set { Settings["MessageQueueLowerThreshold"] = value.ToString(); }
		}
	}
}
