/*
 * Wraps an int as bit flags and fixed-width fields: a Section holds a start bit and width, the
 * Section indexer reads or writes that field through Mask, and the int indexer touches one bit.
 */
using System;
using System.Text;

namespace BRARINIA.ZENRELIA.Math
{
    public class BitField32
    {
        public BitField32(int value)
        {
            Data = value;
        }

        public int Data { get; set; }

        public int this[Section S]
        {
            // Shift, then mask: with Data 0b110100 and Section(2, 3), 0b1101 & 7 gives 5.
            get => Data >> S.BitNumber & Mask[S.Length];
            set
            {
                // Clears the field before OR-ing in the new value, which is masked to the width so
                // it stays out of neighbouring bits.
                Data &= ~(Mask[S.Length] << S.BitNumber);
                Data |= (value & Mask[S.Length]) << S.BitNumber;
            }
        }

        public bool this[int i]
        {
            get => (1 << i & Data) != 0;
            set
            {
                if (value)
                {
                    Data |= 1 << i;
                    return;
                }

                Data &= ~(1 << i);
            }
        }

        public override string ToString()
        {
            var s = new StringBuilder();

            // Bit 0 is appended first, so the least significant bit is leftmost.
            for (var i = 0; i <sizeof(int) * 8; ++i)
            {
                s.Append( (Data & (1 << i)) != 0 ? '1' : '0');
            }
            return s.ToString();
        }

        /// <summary>
        /// Mask[n] has the low n bits set, covering widths 0 to 31.
        /// </summary>
        private static int[] Mask = new int[]
        {
            0, 1, 3, 7, 15, 31, 63, 127,
            255, 511, 1023, 2047, 4095, 8191, 16383, 32767,
            65535, 131071, 262143, 524287, 1048575, 2097151, 4194303, 8388607,
            16777215, 33554431, 67108863, 134217727, 268435455, 536870911, 1073741823, 2147483647
        };

        public class Section
        {
            public Section(int n, int len)
            {
                BitNumber = n;
                Length = len;
            }

            public int BitNumber { get; private set; }
            public int Length { get; private set; }
        }
    }
}
