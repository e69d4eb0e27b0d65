/*
 * Converts between .NET values and the content bytes of DER fields: signed integers become minimal
 * big-endian two's-complement bytes, unsigned ones minimal big-endian bytes, booleans one byte,
 * and strings and times UTF-8 text. The Read methods reverse these from a buffer plus a byte
 * count. Time writing and TryParseAsn1DateTime share the private format constants, and the parser
 * picks a format from the text length. The written lengths (5, 8, 14 or 15 characters) therefore
 * decide how a time is read back.
 */
using System;
using System.Text;

namespace Solrovia.Serialization.Formatters.Asn1 {
    public static class Asn1Der
    {
        #region Private Fields

        /// <summary>
        /// The quoted Z is a literal, so formatting appends it and parsing requires it; text in
        /// this form is 15 characters long.
        /// </summary>
        private const string UtcTimeFormat = "yyyyMMddHHmmss'Z'";
        /// <summary>
        /// Two-digit-year UTC form; it is only used for reading, for text shorter than 14
        /// characters that is neither 5 nor 8 long.
        /// </summary>
        private const string UtcTimeFormatOld = "yyMMddHHmmss'Z'";
        private const string LocalTimeFormat = "yyyyMMddHHmmss";
        private const string DateFormat = "yyyyMMdd";
        /// <summary>
        /// Time of day alone; its five-character length is what marks such a value when it is read
        /// back.
        /// </summary>
        private const string TimeFormat = "HH:mm";

        #endregion
        #region Public Methods and Operators

        /// <summary>
        /// Returns the shortest big-endian two's-complement form, e.g. 128 gives { 0x00, 0x80 } and
        /// -129 gives { 0xFF, 0x7F }.
        /// </summary>
        public static byte[] GetBytes(long value)
        {
            // 0 and -1 are handled first because every one of their bytes equals the sign fill, so
            // the loop below would count down to zero bytes.
            if (value == 0) {
                return new byte[1];
            }
            if (value == -1) {
                return new byte[] { 0xFF };
            }
            // Only the top bit is set; it tests whether the first kept byte carries the sign it
            // should.
            long remainingBytesSignBits = long.MinValue;
            long shiftedValue = value;
            long finalBytesSignBits;
            // Leading bytes equal to this fill (0xFF for negative values, 0x00 otherwise) carry no
            // information and are dropped.
            if (value < 0) {
                finalBytesSignBits = unchecked((long)0xFF00000000000000);
            } else {
                finalBytesSignBits = 0;
            }

            int byteCount = sizeof(Int64);
            long finalBytes = 0;
            // Shifts left a byte at a time until the top byte differs from the fill, leaving
            // byteCount as the number of significant bytes; for 128 it stops at 1 with top byte
            // 0x80.
            for (; byteCount > 0; byteCount--) {
                finalBytes = shiftedValue & unchecked((long)0xFF00000000000000);
                if (finalBytes != finalBytesSignBits) {
                    break;
                }
                shiftedValue <<= 8;
            }
            // If the first kept byte has the wrong top bit, one fill byte is added back: 128's
            // 0x80 would read as negative and gets a leading 0x00, while -128's 0x80 already reads
            // as negative and stays one byte.
            if (value < 0) {
                if ((finalBytes & remainingBytesSignBits) == 0) {
                    byteCount++;
                }
            }
            else if ((finalBytes & remainingBytesSignBits) != 0) {
                byteCount++;
            }
            var bytes = new byte[byteCount];
            // Fills from the last index with the low byte of an arithmetic shift, so the array is
            // big-endian and an added leading byte receives the sign fill.
            for (int index = byteCount - 1; index >= 0; index--) {
                bytes[index] = unchecked((byte)value);
                value >>= 8;
            }
            return bytes;
        }

