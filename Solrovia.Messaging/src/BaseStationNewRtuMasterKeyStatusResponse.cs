using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// See details in BaseStationUpdateMasterCodeCommand
    /// </summary>
    [Serializable()]
    [SimulateMessage]
	[FormatMessageDescription]
    public class BaseStationNewRtuMasterKeyStatusResponse : ResponseMessage
    {
        /// <summary>
        /// Tag used to refer to the master key in the topic.
        /// </summary>
        public const string MasterKeyTag = "MasterKey";

        /// <summary>
        /// Empty constructor for serialization purpose. Do not delete.
        /// </summary>
        public BaseStationNewRtuMasterKeyStatusResponse()
            : base(MessageType.Command)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationNewRtuMasterKeyStatusResponse"/> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="masterKey">The master key.</param>
        public BaseStationNewRtuMasterKeyStatusResponse(BaseStationUpdateMasterCodeCommand command, byte[] masterKey)
            : this(command.LogicalTargetAddress, command.LogicalSourceAddress, masterKey, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationNewRtuMasterKeyStatusResponse"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="masterKey">The master key.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public BaseStationNewRtuMasterKeyStatusResponse(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, byte[] masterKey, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, true, false, MessageType.Command, ReasonType.None, DateTime.UtcNow, format, payload)
        {
            // MasterKey is not part of the topic, so setting it needs no cache reset.
            MasterKey = masterKey;
        }

        /// <summary>
        /// Gets or sets the 16 byte master encryption key.
        /// </summary>
        [PropertyPrivateImplementer("MasterKey")]
        [DoNotLog]
		public byte[] MasterKey { get; set; }


		/// <summary>
		/// Gets the default description string.
		/// </summary>
		/// <value></value>
		[DoNotLog]
		public override string DefaultDescription
		{
			// This fixed string replaces the base description, so ack, nak and failure details are
			// not shown.
			get { return "TransactionProvider_BaseStationNewRtuMasterKeyStatusResponse"; }
		}

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The builder.</param>
		protected override void GetTopic(StringBuilder builder)
		{
			// The subclass marker follows the base className marker, so filters can match either
			// level.
			base.GetTopic(builder);
			builder.Append("responseClassName=BaseStationNewRtuMasterKeyStatusResponse");
			builder.Append(TopicSeparator);
		}
    }
}
