using System.Security.Cryptography;

namespace DataWriter.Crypto
{
    /// <summary>
    /// 32-bit cyclic redundancy check as a hash algorithm; the hash is the CRC in big-endian order.
    /// Crc32() processes the bits most significant first with the normal polynomial 0x04C11DB7
    /// (CRC-32/BZIP2); Crc32(polynomial, seed) processes them least significant first, so it takes the
    /// reflected form of the polynomial (0xEDB88320 gives the CRC-32 of zip files). Both invert the result.
    /// </summary>
    public sealed class Crc32 : HashAlgorithm
    {
        private readonly uint[] table = new uint[256];
        private readonly bool reflected;
        private readonly uint seed;
        private uint hash;

        public Crc32()
            : this(0x04C11DB7, 0xFFFFFFFF, false)
        {
        }

        public Crc32(uint polynomial, uint seed)
            : this(polynomial, seed, true)
        {
        }

        private Crc32(uint polynomial, uint seed, bool reflected)
        {
            this.reflected = reflected;
            this.seed = hash = seed;
            for (uint i = 0; i < 256; i++)
            {
                uint entry = reflected ? i : i << 24;
                for (int bit = 0; bit < 8; bit++)
                {
                    if (reflected)
                        entry = (entry & 1) != 0 ? (entry >> 1) ^ polynomial : entry >> 1;
                    else
                        entry = (entry & 0x80000000) != 0 ? (entry << 1) ^ polynomial : entry << 1;
                }
                table[i] = entry;
            }
        }

        public override int HashSize
        {
            get { return 32; }
        }

        public override void Initialize()
        {
            hash = seed;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                if (reflected)
                    hash = (hash >> 8) ^ table[(hash ^ array[i]) & 0xFF];
                else
                    hash = (hash << 8) ^ table[((hash >> 24) ^ array[i]) & 0xFF];
            }
        }

        protected override byte[] HashFinal()
        {
            uint crc = ~hash;
            byte[] hashValue = { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc };
            HashValue = hashValue;
            return hashValue;
        }
    }
}
