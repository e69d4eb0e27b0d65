using System;
using System.Text;

using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// Unforces the Elevator floor of the specified object ID to its previous state.
	/// Only supported by P2 systems.
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	[ExternalApplicationUse("Unison.P2")]
	public class ElevatorFloorUnforceCommand : ElevatorCommand
	{
		/// <summary>
		/// Default constructor used for serialization.
		/// </summary>
		public ElevatorFloorUnforceCommand()
		{
		}

		/// <summary>
		/// Unforces the Elevator floor of the specified object ID to its previous state.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The elevator control device object ID to be restored.</param>
		public ElevatorFloorUnforceCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			int objectId)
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
		/// Unforces the Elevator floor of the specified object ID to its previous state.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The elevator control device object ID to be restored.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		public ElevatorFloorUnforceCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			int objectId,
			MessageFormat format,
			byte[] payload)
			: base(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
				false,
				CauseType.None,
				format,
				payload)
		{
		}

		/// <summary>
		/// Repeats the Others value from ElevatorCommand so that DescriptionFormatProperty is also
		/// applied.
		/// </summary>
		[RequiredForLookup]
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public override OpenSolroviaCommandType CommandType
		{
			get { return OpenSolroviaCommandType.Others; }
		}
		
		/// <summary>
		/// Shares getCommandType with DefaultDescription so both report the same key.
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

				// Example: ObjectId 21 gives "Command:
				// TransactionProvider_ElevatorFloorUnforceCommand - Elevator 21 ".
				builder.AppendFormat(" {0} ", this.ObjectId);

				return builder.ToString();
			}
		}

		/// <summary>
		/// Base topic first, then "className=ElevatorFloorUnforceCommand;".
		/// </summary>
		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);

			builder.Append("className=ElevatorFloorUnforceCommand");
			builder.Append(';');
		}

		private static string getCommandType()
		{
			return "TransactionProvider_ElevatorFloorUnforceCommand";
		}
	}
}