        /// <summary>
        /// The encoding type does not change the output; every string kind is written as UTF-8, and
        /// null or empty input gives an empty array.
        /// </summary>
        public static byte[] GetBytes(String value, UniversalType encodingType)
        {
            return String.IsNullOrEmpty(value) ? new byte[0] : Encoding.UTF8.GetBytes( value );
        }

        public static byte[] GetBytes(DateTime value, UniversalType encodingType)
        {
            var utcDateTime = value;
            string formattedTime;
            // UtcTime encoding or a UTC-kind value is converted to UTC and written with a
            // four-digit year and a trailing Z, 15 characters in all.
            if (encodingType == UniversalType.UtcTime || value.Kind == DateTimeKind.Utc) {
                utcDateTime = utcDateTime.ToUniversalTime();
                formattedTime = utcDateTime.ToString(UtcTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
            } else {
                // Year 1 marks a time-only value, written as HH:mm, e.g. 14:05 for 2:05 PM.
                if (utcDateTime.Year <= 1) {
                    formattedTime = utcDateTime.ToString(TimeFormat, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (utcDateTime.TimeOfDay.TotalSeconds == 0.0) {
                    formattedTime = utcDateTime.ToString(DateFormat, System.Globalization.CultureInfo.InvariantCulture);
                } else {
                    // Any other value is converted to local time and written as 14 digits without
                    // a zone designator.
                    utcDateTime = utcDateTime.ToLocalTime();
                    formattedTime = utcDateTime.ToString(LocalTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            return Encoding.UTF8.GetBytes(formattedTime);
            
        }

        public static byte[] GetBytes(bool value)
        {
            return value ? new byte[] { (byte)0xFF} : new byte[] {(byte)0 };
        }

        /// <summary>
        /// Uses the same stripping loop as GetBytes(long) with a zero fill and no sign byte added
        /// back, so 0x80 gives { 0x80 }, 0x1234 gives { 0x12, 0x34 } and 0 gives one zero byte.
        /// </summary>
        internal static byte[] GetUnsignedBytes(UInt64 value)
        {
            if (value == 0) {
                return new byte[1];
            }
            UInt64 input = value;
            const UInt64 finalBytesSignBits = 0;

            int byteCount = 8;
            for (; byteCount > 0; byteCount--) {
                var finalBytes = input & unchecked((UInt64)0xFF00000000000000);
                if (finalBytes != finalBytesSignBits) {
                    break;
                }
                input <<= 8;
            }
            var bytes = new byte[byteCount];
            for (int index = byteCount - 1; index >= 0; index--) {
                bytes[index] = unchecked((byte)value);
                value >>= 8;
            }
            return bytes;
        }

        /// <summary>
        /// Reads the first length bytes as big-endian two's complement; a length of zero or less
        /// gives 0.
        /// </summary>
        public static Int64 ReadInteger(Byte[] data, Int32 length)
        {
            if (length > 0) {
                Int64 value = 0;
                var offset = 0;
                // A clear top bit means the value is non-negative, and the bytes are OR-ed in from
                // the last, least significant one upward.
                if ((data[0] & 0x80) == 0)
                {
                    for (int index = length - 1; index >= 0; index--)
                    {
                        value |= ((Int64) data[index]) << offset;
                        offset += 8;
                    }
                }
                else
                {
                    // With the top bit set, the value starts as all ones and each byte position is
                    // cleared and then filled, so the positions above the data stay 0xFF as sign
                    // extension; { 0xFF, 0x7F } gives -129.
                    var byteMask = 0xFFL;
                    value = -1;
                    for (int index = length - 1; index >= 0; index--)
                    {
                        value &= ~byteMask;
                        value |= ((Int64) data[index]) << offset;
                        offset += 8;
                        byteMask <<= 8;
                    }
                }
                return value;
            }
            return 0;
        }

        /// <summary>
        /// Big-endian with no sign extension, so { 0xFF } gives 255.
        /// </summary>
        public static Int64 ReadUnsignedInteger(Byte[] data, Int32 length)
        {
            Int64 value = 0;
            var offset = 0;
            for (int index = length - 1; index >= 0; index--) {
                value |= ((Int64) data[index]) << offset;
                offset += 8;
            }
            return value;
        }

        /// <summary>
        /// A value the enum does not define gives null rather than a boxed number.
        /// </summary>
        public static Object ReadEnum(Byte[] data, Int32 length, Type enumType) {
            var intValue = ReadInteger(data, length);
            if (!Enum.IsDefined(enumType, Enum.ToObject(enumType, intValue)))
            {
                return null;
            }
            return Enum.ToObject(enumType, intValue);
        }

        /// <summary>
        /// There is no defined-value check, so combined bits that match no single member are kept.
        /// </summary>
        public static Object ReadFlagsEnum(Byte[] data, Int32 length, Type enumType) {
            var intValue = ReadInteger(data, length);
            return Enum.ToObject(enumType, intValue);
        }

        /// <summary>
        /// Any non-zero first byte counts as true; data must hold at least one byte.
        /// </summary>
        public static bool ReadBoolean(Byte[] data)
        {
            return (data[0] > 0);
}

        public static String ReadString(Byte[] data, Int32 length, UniversalType encodingType)
        {
            return Encoding.UTF8.GetString( data, 0, length );
        }

        /// <summary>
        /// Gives null when the text fits none of the accepted forms; UtcTime asks for a UTC result
        /// and every other type for local time.
        /// </summary>
        public static DateTime? ReadDateTime(Byte[] data, Int32 length, UniversalType encodingType) {
            var timeString = Asn1Der.ReadString(data, length, UniversalType.Utf8String);
            DateTime outputTime;
            if (TryParseAsn1DateTime(timeString, encodingType == UniversalType.UtcTime, out outputTime)) 
                return outputTime;
            return null;
        }
        #endregion

        private static bool TryParseAsn1DateTime(string timeString, bool useUtc, out DateTime outputTime)
        {
            var style = useUtc ? System.Globalization.DateTimeStyles.AssumeUniversal : System.Globalization.DateTimeStyles.AssumeLocal;
            bool ok;
            // Date-only and time-only text is parsed without the UTC or local conversion that
            // follows for the full forms.
            if (timeString.Length == DateFormat.Length)
            {
                ok = DateTime.TryParseExact(timeString, DateFormat, System.Globalization.CultureInfo.InvariantCulture, style, out outputTime);
            }
            else if (timeString.Length == TimeFormat.Length)
            {
                // NoCurrentDateDefault gives the parsed time the year-1 minimum date, matching the
                // year test that wrote this form.
                ok = DateTime.TryParseExact(timeString, TimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out outputTime);
            }
            else
            {
                string format;
                // Any other length shorter than 14 selects the two-digit-year Z form, exactly 14
                // selects the local form without Z, and a longer length selects the four-digit Z
                // form; each form sets its own assumed zone.
                if (timeString.Length < LocalTimeFormat.Length)
                {
                    format = UtcTimeFormatOld;
                    style = System.Globalization.DateTimeStyles.AssumeUniversal;
                }
                else if (timeString.Length == LocalTimeFormat.Length)
                {
                    format = LocalTimeFormat;
                    style = System.Globalization.DateTimeStyles.AssumeLocal;
                }
                else
                {
                    format = UtcTimeFormat;
                    style = System.Globalization.DateTimeStyles.AssumeUniversal;
                }
                ok = DateTime.TryParseExact(timeString, format, System.Globalization.CultureInfo.InvariantCulture, style, out outputTime);
                if (ok)
                {
                    // The parsed value is then turned into UTC or local time according to the
                    // requested encoding, whatever zone the text implied.
                    outputTime = useUtc ? outputTime.ToUniversalTime() : outputTime.ToLocalTime();
                }
            }
            return ok;
        }
    }
}
