using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// The ElevatorControllerIsolateCommand is a P2 specific command.
	/// It is sent to an Elevator controller to isolate the device. The same command with
	/// the restore field set deisolates the device.
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	[ExternalApplicationUse("Unison.P2")]
	public sealed class ElevatorControllerIsolateCommand : RestorableCommand
	{
		/// <summary>
		/// Creates a ElevatorControllerIsolateCommand object.
		/// </summary>
		public ElevatorControllerIsolateCommand()
			: base(OpenAlveVikType.Device)
		{
		}

		/// <summary>
		/// Creates a ElevatorControllerIsolateCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The elevator control device object ID to be isolated.</param>
		/// <param name="restore">Deisolate the object, if passed true.</param>
		/// <param name="cause">The reason for the command, used for reinstatements.</param>
		public ElevatorControllerIsolateCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			int objectId,
			bool restore,
			CauseType cause)
			: this(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
				restore,
				cause,
				MessageFormat.None,
				null)
		{
		}

		/// <summary>
		/// Creates a ElevatorControllerIsolateCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The elevator control device object ID to be isolated.</param>
		/// <param name="restore">Deisolate the object, if passed true.</param>
		/// <param name="cause">The reason for the command, used for reinstatements.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		public ElevatorControllerIsolateCommand(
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
				OpenAlveVikType.Device,
				objectId,
				restore,
				cause,
				format,
				payload)
		{
		}

		#region Overrides of CommandMessageBase<IsolateCommand>

		/// <summary>Gets the command wrapped type.  This is the command type being wrapped by this command class. I.e. Unlock in the Unlock command.</summary>
		[DoNotLog]
		public override Type WrappedType
		{
			// Always wraps IsolateCommand; deisolation is the same wrapped type with Restore set.
			get { return typeof(IsolateCommand); }
		}

		#endregion

		/// <summary>
		/// RequiredForLookup makes this part of the lookup key; it reports Isolate even when
		/// Restore deisolates.
		/// </summary>
		[RequiredForLookup]
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public override OpenSolroviaCommandType CommandType
		{
			get { return OpenSolroviaCommandType.Isolate; }
		}

		[DoNotLog]
		public override string CommandTypeString
		{
			get { return getCommandType(); }
		}

		/// <summary>
		/// Object type is Device, not Elevator, so the description reads " - Device" after the key.
		/// </summary>
		[DoNotLog]
		public override string DefaultDescription
		{
			get
			{
				StringBuilder builder = new StringBuilder();
				builder.Append("Command: ");
				builder.Append(getCommandType());
				builder.Append(string.Empty);
				if (this.ObjectType.ToString().Length > 0)
				{
					builder.Append(" - ");
					builder.Append(this.ObjectType);
				}

				// Example: Restore true, ObjectId 8 gives "Command:
				// TransactionProvider_ElevatorControllerDeisolateCommand - Device 8 ".
				builder.AppendFormat(" {0} ", this.ObjectId);

				return builder.ToString();
			}
		}

		/// <summary>
		/// Base topic first, then "className=ElevatorControllerIsolateCommand;".
		/// </summary>
		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);

			builder.Append("className=ElevatorControllerIsolateCommand");
			builder.Append(';');
		}

		private string getCommandType()
		{
			// Restore here is the base's plain bool, so no null case arises: true deisolates,
			// false isolates.
			return this.Restore ? "TransactionProvider_ElevatorControllerDeisolateCommand" : "TransactionProvider_ElevatorControllerIsolateCommand";
		}
	}
}
