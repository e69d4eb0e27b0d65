namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using System.Collections.ObjectModel;
    using Encoding;
    using CommonUse;

    /// <summary>
    /// Represents the message action for SOLROVIA 1000 man number report.
    /// </summary>
    [Serializable]
    public sealed class ManNumberReportEventExtraParameters : EventExtraParameters
    {
        #region Private Fields

        /// <summary>
        /// Field tags corresponding to attributes to be serialised.
        /// </summary>
        private static readonly string[] tags = new string[]{
            "area", 
            "subArea",
            "controllerAddress",
            "summaryStatus"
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
        /// Initializes a new instance of the <see cref="ManNumberReportEventExtraParameters"/> class
        /// during deserialisation.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The serialisation context.</param>
        private ManNumberReportEventExtraParameters(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
        }
        
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ManNumberReportEventExtraParameters"/> class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        public ManNumberReportEventExtraParameters(byte[] messageData, int offset, int length)
            :base(messageData, offset, length)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManNumberReportEventExtraParameters"/> class.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="subArea">The sub area.</param>
        /// <param name="controllerAddress">The controller address.</param>
        public ManNumberReportEventExtraParameters(
            int area,
            int subArea,
            byte controllerAddress
            )
            : base(
                   new byte[] { 
                        (area > 0) ? (byte)(area - 1) : (byte)(0), 
                        (subArea > 0) ? (byte)(subArea - 1) : (byte)(0),
                        controllerAddress
                    }, 0, 3)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManNumberReportEventExtraParameters"/> class.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="subArea">The sub area.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="summaryStatus">The summary status.</param>
        public ManNumberReportEventExtraParameters(
            int area,
            int subArea,
            byte controllerAddress,
            SystemStates summaryStatus
            )
            : base(
                   new byte[] { 
                        (area > 0) ? (byte)(area - 1) : (byte)(0), 
                        (subArea > 0) ? (byte)(subArea - 1) : (byte)(0),
                        controllerAddress,
                        (byte)summaryStatus
                    }, 0, BaseSize)
        {
        }

        /// <summary>
        /// Factory method to allow the creation of EventExtraParameters derived objects to
        /// be delegated to another class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>A constructed <see cref="ManNumberReportEventExtraParameters"/></returns>
        public static ManNumberReportEventExtraParameters Create(byte[] messageData, int offset)
        {
            // The length prefix is capped at BaseSize (4); a shorter prefix is passed through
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
            return new ManNumberReportEventExtraParameters(messageData, arrayOffset, count);
        }

        /// <summary>
        /// Gets the sub area.
        /// </summary>
        /// <value>The sub area.</value>
        public int SubArea
        {
            get
            {
                // Stored zero-based: a stored 0 reads as sub-area 1, and a missing byte reads as
                // 0. The constructors store subArea - 1, with 0 or below stored as 0, so sub-areas
                // 0 and 1 encode alike.
                return (DataLength > 1) ? (int)(GetMessageByte(1) + 1) : 0; // Convert to 1-based
            }
        }

        /// <summary>
        /// Gets the controller address.
        /// </summary>
        /// <value>The controller address.</value>
        public byte ControllerAddress
        {
            get
            {
                // Returns 0 when the controller byte is absent.
                return (DataLength > 2) ? GetMessageByte(2) : (byte)0;
            }
        }

        /// <summary>
        /// Gets the summary status.
        /// </summary>
        public SystemStates SummaryStatus
        {
            get
            {
                int valueAsInt;
                // A missing status byte reads as 0xFF, the default the three-argument constructor
                // leaves in place.
                if (DataLength <= 3)
                {
                    valueAsInt = 0xFF;
                }
                else
                {
                    valueAsInt = GetMessageByte(3);
                }
                return (SystemStates)valueAsInt;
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
                // Four tags give four bytes. The three-argument constructor writes only the first
                // three.
                return tags.Length;
            }
        }
    }
}
