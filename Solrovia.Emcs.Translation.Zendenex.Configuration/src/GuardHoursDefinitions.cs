/*
 * Wraps an 8-byte configuration block holding three time values and an allowed-days byte. Start
 * time, end time and duration are each a 16-bit little-endian count of minutes at offsets 0–1, 2–3
 * and 4–5, converted to and from TimeSpan. Byte 6 holds the allowed days, and no property here
 * touches byte 7.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public sealed class GuardHoursDefinitions : ObjectBase
    {
        enum FieldIndicies
        {
            StartTimeLowByte = 0x00,
            StartTimeHighByte = 0x01,
            EndTimeLowByte = 0x02,
            EndTimeHighByte = 0x03,
            DurationLowByte = 0x04,
            DurationHighByte = 0x05,
            DaysAllowed = 0x06
        }

        public const string Identifier = "RA7";
        public const string IdentifierEnhancedMode = "RA107";

        /// <summary>
        /// An all-zero block, so every time reads as zero and DaysAllowed reads as
        /// (OperationDays)0.
        /// </summary>
        public GuardHoursDefinitions()
          : this(new byte[8])
        {
        }

        /// <summary>
        /// Passes the type GuardHoursDefinitions and 0 to the base, then rejects any array that is
        /// not exactly 8 bytes long.
        /// </summary>
        public GuardHoursDefinitions(byte[] configurationData)
          : base(ConfigurationType.GuardHoursDefinitions, 0, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            if (configurationData.Length != 8)
                throw new ArgumentOutOfRangeException("configurationData", 8.ToString() + " bytes are expected");
        }


        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }


        /// <summary>
        /// The getter rebuilds the minute count as (high &lt;&lt; 8) + low and splits it into hours
        /// and minutes: 0x01 and 0xE0 give 480, which is 08:00. Counts of 1440 or more give a span
        /// of a day or longer. The setter truncates to whole minutes, dropping seconds, and keeps
        /// only the low 16 bits.
        /// </summary>
        public TimeSpan StartTime
        {
            get
            {
                int total = getField(FieldIndicies.StartTimeHighByte) << 8;
                total += getField(FieldIndicies.StartTimeLowByte);

                return new TimeSpan(total / 60, total % 60, 0);
            }
            set
            {
                int totalMinutes = (int)value.TotalMinutes;

                setField(FieldIndicies.StartTimeLowByte, (byte)(totalMinutes & 0x00ff));
                setField(FieldIndicies.StartTimeHighByte, (byte)(totalMinutes >> 8));
            }
        }

        /// <summary>
        /// Same encoding as StartTime, stored at offsets 2 and 3.
        /// </summary>
        public TimeSpan EndTime
        {
            get
            {
                int total = getField(FieldIndicies.EndTimeHighByte) << 8;
                total += getField(FieldIndicies.EndTimeLowByte);

                return new TimeSpan(total / 60, total % 60, 0);
            }
            set
            {
                int totalMinutes = (int)value.TotalMinutes;

                setField(FieldIndicies.EndTimeLowByte, (byte)(totalMinutes & 0x00ff));
                setField(FieldIndicies.EndTimeHighByte, (byte)(totalMinutes >> 8));
            }
        }

        /// <summary>
        /// Same encoding at offsets 4 and 5; a 90-minute duration is stored as 0x5A, 0x00.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                int total = getField(FieldIndicies.DurationHighByte) << 8;
                total += getField(FieldIndicies.DurationLowByte);

                return new TimeSpan(total / 60, total % 60, 0);
            }
            set
            {
                int totalMinutes = (int)value.TotalMinutes;

                setField(FieldIndicies.DurationLowByte, (byte)(totalMinutes & 0x00ff));
                setField(FieldIndicies.DurationHighByte, (byte)(totalMinutes >> 8));
            }
        }

        /// <summary>
        /// Stored as one raw byte and cast to OperationDays with no range check in either
        /// direction.
        /// </summary>
        public OperationDays DaysAllowed
        {
            get { return (OperationDays)getField(FieldIndicies.DaysAllowed); }
            set { setField(FieldIndicies.DaysAllowed, (byte)value); }
        }
    }
}
