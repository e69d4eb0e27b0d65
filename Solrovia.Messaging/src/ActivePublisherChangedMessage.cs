namespace Solrovia.Messaging
{
	using System;
	using System.Globalization;
	using System.Text;
	using Solrovia.Attributes;
	using Solrovia.Diagnostics;
	using Solrovia.Emcs.MessageBus;
	using Solrovia.Messaging;

	/// <summary>
	/// Contains a message pushed from the Message Bus to the base station when an CWS or SiteWindow
	/// starts or stops broadcasting.
	/// </summary>
	[Serializable]
	public class ActivePublisherChangedMessage : SystemMessageBase
	{
		#region constants
		/// <summary>
		/// Name of the ActivePublisher property when it is serialized to a name-value pair.
		/// </summary>
		public const string ActivePublisherTag = "activePublisher";

		/// <summary>
		/// Name of the LastMessageTime property when it is serialized to a name-value pair.
		/// </summary>
		public const string LastMessageTimeTag = "lastMessageTime";

		/// <summary>
		/// Name of the LastMessageTopics property when it is serialized to a name-value pair.
		/// </summary>
		public const string LastMessageTopicsTag = "lastMessageTopics";

		/// <summary>
		/// Name of the IsActive property when it is serialized to a name-value pair.
		/// </summary>
		public const string IsActiveTag = "isActive";

		/// <summary>
		/// Name of the PortGroup property when it is serialized to a name-value pair.
		/// </summary>
		public const string PortGroupTag = "portGroup";
		#endregion

		#region constructors
		/// <summary>
		/// Initializes a new instance of the ActivePublisherChangedMessage class.
		/// </summary>
		public ActivePublisherChangedMessage(LogicalAddress logicalSourceAddress, LogicalAddress activePublisher, bool isActive, CompoundId portGroup, DateTime lastMessageTime, string[] lastMessageTopics)
		{
			// Logging is turned on so that publisher changes are always recorded.
			this.DoNotLog = false;
			this.ActivePublisher = activePublisher;
			this.LastMessageTime = lastMessageTime;
			// The topic array is stored as given, not copied.
			this.LastMessageTopics = lastMessageTopics;
			this.IsActive = isActive;
			this.PortGroup = portGroup;
			this.LogicalSourceAddress = logicalSourceAddress;
		}

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivePublisherChangedMessage" /> class.
        /// </summary>
        public ActivePublisherChangedMessage()
		{
			this.DoNotLog = false;
		}
        #endregion
		#endregion

        #region methods
        /// <summary>
		/// A method to return the topic as it relates to different pieces of information in
		/// the base message.
		/// </summary>
		/// <param name="builder">Builder that appends topics to it as it is ran through.</param>
		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);

			// The publisher address is put in the topic with invariant culture, so subscribers can
			// filter by publisher whatever the locale.
			builder.Append(string.Format(CultureInfo.InvariantCulture, "ActivePublisher={0};className=ActivePublisherChangedMessage", this.ActivePublisher));
			builder.Append(';');
		}
		#endregion

		#region properties
		/// <summary>
		/// Gets or sets the active publisher address.
		/// </summary>
		[PropertyPrivateImplementer("activePublisher")]
		public LogicalAddress ActivePublisher { get; set; }

		/// <summary>
		/// Gets or sets the date and time when the last message was received
		/// </summary>
		[PropertyPrivateImplementer("lastMessageTime")]
		public DateTime LastMessageTime { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the component is active
		/// </summary>
		[PropertyPrivateImplementer("isActive")]
		public bool IsActive { get; set; }

		/// <summary>
		/// Gets or sets the compound id of the port group that this message is concerned with.
		/// </summary>
		[PropertyPrivateImplementer("portGroup")]
		public CompoundId PortGroup { get; set; }

		/// <summary>
		/// Gets or sets an array of strings representing the last topics received before outage.
		/// </summary>
		[PropertyPrivateImplementer("lastMessageTopics")]
		public string[] LastMessageTopics { get; set; }
        #endregion
    }
}
