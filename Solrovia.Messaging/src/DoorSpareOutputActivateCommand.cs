using System;
using System.Text;

using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// This is a P1 Command only supported by SOLROVIA Servers with version 4.112.1292 and higher.
	/// 
	/// Activates a spare output for the specified door ID.
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	[ExternalApplicationUse("Unison.P1")]
	public class DoorSpareOutputActivateCommand : DoorCommand
	{
		/// <summary>
		/// Tag strings used by PropertyPrivateImplementer; ReaderTypeTag is not applied to
		/// ReaderType in this class.
		/// </summary>
		public const string ActivateTimeTag = "ActivateTime";
		public const string ReaderTypeTag = "ReaderType";

		/// <summary>
		/// The base topic comes first and the class name last, ending with
		/// "className=DoorSpareOutputActivateCommand;".
		/// </summary>
		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);

			builder.Append("className=DoorSpareOutputActivateCommand");
			builder.Append(';');
		}

		/// <summary>
		/// Will initialize a DoorSpareOutputActivateCommand object.
		/// </summary>
		public DoorSpareOutputActivateCommand()
		{
		}

		/// <summary>
		/// Will initialize a DoorSpareOutputActivateCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The Solrovia object ID of the object for the command.</param>
		/// <param name="activateTime">How long to activate the spare output.</param>
		public DoorSpareOutputActivateCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			TimeSpan? activateTime)
			: this(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
				false,
				activateTime,
				MessageFormat.None,
				null)
		{
		}

		/// <summary>
		/// Will initialize a DoorSpareOutputActivateCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The Solrovia object ID of the object for the command.</param>
		/// <param name="restore">Restore the object, if passed true.</param>
		public DoorSpareOutputActivateCommand(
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
		/// Will initialize a DoorSpareOutputActivateCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The Solrovia object ID of the object for the command.</param>
		/// <param name="restore">Restore the object, if passed true.</param>
		/// <param name="activateTime">How long to activate the spare output.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		public DoorSpareOutputActivateCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			bool restore,
			TimeSpan? activateTime,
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
			// ActivateTime is assigned after the base constructor runs, so base code sees it as
			// null; null means no activation time was given.
			this.ActivateTime = activateTime;
		}

		/// <summary>
		/// Nullable so an activate without a time, and a deactivate, can both leave it unset.
		/// </summary>
		[PropertyPrivateImplementer(ActivateTimeTag)]
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public TimeSpan? ActivateTime { get; set; }

		/// <summary>
		/// Selects which reader the Spare Output applies to.
		/// </summary>
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public DoorReader ReaderType { get; set; }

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
					builder.Append(this.ObjectType.ToString());
				}

				// Example: Restore true, ObjectId 3 gives "Command:
				// TransactionProvider_SpareOutputDeactivate - Door 3 ".
				builder.AppendFormat(" {0} ", this.ObjectId);

				return builder.ToString();
			}
		}

		private string getCommandType()
		{
			// Restore true deactivates the spare output; false activates it.
			return this.Restore ? "TransactionProvider_SpareOutputDeactivate" : "TransactionProvider_SpareOutputActivate";
		}
	}
}
