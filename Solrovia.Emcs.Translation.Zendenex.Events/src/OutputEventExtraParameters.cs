namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using System.Collections.ObjectModel;
    using Encoding;
    using CommonUse;

    /// <summary>
    /// Represents the message action for SOLROVIA 1000 output message.
    /// </summary>
    [Serializable]
    public sealed class OutputEventExtraParameters : EventExtraParameters
    {
        #region Private Fields

        /// <summary>
        /// Bit masks for the extra flag byte.
        /// </summary>
        [Flags]
        private enum OutputTypeExtraFlags { LocalAlarmCameraSwitchFlag = 0x01, LocalCameraFlag = 0x02, TriggerTypeMask = 0x0C }

        /// <summary>
        /// Field tags corresponding to attributes to be serialised.
        /// </summary>
        private static readonly string[] tags = new string[]{
            "area",
            "flags",
            "physicalMonitor",
            "physicalCamera",
            "triggerPoint"      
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
        /// Initializes a new instance of the <see cref="OutputEventExtraParameters"/> class
        /// during deserialisation.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The serialisation context.</param>
        private OutputEventExtraParameters(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputEventExtraParameters"/> class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        public OutputEventExtraParameters(byte[] messageData, int offset, int length)
            :base(messageData, offset, length)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputEventExtraParameters"/> class.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="isCameraSwitchFromLocalAlarm">if set to <c>true</c>, the output is a
        /// camera switch from a local alarm.</param>
        /// <param name="isLocalCamera">if set to <c>true</c> the output is for a local camera.</param>
        /// <param name="triggerType">The attribute which triggered the output.</param>
        /// <param name="physicalMonitor">The physical address of the monitor.</param>
        /// <param name="physicalCamera">The physical address of the camera.</param>
        /// <param name="triggerPoint">The capture point.</param>
        public OutputEventExtraParameters(
            int area,
            bool isCameraSwitchFromLocalAlarm,
            bool isLocalCamera,
            OutputTriggerType triggerType,
            int physicalMonitor,
            int physicalCamera,
            int triggerPoint
            )
            : this(
                   new byte[] { 
                        (area > 0) ? (byte)(area - 1) : (byte)(0), 
                        packBitsInFlagsByte(isCameraSwitchFromLocalAlarm, isLocalCamera, triggerType), 
                        (physicalMonitor > 0) ? (byte)(physicalMonitor - 1) : (byte)(0),
                        (physicalCamera > 0) ? (byte)(physicalCamera - 1) : (byte)(0),
                        (triggerPoint > 0) ? (byte)(triggerPoint - 1) : (byte)(0)
                    }, 0, BaseSize)
        {
        }
        
        /// <summary>
        /// Packs the bits in flags byte.
        /// </summary>
        /// <param name="isCameraSwitchFromLocalAlarm">if set to <c>true</c>, the output is a
        /// camera switch from a local alarm.</param>
        /// <param name="isLocalCamera">if set to <c>true</c> the output is for a local camera.</param>
        /// <param name="triggerType">The attribute which triggered the output.</param>
        /// <returns></returns>
        private static byte packBitsInFlagsByte(bool isCameraSwitchFromLocalAlarm, bool isLocalCamera, OutputTriggerType triggerType)
        {
            // The trigger type goes into the TriggerTypeMask bits (0x0C). Bits 0 and 1 then carry
            // the local-alarm camera switch and local camera flags, matching the
            // OutputTypeExtraFlags masks the getters test.
            byte result = BytePacker.SetMaskedData(0, (byte)triggerType, (int)OutputTypeExtraFlags.TriggerTypeMask);
            result = BytePacker.ChangeBit(isCameraSwitchFromLocalAlarm, Bitmasks._bit00, result);
            result = BytePacker.ChangeBit(isLocalCamera, Bitmasks._bit01, result);
            return result;
        }

        /// <summary>
        /// Factory method to allow the creation of EventExtraParameters derived objects to
        /// be delegated to another class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>A constructed <see cref="OutputEventExtraParameters"/></returns>
        public static OutputEventExtraParameters Create(byte[] messageData, int offset)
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
            return new OutputEventExtraParameters(messageData, arrayOffset, count);
        }

        /// <summary>
        /// Gets a value indicating whether the output is a camera switch from a local alarm.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this outptu is a camera switch from a local alarm; otherwise, <c>false</c>.
        /// </value>
        public bool IsCameraSwitchFromLocalAlarm
        {
            get
            {
                if (DataLength > 1)
                {
                    // Bit 0 of the flags byte; false when that byte is absent.
                    return ((GetMessageByte(1) & (byte)OutputTypeExtraFlags.LocalAlarmCameraSwitchFlag) != 0);
                }
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this output is for a local camera.
        /// </summary>
        /// <value><c>true</c> if this output is for a local camera; otherwise, <c>false</c>.</value>
        public bool IsLocalCamera
        {
            get
            {
                if (DataLength > 1)
                {
                    return ((GetMessageByte(1) & (byte)OutputTypeExtraFlags.LocalCameraFlag) != 0);
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the trigger type associated with this output.
        /// </summary>
        /// <value>The trigger type.</value>
        public OutputTriggerType TriggerType
        {
            get
            {
                // Returns General when the flags byte is absent. Otherwise only the 0x0C bits are
                // read, so the two camera flags do not affect the trigger type.
                if (DataLength > 1)
                {
                    return (OutputTriggerType)BytePacker.GetMaskedData(GetMessageByte(1), (byte)OutputTypeExtraFlags.TriggerTypeMask);
                }
                return OutputTriggerType.General;
            }

        }

        /// <summary>
        /// Gets the physical monitor number.
        /// </summary>
        /// <value>The physical monitor number.</value>
        public int PhysicalMonitor
        {
            get
            {
                // Monitor, camera and trigger point are stored zero-based: the constructor writes
                // monitor 4 as 3, and this adds 1 back. A value of 0 or below is written as 0 and
                // so reads back as 1. A missing byte reads as 0.
                return (DataLength > 2) ? (int)(GetMessageByte(2) + 1) : 0; // Convert to 1-based
            }
        }
        
        /// <summary>
        /// Gets the physical camera number.
        /// </summary>
        /// <value>The physical camera number.</value>
        public int PhysicalCamera
        {
            get
            {
                return (DataLength > 3) ? (int)(GetMessageByte(3) + 1) : 0; // Convert to 1-based
            }
        }
        
        /// <summary>
        /// Gets the trigger point.
        /// </summary>
        /// <value>The trigger point.</value>
        public int TriggerPoint
        {
            get
            {
                return (DataLength > 4) ? (int)(GetMessageByte(4) + 1) : 0; // Convert to 1-based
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
                // Five tags, one byte each: area, flags, monitor, camera, trigger point.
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
                return DataLength;
            }
        }
    }
}
