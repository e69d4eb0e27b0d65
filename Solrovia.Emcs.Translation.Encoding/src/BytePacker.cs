namespace Solrovia.Emcs.Translation.Encoding
{
    using System;

    /// <summary>
    /// This class is used to pack and unpack values in non-byte-aligned
    /// fields.
    /// </summary>
    [CLSCompliant(false)]
    public static class BytePacker
    {
        /// <summary>
        /// Bitmask for masking off the specified number of bits.
        /// </summary>
        private static byte[] BitMask = { 0x0, 0x1, 0x3, 0x7, 0xF, 0x1F, 0x3F, 0x7F, 0xFF };

        /// <summary>
        /// Pack up to 8 bits of data as a 16-bit value.
        /// </summary>
        /// <param name="value">The arbitrary value to be packed.</param>
        /// <param name="numberOfBits">The number of bits, beginning at the least
        /// significant bit position, of the <paramref name="value"/> parameter whose
        /// bits are to be converted.</param>
        /// <param name="bitOffset">The number of bits to shift left. This value
        /// must be in the range (0 - 7).</param>
        /// <returns>A ushort that corresponds to the supplied parameter.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfBits"/> is not in the range (1 - 8).</exception>
        public static ushort PackUInt16(byte value, int numberOfBits, int bitOffset)
        {
            // A negative numberOfBits is not rejected here and makes the BitMask lookup throw
            // IndexOutOfRangeException; bitOffset is not checked at all.
            if (numberOfBits == 0 || numberOfBits > 8)
            {
                throw new ArgumentOutOfRangeException("numberOfBits", numberOfBits, string.Empty);
            }

            // The result is computed as an int and cast to ushort, so bits shifted beyond bit 15
            // are dropped silently.
            return (ushort)((ushort)(value & BitMask[numberOfBits]) << bitOffset);
        }

        /// <summary>
        /// Convert up to 8 bits of a 16-bit value to bits of an 8-bit value.
        /// </summary>
        /// <param name="value">The value from which bits are to be extracted.</param>
        /// <param name="numberOfBits">The number of bits, beginning at the least
        /// significant bit position, of the <paramref name="value"/> parameter whose
        /// bits are to be converted.</param>
        /// <param name="bitOffset">The number of bits to shift right. This value
        /// must be in the range (0 - 7).</param>
        /// <returns>A byte that corresponds to the supplied parameter.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfBits"/> is not in the range (1 - 8).</exception>
        public static byte UnpackUInt16(ushort value, int numberOfBits, int bitOffset)
        {
            if (numberOfBits == 0 || numberOfBits > 8)
            {
                throw new ArgumentOutOfRangeException("numberOfBits", numberOfBits, string.Empty);
            }

            // The value is shifted right before masking, so numberOfBits counts upward from
            // bitOffset.
            return (byte)((value >> bitOffset) & BitMask[numberOfBits]);
        }

        /// <summary>
        /// Is the specified bit position of the supplied value set?
        /// </summary>
        /// <param name="value">The value to be checked.</param>
        /// <param name="bitNumber">The bit position to check.</param>
        /// <returns>True if the bit is set. Otherwise false.</returns>
        public static bool IsBitSet(ushort value, int bitNumber)
        {
            // Bit positions outside 0 to 15 are not rejected; C# masks an int shift count to 0 to
            // 31, so positions 16 to 31 always read as false.
            return (value & (1 << bitNumber)) != 0;
        }

        /// <summary>
        /// Is the specified bit position of the supplied value set?
        /// </summary>
        /// <param name="value">The value to be checked.</param>
        /// <param name="bit">The bit position to check.</param>
        /// <returns>True if the bit is set. Otherwise false.</returns>
        public static bool IsBitSet(this byte value, Bitmasks bit)
        {
            // Bitmasks values are used as ready-made masks, not positions, so a value with several
            // bits set returns true if any of them is set.
            return (value & (byte)bit) != 0;
        }

        /// <summary>
        /// Is any bit of a mask declared by the caller's own enumeration set in the value?
        /// </summary>
        /// <param name="value">The value to be checked.</param>
        /// <param name="mask">The mask, a value of any enumeration.</param>
        /// <returns>True if any masked bit is set. Otherwise false.</returns>
        public static bool IsBitSet(byte value, Enum mask)
        {
            return IsBitSet(value, (Bitmasks)Convert.ToByte(mask, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Convenience method to change the specified masked bit inside a byte array data element.
        /// </summary>
        /// <param name="set">True to set the bit, false to reset the bit.</param>
        /// <param name="bit">The masked data to set or reset.</param>
        /// <param name="value">The data value to be modified.</param>
        /// <returns>The new value of the data.</returns>
        public static byte ChangeBit(bool set, Bitmasks bit, byte value)
        {
            if (set)
            {
                return SetBit(value, bit);
            }
            else
            {
                return ResetBit(value, bit);
            }
        }

        /// <summary>
        /// Sets or resets the bits of a mask declared by the caller's own enumeration.
        /// </summary>
        /// <param name="set">True to set the bits, false to reset them.</param>
        /// <param name="mask">The mask, a value of any enumeration.</param>
        /// <param name="value">The data value to be modified.</param>
        /// <returns>The new value of the data.</returns>
        public static byte ChangeBit(bool set, Enum mask, byte value)
        {
            return ChangeBit(set, (Bitmasks)Convert.ToByte(mask, System.Globalization.CultureInfo.InvariantCulture), value);
        }

        /// <summary>
        /// Set the specified bit position of the supplied value.
        /// </summary>
        /// <param name="value">The value to be modified.</param>
        /// <param name="bitNumber">The bit position to set.</param>
        /// <returns>The new value.</returns>
        public static ushort SetBit(ushort value, int bitNumber)
        {
            return (ushort)(value | (1 << bitNumber));
        }

        /// <summary>
        /// Set the specified bit position of the supplied value.
        /// </summary>
        /// <param name="value">The value to be modified.</param>
        /// <param name="bit">The bit position to set.</param>
        /// <returns>The new value.</returns>
        public static byte SetBit(byte value, Bitmasks bit)
        {
            return (byte)(value | (byte)bit);
        }

        /// <summary>
        /// Reset the specified bit position of the supplied value.
        /// </summary>
        /// <param name="value">The value to be modified.</param>
        /// <param name="bitNumber">The bit position to reset.</param>
        /// <returns>The new value.</returns>
        public static ushort ResetBit(ushort value, int bitNumber)
        {
            // The complement is taken on an int, and the cast to ushort keeps only the low 16
            // bits.
            return (ushort)(value & ~(1 << bitNumber));
        }

        /// <summary>
        /// Reset the specified bit position of the supplied value.
        /// </summary>
        /// <param name="value">The value to be modified.</param>
        /// <param name="bit">The bit position to reset.</param>
        /// <returns>The new value.</returns>
        public static byte ResetBit(byte value, Bitmasks bit)
        {
            return (byte)(value & ~(byte)bit);
        }

        /// <summary>
        /// Convert data from big-endian format to ushort value.
        /// </summary>
        /// <param name="data">The data to be converted.</param>
        /// <param name="index">The starting position within the data.</param>
        /// <returns>A ushort that corresponds to the input data.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is not in the range within <paramref name="data"/>.</exception>
        public static ushort ToUInt16FromBigEndian(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // This check rejects an index too close to the end but allows a negative one, which
            // then throws IndexOutOfRangeException when read.
            if (index >= (data.Length - 1))
            {
                throw new ArgumentOutOfRangeException("index", index, string.Empty);
            }

            return (ushort)((data[index] << 8) | data[index + 1]);
        }

        /// <summary>
        /// Convert data from little-endian format to ushort value.
        /// </summary>
        /// <param name="data">The data to be converted.</param>
        /// <param name="index">The starting position within the data.</param>
        /// <returns>A ushort that corresponds to the input data.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is not in the range within <paramref name="data"/>.</exception>
        public static ushort ToUInt16FromLittleEndian(this byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (index >= (data.Length - 1))
            {
                throw new ArgumentOutOfRangeException("index", index, string.Empty);
            }

            return (ushort)((data[index + 1] << 8) | data[index]);
        }

        /// <summary>
        /// Convert data from big-endian format to uint value.
        /// </summary>
        /// <param name="data">The data to be converted.</param>
        /// <param name="index">The starting position within the data.</param>
        /// <returns>A uint that corresponds to the input data.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is not in the range within <paramref name="data"/>.</exception>
        public static uint ToUInt32FromBigEndian(this byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // index must leave four readable bytes: index <= Length - 4.
            if (index >= (data.Length - 3))
            {
                throw new ArgumentOutOfRangeException("index", index, string.Empty);
            }

            // data[index] << 24 is an int and can come out negative, but the cast to uint keeps
            // the same bit pattern.
            return (uint)(((data[index] << 24) | (data[index + 1] << 16)) | (data[index + 2] << 8)) | data[index + 3];
        }

        /// <summary>
        /// Convert data from litle-endian format to uint value.
        /// </summary>
        /// <param name="data">The data to be converted.</param>
        /// <param name="index">The starting position within the data.</param>
        /// <returns>A uint that corresponds to the input data.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is not in the range within <paramref name="data"/>.</exception>
        public static uint ToUInt32FromLittleEndian(this byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (index >= (data.Length - 3))
            {
                throw new ArgumentOutOfRangeException("index", index, string.Empty);
            }

            return (uint)(((data[index + 3] << 24) | (data[index + 2] << 16)) | (data[index + 1] << 8)) | data[index];
        }

        /// <summary>
        /// Convert data from big-endian format to ulong value.
        /// </summary>
        /// <param name="data">The data to be converted.</param>
        /// <param name="index">The starting position within the data.</param>
        /// <returns>A ulong that corresponds to the input data.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is not in the range within <paramref name="data"/>.</exception>
        public static ulong ToUInt64FromBigEndian(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // index must leave eight readable bytes. Each byte is widened to ulong before
            // shifting, so shifts of 32 and above keep their bits.
            if (index >= (data.Length - 7))
            {
                throw new ArgumentOutOfRangeException("index", index, string.Empty);
            }

            return ((ulong)data[index] << 56) |
                   ((ulong)data[index + 1] << 48) |
                   ((ulong)data[index + 2] << 40) |
                   ((ulong)data[index + 3] << 32) |
                   ((ulong)data[index + 4] << 24) |
                   ((ulong)data[index + 5] << 16) |
                   ((ulong)data[index + 6] << 8) |
                   (ulong)data[index + 7];
        }

        /// <summary>
        /// Convert data from litle-endian format to ulong value.
        /// </summary>
        /// <param name="data">The data to be converted.</param>
        /// <param name="index">The starting position within the data.</param>
        /// <returns>A ulong that corresponds to the input data.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is not in the range within <paramref name="data"/>.</exception>
        public static ulong ToUInt64FromLittleEndian(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (index >= (data.Length - 7))
            {
                throw new ArgumentOutOfRangeException("index", index, string.Empty);
            }

            return ((ulong)data[index + 7] << 56) |
                   ((ulong)data[index + 6] << 48) |
                   ((ulong)data[index + 5] << 40) |
                   ((ulong)data[index + 4] << 32) |
                   ((ulong)data[index + 3] << 24) |
                   ((ulong)data[index + 2] << 16) |
                   ((ulong)data[index + 1] << 8) |
                   (ulong)data[index];
        }

        /// <summary>
        /// Convert a 16-bit value to a 2-byte array of big-endian formatted data.
        /// </summary>
        /// <param name="data">The value to be converted.</param>
        /// <returns>A 2-element array containing the original value in big-endian format.</returns>
        public static byte[] GetBigEndianBytes(ushort data)
        {
            var output = new byte[2];
            output[0] = (byte)(data >> 8);
            output[1] = (byte)(data & 0xFF);
            return output;
        }

        /// <summary>
        /// Convert a 16-bit value to a 2-byte array of little-endian formatted data.
        /// </summary>
        /// <param name="data">The value to be converted.</param>
        /// <returns>A 2-element array containing the original value in little-endian format.</returns>
        public static byte[] GetLittleEndianBytes(ushort data)
        {
            var output = new byte[2];
            output[1] = (byte)(data >> 8);
            output[0] = (byte)(data & 0xFF);
            return output;
        }

        /// <summary>
        /// Convert a 32-bit value to a 4-byte array of big-endian formatted data.
        /// </summary>
        /// <param name="data">The value to be converted.</param>
        /// <returns>A 4-element array containing the original value in big-endian format.</returns>
        public static byte[] GetBigEndianBytes(uint data)
        {
            var output = new byte[4];
            output[0] = (byte)(data >> 24);
            output[1] = (byte)((data >> 16) & 0xFF);
            output[2] = (byte)((data >> 8) & 0xFF);
            output[3] = (byte)(data & 0xFF);
            return output;
        }

        /// <summary>
        /// Convert a 32-bit value to a 4-byte array of little-endian formatted data.
        /// </summary>
        /// <param name="data">The value to be converted.</param>
        /// <returns>A 4-element array containing the original value in little-endian format.</returns>
        public static byte[] GetLittleEndianBytes(uint data)
        {
            var output = new byte[4];
            output[3] = (byte)(data >> 24);
            output[2] = (byte)((data >> 16) & 0xFF);
            output[1] = (byte)((data >> 8) & 0xFF);
            output[0] = (byte)(data & 0xFF);
            return output;
        }

        /// <summary>
        /// Convert a 64-bit value to an 8-byte array of big-endian formatted data.
        /// </summary>
        /// <param name="data">The value to be converted.</param>
        /// <returns>An 8-element array containing the original value in big-endian format.</returns>
        public static byte[] GetBigEndianBytes(ulong data)
        {
            var output = new byte[8];
            output[0] = (byte)((data >> 56) & 0xFF);
            output[1] = (byte)((data >> 48) & 0xFF);
            output[2] = (byte)((data >> 40) & 0xFF);
            output[3] = (byte)((data >> 32) & 0xFF);
            output[4] = (byte)((data >> 24) & 0xFF);
            output[5] = (byte)((data >> 16) & 0xFF);
            output[6] = (byte)((data >> 8) & 0xFF);
            output[7] = (byte)(data & 0xFF);
            return output;
        }

        /// <summary>
        /// Convert a 64-bit value to an 8-byte array of litle-endian formatted data.
        /// </summary>
        /// <param name="data">The value to be converted.</param>
        /// <returns>An 8-element array containing the original value in litle-endian format.</returns>
        public static byte[] GetLittleEndianBytes(ulong data)
        {
            var output = new byte[8];
            output[7] = (byte)((data >> 56) & 0xFF);
            output[6] = (byte)((data >> 48) & 0xFF);
            output[5] = (byte)((data >> 40) & 0xFF);
            output[4] = (byte)((data >> 32) & 0xFF);
            output[3] = (byte)((data >> 24) & 0xFF);
            output[2] = (byte)((data >> 16) & 0xFF);
            output[1] = (byte)((data >> 8) & 0xFF);
            output[0] = (byte)(data & 0xFF);
            return output;
        }

        /// <summary>
        /// Returns the value of the lower nibble (bits 0-3) of the supplied byte value.
        /// </summary>
        /// <param name="input">The value from which the lower nibble is to be read.</param>
        /// <returns>The value of bits 0-3 of the supplied <paramref name="input"/> value.</returns>
        public static byte GetLowerNibble(this byte input)
        {
            return (byte)(input & 0x0F);
        }

        /// <summary>
        /// Returns the value of the upper nibble (bits 4-7) of the supplied byte value.
        /// </summary>
        /// <param name="input">The value from which the upper nibble is to be read.</param>
        /// <returns>The value of bits 4-7 of the <paramref name="input"/> value.</returns>
        public static byte GetUpperNibble(this byte input)
        {
            // A byte shifted right by 4 is always in 0 to 15, so no mask is needed.
            return (byte)(input >> 4);
        }

        /// <summary>
        /// Set the value of the lower nibble (bits 0-3) of an input byte value.
        /// </summary>
        /// <param name="input">The value to be modified.</param>
        /// <param name="value">The value of bits 0-3 to assign to the input value.</param>
        /// <returns>The modified input value.</returns>
        public static byte SetLowerNibble(this byte input, byte value)
        {
            return (byte)((value & 0x0F) | (input & 0xF0));
        }

        /// <summary>
        /// Set the value of the upper nibble (bits 4-7) of an input byte value.
        /// </summary>
        /// <param name="input">The value to be modified.</param>
        /// <param name="value">The value of bits 4-7 to assign to the input value.</param>
        /// <returns>The modified input value.</returns>
        public static byte SetUpperNibble(this byte input, byte value)
        {
            // value is not masked, so its bits 4 to 7 shift beyond the byte and are dropped by the
            // cast; only its low nibble takes effect.
            return (byte)((value << 4) | (input & 0x0F));
        }

        /// <summary>
        /// Convert a mask to the corresponding number of bits to shift.
        /// </summary>
        /// <param name="mask">The mask to convert.</param>
        /// <returns>The number of bits required to shift the contents of the field to get the data.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The supplied mask is zero.</exception>
        private static int getMaskShift(byte mask)
        {
            // A zero mask has no set bit, so without this check the loop below would never end.
            if (mask == 0)
            {
                throw new ArgumentOutOfRangeException("mask", "Bitmask cannot be zero.");
            }

            // The shift equals the number of trailing zero bits; for mask 0x30 it is 4.
            byte m = 0x01;
            var shift = 0;
            while ((mask & m) == 0)
            {
                shift++;
                mask >>= 1;
            }

            return shift;
        }

        /// <summary>
        /// Get the masked bits from the supplied byte, shifting so they start at bit 0.
        /// </summary>
        /// <param name="input">The value to be modified.</param>
        /// <param name="mask">A byte which masks that bits which are to be effected.</param>
        /// <returns>The masked data, shifted to start at bit 0.</returns>
        public static byte GetMaskedData(this byte input, byte mask)
        {
            // GetMaskedData(0xB6, 0x30) gives 0x30 >> 4 = 3. A zero mask throws
            // ArgumentOutOfRangeException.
            var masked = (byte)(input & mask);
            var shift = getMaskShift(mask);
            return (byte)(masked >> shift);
        }

        /// <summary>
        /// Convenience method to set the masked bits inside a byte array data element.
        /// </summary>
        /// <param name="input">The byte whose value is to be modified.</param>
        /// <param name="data">The new value of the masked bits.</param>
        /// <param name="mask">A byte which masks that bits which are to be effected.</param>
        /// <returns>The new input value of the data.</returns>
        public static byte SetMaskedData(this byte input, byte data, byte mask)
        {
            var shift = getMaskShift(mask);
            int local = input;
            // All bits under the mask are cleared first so that old field bits do not survive the
            // OR.
            local &= ~mask;
            // Data bits that do not fit the mask are dropped: SetMaskedData(0x00, 0x07, 0x30)
            // gives 0x30.
            local |= (byte)((data << shift) & mask);
            return (byte)local;
        }

        /// <summary>
        /// Combines two fields into one byte: the bits of <paramref name="input"/> under
        /// <paramref name="inputMask"/>, and <paramref name="data"/> shifted into the bits under
        /// <paramref name="mask"/>. All other bits are zero.
        /// </summary>
        /// <param name="input">The byte holding the first field, already in place.</param>
        /// <param name="data">The value of the second field, starting at bit 0.</param>
        /// <param name="mask">The bits of the second field.</param>
        /// <param name="inputMask">The bits of the first field.</param>
        /// <returns>The combined byte.</returns>
        public static byte SetMaskedData(byte input, byte data, byte mask, byte inputMask)
        {
            return SetMaskedData((byte)(input & inputMask), data, mask);
        }

        /// <summary>
        /// Concatenate multiple byte arrays into a single byte array.
        /// </summary>
        /// <param name="inputArrays">An array of byte arrays to concatenate.</param>
        /// <returns>An array representing the combination of all of the supplied byte arrays.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="inputArrays"/> parameter is null.</exception>
        public static byte[] ByteConcatenate(params byte[][] inputArrays)
        {
            if (inputArrays == null)
            {
                throw new ArgumentNullException("inputArrays");
            }

            // Null entries are skipped, not rejected, so they add nothing to the output; an empty
            // inputArrays gives an empty array.
            var outputLength = 0;
            foreach (var input in inputArrays)
            {
                if (input != null)
                {
                    outputLength += input.Length;
                }
            }

            var outputArray = new byte[outputLength];
            var offsetCount = 0;
            foreach (var input in inputArrays)
            {
                if (input != null)
                {
                    input.CopyTo(outputArray, offsetCount);
                    offsetCount += input.Length;
                }
            }

            return outputArray;
        }

        /// <summary>
        /// Convert an input byte array such that its length is a specified value.
        /// Applications can use this when they don't know the length ahead of time,
        /// but know the possible maximum length.
        /// </summary>
        /// <param name="input">The byte array to convert.</param>
        /// <param name="outputLength">The length of the byte array to be returned.</param>
        /// <returns>If the length of the<paramref name="input"/> byte array is longer than
        /// <paramref name="outputLength"/> then only the first<paramref name="outputLength"/> bytes
        /// are copied to the result.  If the length of <paramref name="input"/> byte array is
        /// shorter than or equal to <paramref name="outputLength"/>, the entire input array is
        /// copied to the result.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="input"/> parameter must not be null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="outputLength"/> parameter must be greater than zero.</exception>
        public static byte[] ConvertToSetLengthByteArray(this byte[] input, int outputLength)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            if (outputLength <= 0)
            {
                throw new ArgumentOutOfRangeException("outputLength", "outputLength must be greater than 0.");
            }

            // When input is shorter than outputLength, the rest of output stays zero-filled.
            var output = new byte[outputLength];
            var copyLength = outputLength;
            if (input.Length < outputLength)
            {
                copyLength = input.Length;
            }

            Buffer.BlockCopy(input, 0, output, 0, copyLength);
            return output;
        }

        /// <summary>
        /// Convert an Int32 value to a byte value should be between a value range.
        /// This function is used to prevent data overflow.
        /// </summary>
        /// <param name="value">Unclamped byte value.</param>
        /// <returns>Clamped byte value.</returns>
        public static byte ClampToByte(int value)
        {
            return ClampToByte(value, 255);
        }   

        /// <summary>
        /// Convert an Int32 value to a byte value should be between a value range.
        /// This function is used to prevent data overflow.
        /// </summary>
        /// <param name="value">Unclamped byte value.</param>
        /// <param name="maxValue">Upper clamping value.</param>
        /// <returns>Clamped byte value.</returns>
        public static byte ClampToByte(int value, byte maxValue)
        {
            // A maxValue below 255 also caps values that would otherwise fit in a byte:
            // ClampToByte(300, 200) and ClampToByte(250, 200) both give 200.
            if (value > maxValue)
            {
                return maxValue;
            }
            else if (value < 0)
            {
                return 0;
            }
            else
            {
                return (byte)value;
            }
        }

        /// <summary>
        /// This function mimics the structure packing of C-structures. It identifies
        /// a byte index within a sequence of bytes.
        /// </summary>
        /// <param name="index">Index of data to retrieve.</param>
        /// <param name="data">Array of byte data elements.</param>
        /// <returns>The byte at position <paramref name="index"/> in <paramref name="data"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        public static byte GetField(int index, byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // index is not checked here, so an out-of-range index throws IndexOutOfRangeException.
            return data[index];
        }

        /// <summary>
        /// This function mimics the structure packing of C-structures. It identifies
        /// a masked byte within a sequence of bytes.
        /// </summary>
        /// <param name="index">Index of data to retrieve.</param>
        /// <param name="mask">Mask determining which bits to retrieve.</param>
        /// <param name="data">Array of byte data elements.</param>
        /// <returns>The masked byte at position <paramref name="index"/> in <paramref name="data"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        public static byte GetField(int index, int mask, byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // mask is cast to byte, so only its low 8 bits are used, and a mask of zero in those
            // bits throws.
            return GetMaskedData(data[index], (byte)mask);
        }

        /// <summary>
        /// This function mimics the structure packing of C-structures. It returns
        /// a boolean value corresponding to masked byte within a sequence of bytes.
        /// </summary>
        /// <param name="index">Index of data to retrieve.</param>
        /// <param name="mask">Mask determining which bit to retrieve.</param>
        /// <param name="data">Array of byte data elements.</param>
        /// <returns>Bit state of masked byte from position <paramref name="index"/> in <paramref name="data"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        public static bool GetField(int index, Bitmasks mask, byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            return IsBitSet(data[index], mask);
        }

        /// <summary>
        /// This function mimics the structure packing of C-structures. It
        /// allows the application to set a byte within a sequence of bytes.
        /// </summary>
        /// <param name="index">Index of data to set.</param>
        /// <param name="value">Value to set into array position <paramref name="index"/>.</param>
        /// <param name="data">Array of byte data elements.</param>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        public static void SetField(int index, byte value, byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            data[index] = value;
        }

        /// <summary>
        /// This function mimics the structure packing of C-structures. It
        /// allows the application to set a masked byte within a sequence of bytes.
        /// </summary>
        /// <param name="index">Index of data to set.</param>
        /// <param name="value">Value to set into array position <paramref name="index"/>.</param>
        /// <param name="mask">Mask determining which bits to set.</param>
        /// <param name="data">Array of byte data elements.</param>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        public static void SetField(int index, byte value, int mask, byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // Only the bits under the mask change; the other bits of data[index] are kept.
            data[index] = SetMaskedData(data[index], value, (byte)mask);
        }

        /// <summary>
        /// This function mimics the structure packing of C-structures. It
        /// allows the application to set a masked byte within a sequence of bytes
        /// based upon a boolean value.
        /// </summary>
        /// <param name="index">Index of data to set.</param>
        /// <param name="value">Bit state to set into the masked array position <paramref name="index"/>.</param>
        /// <param name="mask">Mask determining which are to set.</param>
        /// <param name="data">Array of byte data elements.</param>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        public static void SetField(int index, bool value, Bitmasks mask, byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // The byte is read, changed and written back, so any bits outside the mask are kept.
            data[index] = ChangeBit(value, mask, data[index]);
        }
    }
}
