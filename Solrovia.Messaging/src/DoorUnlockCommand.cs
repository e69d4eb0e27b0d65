using System;
using System.Text;

using Solrovia.Attributes;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
	/// <summary>
	/// This is a P1 Command only supported by SOLROVIA Servers with version 4.112.1171 and higher. 
	/// Sends a command to Unlock or Block the access door. Restore determines whether the
	/// door is blocked (Restore is true), or unlocked (Restore is false).
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	[ResultingEvent("DoorEventType.Unlocked")]
	public class DoorUnlockCommand : DoorCommand
	{
		/// <summary>
		/// Same tag strings as DoorIsolateCommand, used by PropertyPrivateImplementer to map
		/// HasDuration and Duration.
		/// </summary>
		public const string HasDurationTag = "HasDuration";
		public const string DurationTag = "Duration";

		/// <summary>
		/// Will initialize a DoorUnlockCommand object.
		/// </summary>
		public DoorUnlockCommand()
		{
		}

		/// <summary>
		/// Will initialize a DoorUnlockCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The door device object ID.</param>
		/// <param name="restore">Unlock door if false, otherwise block the door.</param>
		/// <param name="unlockTime">This will determine how long the door is unlocked.</param>
		public DoorUnlockCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			bool restore,
			TimeSpan? unlockTime)
			: this(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
				restore,
				unlockTime,
				MessageFormat.None,
				null)
		{
		}

		/// <summary>
		/// Will initialize a DoorUnlockCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The door device object ID.</param>
		/// <param name="restore">Block door if true, otherwise unlock the door.</param>
		public DoorUnlockCommand(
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
				null,
				MessageFormat.None,
				null)
		{
		}

		/// <summary>
		/// Will initialize a DoorUnlockCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The door device object ID.</param>
		/// <param name="restore">Block door if true, otherwise unlock the door.</param>
		/// <param name="unlockTime">This will determine how long the door is unlocked.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		public DoorUnlockCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			bool restore,
			TimeSpan? unlockTime,
			MessageFormat format,
			byte[] payload)
			: base(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
				restore,
				CauseType.RemoteCommand,
				format,
				payload)
		{
			// The flag must be set whenever a time is passed, or the duration is treated as
			// absent.
			HasDuration = unlockTime.HasValue;
			// Duration is written only when a value exists, so a null unlockTime leaves the
			// wrapped command's duration unchanged.
			if(unlockTime.HasValue) Duration = unlockTime.Value;
		}

		/// <summary>
		/// The base topic is written first; DoorBlockCommand inherits this, so blocks also route as
		/// "className=DoorUnlockCommand;".
		/// </summary>
		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);

			builder.Append("className=DoorUnlockCommand");
			builder.Append(';');
		}

		#region Overrides of CommandMessageBase<DoorCommand>

		/// <summary>Gets the command wrapped type.  This is the command type being wrapped by this command class. I.e. Unlock in the Unlock command.</summary>
		[DoNotLog]
		public override sealed Type WrappedType
		{
			// The wrapped type follows Restore: true wraps BlockCommand, false wraps
			// UnlockCommand, so changing Restore after construction changes what is wrapped.
			get { return Restore ? typeof(BlockCommand) : typeof(UnlockCommand); }
		}

		#endregion

		[PropertyPrivateImplementer(HasDurationTag)]
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public bool HasDuration { get; set; }

		[PropertyPrivateImplementer(DurationTag)]
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public TimeSpan Duration
		{
			// Stored on the wrapped command through ICommandContainsDuration; the cast throws if
			// CommandMessageBase does not implement it.
			get { return ((ICommandContainsDuration)CommandMessageBase).Duration; }
			set { ((ICommandContainsDuration)CommandMessageBase).Duration = value; }
		}

		/// <summary>
		/// Asn1Ignore keeps this convenience view out of ASN.1 encoding; HasDuration and Duration
		/// carry the value.
		/// </summary>
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		[DoNotLog]
		[Asn1Ignore]
		public TimeSpan? UnlockTime
		{
			get
			{
				// Without the flag, a stale Duration is hidden and null is returned.
				if (!this.HasDuration)
					return null;

				return this.Duration;
			}

			set
			{
				this.HasDuration = value.HasValue;
				// A null value writes TimeSpan.Zero to Duration, as well as clearing the flag.
				this.Duration = value.GetValueOrDefault();
			}
		}

		/// <summary>
		/// Minute view of the same Duration; Asn1Ignore keeps it out of the encoding.
		/// </summary>
		[DoNotLog]
		[Asn1Ignore]
		public int? UnlockTimeInMinutes
		{
			get
			{
				if (!this.HasDuration)
					return null;

				// Truncates toward zero: 90 seconds reads as 1 minute, and 59 seconds as 0.
				return (int)this.Duration.TotalMinutes;
			}

			set
			{
				this.HasDuration = value.HasValue;
				// Example: 5 becomes a five-minute TimeSpan; null clears the flag and writes zero.
				// A negative value gives a negative span.
				this.Duration = new TimeSpan(0, value.GetValueOrDefault(), 0);
			}
		}

		[DoNotLog]
		public override string CommandTypeString
		{
			get
			{
				return getCommandType();
			}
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
				if (ObjectType.ToString().Length > 0)
				{
					builder.Append(" - ");
					builder.Append(ObjectType);
				}
				// Example: Restore false, ObjectId 4 gives "Command: TransactionProvider_Unlocked
				// - Door 4 ".
				builder.AppendFormat(" {0} ", ObjectId);
				return builder.ToString();
			}
		}

		private string getCommandType()
		{
			// Restore true is a block, reported as Locked; false is Unlocked.
			return this.Restore ? "TransactionProvider_Locked" : "TransactionProvider_Unlocked";
		}
	}
}
