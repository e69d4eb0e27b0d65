namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using System.Collections.ObjectModel;
    using Encoding;
    using CommonUse;

    /// <summary>
    /// Class to represent attributes shared by all message action types.
    /// </summary>
    [Serializable]
    public abstract class RtuStatusReportExtraParametersBase : EventExtraParameters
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
            "captureID"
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
                // Returns DataLength, so short reports such as the single area byte are sized by
                // what they hold.
                return DataLength;
            }
        }

        #region Serialisation

        /// <summary>
        /// Initializes a new instance of the <see cref="RtuStatusReportExtraParametersBase"/> class
        /// during deserialisation.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The serialisation context.</param>
        protected RtuStatusReportExtraParametersBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="RtuStatusReportExtraParametersBase"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        protected RtuStatusReportExtraParametersBase(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        /// <summary>
        /// Gets the physical address of the device in the system which is the source of the message.
        /// </summary>
        /// <value>The device physical address.</value>
        public byte DevicePhysicalAddress
        {
            get
            {
                // Each getter checks the length first and returns 0 for an absent byte, so reports
                // as short as the area byte alone can be read.
                return (DataLength > 1) ? GetMessageByte(1) : (byte)0;
            }
        }


        /// <summary>
        /// Gets the controller number.
        /// </summary>
        /// <value>The controller number.</value>
        public byte ControllerNumber
        {
            get
            {
                return (DataLength > 2) ? GetMessageByte(2) : (byte)0;
            }
        }

        /// <summary>
        /// Gets the summary status.
        /// </summary>
        /// <value>The summary status.</value>
        public SystemStates SummaryStatus
        {
            get
            {
                int valueAsInt;
                if (DataLength <= 3)
                {
                    // A missing status reads as 0 here, while ExternalAlarm and ManNumber default
                    // to 0xFF.
                    valueAsInt = 0;
                }
                else
                {
                    valueAsInt = GetMessageByte(3);
                }
                return (SystemStates)valueAsInt;
            }
        }

        /// <summary>
        /// Gets the capture id.
        /// </summary>
        /// <value>The capture id.</value>
        public byte CaptureId
        {
            get
            {
                // The capture id is stored zero-based. 1 is added and the sum is cast back to a
                // byte, so a stored 0 reads as 1 and a missing byte as 0.
                return (DataLength > 4) ? (byte)(GetMessageByte(4) + 1) : (byte)(0);
            }
        }
    }
}
