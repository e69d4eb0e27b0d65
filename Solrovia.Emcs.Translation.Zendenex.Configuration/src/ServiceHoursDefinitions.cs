/*
 * Reads and writes an 8-byte configuration record through the base class's indexed byte accessors,
 * with byte offsets taken from the private enum. Start time, end time and duration are each stored
 * as a 16-bit little-endian count of minutes and converted to and from TimeSpan. The last two
 * bytes are cast straight to enums.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public sealed class ServiceHoursDefinitions : ObjectBase
    {
        public const string Identifier = "RA7";

        /// <summary>
        /// Supplies a zero-filled buffer, so all three times read as zero until set.
        /// </summary>
        public ServiceHoursDefinitions() : this(new byte[8]) { }
        public ServiceHoursDefinitions(byte[] configurationData) : base(ConfigurationType.ServiceHoursDefinitions, 0, configurationData) 
        {
            if (configurationData == null) throw new ArgumentNullException("configurationData");
            // The length must match the eight enum indices used as offsets.
            if (configurationData.Length != 8) throw new ArgumentOutOfRangeException("configurationData", 8.ToString() + " bytes are expected");
        }
        /// <summary>
        /// Each member's position is its byte offset, 0 to 7, so reordering the members changes the
        /// record layout.
        /// </summary>
        private enum FieldIndicies
        {
            StartTimeLowByte,
            StartTimeHighByte,
            EndTimeLowByte,
            EndTimeHighByte,
            DurationLowByte,
            DurationHighByte,
            DaysAllowed, 
            InputsIsolated
        }

        private byte getField(FieldIndicies index) { return GetField((int)index); }
        private void setField(FieldIndicies index, byte value) { SetField((int)index, value); }
            
        public TimeSpan StartTime
        {
            get
            {
                // The high byte is shifted up and the low byte is added: high 0x02 and low 0x1E
                // give 542 minutes, which is 9 h 2 min.
                var value = getField(FieldIndicies.StartTimeHighByte) << 8;
                value += getField(FieldIndicies.StartTimeLowByte);

                return new TimeSpan(value / 60, value % 60, 0);
            }
            set
            {
                // Seconds are dropped by the int cast: 9:30:45 gives 570 minutes, stored as low
                // 0x3A and high 0x02.
                var hrsMins = (int)value.TotalMinutes;
                setField(FieldIndicies.StartTimeLowByte, (byte)(hrsMins & 0xFF));
                setField(FieldIndicies.StartTimeHighByte, (byte)(hrsMins >> 8));
            }
        }

        /// <summary>
        /// Uses the same minute encoding as StartTime, at offsets 2 and 3.
        /// </summary>
        public TimeSpan EndTime
        {
            get
            {
                var value = getField(FieldIndicies.EndTimeHighByte) << 8;
                value += getField(FieldIndicies.EndTimeLowByte);

                return new TimeSpan(value / 60, value % 60, 0);
            }
            set 
            {
                var hrsMins = (int)value.TotalMinutes;
                setField(FieldIndicies.EndTimeLowByte, (byte)(hrsMins & 0xFF));
                setField(FieldIndicies.EndTimeHighByte, (byte)(hrsMins >> 8));
            }
        }

        /// <summary>
        /// Uses the same minute encoding at offsets 4 and 5.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                var value = getField(FieldIndicies.DurationHighByte) << 8;
                value += getField(FieldIndicies.DurationLowByte);

                return new TimeSpan(value / 60, value % 60, 0);
            }
            set
            {
                var hrsMins = (int)value.TotalMinutes;
                setField(FieldIndicies.DurationLowByte, (byte)(hrsMins & 0xFF));
                setField(FieldIndicies.DurationHighByte, (byte)(hrsMins >> 8));
            }
        }

        public OperationDays DaysAllowed
        {
            get 
            {
                // This is a plain cast, so a byte value that no enum member names is returned
                // unchanged.
                return (OperationDays)getField(FieldIndicies.DaysAllowed);
            }
            set 
            {
                setField(FieldIndicies.DaysAllowed, (byte)value);
            }
        }

        public ConfigurationAreaModes InputsIsolated
        { 
            get 
            {
                return (ConfigurationAreaModes)getField(FieldIndicies.InputsIsolated);
            }
            set 
            {
                setField(FieldIndicies.InputsIsolated, (byte)value);    
            }
        }
    }
}
