namespace Solrovia.Emcs.Translation.Zendenex.Events
{
	using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
	/// <summary>
	/// Optional area and status extra data for various SOLROVIA events.
	/// </summary>
	[Serializable]
    public abstract class EventExtraParameters : ZendenexData
    {
        /// <summary>
        /// Protected so derived parameter types can chain to it when deserialized. Area adds one to
        /// byte 0, so 0 reads as area 1 and 0xFF as area 256, and an encoder storing area n writes
        /// n - 1.
        /// </summary>
        protected EventExtraParameters(SerializationInfo info, StreamingContext context) : base(info, context) { }

		/// <summary>
		/// Initializes a new instance of the EventExtraParameters class
		/// by copying bytes from a byte array.
		/// </summary>
		/// <param name="messageData">Array containing bytes to be copied.</param>
		/// <param name="offset">Index in the source array (messageData) where the
		/// first byte to be copied resides.</param>
		/// <param name="length">Number of bytes to be copied to this new object.</param>
		protected EventExtraParameters(byte[] messageData, int offset, int length)
			: base(messageData, offset, length)
		{}

		/// <summary>
		/// Gets the area number.
		/// </summary>
		/// <value>The area.</value>
		public int Area { get { return (int)GetMessageByte(0) + 1; } }

        /// <summary>
        /// Bit 0 marks an out reader and bits 5 to 7 hold the access point type. Bits 1 to 4 belong
        /// to neither member.
        /// </summary>
        [Flags]
        [SuppressMessage("Microsoft.Usage", "CA2217:DoNotMarkEnumsWithFlags", Justification="Is actually a set of flags.")]
        protected internal enum DoorMasks
        {
            /// <summary>
            /// Zero gives a name to a value with no bits set.
            /// </summary>
            None = 0x0,
            IsOutReader = 0x1,
            /// <summary>
            /// A multi-bit field rather than a single flag, so HasFlag with it is true only when
            /// all three bits are set. 0x60 masked and shifted right by 5 gives 3.
            /// </summary>
            AccessPointTypeMask = 0xE0,
        }

        /// <summary>
        /// There is no zero member, hence the CA1008 suppression. The two masks split a byte with
        /// no overlap, so 0x85 gives point class 5 with the ignore-status bit set.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue")]
        protected internal enum ExtraParameterMasks
        {
            /// <summary>
            /// Extra byte field 2 mask of the PointClass,
            /// that bit 7 (0b10000000) is the ignore status bit. 
            /// </summary>
            PointClassMask = 0x7F,
            /// <summary>
            /// Extra byte field 2 mask of the previous situation
            /// that PointClass had bit 7 set for extra parameter
            /// ignoring status. This was used with "only" 8-bit
            /// PointClass enums. In new times, we should get meaningful values
            /// for PointClass, how it meant be as an enum of <c>PointClassType</c>.
            /// This bit is of no use, when the extra parameter field does not
            /// exist, andthe first extra parameter field (field no. 1) is a videoId.
            /// </summary>
            IgnoreStatusBit = 0x80,
        }
    }
}
