using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// Base class for all P2 Commands specific to Elevator objects.
	/// </summary>
	[Serializable]
	public abstract class ElevatorCommand : CommandMessage
	{
		/// <summary>
		/// Tag name for the Restore property of elevator commands.
		/// </summary>
		public const string RestoreTag = "Restore";

		/// <summary>
		/// Default constructor used for serialization.
		/// </summary>
		protected ElevatorCommand()
			: base(OpenAlveVikType.Elevator)
		{
		}

		/// <summary>
		/// Initializes the Message.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The object Id of the type specified in the derived class.</param>
		/// <param name="restore">True if restore</param>
		/// <param name="cause">The reason for the command, used for reinstatements.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		protected ElevatorCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			int objectId,
			bool restore,
			CauseType cause,
			MessageFormat format,
			byte[] payload)
			: base(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				OpenAlveVikType.Elevator,
				objectId,
				format,
				payload)
		{
			// Sets the nullable Restore declared below, which hides the base member; the base's
			// own Restore is not set here.
			this.Restore = restore;
			// Cause is set here because this base call passes no cause to CommandMessage.
			this.Cause = cause;
		}

		//Some Users use a "Default Action" which is "Do what was done in the past"
		//Which means a null should be allowed.
		public new bool? Restore { get; set; }

		#region Overrides of CommandMessage

		/// <summary>
		/// RequiredForLookup makes this part of the lookup key; elevator commands default to
		/// Others.
		/// </summary>
		[RequiredForLookup]
		public override OpenSolroviaCommandType CommandType
		{
			get { return OpenSolroviaCommandType.Others; }
		}
		#endregion
	}
}
