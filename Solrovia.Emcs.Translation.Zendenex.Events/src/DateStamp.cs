namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using CommonUse;
    
    /// <summary>
    /// Represents a SOLROVIA 1000 series message date stamp.
    /// </summary>
    [Serializable]
    public sealed class DateStamp : ZendenexData
    {
        /// <summary>
        /// Memory block byte size.
        /// </summary>
        public const int BaseByteSize = 3;

        /// <summary>
        /// Maximum value for the Day field.
        /// </summary>
        public const byte MaxDay = 31;

        /// <summary>
        /// Maximum value for the Month field.
        /// </summary>
        public const byte MaxMonth = 12;

        /// <summary>
        /// Maximum value for the DayOfWeek field.
        /// </summary>
        public const byte MaxDayOfWeek = (byte)System.DayOfWeek.Saturday + 1;

        /// <summary>
        /// DateStamp fields.
        /// </summary>
        private static readonly string[] tags = new[]
        {
            "day",
            "month",
            "dayOfWeek",
        };

        /// <summary>
        /// Gets the FieldTags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            // Each call returns a new read-only wrapper over the shared static array, so callers
            // cannot change the tag list. The tag order matches byte indexes 0, 1 and 2.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// De-serializes an instance of the DateStamp with the specified information and context.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for the serialization.</param>
        private DateStamp(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateStamp"/> message class and populate its data from 
        /// a <see cref="byte"/> array.
        /// </summary>
        /// <param name="data">The byte array that contains the data.</param>
        /// <param name="offset">The offset in the byte array at which to start reading.</param>
        public DateStamp(byte[] data, int offset) 
            : base(data, offset, BaseByteSize)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateStamp"/> message class and populate its data from 
        /// a <see cref="byte"/> array.
        /// </summary>
        /// <param name="data">The byte array that contains the data.</param>
        public DateStamp(byte[] data) 
            : this(data, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateStamp"/> message class and populate its data from 
        /// the specified parameters.
        /// </summary>
        /// <param name="day">The day.</param>
        /// <param name="month">The month.</param>
        /// <param name="dayOfWeek">The day of the week.</param>
        public DateStamp(byte day, byte month, byte dayOfWeek)
            : this(new[] { day, month, dayOfWeek }, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateStamp"/> message class and populate its data from 
        /// the specified time.
        /// </summary>
        /// <param name="time">The date and time.</param>
        public DateStamp(DateTime time)
            : this((byte)time.Day, (byte)time.Month, (byte)time.DayOfWeek)
        {
        }

        /// <summary>
        /// Gets the day.
        /// </summary>
        public byte Day
        {
            get
            {
                return GetMessageByte(0);
            }
        }

        /// <summary>
        /// Gets the month.
        /// </summary>
        public byte Month
        {
            get
            {
                return GetMessageByte(1);
            }
        }

        /// <summary>
        /// Gets the day of the week that the date stamp occurs on.
        /// </summary>
        public byte DayOfWeek
        {
            get
            {
                // When built from a DateTime this holds DateTime.DayOfWeek as a number, so Sunday
                // is 0 and Saturday is 6.
                return GetMessageByte(2);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the date stamp is valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Day is checked against 31 whatever the month, so a stamp for 31 February still
                // counts as valid.
                if (Day < 1 || Day > MaxDay)
                {
                    return false;
                }

                if (Month < 1 || Month > MaxMonth)
                {
                    return false;
                }

                // MaxDayOfWeek is Saturday plus one, so 0 to 7 pass even though a DateTime only
                // yields 0 to 6.
                return DayOfWeek <= MaxDayOfWeek;
            }
        }
    }
}
