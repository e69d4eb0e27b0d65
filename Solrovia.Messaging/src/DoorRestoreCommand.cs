using System;
using System.Text;

using Solrovia.Attributes;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// This is a P1 Command only supported by SOLROVIA Servers with version 4.112.1171 and higher.
	/// Restores the associated door device(s) with the specified object ID.
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	[ExternalApplicationUse("Unison.P1")]
	public class DoorRestoreCommand : DoorCommand
	{
		/// <summary>
		/// Will initialize a DoorRestoreCommand object.
		/// </summary>
		public DoorRestoreCommand()
		{
		}

		/// <summary>
		/// Restores the associated door device(s) with the specified object ID to its default state.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The door device object ID to be reinstated.</param>
		public DoorRestoreCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId)
			: this(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
				MessageFormat.None,
				null)
		{
		}

		/// <summary>
		/// Restores the associated door device(s) with the specified object ID to its default state.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The door device object ID to be restored.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		public DoorRestoreCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			MessageFormat format,
			byte[] payload)
			: base(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
				false,
				CauseType.RemoteCommand,
				format,
				payload)
		{
		}

		/// <summary>
		/// Appends the class name after the base topic so subscribers can tell a restore from other
		/// door commands sharing the same base topic.
		/// </summary>
		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);

			builder.Append("className=DoorRestoreCommand");
			builder.Append(';');
		}

		#region Overrides of CommandMessageBase<DoorCommand>

		/// <summary>Gets the command wrapped type.  This is the command type being wrapped by this command class. I.e. Unlock in the Unlock command.</summary>
		[DoNotLog]
		public override sealed Type WrappedType
		{
			// Sealed so subclasses cannot change the wrapped type; a restore always wraps
			// RestoreCommand regardless of any flag.
			get { return typeof(RestoreCommand); }
		}

		#endregion

		[DoNotLog]
		public override string CommandTypeString
		{
			// Returns the same fixed key as the description, since a restore has no reverse form.
			get { return getCommandType(); }
		}

		[RequiredForLookup]
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public override OpenSolroviaCommandType CommandType
		{
			// RequiredForLookup makes this value part of the lookup; it must stay Restore for this
			// class.
			get { return OpenSolroviaCommandType.Restore; }
		}

		[DoNotLog]
		public override string DefaultDescription
		{
			get
			{
				StringBuilder builder = new StringBuilder();
				builder.Append("Command: ");
				builder.Append(getCommandType());
				// Skips the object-type segment only if the type's name is empty.
				if (this.ObjectType.ToString().Length > 0)
				{
					builder.Append(" - ");
					builder.Append(this.ObjectType);
				}

				// Example: ObjectId 7 gives "Command: TransactionProvider_Restore - Door 7 ".
				builder.AppendFormat(" {0} ", this.ObjectId);

				return builder.ToString();
			}
		}

		private static string getCommandType()
		{
			// Static because the result does not depend on any instance state.
			return "TransactionProvider_Restore";
		}
	}
}
