namespace Solrovia.Messaging
{
	using System;
	using System.Text;
	using Solrovia.Messaging.Enums;
	using Solrovia.Attributes;
	using Solrovia.Diagnostics;
	using Solrovia.Messaging;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// Response message for <see cref="ControllerRequestScratchDataCommand"/>
    /// </summary>
	[Serializable][SimulateMessage]
	[FormatMessageDescription]
	public class ControllerScratchDataResponse : ResponseMessage
	{
		/// <summary>
		/// This is the name it will be serialized to an array as a key-value pair
		/// </summary>
		public const string ScratchDataTag = "ScratchData";

        #region constructors
        /// <summary>
        /// Local constructor
        /// </summary>
        public ControllerScratchDataResponse() 
            : base(MessageType.Command)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerScratchDataResponse" /> class.
		/// </summary>
		/// <param name="command">The Command this message is a response to</param>
		/// <param name="scratchData">The scratch data stored on the controller</param>
		public ControllerScratchDataResponse(ControllerRequestScratchDataCommand command, byte[] scratchData)
			: this(
				command.LogicalTargetAddress,
				command.LogicalSourceAddress,
				scratchData,
				MessageFormat.None,
				null)
		{
			
		}

		/// <summary>
		/// Initializes a new instance of the ControllerScratchDataResponse class.
		/// </summary>
		/// <param name="logicalSourceAddress"><see cref="LogicalAddress" /> of the sender.</param>
		/// <param name="logicalTargetAddress"><see cref="LogicalAddress" /> of the receiver.</param>
		/// <param name="scratchData">The scratch data of theRAM of the controller</param>
		/// <param name="format">The format of the attachment. You can combine these items by using bitwise OR.</param>
		/// <param name="payload">The <see cref="BaseMessage" /> to use as the payload.</param>
		public ControllerScratchDataResponse(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			byte[] scratchData,
			MessageFormat format,
			byte[] payload)
			: base(logicalSourceAddress, logicalTargetAddress, true, false, MessageType.Command, ReasonType.None, DateTime.UtcNow, format, payload)
        {
            this.ScratchData = scratchData;
		}

        /// <summary>
        /// Builds the response from a wrapped response; only a ControllerTagResponse supplies
        /// scratch data, any other type leaves ScratchData null.
        /// </summary>
        public ControllerScratchDataResponse(IResponseMessage responseMessage)
            : base(responseMessage)
        {
            // BitConverter uses the machine byte order, so the bytes depend on the host's
            // endianness.
            var responseTag = responseMessage as Solrovia.Commands.CommandsCommon.ControllerTagResponse;
            if (responseTag != null)
                this.ScratchData = BitConverter.GetBytes(responseTag.Tag);
        }
        #endregion

        #region properties
        /// <summary>
        /// Tells the wrapping layer which underlying response type this message stands for.
        /// </summary>
        public override Type WrappedType
        {
            get { return typeof(Solrovia.Commands.CommandsCommon.ControllerTagResponse); }
        }
		/// <summary>
		/// Gets or sets the scratch data stored on the controller.
		/// </summary>
        [PropertyPrivateImplementer("ScratchData"), DescriptionFormatProperty(false), DoNotLog]
		public byte[] ScratchData { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// Gets the the default description of the object.
        /// </summary>
        [DoNotLog]
		public override string DefaultDescription
		{
			get
			{
			    return "TransactionProvider_ControllerScratchDataResponse";
			}
		}
		/// <summary>
		/// Get the topic for this response
		/// </summary>
		/// <param name="builder"><see cref="StringBuilder" /> with which to build up the topic.</param>
		protected override void GetTopic(StringBuilder builder)
		{
			// Base topic parts come first; the class name appended after lets subscribers filter
			// for this response type.
			base.GetTopic(builder);
			
			builder.Append("responseClassName=ControllerScratchDataResponse");
			builder.Append(';');
		}
        #endregion

	}
}
