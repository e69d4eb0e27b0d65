namespace Solrovia.Messaging
{
	using System;

	using Solrovia.Attributes;
	using Solrovia.Messaging.Enums;

	/// <summary>
	/// This is a P1 Command only supported by SOLROVIA Servers with version 4.112.1171 and higher.
	/// Blocks the associated door device(s) with the specified object ID, using the specified 
	/// delay. To block the associated device, the block flag will be passed into 
	/// the UnlockCommand.  The presence of two public constructors for the DoorBlockCommand 
	/// class allows the user to send a block command with or without the lockTime field. 
	/// See <see cref="DoorUnlockCommand">Unlock command</see> to restore the door.
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	[ResultingEvent("DoorEventType.Blocked")]
	public class DoorBlockCommand : DoorUnlockCommand
	{
		/// <summary>
		/// Will initialize a DoorBlockCommand object.
		/// </summary>
		public DoorBlockCommand()
		{
			// A block is sent as an unlock with Restore true, so the parameterless constructor
			// sets it here to keep a deserialized or default-built object a block rather than an
			// unlock.
			this.Restore = true;
		} 

		/// <summary>
		/// Blocks the associated door device(s) with the specified object ID.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The Solrovia door device object ID to be blocked.</param>
		public DoorBlockCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId)
			: this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, null, MessageFormat.None, null)
		{
		}
	
		/// <summary>
		/// Blocks the associated door device(s) with the specified object ID for the specified length of time.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The door device object ID to be blocked.</param>
		/// <param name="lockTime">The amount of time to block the door.</param>
		public DoorBlockCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			TimeSpan lockTime)
			: this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, lockTime, MessageFormat.None, null)
		{
		}

		/// <summary>
		/// Blocks the associated door device(s) with the specified object ID.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The door device object ID to be blocked.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		/// <param name="lockTime">The amount of time to block the door, or null for no duration.</param>
		public DoorBlockCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			ushort objectId,
			TimeSpan? lockTime,
			MessageFormat format,
			byte[] payload)
			: base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, true, lockTime, format, payload)
		{
		}

		/// <summary>
		/// LockTime is a read-only view of UnlockTime; it is null when no duration flag is set, and
		/// setting a block time goes through UnlockTime on the base class.
		/// </summary>
		[DescriptionFormatProperty(isDescriptionValueIncluded: false)]
		[DoNotLog]
		public TimeSpan? LockTime
		{
			// Returns null rather than a zero span when HasDuration is false, so null means no
			// lock time was given.
			get { return this.UnlockTime; }
		}
	}
}
