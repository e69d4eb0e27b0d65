namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Security.Permissions;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Encoding;
    using CommonUse;

    /// <summary>
    /// Represents the message action for SOLROVIA 1000 internal door alarm.
    /// </summary>
    [Serializable]
    public sealed class InternalDoorAlarmEventExtraParameters : InternalAlarmEventExtraParametersBase
    {
        #region Private Fields

        /// <summary>
        /// Field tags corresponding to attributes to be serialised.
        /// </summary>
        private static readonly string[] tags = new string[]{
            "area", 
            "devicePhysicalAddress",
            "controllerNumber",
            "summaryStatus",
            "elevatorAddress",
            "pointClass",
            "accessPointId",
            "accessPointOptions",
            "deviceId"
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

        #region Serialisation

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalDoorAlarmEventExtraParameters"/> class
        /// during deserialisation.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The serialisation context.</param>
        private InternalDoorAlarmEventExtraParameters(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalDoorAlarmEventExtraParameters"/> class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        public InternalDoorAlarmEventExtraParameters(byte[] messageData, int offset, int length)
            : base(messageData, offset, length)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalDoorAlarmEventExtraParameters"/> class.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="devicePhysicalAddress">The device physical address.</param>
        /// <param name="controllerNumber">The controller number.</param>
        /// <param name="summaryStatus">The summary status.</param>
        /// <param name="elevatorAddress">The elevator address.</param>
        /// <param name="pointClass">The point class.</param>
        /// <param name="accessPointId">The access point id.</param>
        /// <param name="isOutReader">if set to <c>true</c> is out reader.</param>
        /// <param name="accessPointType">Type of the access point.</param>
        /// <param name="deviceId">The device id.</param>
        /// <param name="ignoreStatus">set true if you want this point's status to be ignored by the controller. Intended for alarm status points only.</param>
        public InternalDoorAlarmEventExtraParameters(
            int area,
            byte devicePhysicalAddress,
            byte controllerNumber,
            SystemStates summaryStatus,
            byte elevatorAddress,
            PointClassType pointClass,
            int accessPointId,
            bool isOutReader,
            CardAccessPointType accessPointType,
            int deviceId,
            bool ignoreStatus
            )
            : this(
                packData(area, devicePhysicalAddress, controllerNumber, summaryStatus, elevatorAddress, pointClass, accessPointId, isOutReader, accessPointType, deviceId, ignoreStatus),
                0,
                BaseSize)
        {
        }
        
        /// <summary>
        /// Packs the data.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="devicePhysicalAddress">The device physical address.</param>
        /// <param name="controllerNumber">The controller number.</param>
        /// <param name="summaryStatus">The summary status.</param>
        /// <param name="elevatorAddress">The elevator address.</param>
        /// <param name="pointClass">The point class.</param>
        /// <param name="accessPointId">The access point id.</param>
        /// <param name="isOutReader">if set to <c>true</c> is out reader.</param>
        /// <param name="accessPointType">Type of the access point.</param>
        /// <param name="deviceId">The device id.</param>
        /// <param name="ignoreStatus">set true if you want this point's status to be ignored by the controller. Intended for alarm status points only.</param>
        /// <returns></returns>
        private static byte[] packData(
            int area,
            byte devicePhysicalAddress,
            byte controllerNumber,
            SystemStates summaryStatus,
            byte elevatorAddress,
            PointClassType pointClass,
            int accessPointId,
            bool isOutReader,
            CardAccessPointType accessPointType,
            int deviceId,
            bool ignoreStatus
            )
        {
            // The access point id is stored zero-based. An id of 0 or below is written as 0, the
            // same byte as id 1.
            byte accessPointIdAsByte = (accessPointId > 0) ? (byte)(accessPointId - 1) : (byte)0;
            // In the flags byte, bit 0 is the out-reader flag and the top three bits (0xE0) are
            // the access point type, as in RtuStatusReportExtraParameters.
            byte flags = 0;
            if (isOutReader) flags |= 1;
            flags = BytePacker.SetMaskedData(flags, (byte)accessPointType, 0xE0);
            // Nine bytes in tag order: area - 1, device address, controller, status, elevator,
            // point class with ignore-status in bit 7, access point id - 1, flags, and device id -
            // 1 (0xFF when 0 or below).
            return new byte[] { 
                (area > 0) ? (byte)(area - 1) : (byte)(0),
                devicePhysicalAddress,
                controllerNumber,
                (byte)summaryStatus,
                elevatorAddress,
                BytePacker.ChangeBit(ignoreStatus, Bitmasks._bit07, (byte)pointClass), //mask with 0x7F to strip of high-order bit for ignore status
                accessPointIdAsByte,
                flags, 
                (deviceId > 0) ? (byte)(deviceId - 1) : (byte)0xFF
            }; 

        }

        /// <summary>
        /// Factory method to allow the creation of EventExtraParameters derived objects to
        /// be delegated to another class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>A constructed <see cref="InternalDoorAlarmEventExtraParameters"/></returns>
        public static InternalDoorAlarmEventExtraParameters Create(byte[] messageData, int offset)
        {
            // The length prefix is capped at BaseSize (9); a shorter prefix is passed through
            // unchanged.
            int count = messageData[offset];
            if (count > BaseSize)
            {
                count = BaseSize;
            }
            int arrayOffset = offset;
            // The prefix is skipped only when it lies inside the array; otherwise the offset is
            // passed on unchanged.
            if (arrayOffset < messageData.Length)
            {
                arrayOffset++; // Skip the length.
            }
            return new InternalDoorAlarmEventExtraParameters(messageData, arrayOffset, count);
        }
        #region InternalAlarmEventExtraParametersBase Implementation

        /// <summary>
        /// Gets the elevator address.
        /// </summary>
        /// <value>The elevator address.</value>
        public override byte ElevatorAddress
        {
            get
            {
                // Returns 0 when the elevator byte is absent.
                if (GetBytes().Length <= 4)
                {
                    return (byte)0;
                }
                else
                {
                    return GetMessageByte(4);
                }
            }
        }

        /// <summary>
        /// Gets the point class.
        /// </summary>
        /// <value>The point class.</value>
        public override PointClassType PointClass
        {
            get
            {
                int valueAsInt;
                // Bit 7 of this byte is set from ignoreStatus when packing, so only point classes
                // up to 0x7F come back unchanged.
                if (GetBytes().Length <= 5)
                {
                    valueAsInt = 0;
                }
                else
                {
                    valueAsInt = BytePacker.GetMaskedData(GetMessageByte(5), 0x7F); //strip off the high-order bit because it is usually taken to mean ignore point
                }
                return (PointClassType)valueAsInt;
            }
        }

        /// <summary>
        /// Gets the access point id.
        /// </summary>
        /// <value>The access point id.</value>
        public override int AccessPointId
        {
            get
            {
                // Stored zero-based: a stored 0 reads as access point 1, and a missing byte as 0.
                return (GetBytes().Length > 6) ? (int)(GetMessageByte(6) + 1) : 0; // Convert to 1-based
            }
        }

        /// <summary>
        /// Gets the type of the access point.
        /// </summary>
        /// <value>The type of the access point.</value>
        public override CardAccessPointType AccessPointType
        {
            get
            {
                // Byte 7 is the flags byte, and its top three bits (0xE0) give the type. Fewer
                // than eight bytes gives 0.
                if (DataLength < 8)
                {
                    return 0; // Environmental
                }
                else
                {
                    return (CardAccessPointType)BytePacker.GetMaskedData(GetMessageByte(7), 0xE0);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is out reader.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is out reader; otherwise, <c>false</c>.
        /// </value>
        public override bool IsOutReader
        {
            get
            {
                // The length test comes first, so byte 7 is never read from shorter data.
                return (DataLength >= 8 && BytePacker.IsBitSet(GetMessageByte(7), Bitmasks._bit00));
            }
        }

        /// <summary>
        /// Gets a device id.
        /// </summary>
        /// <value>The device id.</value>
        public override int DeviceId
        {
            get
            {
                // Returns -1 when byte 8 is missing.
                if (DataLength < 9)
                {
                    return -1;
                }
                else
                {
                    //zero-based
                    byte valueAsByte = GetMessageByte(8);
                    // 0xFF marks no device, matching packData's encoding for ids of 0 or below.
                    // Any other value is zero-based, so 6 reads as 7.
                    if (valueAsByte == 0xFF)
                    {
                        return -1;
                    } 
                    else
                    {
                        return (int)(valueAsByte + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the floor offset.
        /// </summary>
        /// <value>The floor offset.</value>
        public override byte FloorOffset
        {
            get
            {
                // This layout has no floor bytes, so the offset is 0 and the masks are null.
                return (byte)0;
            }
        }

        /// <summary>
        /// Gets the floor masks.
        /// </summary>
        /// <value>The floor masks.</value>
        public override byte[] FloorMasks
        {
            get
            {
                return null;
            }
        }
    	#endregion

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
                // Nine tags give nine bytes, and Create caps the length prefix at this value.
                return tags.Length;
            }
        }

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
                // Returns DataLength, so the reported size follows the data given.
                return DataLength;
            }
        }
    }
}
