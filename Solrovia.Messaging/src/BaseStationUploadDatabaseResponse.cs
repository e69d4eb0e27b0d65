using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Posted by provider to indicate the status of a command
    /// </summary>
    [Serializable()]
    [SimulateMessage()]
	[FormatMessageDescription]
    public class BaseStationUploadDatabaseResponse : ResponseMessage
    {
        /// <summary>
        /// Empty constructor for serialization purpose. Do not delete.
        /// </summary>
        public BaseStationUploadDatabaseResponse()
            : base(MessageType.Command)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationUploadDatabaseResponse"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public BaseStationUploadDatabaseResponse(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, true, false, MessageType.Command, ReasonType.None, DateTime.UtcNow, format, payload)
        {
        }

		/// <summary>
		/// Gets the default description string.
		/// </summary>
		/// <value></value>
		[DoNotLog]
		public override string DefaultDescription
		{
			// A fixed description; ack or nak details do not appear in it.
			get { return "TransactionProvider_BaseStationUploadDatabaseResponse"; }
		}

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The builder.</param>
		protected override void GetTopic(StringBuilder builder)
		{
			// Appends a subclass-specific marker after the ResponseMessage fields so the topic can
			// pick out this response type.
			base.GetTopic(builder);
			builder.Append("responseClassName=BaseStationUploadDatabaseResponse");
			builder.Append(TopicSeparator);
		}
    }
}
