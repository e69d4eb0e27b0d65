namespace Solrovia.Emcs.Translation.Encoding
{
    using System;
    using System.IO;

    /// <summary>
    /// 16-bit CCITT CRC (polynomial 0x1021, most significant bit first) from a chosen initial value.
    /// </summary>
    [CLSCompliant(false)]
    public class Crc16Ccitt : IChecksumT<ushort>
    {
        private const ushort Polynomial = 0x1021;
        private static readonly ushort[] table = BuildTable();
        private readonly ushort initialValue;

        /// <summary>Creates a generator starting from the given value.</summary>
        public Crc16Ccitt(InitialCrc16Value initialValue)
        {
            this.initialValue = (ushort)initialValue;
        }

        /// <summary>Computes the CRC of a whole array.</summary>
        public ushort ComputeChecksum(byte[] data)
        {
            return ComputeChecksum(data, 0, data.Length);
        }

        /// <summary>Computes the CRC of a range of an array.</summary>
        public ushort ComputeChecksum(byte[] data, int startIndex, int length)
        {
            ushort crc = initialValue;
            for (int i = startIndex; i < startIndex + length; i++)
            {
                crc = (ushort)((crc << 8) ^ table[((crc >> 8) ^ data[i]) & 0xFF]);
            }
            return crc;
        }

        /// <summary>Computes the CRC of the next bytes of a stream.</summary>
        public ushort ComputeChecksum(Stream data, int length)
        {
            return ComputeChecksum(ReadBytes(data, length));
        }

        internal static byte[] ReadBytes(Stream data, int length)
        {
            var buffer = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = data.Read(buffer, read, length - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
                read += n;
            }
            return buffer;
        }

        private static ushort[] BuildTable()
        {
            var result = new ushort[256];
            for (int i = 0; i < 256; i++)
            {
                ushort crc = (ushort)(i << 8);
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ Polynomial) : (ushort)(crc << 1);
                }
                result[i] = crc;
            }
            return result;
        }
    }

    /// <summary>
    /// 32-bit CCITT CRC (ITU-T V.42: polynomial 0x04C11DB7 reflected, final value inverted) from a chosen initial value.
    /// </summary>
    [CLSCompliant(false)]
    public class Crc32Ccitt : IChecksumT<uint>
    {
        private const uint ReflectedPolynomial = 0xEDB88320;
        private static readonly uint[] table = BuildTable();
        private readonly uint initialValue;

        /// <summary>Creates a generator starting from the given value.</summary>
        public Crc32Ccitt(InitialCrc32Value initialValue)
        {
            this.initialValue = (uint)initialValue;
        }

        /// <summary>Computes the CRC of a whole array.</summary>
        public uint ComputeChecksum(byte[] data)
        {
            return ComputeChecksum(data, 0, data.Length);
        }

        /// <summary>Computes the CRC of a range of an array.</summary>
        public uint ComputeChecksum(byte[] data, int startIndex, int length)
        {
            uint crc = initialValue;
            for (int i = startIndex; i < startIndex + length; i++)
            {
                crc = (crc >> 8) ^ table[(crc ^ data[i]) & 0xFF];
            }
            return ~crc;
        }

        /// <summary>Computes the CRC of the next bytes of a stream.</summary>
        public uint ComputeChecksum(Stream data, int length)
        {
            return ComputeChecksum(Crc16Ccitt.ReadBytes(data, length));
        }

        private static uint[] BuildTable()
        {
            var result = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ ReflectedPolynomial : crc >> 1;
                }
                result[i] = crc;
            }
            return result;
        }
    }
}
