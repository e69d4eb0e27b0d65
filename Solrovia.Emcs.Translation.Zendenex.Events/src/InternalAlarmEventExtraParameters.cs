namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Security.Permissions;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Encoding;
    using CommonUse;

    /// <summary>
    /// Represents the message action for SOLROVIA 1000 internal alarm.
    /// </summary>
    [Serializable]
    public sealed class InternalAlarmEventExtraParameters : InternalAlarmEventExtraParametersBase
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
        /// Initializes a new instance of the <see cref="InternalAlarmEventExtraParameters"/> class
        /// during deserialisation.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The serialisation context.</param>
        private InternalAlarmEventExtraParameters(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
        }
        
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalAlarmEventExtraParameters"/> class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        public InternalAlarmEventExtraParameters(byte[] messageData, int offset, int length)
            : base(messageData, offset, length)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalAlarmEventExtraParameters"/> class.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="devicePhysicalAddress">The device physical address.</param>
        /// <param name="controllerNumber">The controller number.</param>
        public InternalAlarmEventExtraParameters(
            int area,
            byte devicePhysicalAddress,
            byte controllerNumber
            )
            : this(new byte[] { 
                        (area > 0) ? (byte)(area - 1) : (byte)(0),
                        devicePhysicalAddress,
                        controllerNumber
                    }, 0, 3)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalAlarmEventExtraParameters"/> class.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="devicePhysicalAddress">The device physical address.</param>
        /// <param name="controllerNumber">The controller number.</param>
        /// <param name="summaryStatus">The summary status.</param>
        /// <param name="deviceId">The device id.</param>
        public InternalAlarmEventExtraParameters(
            int area,
            byte devicePhysicalAddress,
            byte controllerNumber,
            SystemStates summaryStatus,
            int deviceId
            )
            : this(
                packData(area, devicePhysicalAddress, controllerNumber, summaryStatus, deviceId),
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
        /// <param name="deviceId">The device id.</param>
        /// <returns></returns>
        private static byte[] packData(
            int area,
            byte devicePhysicalAddress,
            byte controllerNumber,
            SystemStates summaryStatus,
            int deviceId
            )
        {
            // Five bytes: area - 1, device address, controller, status, device id - 1. An id of 0
            // or below is written as 0xFF, which DeviceId reads back as -1; id 7 is written as 6.
            return new byte[] { 
                (area > 0) ? (byte)(area - 1) : (byte)(0),
                devicePhysicalAddress,
                controllerNumber,
                (byte)summaryStatus,
                (deviceId > 0) ? (byte)(deviceId - 1) : (byte)0xFF
            }; 
        }
        
        /// <summary>
        /// Factory method to allow the creation of EventExtraParameters derived objects to
        /// be delegated to another class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>A constructed <see cref="InternalAlarmEventExtraParameters"/></returns>
        public static InternalAlarmEventExtraParameters Create(byte[] messageData, int offset)
        {
            // The length prefix is capped at BaseSize (5); a shorter prefix is passed through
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
            return new InternalAlarmEventExtraParameters(messageData, arrayOffset, count);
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
                // The five-byte layout has no elevator, point class, access point or floor bytes,
                // so these overrides return fixed defaults.
                return (byte)0;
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
                return (PointClassType)0;
            }
        }

        /// <summary>
        /// Gets the access point id.
        /// </summary>
        public override int AccessPointId
        {
            get
            {
                return 0;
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
                return (CardAccessPointType)0; //either environmental  or counter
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
                return false; //either environmental or got no info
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
                // Fewer than five bytes, as from the three-argument constructor, reads as -1.
                if (DataLength < 5)
                {
                    return -1;
                }
                else
                {
                    //zero-based
                    byte valueAsByte = GetMessageByte(4);
                    // 0xFF marks no device, matching packData's encoding for ids of 0 or below.
                    if (valueAsByte == 0xFF)
                    {
                        return -1;
                    }
                    else
                    {
                        // Stored zero-based: a stored 6 reads as 7.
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
                // Five tags give BaseSize 5. The three-argument constructor writes only the first
                // three bytes.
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
