namespace Solrovia.Messaging
{
	using System;
	using System.Text;
	using Solrovia.Messaging.Enums;
	using Solrovia.Core.Contracts.Status;
	using Solrovia.Attributes;
	using Solrovia.Diagnostics;
	using Solrovia.Messaging;

	/// <summary>
	/// Contains the hardware status of the receivers of a base station
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
    public sealed class BaseStationHardwareStatusResponse : ResponseMessage
    {
        #region constants
        /// <summary>
        /// The name of the StatusList property when it is serialized to an array as a key-value pair.
        /// </summary>
        public const string StatusListTag = "StatusList";
        #endregion
        #region fields
		#endregion

        #region constructors
        /// <summary>
        /// Initializes a new instance of the BaseStationHardwareStatusResponse class.
        /// </summary>
        public BaseStationHardwareStatusResponse()
            : base(MessageType.Command)
		{
        }

		/// <summary>
		/// Initializes a new instance of the BaseStationHardwareStatusResponse class.
		/// </summary>
		/// <param name="command">The identifying command.</param>
		/// <param name="statusList">The port status <see cref="ReceiverStatus"/> list for the base station.</param>
		public BaseStationHardwareStatusResponse(BaseStationHardwareStatusCommand command, ReceiverStatus[] statusList)
			: this(command.LogicalTargetAddress, command.LogicalSourceAddress, statusList, MessageFormat.None, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the BaseStationHardwareStatusResponse class.
		/// </summary>
		/// <param name="logicalSourceAddress"><see cref="LogicalAddress" /> of the sender.</param>
		/// <param name="logicalTargetAddress"><see cref="LogicalAddress" /> of the receiver.</param>
		/// <param name="statusList">The port status <see cref="ReceiverStatus"/> list for the base station.</param>
		/// <param name="format">The format of the attachment. You can combine these items by using bitwise OR.</param>
		/// <param name="payload">The <see cref="BaseMessage" /> to use as the payload.</param>
		public BaseStationHardwareStatusResponse(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, ReceiverStatus[] statusList, MessageFormat format, byte[] payload)
			: base(logicalSourceAddress, logicalTargetAddress, true, false, MessageType.Command, ReasonType.None, DateTime.UtcNow, format, payload)
		{
			// The array is stored as given, not copied, so later changes by the caller show up in
			// this message.
			StatusList = statusList;
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the list of receiver statuses that represent the hardware
        /// status of the receiving channels on the base station.
        /// </summary>
        [PropertyPrivateImplementer("statusList"), DescriptionFormatProperty(false), DoNotLog]
		public ReceiverStatus[] StatusList
		{ get; set; }
		#endregion

        #region methods
        /// <summary>
        /// The description is a fixed key, so the status list is never part of the logged text.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                return "TransactionProvider_BaseStationHardwareStatusResponse";
            }
        }
		#region GetTopic
		/// <summary>
		/// Get the topic for this response
		/// </summary>
		/// <param name="builder"><see cref="StringBuilder" /> with which to build up the topic.</param>
		protected override void GetTopic(StringBuilder builder)
		{
			// The base topic must be appended first so subscribers matching on the base parts
			// still see this response; the class name then narrows it.
			base.GetTopic(builder);

			builder.Append("responseClassName=BaseStationHardwareStatusResponse");
			builder.Append(';');
		}
		#endregion GetTopic
		#endregion methods
	}
}
