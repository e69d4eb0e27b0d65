namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Security.Permissions;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Encoding;
    using CommonUse;

    /// <summary>
    /// Represents the message action for SOLROVIA 1000 rtu status restart.
    /// </summary>
    [Serializable]
    public sealed class RtuStatusRestartExtraParameters : EventExtraParameters
    {
        #region Private Fields

        /// <summary>
        /// Deserialisation tag for door status byte.
        /// </summary>
        private const string doorStatusMaskTag = "doorStatusMask";

        /// <summary>
        /// Field tags corresponding to attributes to be serialised.
        /// </summary>
        private static readonly string[] tags = new string[]{
            "spare1", 
            "spare2",
            "controllerAddress",
            "summaryStatus",
            "day",
            "month",
            "year",
            "dayOfWeek",
            "fatalErrorPointer1",
            "fatalErrorPointer2",
            "fatalErrorPointer3",
            "fatalErrorPointer4",
            "restartTracePointer1",
            "restartTracePointer2",
            "restartTracePointer3",
            "restartTracePointer4"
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
        /// Initializes a new instance of the <see cref="RtuStatusRestartExtraParameters"/> class
        /// during deserialisation.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The serialisation context.</param>
        private RtuStatusRestartExtraParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="RtuStatusRestartExtraParameters"/> class.
        /// </summary>
        /// <param name="controllerAddress">The RTU controller address.</param>
        /// <param name="summaryStatus">The summary status.</param>
        /// <param name="fatalErrorLocation">The EP address of the last fatal error routine.</param>
        /// <param name="restartTraceLocation">The EP address of the last restart routine executed.</param>
        /// <param name="time">The time on the controller.</param>
        public RtuStatusRestartExtraParameters(
            byte controllerAddress,
            SystemStates summaryStatus,
            int fatalErrorLocation,
            int restartTraceLocation,
            DateTime time
            )
            : this(BytePacker.ByteConcatenate(new byte[][]{
                        new byte[]{0, 0, // Spare 1 & 2
                            controllerAddress, 
                            (byte)summaryStatus, 
                            (byte)time.Day, 
                            (byte)time.Month, 
                            (byte)(time.Year - 2000), 
                            (byte)time.DayOfWeek},
                        BitConverter.GetBytes(fatalErrorLocation),
                        BitConverter.GetBytes(restartTraceLocation)
                    }), 0, BaseSize)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RtuStatusRestartExtraParameters"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        public RtuStatusRestartExtraParameters(byte[] data, int offset, int length)
            : base(data, offset, tags.Length /*because we don't want to see any data for the spares */)
        {
            // The base always receives the full sixteen bytes, whatever length says. A longer
            // length is rejected and a shorter one accepted. Create caps length at 16, so it never
            // reaches this throw.
            if (length > tags.Length)
            {
                throw new ArgumentOutOfRangeException("length", "RtuStatusRestartExtraParameters byte count incorrect");
            }
        }

        /// <summary>
        /// Factory method to allow the creation of EventExtraParameters derived objects to
        /// be delegated to another class.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>A constructed <see cref="RtuStatusRestartExtraParameters"/></returns>
        public static RtuStatusRestartExtraParameters Create(byte[] messageData, int offset)
        {
            // The length prefix is capped at BaseSize (16).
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
            return new RtuStatusRestartExtraParameters(messageData, arrayOffset, count);
        }

        /// <summary>
        /// Gets the controller address.
        /// </summary>
        /// <value>The controller address.</value>
        public byte ControllerAddress
        {
            get
            {
                // These getters have no length check. The byte-array constructor always hands the
                // base sixteen bytes.
                return GetMessageByte(2);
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
                return (SystemStates)GetMessageByte(3);
            }
        }
        
        /// <summary>
        /// Gets the day.
        /// </summary>
        /// <value>The day.</value>
        public byte Day
        {
            get
            {
                return (byte)(GetMessageByte(4));
            }
        }
        
        /// <summary>
        /// Gets the month.
        /// </summary>
        /// <value>The month.</value>
        public byte Month
        {
            get
            {
                return (byte)(GetMessageByte(5));
            }
        }
        
        /// <summary>
        /// Gets the year.
        /// </summary>
        /// <value>The year.</value>
        public int Year
        {
            get
            {
                // The year is stored as an offset from 2000: 2024 is written as 24 and read back
                // as 2024. Only years 2000 to 2255 fit the byte.
                return (GetMessageByte(6) + 2000);
            }
        }
        
        /// <summary>
        /// Gets the day of week.
        /// </summary>
        /// <value>The day of week.</value>
        public byte DayOfWeek
        {
            get
            {
                // Written from DateTime.DayOfWeek, where Sunday is 0.
                return GetMessageByte(7);
            }
        }

        /// <summary>
        /// Gets the EP address of the last fatal error routine.
        /// </summary>
        /// <value>The last fatal error location.</value>
        public int FatalErrorLocation
        {
            get
            {
                // Reads bytes 8 to 11 in the byte order BitConverter uses on this machine,
                // matching how the constructor wrote them with BitConverter.GetBytes.
                return BitConverter.ToInt32(GetBytes(), 8);
            }
        }

        /// <summary>
        /// Gets the EP address of the last restart routine executed.
        /// </summary>
        /// <value>The restart trace location.</value>
        public int RestartTraceLocation
        {
            get
            {
                // Reads bytes 12 to 15, the second value written with BitConverter.GetBytes.
                return BitConverter.ToInt32(GetBytes(), 12);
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
                // Sixteen tags: two spare bytes, controller, status, day, month, year and day of
                // week, then four bytes each for the fatal error and restart trace locations.
                return tags.Length;
            }
        }
    }
}
