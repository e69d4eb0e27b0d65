using System;
using System.Collections.ObjectModel;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    ///     Represents a response to a get time zone request.
    /// </summary>
    [Serializable]
    public sealed class GetTimeZoneResponse : ZendenexMessageBase
    {
        /// <summary>
        ///     Fields.
        /// </summary>
        private static string[] tags = { "timezoneNumber", "normalOffset", "startMonth", "startDay", "endMonth", "endDay", "daylightSavingOffset" };

        /// <summary>
        ///     Construct an instance.
        /// </summary>
        /// <param name="timeZoneNumber">The time zone number.</param>
        /// <param name="normalOffset">Normal offset in hours.</param>
        /// <param name="startMonth">The start month.</param>
        /// <param name="startDay">The start day.</param>
        /// <param name="endMonth">The end month.</param>
        /// <param name="endDay">The end day.</param>
        /// <param name="daylightSavingOffset">The daylight saving offset.</param>
        public GetTimeZoneResponse(ushort timeZoneNumber, ushort normalOffset, ushort startMonth, ushort startDay, ushort endMonth, ushort endDay,
            ushort daylightSavingOffset)
            : base(BytePacker.ByteConcatenate(
                new[]
                    {
                        new[] 
                        {
                            (byte) timeZoneNumber,
                            (byte) normalOffset,
                            (byte) startMonth,
                            (byte) startDay,
                            (byte) endMonth,
                            (byte) endDay,
                            (byte) daylightSavingOffset
                        }
                    }))
        {
        }

        /// <summary>
        ///     Construct an instance.
        /// </summary>
        /// <param name="data">The data received.</param>
        /// <remarks>
        ///     The data received plays the role of a template for building command messages on a higher component.
        /// </remarks>
        public GetTimeZoneResponse(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        ///     COnstruct instance.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        private GetTimeZoneResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <inheritdoc />
        protected override ReadOnlyCollection<string> FieldTags
        {
            // There are seven tags, one per byte in byte order. Unlike the database responses,
            // there is no leading block byte.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <inheritdoc />
        public override ZendenexFunctionCode FunctionCode
        {
            get
            {
                // This code is fixed for every instance, whichever time zone number is carried.
                return ZendenexFunctionCode.GetTimeZonesCommandResponse;
            }
        }

        /// <summary>
        ///     The time zone number.
        /// </summary>
        public ushort TimeZoneNumber
        {
            // Each field is one byte widened to ushort, so values read back are 0 to 255. The
            // constructor casts ushort to byte, so a larger value comes back truncated: 300 is
            // read as 44.
            get { return GetMessageByte(0); }
        }

        /// <summary>
        ///     The normal offset.
        /// </summary>
        public ushort NormalOffset
        {
            // The offset is stored as an unsigned byte and read back without a sign.
            get { return GetMessageByte(1); }
        }

        /// <summary>
        ///     The defined start month.
        /// </summary>
        public ushort StartMonth
        {
            // The start and end month and day occupy bytes 2 to 5. No calendar range is checked
            // when reading or building.
            get { return GetMessageByte(2); }
        }

        /// <summary>
        ///     The defined start day.
        /// </summary>
        public ushort StartDay
        {
            get { return GetMessageByte(3); }
        }

        /// <summary>
        ///     The defined end month.
        /// </summary>
        public ushort EndMonth
        {
            get { return GetMessageByte(4); }
        }

        /// <summary>
        ///     The defined end day.
        /// </summary>
        public ushort EndDay
        {
            get { return GetMessageByte(5); }
        }

        /// <summary>
        ///     The daylight saving offset.
        /// </summary>
        public ushort DaylightSavingOffset
        {
            // The daylight saving offset is the last byte, at index 6.
            get { return GetMessageByte(6); }
        }
    }
}
