namespace Solrovia.Emcs.Translation.Encoding
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// This class provides functions for dealing with Binary Coded Decimal numbers.
    /// </summary>
    [CLSCompliant(false)]
    public static class BcdConverter
    {
        /// <summary>
        /// Convert an 8-bit unsigned number to 1 byte of BCD data.
        /// </summary>
        /// <param name="inputValue">The value to be converted. This value must be in the range [0, 99].</param>
        /// <returns>The 1 byte value of the BCD encoded data.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="inputValue"/> is not in the range [0, 99].</exception>
        public static byte[] ToBytes(byte inputValue)
        {
            // Two BCD digits fit in one byte, so 99 is the largest value that packs into a single
            // byte.
            if (inputValue > 99)
            {
                throw new ArgumentOutOfRangeException("inputValue");
            }

            return packBytes(inputValue, 1);
        }

        /// <summary>
        /// Convert a 32-bit unsigned number to 4 bytes of BCD data.
        /// </summary>
        /// <param name="inputValue">The value to be converted. This value must be in the range [0, 99999999].</param>
        /// <returns>The 4 byte value of the BCD encoded data.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="inputValue"/> is not in the range [0, 99999999].</exception>
        public static byte[] ToBytes(uint inputValue)
        {
            // 0x5F5E0FF is 99999999, the largest eight-digit value that fits in four BCD bytes.
            if (inputValue > 0x5F5E0FF)
            {
                throw new ArgumentOutOfRangeException("inputValue");
            }

            return packBytes(inputValue, 4);
        }

        /// <summary>
        /// Convert a 32-bit signed number to 4 bytes of BCD data.
        /// </summary>
        /// <param name="inputValue">The value to be converted. This value must be in the range [0, 99999999].</param>
        /// <returns>The 4 byte value of the BCD encoded data.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="inputValue"/> is not in the range [0, 99999999].</exception>
        public static byte[] ToBytes(int inputValue)
        {
            // Negative values are rejected before the cast to uint, which would otherwise turn
            // them into large positive numbers.
            if (inputValue < 0 || inputValue > 0x5F5E0FF)
            {
                throw new ArgumentOutOfRangeException("inputValue");
            }

            return packBytes((uint)inputValue, 4);
        }

        /// <summary>
        /// Convert a string to BCD data.
        /// </summary>
        /// <param name="inputValue">The value to be converted. Acceptable characters are 0-9, comma, W, *, #, and -.</param>
        /// <param name="outputLength">The desired length of the byte array. The array is padded with 0xFF value bytes to reach the desired length.</param>
        /// <returns>A byte array containing the BCD data. Null is returned if <paramref name="outputLength"/> is too small to contain all of the input value.</returns>
        public static byte[] ToBytes(string inputValue, int outputLength)
        {
            // The stream already ends with a 0x0F filler nibble when the digit count is odd, so
            // the 0xFF padding only adds whole bytes.
            MemoryStream bytes;
            bytes = ToByteStream(inputValue);
            // A null return, not a truncated result, signals that the encoded data needs more than
            // outputLength bytes.
            if (bytes.Length > outputLength)
            {
                return null;
            }

            // Padding with 0xFF fills both nibbles with the end-of-input code, so a reader stops
            // at the first padding byte.
            while (bytes.Length < outputLength)
            {
                bytes.WriteByte(0xFF);
            }

            return bytes.ToArray();
        }

        /// <summary>
        /// Convert a string to BCD data.
        /// </summary>
        /// <param name="inputValue">The value to be converted. Acceptable characters are 0-9, comma, W, *, #, and -.</param>
        /// <returns>A byte array containing the BCD data</returns>
        public static byte[] ToBytes(string inputValue)
        {
            return ToByteStream(inputValue).ToArray();
        }

        /// <summary>
        /// Convert a string to BCD data.
        /// </summary>
        /// <param name="inputValue">The value to be converted. Acceptable characters are 0-9, comma, W, *, #, and -.</param>
        /// <returns>A stream containing the BCD data. A single 0xFF byte is written if no data could be converted.</returns>
        public static MemoryStream ToByteStream(string inputValue)
        {
            // The first character of each pair goes into the high nibble, so "123" packs as 0x12,
            // 0x3F.
            byte nibble = 0;
            var lowSet = false;
            var bytes = new MemoryStream();
            var workingValue = inputValue;
            if (inputValue != null)
            {
                while (workingValue.Length > 0)
                {
                    var nibbleValue = getNibbleDataFromCharacter(workingValue[0]);
                    // Characters that map to 0x0F are dropped rather than encoded, so spaces or
                    // letters in a dial string never break the nibble pairing.
                    if (nibbleValue != 0x0F)
                    {
                        if (lowSet)
                        {
                            bytes.WriteByte((byte)(nibble | nibbleValue));
                        }
                        else
                        {
                            nibble = (byte)(nibbleValue << 4);
                        }

                        lowSet = !lowSet;
                    }

                    // Substring copies the rest of the string on every pass, so long inputs cost
                    // time quadratic in their length.
                    workingValue = workingValue.Substring(1);
                }

                // An odd number of accepted characters leaves a pending high nibble, which is
                // closed with the 0x0F terminator in the low nibble.
                if (lowSet)
                {
                    bytes.WriteByte((byte)(nibble | 0x0F));
                }
            }

            // Null input, an empty string, or a string with no accepted characters all produce a
            // single 0xFF byte, never an empty stream.
            if (bytes.Length == 0)
            {
                bytes.WriteByte(0xFF);
            }

            return bytes;
        }

        /// <summary>
        /// Convert a set of bytes to string-formatted BCD data.
        /// </summary>
        /// <param name="bcdData">Bytes to be converted.</param>
        /// <param name="startIndex">Start offset within the byte sequence.</param>
        /// <param name="length">Number of bytes to be converted.</param>
        /// <returns>A string value of the BCD data.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="bcdData"/> is a null reference.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="startIndex"/> and <paramref name="length"/> do not specify a valid range in <paramref name="bcdData"/>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="length"/> is less than 1.</exception>
        public static string ToStringValue(byte[] bcdData, int startIndex, int length)
        {
            if (bcdData == null)
            {
                throw new ArgumentNullException("bcdData");
            }

            // A negative length passes this check and is caught by the length test that follows.
            if (startIndex < 0 || length + startIndex > bcdData.Length)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }

            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            var sb = new StringBuilder();
            var endIndex = startIndex + length;
            for (var index = startIndex; index < endIndex; index++)
            {
                var octet = bcdData[index];
                // The high nibble is read first because the encoder writes the first character
                // there.
                var character = getCharacterFromNibbleData((byte)(octet >> 4));
                if (character == null)
                {
                    // A 0x0F nibble ends the whole conversion, so any bytes after a terminator are
                    // ignored even if length extends past it.
                    break;
                }

                sb.Append(character);
                character = getCharacterFromNibbleData((byte)(octet & 0x0F));
                if (character == null)
                {
                    break;
                }

                sb.Append(character);
            }

            // When the decoded text contains a '-', a leading '+' is added to the result; the
            // encoder does not accept '+', so a round trip does not reproduce such a string
            // exactly.
            if (sb.ToString().Contains("-"))
            {
                sb.Insert(0, "+");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Convert a set of bytes to string-formatted BCD data.
        /// </summary>
        /// <param name="bcdData">Bytes to be converted.</param>
        /// <param name="startIndex">Start offset within the byte sequence.</param>
        /// <param name="length">Number of bytes to be converted.</param>
        /// <returns>A string value of the BCD data.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="bcdData"/> is a null reference.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="startIndex"/> and <paramref name="length"/> do not specify a valid range in <paramref name="bcdData"/>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="length"/> is less than 1.</exception>
        public static string ToHexString(this byte[] bcdData, int startIndex, int length)
        {
            if (bcdData == null)
            {
                throw new ArgumentNullException("bcdData");
            }

            if (startIndex < 0 || length + startIndex > bcdData.Length)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }

            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            // Every nibble becomes exactly one hex digit, including 0xA to 0xF, so unlike
            // ToStringValue this method never stops at a 0x0F terminator.
            var StringArray = new char[length * 2];
            var d = StringArray.Length - 1;
            var i = length - 1;
            // The buffer is filled from its last character back to the first, low nibble before
            // high, so the output keeps the byte order: {0x12, 0xAB} gives "12AB".
            while (i >= 0)
            {
                var lowNibble = (byte)(bcdData[i + startIndex] & 0x0F);
                StringArray[d--] = string.Format(CultureInfo.InvariantCulture, "{0:X}", lowNibble)[0];
                var highNibble = (byte)((bcdData[i + startIndex] & 0xF0) >> 4);
                StringArray[d--] = string.Format(CultureInfo.InvariantCulture, "{0:X}", highNibble)[0];
                i--;
            }

            return new string(StringArray);
        }

        /// <summary>
        /// Convert a set of bytes to their integer BCD representation.
        /// </summary>
        /// <param name="bcdData">Bytes to be converted.</param>
        /// <param name="startIndex">Start offset within the byte sequence.</param>
        /// <param name="length">Number of bytes to be converted.</param>
        /// <returns>A unsigned integer value of the BCD data.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="bcdData"/> is a null reference.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="startIndex"/> and <paramref name="length"/> do not specify a valid range in <paramref name="bcdData"/>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="length"/> is less than 1.</exception>
        public static uint ToValue(byte[] bcdData, int startIndex, int length)
        {
            if (bcdData == null)
            {
                throw new ArgumentNullException("bcdData");
            }

            if (startIndex < 0 || length + startIndex > bcdData.Length)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }

            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            // Digits are summed from the last byte backward, so the last byte holds the least
            // significant digits: {0x12, 0x34} gives 1234.
            uint value = 0;
            var i = length - 1;
            // multiplier is an int and wraps around beyond ten digits, so only ranges of up to
            // five bytes give meaningful results.
            var multiplier = 1;
            while (i >= 0)
            {
                var lowNibble = (byte)(bcdData[i + startIndex] & 0x0F);
                // Non-digit nibbles (0xA to 0xF) add nothing but still advance the multiplier, so
                // they act as zero digits; {0x1F} gives 10.
                if (lowNibble < 10)
                {
                    value += (uint)(lowNibble * multiplier);
                }

                multiplier *= 10;
                var highNibble = (byte)((bcdData[i + startIndex] & 0xF0) >> 4);
                if (highNibble < 10)
                {
                    value += (uint)(highNibble * multiplier);
                }

                multiplier *= 10;
                i--;
            }

            return value;
        }

        /// <summary>
        /// Convert a 32-bit value to BCD bytes.
        /// </summary>
        /// <remarks>Do not call this function directly.</remarks>
        /// <param name="inputValue">The value to be converted.</param>
        /// <param name="lengthOfInput">The number of bytes in the BCD number.</param>
        /// <returns>A byte array of the BCD value.</returns>
        private static byte[] packBytes(uint inputValue, int lengthOfInput)
        {
            var byteInput = new byte[lengthOfInput];
            var divisor = 10;
            // Digits above the given byte count are dropped silently, so callers must range-check
            // first, as the public overloads do.
            for (var i = lengthOfInput - 1; i >= 0; i--)
            {
                // (v % d * 10) / d takes the digit just below position d; with v = 1234 and d = 10
                // this gives 4, and with d = 100 it gives 3.
                var byt = (byte)((inputValue % divisor * 10) / divisor);
                divisor *= 10;
                var byt2 = (byte)((inputValue % divisor * 10) / divisor);
                divisor *= 10;
                // The more significant digit of each pair goes into the high nibble, and pairs
                // fill the array from its end, so 1234 in four bytes becomes 00 00 12 34.
                byt = (byte)(byt | byt2 << 4);
                byteInput[i] = byt;
            }

            return byteInput;
        }

        /// <summary>
        /// Convert a character to its 4-bit BCD equivalent.
        /// </summary>
        /// <remarks>Do not call this function directly.</remarks>
        /// <param name="digit">The character to be converted.</param>
        /// <returns>A value in the range (0, 14), or 15 if not found.</returns>
        private static byte getNibbleDataFromCharacter(char digit)
        {
            if (digit >= '0' && digit <= '9')
            {
                // For '0' to '9' the result is the digit's own value, 0 to 9.
                var newString = string.Empty + digit;
                return byte.Parse(newString, CultureInfo.InvariantCulture);
            }
            else
            {
                switch (digit)
                {
                    case ',': return 0x0A;
                    case 'W':
                    case 'w': return 0x0B;
                    case '*': return 0x0C;
                    case '#': return 0x0D;
                    case '-': return 0x0E;
                    // 0x0F serves as the "skip this character" signal for ToByteStream and as the
                    // end-of-data code for the decoder.
                    default: return 0x0F;
                }
            }
        }

        /// <summary>
        /// Convert a 4-bit BCD value to its character representation.
        /// </summary>
        /// <remarks>Do not call this function directly.</remarks>
        /// <param name="nibble">The BCD value to be converted.</param>
        /// <returns>The character version of the nibble. Returns null if character could not be found.</returns>
        private static string getCharacterFromNibbleData(byte nibble)
        {
            switch (nibble)
            {
                /* All other digits... */
                case 0x00:
                case 0x01:
                case 0x02:
                case 0x03:
                case 0x04:
                case 0x05:
                case 0x06:
                case 0x07:
                case 0x08:
                case 0x09:
                    return nibble.ToString(CultureInfo.InvariantCulture);

                /* Pause character */
                case 0x0A:
                    return ",";

                /* Wait character */
                case 0x0B:
                    return "W";

                /* * character */
                case 0x0C:
                    return "*";

                /* # character */
                case 0x0D:
                    return "#";

                /* - character */
                case 0x0E:
                    return "-";

                /* End of input. */
                case 0x0F:
                    return null;

                // A byte shifted right by 4 or masked with 0x0F is always 0 to 15, so the callers
                // in this class never reach this branch.
                default:
                    throw new ArgumentOutOfRangeException("nibble");
            }
        }
    }
}
