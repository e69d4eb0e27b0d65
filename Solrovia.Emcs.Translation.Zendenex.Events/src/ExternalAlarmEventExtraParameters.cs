namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using Encoding;
    using CommonUse;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents the message action for SOLROVIA 1000 external alarms.
    /// </summary>
    [Serializable]
    public sealed class ExternalAlarmEventExtraParameters : EventExtraParameters
    {
        #region Private Fields

        /// <summary>
        /// Field tags corresponding to attributes to be serialised.
        /// </summary>
        private static readonly string[] tags = new string[]{
            "area",
            "vocabList",
            "controllerNumber",
            "summaryStatus",
            "pointClass",
            "videoId"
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
        /// Initializes a new instance of the <see cref="ExternalAlarmEventExtraParameters"/> class
        /// during deserialisation.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The serialisation context.</param>
        private ExternalAlarmEventExtraParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalAlarmEventExtraParameters"/> class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        public ExternalAlarmEventExtraParameters(byte[] messageData, int offset, int length)
            : base(messageData, offset, length)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalAlarmEventExtraParameters"/> class.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="vocabularyList">The alarm vocabulary list.</param>
        /// <param name="controllerNumber">The controller number.</param>
        public ExternalAlarmEventExtraParameters(
            int area,
            VocabularyList vocabularyList,
            byte controllerNumber
            )
            : this(new byte[] { (area > 0) ? (byte)(area - 1) : (byte)(0), BytePacker.SetUpperNibble(0, (byte)vocabularyList), controllerNumber }, 0, 3)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalAlarmEventExtraParameters"/> class.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="vocabularyList">The alarm vocabulary list.</param>
        /// <param name="controllerNumber">The controller number.</param>
        /// <param name="summaryStatus">The summary status.</param>
        /// <param name="pointClass">The point class.</param>
        /// <param name="videoId">The video id.</param>
        /// <param name="ignoreStatus">if set to <c>true</c> the panel will ignore its status.</param>
        public ExternalAlarmEventExtraParameters(
            int area,
            VocabularyList vocabularyList,
            byte controllerNumber,
            SystemStates summaryStatus,
            PointClassType pointClass,
            byte videoId,
            bool ignoreStatus
            )
            : this(new byte[] { 
                (area > 0) ? (byte)(area - 1) : (byte)(0), 
                 
                BytePacker.SetUpperNibble(0, (byte)vocabularyList), 
                
                controllerNumber, 
                
                (byte)summaryStatus, 

                BytePacker.ChangeBit(ignoreStatus, Bitmasks._bit07, (byte)pointClass),
                
                videoId
            }, 0, BaseSize)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Factory method to allow the creation of ExtraParameters derived objects to
        /// be delegated to another class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>A constructed <see cref="ExternalAlarmEventExtraParameters"/></returns>
        public static ExternalAlarmEventExtraParameters Create(byte[] messageData, int offset)
        {
            // The first byte is the length prefix. It is capped at BaseSize (6), so bytes past the
            // sixth field are ignored; a shorter prefix is passed through unchanged.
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
            return new ExternalAlarmEventExtraParameters(messageData, arrayOffset, count);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the vocabulary list.
        /// </summary>
        /// <value>The vocabulary list.</value>
        public VocabularyList VocabularyList
        {
            get 
            {
                int valueAsInt;
                // Byte 1 carries the vocabulary list in its upper nibble. The constructors build
                // it with SetUpperNibble(0, list), so the lower nibble is 0 in objects they
                // create.
                if (DataLength <= 1)
                {
                    valueAsInt = 0;
                }
                else
                {
                    valueAsInt = BytePacker.GetUpperNibble(this.GetMessageByte(1));
                }
                return (VocabularyList)valueAsInt;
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
                // Returns 0 when the controller byte is absent.
                return (DataLength <= 2) ? (byte)0 : GetMessageByte(2);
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
                // A missing status byte reads as 0xFF here, while the status-report and internal
                // alarm classes default to 0.
                if (DataLength <= 3)
                {
                    valueAsInt = 0xFF;
                }
                else
                {
                    valueAsInt = (byte)this.GetMessageByte(3);
                }
                return (SystemStates)valueAsInt;
            }
        }


        /// <summary>
        /// Gets the point class.
        /// </summary>
        /// <value>The point class.</value>
        public PointClassType PointClass
        {
            get
            {
                int valueAsInt;
                if (DataLength <= 4)
                {
                    valueAsInt = 0;
                }
                else
                {
                    // The full constructor puts the ignore-status flag in bit 7 of this byte,
                    // alongside the point class.
                    valueAsInt = GetMessageByte(4);
                }
                return (PointClassType)valueAsInt;
            }
        }

        /// <summary>
        /// Gets the id of the video camera to be used for this alarm if configuration indicates to use the point video camera, and point video alarming is being used.
        /// </summary>
        /// <value>The id of the video camera to be used for this alarm.</value>
        public byte VideoId
        {
            get
            {
                // The video id is used as stored, with none of the 1-based conversion applied to
                // area.
                return (DataLength <= 5) ? (byte)0 : GetMessageByte(5);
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
                // Each tag names one byte, in byte order, so BaseSize is 6 and also sets the cap
                // in Create. The typed constructors write area as area - 1: area 3 is stored as 2,
                // and any area of 0 or below as 0.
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

        #endregion
    }
}
