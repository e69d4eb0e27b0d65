namespace Solrovia.Messaging
{
	using System;
	using System.Text;
	using Solrovia.Messaging.Enums;
	using Solrovia.Attributes;
	using Solrovia.Diagnostics;
	using Solrovia.Messaging;

	/// <summary>
	/// Contains the statuses of a group of legacy controllers
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
    public sealed class BaseStationLegacyGetControllerGroupStatusResponse : ResponseMessage
    {
        #region constants
        /// <summary>
        /// The number of controllers that reported back.
        /// </summary>
        public const int ControllerGroupSize = 50;

        /// <summary>
        /// The name of the ControllerGroupId when it is serialized to name-value pair.
        /// </summary>
        public const string ControllerGroupIdTag = "ControllerGroupId";

        /// <summary>
        /// The name of the GraphicStatusList when it is serialized to an array as a key-value pair
        /// </summary>
        public const string GraphicStatusListTag = "GraphicStatusList";

        /// <summary>
        /// This is the name it will be serialized to an array as a key-value pair
        /// </summary>
        public const string CommunicationStatusLookupTag = "CommunicationStatusLookup";
        #endregion
        #region fields
		#endregion

        #region constructors
        /// <summary>
        /// Initializes a new instance of the BaseStationLegacyGetControllerGroupStatusResponse class.
        /// </summary>
        public BaseStationLegacyGetControllerGroupStatusResponse()
            : base(MessageType.Command)
		{
        }

		/// <summary>
		/// Initializes a new instance of the BaseStationLegacyGetControllerGroupStatusResponse class.
		/// </summary>
		/// <param name="command">The identifying command.</param>
		/// <param name="graphicStatusList">An array of <see cref="ControllerLegacyStatus" /> that reports the statuses of a block of controllers</param>
		public BaseStationLegacyGetControllerGroupStatusResponse(BaseStationLegacyGetControllerGroupStatusCommand command, ControllerLegacyStatus[] graphicStatusList)
			: this(command.LogicalTargetAddress, command.LogicalSourceAddress, command.ControllerGroupId, graphicStatusList, MessageFormat.None, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the BaseStationLegacyGetControllerGroupStatusResponse class.
		/// </summary>
		/// <param name="logicalSourceAddress"><see cref="LogicalAddress" /> of the sender.</param>
		/// <param name="logicalTargetAddress"><see cref="LogicalAddress" /> of the receiver.</param>
        /// <param name="controllerGroupId">The controller group id.</param>
		/// <param name="graphicStatusList">An array of <see cref="ControllerLegacyStatus" /> that reports the statuses of a block of controllers</param>
		/// <param name="format">The format of the attachment. You can combine these items by using bitwise OR.</param>
		/// <param name="payload">The <see cref="BaseMessage" /> to use as the payload.</param>
		public BaseStationLegacyGetControllerGroupStatusResponse(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, int controllerGroupId, ControllerLegacyStatus[] graphicStatusList, MessageFormat format, byte[] payload)
			: base(logicalSourceAddress, logicalTargetAddress, true, false, MessageType.Command, ReasonType.None, DateTime.UtcNow, format, payload)
		{
            // The group id is kept so the first and last controller ids below can be worked out
            // from it.
            this.ControllerGroupId = controllerGroupId;
            this.GraphicStatusList = graphicStatusList;
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets the controller group id.  This is used to find the block of controllers checked from
        /// the base station that this message references.
        /// </summary>
        [PropertyPrivateImplementer("controllerGroupId"), DescriptionFormatProperty(false)]
        public int ControllerGroupId { get; set; }

        /// <summary>
        /// Gets the id of the first controller from the monitored controller-block.
        /// </summary>
        [DoNotLog]
        public int FirstControllerId { get { return (ControllerGroupId - 1) * ControllerGroupSize + 1; } }

        /// <summary>
        /// Gets the id of the last controller from the monitored controller-block.
        /// </summary>
        [DoNotLog]
        public int LastControllerId { get { return ControllerGroupId * ControllerGroupSize; } }

		/// <summary>
		/// Gets the list of controller graphics
		/// </summary>
        [PropertyPrivateImplementer("graphicStatusList"), DescriptionFormatProperty(false), DoNotLog]
		public ControllerLegacyStatus[] GraphicStatusList { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// Gets the default description of the object.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                return "TransactionProvider_BaseStationLegacyGetControllerGroupStatusResponse";
            }
        }
		#region GetTopic
		/// <summary>
		/// Get the topic for this response
		/// </summary>
		/// <param name="builder"><see cref="StringBuilder" /> with which to build up the topic.</param>
		protected override void GetTopic(StringBuilder builder)
		{
			// Base topic parts come first; the class name appended after lets subscribers filter
			// for this response type.
			base.GetTopic(builder);

			builder.Append("responseClassName=BaseStationLegacyGetControllerGroupStatusResponse");
			builder.Append(';');
		}
		#endregion GetTopic
		#endregion methods
	}
}
