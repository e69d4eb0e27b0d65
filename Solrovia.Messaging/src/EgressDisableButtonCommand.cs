using System;
using System.Text;

using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// Use the DoorDisableEgressCommand class instead. This command is kept for
	/// legacy/backward compatibility.
	/// Disables or re-enables the egress button of the specified egress device, optionally
	/// for a given disable time.
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	[ExternalApplicationUse("Unison.P1")]
	[ResultingEvent("EgressEventType.Disabled")]
	[Obsolete("Please use the DoorDisableEgressCommand class.")]
	public class EgressDisableButtonCommand : EgressCommand
	{
		/// <summary>
		/// Tag used by PropertyPrivateImplementer to map DisableTime.
		/// </summary>
		public const string DisableTimeTag = "DisableTime";

		/// <summary>
		/// Default constructor used for serialization.
		/// </summary>
		public EgressDisableButtonCommand()
		{
		}

		/// <summary>
		/// Initializes the Message.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The egress device object ID.</param>
		/// <param name="disableTime">How long the button is disabled.</param>
		public EgressDisableButtonCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			TimeSpan? disableTime)
			: this(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
				false,
				disableTime,
				MessageFormat.None,
				null)
		{
		}

		/// <summary>
		/// Initializes the Message.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The egress device object ID.</param>
		/// <param name="restore">True to re-enable the egress button.</param>
		public EgressDisableButtonCommand(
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
		/// Initializes the Message.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The egress device object ID.</param>
		/// <param name="restore">True if restore</param>
		/// <param name="disableTime">How long the button is disabled.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		public EgressDisableButtonCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			bool restore,
			TimeSpan? disableTime,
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
			// Assigned after the base constructor, so base code sees DisableTime as null; null
			// means no disable time.
			this.DisableTime = disableTime;
		}

		/// <summary>
		/// Base topic first, then "className=EgressDisableButtonCommand;".
		/// </summary>
		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);

			builder.Append("className=EgressDisableButtonCommand");
			builder.Append(';');
		}

		/// <summary>
		/// Shares getCommandType with DefaultDescription so both report the same action.
		/// </summary>
		[DoNotLog]
		public override string CommandTypeString
		{
			get { return getCommandType(); }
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
					builder.Append(ObjectType.ToString());
				}

				// Example: Restore false, ObjectId 9 gives "Command:
				// TransactionProvider_DisableEgressButton - Egress 9 ".
				builder.AppendFormat(" {0} ", this.ObjectId);

				return builder.ToString();
			}
		}

		/// <summary>
		/// Nullable so a re-enable, or a disable without a time, can leave it unset.
		/// </summary>
		[PropertyPrivateImplementer(DisableTimeTag)]
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public TimeSpan? DisableTime { get; set; }

		private string getCommandType()
		{
			// Restore is a bool? here, so only true re-enables; both false and null report a
			// disable.
			return this.Restore == true ? "TransactionProvider_EnableEgressButton" : "TransactionProvider_DisableEgressButton";
		}
	}
}
