namespace Solrovia.Messaging
{
	using System;
	using Solrovia.Messaging.Enums;
	using Solrovia.Attributes;
	using Solrovia.Diagnostics;
	using Solrovia.Messaging;

	/// <summary>
	/// Response that carries the time zone information of a controller
	/// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
    public class ControllerGetTimeZoneResponse : ResponseMessage
    {
        #region constants
        /// <summary>
        /// This is the name it will be serialized to an array as a key-value pair
        /// </summary>
        public const string TimeZoneNumberTag = "TimeZoneNumber";

        /// <summary>
        /// This is the name it will be serialized to an array as a key-value pair
        /// </summary>
        public const string NormalOffsetTag = "NormalOffset";

        /// <summary>
        /// This is the name it will be serialized to an array as a key-value pair
        /// </summary>
        public const string StartMonthTag = "StartMonth";

        /// <summary>
        /// This is the name it will be serialized to an array as a key-value pair
        /// </summary>
        public const string StartDayTag = "StartDay";

        /// <summary>
        /// This is the name it will be serialized to an array as a key-value pair
        /// </summary>
        public const string EndMonthTag = "EndMonth";

        /// <summary>
        /// This is the name it will be serialized to an array as a key-value pair
        /// </summary>
        public const string EndDayTag = "EndDay";

        /// <summary>
        /// This is the name it will be serialized to an array as a key-value pair
        /// </summary>
        public const string DaylightSavingOffsetTag = "DaylightSavingOffset";
        #endregion

        #region fields
        /// <summary>
        /// The timezone requested
        /// </summary>
        private ushort timeZoneNumber;

        /// <summary>
        /// The normal time offset
        /// </summary>
        private ushort normalOffset;

        /// <summary>
        /// The month that daylight saving time starts
        /// </summary>
        private ushort startMonth;

        /// <summary>
        /// The day that daylight saving time starts
        /// </summary>
        private ushort startDay;

        /// <summary>
        /// The month that daylight saving time ends
        /// </summary>
        private ushort endMonth;

        /// <summary>
        /// The day that daylight saving time ends
        /// </summary>
        private ushort endDay;

        /// <summary>
        /// The daylight saving time offset
        /// </summary>
        private ushort daylightSavingOffset;
        #endregion

        #region constructors
        /// <summary>
        /// Default constructors, Needed for reflection
        /// </summary>
        public ControllerGetTimeZoneResponse()
            : base(MessageType.Command)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ControllerGetTimeZoneResponse class.
        /// </summary>
        /// <param name="command">The Command this message is a response to</param>
        /// <param name="timeZoneNumber">The requested time zone number</param>
        /// <param name="normalOffset">The normal time offset</param>
        /// <param name="startMonth">The month that the daylight saving time starts</param>
        /// <param name="startDay">The day that the daylight saving time starts</param>
        /// <param name="endMonth">The month that the daylight saving time ends</param>
        /// <param name="endDay">The day that the daylight saving time ends</param>
        /// <param name="daylightSavingOffset">The daylight savings time offset</param>
        public ControllerGetTimeZoneResponse(
            ControllerGetTimeZoneCommand command,
            ushort timeZoneNumber,
            ushort normalOffset,
            ushort startMonth,
            ushort startDay,
            ushort endMonth,
            ushort endDay,
            ushort daylightSavingOffset)
            : this(
                command.LogicalTargetAddress,
                command.LogicalSourceAddress,
                timeZoneNumber,
                normalOffset,
                startMonth,
                startDay,
                endMonth,
                endDay,
                daylightSavingOffset,
                MessageFormat.None,
                null)
        {
        }

	    /// <summary>
        /// Initializes a new instance of the ControllerGetTimeZoneResponse class.
	    /// </summary>
	    /// <param name="logicalSourceAddress"><see cref="LogicalAddress" /> of the sender.</param>
	    /// <param name="logicalTargetAddress"><see cref="LogicalAddress" /> of the receiver.</param>
	    /// <param name="timeZoneNumber">The requested time zone number</param>
	    /// <param name="normalOffset">The normal time offset</param>
	    /// <param name="startMonth">The month that the daylight saving time starts</param>
	    /// <param name="startDay">The day that the daylight saving time starts</param>
	    /// <param name="endMonth">The month that the daylight saving time ends</param>
	    /// <param name="endDay">The day that the daylight saving time ends</param>
	    /// <param name="daylightSavingOffset">The daylight savings time offset</param>
	    /// <param name="format">The format of the attachment. You can combine these items by using bitwise OR.</param>
	    /// <param name="payload">The <see cref="BaseMessage" /> to use as the payload.</param>
	    public ControllerGetTimeZoneResponse(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            ushort timeZoneNumber,
            ushort normalOffset,
            ushort startMonth,
            ushort startDay,
            ushort endMonth,
            ushort endDay,
            ushort daylightSavingOffset,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, true, false, MessageType.Command, ReasonType.None, DateTime.UtcNow, format, payload)
		{
            // The values are stored exactly as received; nothing checks that the months or days
            // form a valid date.
            TimeZoneNumber = timeZoneNumber;
            NormalOffset = normalOffset;
            StartMonth = startMonth;
            StartDay = startDay;
            EndMonth = endMonth;
            EndDay = endDay;
            DaylightSavingOffset = daylightSavingOffset;
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the requested time zone number
        /// </summary>
        public ushort TimeZoneNumber
        {
            // Plain backing-field accessors, kept so the reflection-based serializer sees the same
            // fields as the tags above.
            get { return timeZoneNumber; }
            set { timeZoneNumber = value; }
        }

        /// <summary>
        /// Gets or sets the normal time offset.
        /// </summary>
        public ushort NormalOffset
        {
            get { return normalOffset; }
            set { normalOffset = value; }
        }

        /// <summary>
        /// Gets or sets the month that daylight saving time starts
        /// </summary>
        public ushort StartMonth
        {
            get { return startMonth; }
            set { startMonth = value; }
        }

        /// <summary>
        /// Gets or sets the day that daylight saving time starts
        /// </summary>
        public ushort StartDay
        {
            get { return startDay; }
            set { startDay = value; }
        }

        /// <summary>
        /// Gets or sets the month that daylight saving time ends
        /// </summary>
        public ushort EndMonth
        {
            get { return endMonth; }
            set { endMonth = value; }
        }

        /// <summary>
        /// Gets or sets the day that daylight saving time ends
        /// </summary>
        public ushort EndDay
        {
            get { return endDay; }
            set { endDay = value; }
        }

        /// <summary>
        /// Gets or sets the daylight saving time offset
        /// </summary>
        public ushort DaylightSavingOffset
        {
            get { return daylightSavingOffset; }
            set { daylightSavingOffset = value; }
        }

        /// <summary>
        /// Gets the default description
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Only the fixed key is returned, so none of the time zone values appear in the
                // description.
                return "TransactionProvider_ControllerGetTimeZoneResponse";
            }
        }
        #endregion
    }
}
