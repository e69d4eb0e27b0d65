namespace Solrovia.Messaging
{
	using System;
	using Solrovia.Emcs.MessageBus;

	/// <summary>
	/// Contains status information about a receiver.
	/// </summary>
	[Serializable]
	public sealed class ReceiverStatus
	{
		/// <summary>
		/// Initializes a new instance of the ReceiverStatus class.
		/// </summary>
		public ReceiverStatus()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ReceiverStatus class.
		/// </summary>
		public ReceiverStatus(int nodeId, NodeType hardwareType, int portId, CompoundId portGroupId, bool standby, bool activePublisher, bool offline)
		{
			// Assignment order does not matter here; every argument maps to one property with no
			// validation.
			NodeId = nodeId;
			HardwareType = hardwareType;
			IsStandby = standby;
			IsActivePublisher = activePublisher;
			IsOffline = offline;
			PortId = portId;
			PortGroupId = portGroupId;
		}

		/// <summary>
		/// Gets or sets the node id.
		/// </summary>
		public int NodeId { get; set; }

		/// <summary>
		/// Gets or sets the hardware type.
		/// </summary>
		public NodeType HardwareType { get; set; }
		
		/// <summary>
		/// Gets or sets the port on the system that this receiver represents
		/// </summary>
		public int PortId { get; set; }

		/// <summary>
		/// Gets or sets the port group id
		/// </summary>
		public CompoundId PortGroupId { get; set; }

		/// <summary>
		/// Gets or sets whether this receiver is a standby receiver.
		/// </summary>
		public bool IsStandby { get; set; }

		/// <summary>
		/// Gets or sets whether this receiver is currently publishing messages on it's port group.
		/// </summary>
		public bool IsActivePublisher { get; set; }

		/// <summary>
		/// Gets or sets whether the hardware is offline.
		/// </summary>
		public bool IsOffline { get; set; }

		/// <summary>
		/// Builds a logical address object from ReceiverStatus entities and the BaseStationId.
		/// </summary>
		/// <param name="systemId">The system id (the base-station id).</param>
		/// <returns>A LogicalAddress object for the ReceiverStatus object.</returns>
		public LogicalAddress BuildAddress(int systemId)
		{
			// The casts are unchecked, so a system id above 65535 or a negative node id wraps
			// silently instead of failing.
			return new LogicalAddress(
				(UInt16)systemId,
				HardwareType,
				(UInt32)NodeId);
		}
	}
}
