namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using Encoding;
    using CommonUse;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents the message action for SOLROVIA 1000 rtu status report.
    /// </summary>
    [Serializable]
    public sealed class RtuStatusReportExtraParameters : RtuStatusReportExtraParametersBase
    {
        #region Private Fields

        /// <summary>
        /// Field tags corresponding to attributes to be serialised.
        /// </summary>
        private static readonly string[] tags = new string[]{
            "area", 
            "physicalDeviceNumber",
            "controllerAddress",
            "summaryStatus",
            "captureID",
            "accessPointId",
            "accessPointProperties"

        };

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets the names of the fields to be serialised/deserialised.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                return new ReadOnlyCollection<string>(tags);
            }
        }

        #endregion

        /// <summary>
        /// Gets the bytesize of the encoded parameters.
        /// </summary>
        /// <value>The bytesize of the encoded parameters.</value> 
        /// <remarks>
        /// This property is used at the higher level protocols to determine how much of a byte stream is to be interpreted as
        /// an EMCS message.
        /// </remarks>
        public override int ByteSize 
        {
            get
            {
                // Returns DataLength rather than BaseSize, so the reported size follows the data
                // given, not the fixed layout.
                return DataLength;
            }
        }

        #region Serialisation

        /// <summary>
        /// Initializes a new instance of the <see cref="RtuStatusReportExtraParameters"/> class
        /// during deserialisation.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The serialisation context.</param>
        private RtuStatusReportExtraParameters(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="RtuStatusReportExtraParameters"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        public RtuStatusReportExtraParameters(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RtuStatusReportExtraParameters"/> class.
        /// </summary>
        /// <param name="area">The area.</param>
        public RtuStatusReportExtraParameters(int area)
            : this(
                new byte[] { 
                        (area > 0) ? (byte)(area - 1) : (byte)(0)
                    }, 0, 1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RtuStatusReportExtraParameters"/> class.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="devicePhysicalAddress">The device physical address.</param>
        public RtuStatusReportExtraParameters(int area, byte devicePhysicalAddress)
            : this(
                new byte[] { 
                        (area > 0) ? (byte)(area - 1) : (byte)(0),
                        devicePhysicalAddress
                    }, 0, 2)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RtuStatusReportExtraParameters"/> class.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="devicePhysicalAddress">The device physical address.</param>
        /// <param name="controllerNumber">The controller number.</param>
        /// <param name="summaryStatus">The summary status.</param>
        /// <param name="captureId">The capture id.</param>
        /// <param name="accessPointId">The access point id.</param>
        /// <param name="isOutReader">if set to <c>true</c> is out reader.</param>
        /// <param name="accessPointType">Type of the access point.</param>
        public RtuStatusReportExtraParameters(
            int area,
            byte devicePhysicalAddress,
            byte controllerNumber,
            SystemStates summaryStatus,
            byte captureId,
            int accessPointId,
            bool isOutReader,
            CardAccessPointType accessPointType
            )
            : this(packData(area, devicePhysicalAddress, controllerNumber, summaryStatus, captureId, accessPointId, isOutReader, accessPointType), 0, BaseSize)
        {
        }

        /// <summary>
        /// Packs the data.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="devicePhysicalAddress">The device physical address.</param>
        /// <param name="controllerNumber">The controller number.</param>
        /// <param name="summaryStatus">The summary status.</param>
        /// <param name="captureId">The capture id.</param>
        /// <param name="accessPointId">The access point id.</param>
        /// <param name="isOutReader">if set to <c>true</c> [is out reader].</param>
        /// <param name="accessPointType">Type of the access point.</param>
        /// <returns></returns>
        private static byte[] packData(
            int area,
            byte devicePhysicalAddress,
            byte controllerNumber,
            SystemStates summaryStatus,
            byte captureId,
            int accessPointId,
            bool isOutReader,
            CardAccessPointType accessPointType)
        {
            // The access point id is stored zero-based. An id of 0 or below is written as 0, the
            // same byte as id 1.
            byte accessPointIdAsByte = (accessPointId > 0) ? (byte)(accessPointId - 1) : (byte)0;
            // In the flags byte, bit 0 is the out-reader flag and the top three bits (0xE0) are
            // the access point type.
            byte flags = 0;
            if (isOutReader) flags |= 1;
            flags = BytePacker.SetMaskedData(flags, (byte)accessPointType, 0xE0);
            // Seven bytes in tag order: area - 1, device address, controller, status, capture id,
            // access point id - 1, flags.
            byte[] bytes = new byte[]{
                (area > 0) ? (byte)(area - 1) : (byte)(0), 
                devicePhysicalAddress,
                controllerNumber,
                (byte)summaryStatus,
                captureId,
                accessPointIdAsByte,
                flags
            };
            return bytes;

        }

        /// <summary>
        /// Factory method to allow the creation of EventExtraParameters derived objects to
        /// be delegated to another class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>A constructed <see cref="RtuStatusReportExtraParameters"/></returns>
        public static RtuStatusReportExtraParameters Create(byte[] messageData, int offset)
        {
            // The prefix is capped at BaseSize + 8 = 15, above the seven bytes this class reads,
            // so up to eight further bytes are passed on with the data.
            int count = messageData[offset];
            int headCount = BaseSize + 8;
            if (count > headCount)
            {
                count = headCount;
            }
            int arrayOffset = offset;
            // The prefix is skipped only when it lies inside the array; otherwise the offset is
            // passed on unchanged.
            if (arrayOffset < messageData.Length)
            {
                arrayOffset++; // Skip the length.
            }
            return new RtuStatusReportExtraParameters(messageData, arrayOffset, count);
        }

        /// <summary>
        /// Implements the ISerializable interface to allow us to store internal state.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The streaming context.</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Only the values the base class writes are stored; this class adds none of its own.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Gets the access point ID.
        /// </summary>
        /// <value>The access point ID.</value>
        public int AccessPointId
        {
            get
            {
                return (this.DataLength > 6) ? (int)(GetMessageByte(5) + 1) : 0; // Convert to 1-based
            }
        }

        /// <summary>
        /// Gets the type of the access point.
        /// </summary>
        /// <value>The type of the access point.</value>
        public CardAccessPointType AccessPointType
        {
            get
            {
                // Byte 6 holds the type in its top three bits (0xE0). With fewer than seven bytes,
                // 0 is returned.
                if (this.DataLength < 7)
                {
                    return 0; // Environmental
                }
                else
                {
                    return (CardAccessPointType)BytePacker.GetMaskedData(GetMessageByte(6), 0xE0);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is out reader.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is out reader; otherwise, <c>false</c>.
        /// </value>
        public bool IsOutReader
        {
            get
            {
                // Bit 0 of byte 6; false when that byte is absent.
                if (this.DataLength < 7)
                {
                    return false; // Environmental
                }
                else
                {
                    return BytePacker.IsBitSet(GetMessageByte(6), Bitmasks._bit00);
                }
            }
        }

        /// <summary>
        /// Gets the size of the encoded parameters.
        /// </summary>
        /// <value>The size of the encoded parameters.</value>
        /// <remarks>
        /// This is a constant because the extra parameters to this event type do not vary in length.
        /// </remarks>
        public static int BaseSize
        {
            get
            {
                // Seven tags give BaseSize 7. The single-area and two-argument constructors write
                // only one or two bytes, and the getters cover the rest with defaults.
                return tags.Length;
            }
        }
    }
}
