using System;
using System.Text;

using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// Unlock elevator floors for the specified amount of time. 
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	public class ElevatorFloorUnlockCommand : CommandMessage
	{
		/// <summary>
		/// The tag for ElevatorFloorLevels is "FloorNumber", not the property name; the mapping
		/// depends on this string, so keep it as is.
		/// </summary>
		public const string ElevatorFloorLevelsTag = "FloorNumber";
		public const string TimeTag = "Time";

		/// <summary>
		/// Sets up the ElevatorFloorUnlockCommand.
		/// </summary>
		public ElevatorFloorUnlockCommand()
			: base(OpenAlveVikType.Elevator)
		{
		}
		
		/// <summary>
		/// Will initialize a ElevatorFloorUnlockCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The elevator control device object ID.</param>
		/// <param name="time">The amount of time that the elevator floor needs to be unlocked.</param>
		/// <param name="elevatorFloorLevels">A comma seperated list of elevator floor levels being unlocked.</param>
		public ElevatorFloorUnlockCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			int objectId,
			ushort time,
			string elevatorFloorLevels)
			: this(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
				time,
				elevatorFloorLevels,
				MessageFormat.None,
				null)
		{
		}

		/// <summary>
		/// Will initialize a ElevatorFloorUnlockCommand object.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The elevator control device object ID.</param>
		/// <param name="time">The amount of time that the elevator floor needs to be unlocked.</param>
		/// <param name="elevatorFloorLevels">A comma seperated list of elevator floor levels being unlocked.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		public ElevatorFloorUnlockCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			int objectId,
			ushort time,
			string elevatorFloorLevels,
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
			// Time is a plain ushort with no unit set by this class and no null form.
			this.Time = time;
			// Stored as given: a comma-separated list that is neither parsed nor checked here, so
			// null or an empty string is kept.
			this.ElevatorFloorLevels = elevatorFloorLevels;
		}

		public ushort Time { get; set; }
		
		[PropertyPrivateImplementer(ElevatorFloorLevelsTag)]
		public string ElevatorFloorLevels { get; set; }
		
		/// <summary>
		/// RequiredForLookup makes this part of the lookup key.
		/// </summary>
		[RequiredForLookup]
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		public override OpenSolroviaCommandType CommandType
		{
			get { return OpenSolroviaCommandType.Others; }
		}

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
				// The floor list is shown in brackets; a null list gives "()".
				builder.Append(" (");
				builder.Append(this.ElevatorFloorLevels);
				builder.Append(")");
				
				// Skips the object-type segment only if the type's name is empty.
				if (this.ObjectType.ToString().Length > 0)
				{
					builder.Append(" - ");
					builder.Append(this.ObjectType.ToString());
				}

				// Example: floors "2,3", ObjectId 5 gives "Command:
				// TransactionProvider_ElevatorFloorUnlockCommand (2,3) - Elevator 5 ".
				builder.AppendFormat(" {0} ", this.ObjectId);

				return builder.ToString();
			}
		}

		/// <summary>
		/// Base topic first, then "className=ElevatorFloorUnlockCommand;".
		/// </summary>
		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);

			builder.Append("className=ElevatorFloorUnlockCommand");
			builder.Append(';');
		}

		private static string getCommandType()
		{
			return "TransactionProvider_ElevatorFloorUnlockCommand";
		}
	}
}
