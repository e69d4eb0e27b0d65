using System;
using System.Text;

using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
	/// <summary>
	/// Force elevator floor level on or off for the specified amount of time.
	/// Only supported by P2 systems.
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	[ExternalApplicationUse("Unison.P2")]
	public class ElevatorFloorForceCommand : ForceCommand<AccessPointLevel>
	{
		/// <summary>
		/// Default constructor used for serialization.
		/// </summary>
		public ElevatorFloorForceCommand()
			: base(OpenAlveVikType.Elevator)
		{
		}

		/// <summary>
		/// Forces access elevator floors to grant or deny access.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The elevator control device object ID to be forced.</param>
		/// <param name="forceLevel">The AccessPointLevel to force to.</param>
		/// <param name="forceTime">The amount of time for the elevator floor to remain in a forced state.</param>
		public ElevatorFloorForceCommand(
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
		/// Forces access elevator to grant or deny elevator floor access.
		/// </summary>
		/// <param name="logicalSourceAddress">The logical address of the sending application.</param>
		/// <param name="logicalTargetAddress">The logical address of the receiving application.</param>
		/// <param name="timeToLive">The length of time the message should exist before it expires.</param>
		/// <param name="objectId">The elevator control device object ID to be forced.</param>
		/// <param name="forceLevel">The AccessPointLevel to force to.</param>
		/// <param name="forceTime">The amount of time for the elevator floor to remain in a forced state.</param>
		/// <param name="format">The format of the message contents.</param>
		/// <param name="payload">The command contents.</param>
		public ElevatorFloorForceCommand(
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
		/// Base topic first, then "className=ElevatorFloorForceCommand;", which tells it apart from
		/// ElevatorForceCommand sharing the same base class and object type.
		/// </summary>
		protected override void GetTopic(StringBuilder builder)
		{
			base.GetTopic(builder);

			builder.Append("className=ElevatorFloorForceCommand");
			builder.Append(';');
		}

		[DoNotLog]
		public override string CommandTypeString
		{
			// A fixed key; this class has no reverse form, since unforcing is a separate command.
			get { return "TransactionProvider_ElevatorFloorForceCommand"; }
		}
	}
}
