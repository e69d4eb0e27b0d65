using System;
using System.Text;

using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// Forces an elevator device all floors on or off for the specified amount of time.  
	/// Only supported by P2 servers.
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	[ExternalApplicationUse("Unison.P2")]
	[ResultingEvent("ReaderEventType.LevelOverride")]
	public class ElevatorForceCommand : ForceCommand<AccessPointLevel>
	{ 
		/// <summary>
		/// Default constructor used for serialization.
		/// </summary>
		public ElevatorForceCommand()
			: base(OpenAlveVikType.Elevator)
		{
		}

		/// <summary>
		/// Forces an elevator device all floors on or off for the specified amount of time.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The elevator control device object ID to be forced.</param>
		/// <param name="forceLevel">The AccessPointLevel to force to.</param>
		/// <param name="forceTime">The amount of time for the Elevator to remain in a forced state.</param>
		public ElevatorForceCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			int objectId,
			AccessPointLevel forceLevel,
			TimeSpan? forceTime)
			: this(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				objectId,
				forceLevel,
				forceTime,
				MessageFormat.None,
				null)
		{
		}
	
		/// <summary>
		/// Forces an elevator device all floors on or off for the specified amount of time.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The elevator control device object ID to be forced.</param>
		/// <param name="forceLevel">The AccessPointLevel to force to.</param>
		/// <param name="forceTime">The amount of time for the Elevator to remain in a forced state.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		public ElevatorForceCommand(
			LogicalAddress logicalSourceAddress,
			LogicalAddress logicalTargetAddress,
			TimeSpan timeToLive,
			int objectId,
			AccessPointLevel forceLevel,
			TimeSpan? forceTime,
			MessageFormat format,
			byte[] payload)
			: base(
				logicalSourceAddress,
				logicalTargetAddress,
				timeToLive,
				OpenAlveVikType.Elevator,
				objectId,
				false,
				forceLevel,
				forceTime,
				format,
				payload)
		{
		}

		/// <summary>
		/// Base topic first, then "className=ElevatorForceCommand;", which separates it from
		/// ElevatorFloorForceCommand.
		/// </summary>
		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);

			builder.Append("className=ElevatorForceCommand");
			builder.Append(';');
		}

		[DoNotLog]
		public override string CommandTypeString
		{
			// A fixed key; the constructors always pass restore as false, and unforcing is not
			// expressed by this class.
			get { return "TransactionProvider_ElevatorForceCommand"; }
		}
	}
}
