/*
 * Builds and reads the set-time command. The payload is seven bytes: second, minute, hour, day,
 * month, year as an offset from 2000, and day of week. The DateTime constructor derives these
 * bytes, and the Time property rebuilds a DateTime from the first six.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public sealed class SetTimeCommand : Solrovia.Emcs.Translation.Zendenex.CommonUse.ZendenexMessageBase
    {
        private static readonly string[] tags =
            new string[] { "second", "minute", "hour", "day", "month", "year", "dayOfWeek" };

        private SetTimeCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public SetTimeCommand(byte second, byte minute, byte hour,
            byte day, byte month, byte year, byte dayOfWeek)
            : base(new byte[] {
                second, minute, hour, day, month, year, dayOfWeek
            })
        {
        }

        /// <summary>
        /// The year is stored as Year − 2000, so a year 25 past 2000 is sent as 25. Day of week
        /// uses the DayOfWeek enum value, where Sunday is 0. Years before 2000 or after 2255 do not
        /// fit in one byte.
        /// </summary>
        public SetTimeCommand(DateTime time)
            : base(new byte[] {
                (byte)(time.Second), (byte)time.Minute, (byte)time.Hour,
                (byte)time.Day, (byte)time.Month, (byte)(time.Year - 2000),
                ((byte)((int)time.DayOfWeek))
            })
        {
        }

        public SetTimeCommand(byte[] data)
            : base(data)
        {
        }

        public override CommonUse.ZendenexFunctionCode FunctionCode
        {
            get { return CommonUse.ZendenexFunctionCode.SetTime; }
        }

        public DateTime Time
        {
            get
            {
                // The day-of-week byte at offset 6 is not used. Bytes that form no valid date or
                // time make the DateTime constructor throw ArgumentOutOfRangeException.
                return new DateTime(GetMessageByte(5) + 2000,
                    GetMessageByte(4), GetMessageByte(3),
                    GetMessageByte(2), GetMessageByte(1), GetMessageByte(0));
            }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
