namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using Encoding;
    using CommonUse;

    /// <summary>
    /// Represents the message action for SOLROVIA 1000 internal alarm.
    /// </summary>
    [Serializable]
    public abstract class InternalAlarmEventExtraParametersBase : EventExtraParameters
    {
        #region Protected Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalAlarmEventExtraParametersBase"/> class during deserialisation.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The serialisation context.</param>
        protected InternalAlarmEventExtraParametersBase(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalAlarmEventExtraParametersBase"/> class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        protected InternalAlarmEventExtraParametersBase(byte[] messageData, int offset, int length)
            : base(messageData, offset, length)
        {
        }
        
        /// <summary>
        /// Gets a physical device address.
        /// </summary>
        /// <value>The device physical address.</value>
        public byte DevicePhysicalAddress
        {
            get
            {
                // Lengths here come from GetBytes(). A missing byte reads as 0.
                return (GetBytes().Length> 1) ? GetMessageByte(1) : (byte)0;
            }
        }

        /// <summary>
        /// Gets a controller number.
        /// </summary>
        /// <value>The controller number.</value>
        public byte ControllerNumber
        {
            get
            {
                return (GetBytes().Length > 2) ? GetMessageByte(2) : (byte)0;
            }
        }

        /// <summary>
        /// Gets a Summary Status.
        /// </summary>
        /// <value>The summary status code.</value>
        public SystemStates SummaryStatus
        {
            get
            {
                int valueAsInt;
                if (GetBytes().Length <= 3)
                {
                    // A missing status reads as 0, unlike ExternalAlarm and ManNumber, which use
                    // 0xFF.
                    valueAsInt = 0;
                }
                else
                {
                    valueAsInt = this.GetMessageByte(3);
                }
                return (SystemStates)valueAsInt;
            }
        }

        /// <summary>
        /// Gets the elevator address.
        /// </summary>
        /// <value>The elevator address.</value>
        public abstract byte ElevatorAddress
        {
            // InternalAlarmEventExtraParameters has no elevator byte and returns a fixed 0.
            get;
        }

        /// <summary>
        /// Gets the point class.
        /// </summary>
        /// <value>The point class.</value>
        public abstract PointClassType PointClass
        {
            get;
        }

        /// <summary>
        /// Gets the access point id.
        /// </summary>
        /// <value>The access point id.</value>
        public abstract int AccessPointId
        {
            get;
        }

        /// <summary>
        /// Gets the type of the access point.
        /// </summary>
        /// <value>The type of the access point.</value>
        public abstract CardAccessPointType AccessPointType
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is out reader.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is out reader; otherwise, <c>false</c>.
        /// </value>
        public abstract bool IsOutReader
        {
            get;
        }
        
        /// <summary>
        /// Gets a device id.
        /// </summary>
        /// <value>The device id.</value>
        public abstract int DeviceId
        {
            // Both subclasses return a 1-based id, with -1 when the byte is missing or holds 0xFF.
            get;
        }

        /// <summary>
        /// Gets the floor offset.
        /// </summary>
        /// <value>The floor offset.</value>
        public abstract byte FloorOffset
        {
            get;
        }

        /// <summary>
        /// Gets the floor masks.
        /// </summary>
        /// <value>The floor masks.</value>
        public abstract byte[] FloorMasks
        {
            // Both subclasses return null here, not an empty array, so callers must handle null.
            get;
        }
    }
}
