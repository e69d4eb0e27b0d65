using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// A timestamp is 3 bytes the date is 3 bytes  
    ///
    /// The first byte of the timestamp contains 5 bits of data that relate to the hours of the day.  For example if the hour is 17 then
    /// the 5 bit hour mask contains 17
    /// The first byte of the timestamp contains two type bits.  Bit 7 tells if the time stamp is extended with five more bytes.  Bit 6 informs
    /// the system that the RTU knows if it is a normal Calsanor or second generation Calsanor based RTU.  This bit used to tell if the timestamp used six
    /// bits to specify hours of the day.   Bit 6 can be left as zero, because it is no longer used.
    ///     
    /// The second byte of a timestamp contain 6 bits of data that relate to the minutes of an hour.   For example if the minute is 57 then the
    /// 6 bit minute mask contains 57.  
    ///
    /// The third byte of a timestamp contains 6 bits of data that relate to the seconds of an minute.  For example if the second is 57
    /// then the 6 bit second mask contains 57.  
    ///
    /// The day is a five bit value: its lowest two bits are held in bits 7 and 6 of the seconds byte, the next two in bits 7 and 6
    /// of the minutes byte, and the highest bit in bit 5 of the hours byte.
    /// </summary>
   [Serializable]
   public sealed class Timestamp : ZendenexData
   {
      /// <summary>
      /// The hour byte holds: bits 0-4 hour, bit 5 day bit 4, bit 6 type, bit 7 extra parameters.
      /// The minute and second bytes use bits 0-5 for the value and bits 6-7 for day bits.
      /// </summary>
      public const int BaseByteSize = 3;
      public const Byte MaxHours = 23;
      public const Byte MaxMinutes = 59;
      public const Byte MaxSeconds = 59;
      private enum HourMasks : int
      {
         HoursMask = (int)(Bitmasks.bit4 | Bitmasks.bit3 | Bitmasks.bit2 | Bitmasks.bit1 | Bitmasks.bit0),
         DayMask = (int)Bitmasks.bit5,
         CalsanorTypeMask = (int)Bitmasks.bit6,
         ContainsExtraParametersMask = (int)Bitmasks.bit7
      }

      private enum MinuteMasks : int
      {
         MinutesMask = (int)(Bitmasks.bit5 | Bitmasks.bit4 | Bitmasks.bit3 | Bitmasks.bit2 | Bitmasks.bit1 | Bitmasks.bit0),
         DayMask = (int)(Bitmasks.bit7 | Bitmasks.bit6)
      }

      private enum SecondMasks : int
      {
         SecondsMask = (int)(Bitmasks.bit5 | Bitmasks.bit4 | Bitmasks.bit3 | Bitmasks.bit2 | Bitmasks.bit1 | Bitmasks.bit0),
         DayMask = (int)(Bitmasks.bit7 | Bitmasks.bit6),
      }

      private enum DayMasks : int
      {
         /// <summary>
         /// Splits a five-bit day across the three bytes. For example day 22 (10110b) gives seconds
         /// 10b, minutes 01b, and hours 1b.
         /// </summary>
         SecondsDataMask = (int)(Bitmasks.bit1 | Bitmasks.bit0),
         MinutesDataMask = (int)(Bitmasks.bit3 | Bitmasks.bit2),
         HoursDataMask = (int)Bitmasks.bit4,
      }

      private static readonly String[] tags = new String[] {
        "hour",
        "minute",
        "second"
        };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Runs after the bytes are built, so out-of-range values are rejected only when read back
        /// through the masks.
        /// </summary>
        private static void CheckForValidTime(Byte hour, Byte minute, Byte second)
        {
            if (hour > MaxHours)
                throw new ArgumentOutOfRangeException(nameof(hour));

            if (minute > MaxMinutes)
                throw new ArgumentOutOfRangeException(nameof(minute));

            if (second > MaxSeconds)
                throw new ArgumentOutOfRangeException(nameof(second));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private Timestamp(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Deserialized data is checked the same way as parsed data, so a bad stored time
            // throws here.
            CheckForValidTime(Hours, Minutes, Seconds);

        }

      /// <summary>
      /// This function accepts a byte array that represents a time stamp.
      /// </summary>
      /// <param name="data">byte array from a message</param>
      /// <param name="offset">The offset into the message data for reding the timestamp</param>
      public Timestamp(Byte[] data, Int32 offset) : base(data, offset, BaseByteSize)
      {
          CheckForValidTime(Hours, Minutes, Seconds);

      }

      /// <summary>
      /// This function is a convenience function that calles the greater function.  This function sets the offset to 0
      /// and calls the class above.
      /// </summary>
      /// <param name="data">byte array from a message</param>
      public Timestamp(Byte[] data) : this(data, 0) { }

      /// <summary>
      /// This function accepts an hour, a minute, a second, and a mask value for extra parameters.  
      /// </summary>
      /// <param name="hour">current hour of the day</param>
      /// <param name="minute">current minute of the hour</param>
      /// <param name="second">current second of the minute</param>
      /// <param name="extraParameters">mask to see if there are extended parameters within the time stamp</param>
      public Timestamp(Byte hour, Byte minute, Byte second, Boolean extraParameters) : this(new byte[] {   BytePacker.ChangeBit(extraParameters, Bitmasks.bit7, hour),
         minute,
         second}, 0)
      {
        CheckForValidTime(Hours, Minutes, Seconds);
      }

      /// <summary>
      /// This function accepts an hour, a minute, a second, a day, and a mask value for extra parameters.  
      /// </summary>
      /// <param name="hour">current hour of the day</param>
      /// <param name="minute">current minute of the hour</param>
      /// <param name="second">current second of the minute</param>
      /// <param name="day">current day of the week</param>
      /// <param name="extraParameters">mask to see if there are extended parameters within the time stamp</param>
      public Timestamp(Byte hour, Byte minute, Byte second, Byte day, Boolean extraParameters) : this(new byte[] {  BytePacker.SetMaskedData(BytePacker.ChangeBit(extraParameters, Bitmasks.bit7, hour),
         BytePacker.GetMaskedData(day,(byte) DayMasks.HoursDataMask), (byte)HourMasks.DayMask),
         BytePacker.SetMaskedData(minute, BytePacker.GetMaskedData(day,(byte) DayMasks.MinutesDataMask), (byte)MinuteMasks.DayMask),
         BytePacker.SetMaskedData(second, BytePacker.GetMaskedData(day,(byte) DayMasks.SecondsDataMask), (byte)SecondMasks.DayMask)  }, 0)
      {
          CheckForValidTime(Hours, Minutes, Seconds);

      }

      /// <summary>
      /// This function accepts a time and a boolean indicating if this timestamp has extra parameters.  This is
      /// the simplest public constructor.
      /// </summary>
      /// <param name="time">a valid time</param>
      /// <param name="extraParameters">has extra parameters</param>
      public Timestamp(DateTime time, Boolean extraParameters) : this( (byte) time.Hour,
         (byte) time.Minute,
         (byte) time.Second,
         extraParameters)
      {
        CheckForValidTime(Hours, Minutes, Seconds);
      }

      /// <summary>
      /// This function overrides ToString just so the data returned to the user is more useful than the base class ToString method.
      /// </summary>
      /// <returns>A String representing the timestamp.</returns>
      public override string ToString()
      {
          // The trailing field is the extra-parameters flag, not the day.
          return string.Format("{0:D2}:{1:D2}:{2:D2} {3}", Hours, Minutes, Seconds, HasExtraParameters);
      }

      /// <summary>
      /// This function says if this timestamp has extra parameters.
      /// </summary>
      internal bool HasExtraParameters
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(0), Bitmasks.bit7); }
      }
     
      /// <summary>
      /// This function extracts the hour from the message data.
      /// </summary>
      public byte Hours
      {
         get { return Encoding.BytePacker.GetMaskedData(GetMessageByte(0), (byte)HourMasks.HoursMask); }
      }

      /// <summary>
      /// This function extracts the minutes from the message data.
      /// </summary>
      public byte Minutes
      {
         get { return Encoding.BytePacker.GetMaskedData(GetMessageByte(1), (byte)MinuteMasks.MinutesMask); }
      }

      /// <summary>
      /// This function extracts the seconds from the message data.
      /// </summary>
      public byte Seconds
      {
         get { return Encoding.BytePacker.GetMaskedData(GetMessageByte(2), (byte)SecondMasks.SecondsMask); }
      }

      /// <summary>
      /// This function extracts the day from the message data.
      /// </summary>
      public byte Day
      {
         // Rebuilds the five-bit day from bits 6-7 of the seconds byte (day bits 0-1), bits 6-7 of
         // the minutes byte (bits 2-3), and bit 5 of the hours byte (bit 4).
         get { byte secondDayMask = Encoding.BytePacker.GetMaskedData(GetMessageByte(2), (byte)SecondMasks.DayMask);
               byte minuteDayMask = Encoding.BytePacker.GetMaskedData(GetMessageByte(1), (byte)MinuteMasks.DayMask);
               byte hourDayMask = Encoding.BytePacker.GetMaskedData(GetMessageByte(0), (byte)HourMasks.DayMask);
               byte day = Encoding.BytePacker.SetMaskedData((byte)0, secondDayMask, (byte)DayMasks.SecondsDataMask);
               day = Encoding.BytePacker.SetMaskedData(day, minuteDayMask, (byte)DayMasks.MinutesDataMask);
               day = Encoding.BytePacker.SetMaskedData(day, hourDayMask, (byte)DayMasks.HoursDataMask);
               return day;
         }
      }
   }
}
