using System.Security.Cryptography;
using System.Collections.Generic;
namespace DataWriter.Crypto
{
    /// <summary>
    /// Represent a implementation of cyclic redundancy check for 8-bit string for Visa cards.
    /// </summary>
    public sealed class CRC8Visa : HashAlgorithm
    {
        /// <summary>
        /// Gets the default seed for Visa.
        /// </summary>
        public const byte DefaultSeed = 0x59;

        private readonly byte seed;
        private byte hash;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CRC8Visa() : this(DefaultSeed)
        {
        }

        /// <summary>
        /// Constructor with seed.
        /// </summary>
        /// <param name="seed">The seed.</param>
        public CRC8Visa(byte seed)
        {
            // The seed is kept separately so Initialize can restore the starting value after each
            // hash.
            this.seed = hash = seed;
        }

        /// <summary>
        /// Gets the size of the hash.
        /// </summary>
        public override int HashSize
        {
            get { return 8; }
        }

        /// <summary>
        /// Resets the internal state of HashAlgorithm. This method cannot be overridden.
        /// </summary>
        public override void Initialize()
        {
            hash = seed;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            // Inputs of 4 bytes or fewer leave the hash at the seed value.
            if (array.Length > 4 && cbSize > 4)
            {
                // Bytes from offset 4 to the end are folded in first, then bytes 0 to 2; byte 3 is
                // never included. For 8 bytes, that order is 4,5,6,7,0,1,2.
                hash = Compute(hash, array, ibStart + 4, cbSize - 4);
                hash = Compute(hash, array, ibStart, 3);
            }
        }

        protected override byte[] HashFinal()
        {
            // The hash is a single byte, matching HashSize of 8 bits.
            byte[] hashValue = new[] { hash };
            this.HashValue = hashValue;
            return hashValue;
        }

        /// <summary>
        /// Compute the CRC8 for the given buffer.
        /// </summary>
        /// <param name="buffer">Input buffer</param>
        /// <returns>CRC8 value.</returns>
        public static byte Compute(byte[] buffer)
        {
            return Compute(DefaultSeed, buffer);
        }

        /// <summary>
        /// Compute the CRC8 for the given buffer with a specific seed.
        /// </summary>
        /// <param name="seed">The seed.</param>
        /// <param name="buffer">The buffer.</param>
        /// <returns>CRC8 value.</returns>
        public static byte Compute(byte seed, byte[] buffer)
        {
            return Compute(seed, buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Compute the CRC8 for the given buffer with a specific seed and indexes.
        /// </summary>
        /// <param name="seed">The seed.</param>
        /// <param name="buffer">The input buffer.</param>
        /// <param name="start">The start index.</param>
        /// <param name="size">The size.</param>
        /// <returns>CRC8 value.</returns>
        public static byte Compute(byte seed, IList<byte> buffer, int start, int size)
        {
            byte crc;

            crc = seed;
            // Iterates from start up to start + size exclusive; a size of 0 returns the seed
            // unchanged.
            for (int i = start; i < size + start; i++)
            {
                crc ^= buffer[i];
                // Each step is a one-bit left rotation after XOR with the input byte: 0x81 becomes
                // 0x03.
                crc = (byte)((crc & 0x80) == 0x80 ? (crc << 1) | 0x01 : crc << 1);
            }
            return crc;
        }
    }
}
