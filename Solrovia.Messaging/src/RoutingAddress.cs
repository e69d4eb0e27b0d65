namespace Solrovia.Messaging
{
	using System;
	using System.Runtime.Serialization;
    using System.Security.Permissions;
	using Solrovia.Attributes;
	using Solrovia.Emcs.MessageBus;

	/// <summary>
	/// Contains the ProtocolServiceId and the PortgroupId
	/// </summary>
	[Serializable]
	public sealed class RoutingAddress : ISerializable
	{
		#region constants
		/// <summary>
		/// Name of the ProtocolServiceId property when it is serialized to a name-value pair.
		/// </summary>
		public const string ProtocolServiceIdTag = "protocolServiceId";

		/// <summary>
		/// Name of the PortGroupId property when it is serialized to a name-value pair.
		/// </summary>
		public const string PortGroupIdSystemIdTag = "portGroupIdSystemId";
		/// <summary>
		/// The port group id is stored as two separate values, its system id and object id, because
		/// CompoundId is written field by field.
		/// </summary>
		public const string PortGroupIdObjectIdTag = "portGroupIdObjectId";
        /// <summary>
        /// Name of the Address property when it is serialized to a name-value pair.
        /// </summary>
        public const string AddressTag = "address";
		#endregion

		#region constructors
		/// <summary>
		/// Initializes a new instance of the RoutingAddress class.
		/// </summary>
		public RoutingAddress()
		{
		}

		/// <summary>
		/// Initializes a new instance of the RoutingAddress class.
		/// </summary>
		public RoutingAddress(uint protocolServiceId, CompoundId portGroupId)
			: this(protocolServiceId, portGroupId, null)
		{
		}

        /// <summary>
        /// Initializes a new instance of the RoutingAddress class.
        /// </summary>
        public RoutingAddress(uint protocolServiceId, CompoundId portGroupId, string address)
        {
            this.ProtocolServiceId = protocolServiceId;
            this.PortGroupId = portGroupId;
            this.Address = address;
        }
		/// <summary>
		/// Initializes a new instance of the RoutingAddress class.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo" /> used for serialization reconstituting the object.</param>
		/// <param name="context"><see cref="StreamingContext" /> describing the source or destination of the 
		/// serialization.</param>
		private RoutingAddress(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

            // The tags and types read here must match those written in GetObjectData, or
            // deserialization throws.
            this.ProtocolServiceId = info.GetUInt32(ProtocolServiceIdTag);
			UInt16 systemId = info.GetUInt16(PortGroupIdSystemIdTag);
			var objectId = info.GetInt32(PortGroupIdObjectIdTag);
			this.PortGroupId = new CompoundId(systemId, objectId);
            this.Address = info.GetString(AddressTag);
		}
		#endregion

		#region properties
		/// <summary>
		/// Gets or sets the protocol servrice id
		/// </summary>
		[PropertyPrivateImplementer("protocolServiceId")]
        public uint ProtocolServiceId { get; set; }

		/// <summary>
		/// Gets or sets the port group id 
		/// </summary>
		[PropertyPrivateImplementer("portGroupId")]
		public CompoundId PortGroupId { get; set; }

        /// <summary>
        /// Gets or sets the address
        /// </summary>
        [PropertyPrivateImplementer("address")]
        public string Address { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// This text is the identity used by GetHashCode and Equals, so changing its format changes
        /// equality.
        /// </summary>
        public override string ToString()
		{
            return this.ProtocolServiceId.ToString() + "," + this.PortGroupId + "," + this.Address;
		}

		/// <summary>
		/// Populates the provided <see cref="SerializationInfo" /> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue(ProtocolServiceIdTag, this.ProtocolServiceId);
            // The system id is read back with GetUInt16, so it must stay a 16-bit value.
            info.AddValue(PortGroupIdSystemIdTag, this.PortGroupId.SystemId);
			info.AddValue(PortGroupIdObjectIdTag, this.PortGroupId.ObjectId);
            info.AddValue(AddressTag, this.Address);
        }

		/// <summary>
		/// The hash comes from the string form, so two addresses with equal fields hash alike, even
		/// when Address is null.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ToString().GetHashCode();
		}

		public override bool Equals(Object obj)
		{
			var messageBase = obj as RoutingAddress;
			if (messageBase == null)
				return false;
			// Equality compares the string forms and the Address values, so colliding hashes or a
			// null versus empty Address do not compare equal.
			return string.Equals(messageBase.ToString(), this.ToString(), StringComparison.Ordinal)
				&& string.Equals(messageBase.Address, this.Address, StringComparison.Ordinal);
		}
        #endregion
    }
}
