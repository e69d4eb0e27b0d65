namespace Solrovia.Messaging
{
	using System;
	using Solrovia.Attributes;

	/// <summary>
	/// Contains a message pushed from the Message Bus to the base station when an whc or first aid service
	/// starts or stops broadcasting.
	/// </summary>
	[Serializable]
	public class ActiveConsumerChangedMessage : SystemMessageBase
	{
        /// <summary>
        /// Logging is turned on and the source address is set directly, so the message needs no
        /// command to answer.
        /// </summary>
        public ActiveConsumerChangedMessage(LogicalAddress logicalSourceAddress, LogicalAddress activeConsumer, bool isActive, string subSystemTag)
		{
			this.DoNotLog = false;
			this.ActiveConsumer = activeConsumer;
			this.IsActive = isActive;
			this.SubSystemTag = subSystemTag;
			this.LogicalSourceAddress = logicalSourceAddress;
		}

        #region constructors
        /// <summary>
        /// Initializes a new instance of the ActiveConsumerChangedMessage class.
        /// </summary>
        public ActiveConsumerChangedMessage()
		{
			this.DoNotLog = false;
        }
        #endregion

		/// <summary>
		/// Adds topics for the destination address into the given builder.
		/// </summary>
		/// <param name="builder">the builder to add the destination topic to.</param>
		protected override void GetTopic(System.Text.StringBuilder builder)
		{
			base.GetTopic(builder);

			// The consumer address goes into the topic with invariant culture, so subscribers on
			// other locales build the same topic string.
			builder.Append(string.Format(
				System.Globalization.CultureInfo.InvariantCulture,
				"ActiveConsumer={0};className=ActiveConsumerChangedMessage",
				this.ActiveConsumer));

			builder.Append(';');
		}

        #region properties
        /// <summary>
        /// Gets or sets the active consumer address
        /// </summary>
        [PropertyPrivateImplementer("activeConsumer")]
		public LogicalAddress ActiveConsumer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the consumer is now active
        /// </summary>
        [PropertyPrivateImplementer("isActive")]
		public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the sub system tag
        /// </summary>
        [PropertyPrivateImplementer("subSystemTag")]
		public string SubSystemTag { get; set; }
    }
    #endregion
}
