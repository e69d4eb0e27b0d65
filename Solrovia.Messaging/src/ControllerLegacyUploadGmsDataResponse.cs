using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Controller return the requested data.
    /// </summary>
    [Serializable()]
    [SimulateMessage()]
	[FormatMessageDescription]
    public class ControllerLegacyUploadGmsDataResponse : ResponseMessage
    {
        /// <summary>
        /// Tag used to refer to the response data in the topic.
        /// </summary>
        public const string ResponseDataTag = "ResponseData";

        /// <summary>
        /// Empty constructor for serialization purpose. Do not delete.
        /// </summary>
        public ControllerLegacyUploadGmsDataResponse()
            : base(MessageType.Command)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerLegacyUploadGmsDataResponse"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="responseData">The response data.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public ControllerLegacyUploadGmsDataResponse(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, byte[] responseData, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, true, false, MessageType.Command, ReasonType.None, DateTime.UtcNow, format, payload)
        {
            // ResponseData is not in the topic, so setting it leaves the cached topic as it is.
            ResponseData = responseData;
        }

        /// <summary>
        /// Gets or sets the response data.
        /// </summary>
        [PropertyPrivateImplementer("ResponseData")]
        [DescriptionFormatProperty(false)]
        public byte[] ResponseData
        {
            get;
            set;
        }
 
		/// <summary>
		/// Gets the default description string.
		/// </summary>
		/// <value></value>
		[DoNotLog]
		public override string DefaultDescription
		{
			// A fixed description; status and data are not reflected.
			get { return "TransactionProvider_ControllerLegacyUploadGmsDataResponse"; }
		}

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The builder.</param>
		protected override void GetTopic(StringBuilder builder)
		{
			// The class marker is appended after all base fields, and topic filters rely on this
			// order.
			base.GetTopic(builder);
			builder.Append("responseClassName=ControllerLegacyUploadGmsDataResponse");
			builder.Append(TopicSeparator);
        }
    }
}
