using System;
using System.Text;

using Solrovia.Attributes;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
	/// <summary>
	/// This is a P1 Command only supported by SOLROVIA Servers with version 4.112.1292 and higher.
	/// Isolates or deisolates all alarms associated with an Access Door. This command combines
	/// an IsolateAlarm with an IsolateDuration (ObjectId and Duration). For definitions of the
	/// fields and properties refer to the two underlying commands. The DoorIsolateCommand objects
	/// uses flags to indicate if Duration is set.
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	[ExternalApplicationUse("Unison.P1")]
	[ResultingEvent("DoorEventType.Isolate")]
	public class DoorIsolateCommand : IsolateAlarmCommand<DoorEventType>
	{
		/// <summary>
		/// Tag names used by PropertyPrivateImplementer to map HasDuration and Duration; renaming
		/// these strings changes how the properties are matched, so keep them in step with
		/// DoorUnlockCommand's tags of the same names.
		/// </summary>
		public const string HasDurationTag = "HasDuration";
		public const string DurationTag = "Duration";


		/// <summary>
		/// Will initialize a DoorIsolateCommand object.
		/// </summary>
		public DoorIsolateCommand()
			: base(OpenAlveVikType.Door)
		{
		}

		/// <summary>
		/// Will initialize a DoorIsolateCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The Solrovia object ID of the object for the command.</param>
		/// <param name="restore">Deisolate the object, if passed true.</param>
		public DoorIsolateCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			bool restore)
			: this(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
				restore,
				MessageFormat.None,
				null)
		{
		}

		/// <summary>
		/// Will initialize a DoorIsolateCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The Solrovia object ID of the object for the command.</param>
		/// <param name="restore">Deisolate the object, if passed true.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		public DoorIsolateCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			bool restore,
			MessageFormat format,
			byte[] payload)
			: base(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				OpenAlveVikType.Door,
				objectId,
				restore,
				CauseType.RemoteCommand,
				format,
				payload)
		{
		}

		/// <summary>
		/// Will initialize a DoorIsolateCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The Solrovia object ID of the object for the command.</param>
		/// <param name="restore">Deisolate the object, if passed true.</param>
		/// <param name="alarmType">This is the alarm type.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		public DoorIsolateCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			bool restore,
			DoorEventType? alarmType,
			MessageFormat format,
			byte[] payload)
			: base(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				OpenAlveVikType.Door,
				objectId,
				restore,
				alarmType,
				CauseType.RemoteCommand,
				format,
				payload)
		{
		}

		/// <summary>
		/// Determines whether a Duration is set for the command.
		/// </summary>
		[PropertyPrivateImplementer(HasDurationTag)]
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public bool HasDuration { get; set; }

		/// <summary>
		/// How long the operation will stay active when HasDuration is true.
		/// </summary>
		[PropertyPrivateImplementer(DurationTag)]
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public TimeSpan Duration
		{
			// Duration is not stored on this object; it reads through CommandMessageBase cast to
			// ICommandContainsDuration, so the cast throws if the wrapped command does not
			// implement that interface.
			get { return ((ICommandContainsDuration)this.CommandMessageBase).Duration; }
			// Setting Duration does not set HasDuration; callers must set both, or the value is
			// carried but flagged as absent.
			set { ((ICommandContainsDuration)this.CommandMessageBase).Duration = value; }
		}

		/// <summary>
		/// The base topic is written first and the class name appended after it, so routing keys
		/// always start with the shared part and end with "className=DoorIsolateCommand;".
		/// </summary>
		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);

			builder.Append("className=DoorIsolateCommand");
			builder.Append(';');
		}

		/// <summary>
		/// RequiredForLookup marks this as part of the lookup key; DoorIsolateCommand always
		/// reports Isolate, even when Restore is true and the command deisolates.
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
			// Shares getCommandType with DefaultDescription so the type string and the description
			// always name the same action.
			get { return this.getCommandType(); }
		}

		[DoNotLog]
		public override string DefaultDescription
		{
			get
			{
				StringBuilder builder = new StringBuilder();
				builder.Append("Command: ");
				builder.Append(this.getCommandType());
				// Guards against an enum value whose name is empty; with Door the segment reads "
				// - Door".
				if (this.ObjectType.ToString().Length > 0)
				{
					builder.Append(" - ");
					builder.Append(this.ObjectType);
				}

				// Example: Restore false, ObjectId 12 gives "Command: TransactionProvider_Isolate
				// - Door 12 ", with a trailing space.
				builder.AppendFormat(" {0} ", this.ObjectId);

				return builder.ToString();
			}
		}

		private string getCommandType()
		{
			// Restore true means deisolate, false means isolate; the returned strings are
			// resource-style keys, not display text.
			return this.Restore ? "TransactionProvider_Deisolate" : "TransactionProvider_Isolate";
		}
	}
}
