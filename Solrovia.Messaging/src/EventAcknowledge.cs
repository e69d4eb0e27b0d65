namespace Solrovia.Messaging
{
	using System;
	using Solrovia.Core.Contracts.Messages;
	using Solrovia.Messaging.Enums;

    /// <summary>
    /// Acknowledgement of a received event
    /// </summary>
	[Serializable]
	public sealed class EventAcknowledge : ResponseMessage, IEventAcknowledge
	{
		#region constructors
		/// <summary>
		/// Initializes a new instance of the EventAcknowledge class.
		/// </summary>
		public EventAcknowledge()
			: this(null, null, string.Empty)
		{
		}

		/// <summary>
		/// Initializes a new instance of the EventAcknowledge class.
		/// </summary>
		/// <param name="logicalSourceAddress">The source address of the message.</param>
		/// <param name="logicalTargetAddress">The target address of the message.</param>
        /// <param name="messageUniqueId">Unique number that is used to identify responses</param>
		public EventAcknowledge(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, string messageUniqueId)
			: base(logicalSourceAddress,logicalTargetAddress, true, false, MessageType.Event, ReasonType.None, messageUniqueId)
		{
		}
		#endregion
	}
}
