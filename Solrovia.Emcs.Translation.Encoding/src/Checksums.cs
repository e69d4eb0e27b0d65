namespace Solrovia.Emcs.Translation.Encoding
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;

    /// <summary>
    /// Interface for all types that know how to compute checksums.
    /// </summary>
    public interface IChecksum
    {
        /// <summary>
        /// Compute a checksum on an entire byte array.
        /// </summary>
        /// <param name="data">The data on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        byte[] ComputeChecksum(byte[] data);

        /// <summary>
        /// Compute a checksum on a range of bytes within an byte array.
        /// </summary>
        /// <param name="data">The array containing the data on which to compute the checksum.</param>
        /// <param name="startIndex">Initial index within which to process data.</param>
        /// <param name="length">The number of bytes on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        byte[] ComputeChecksum(byte[] data, int startIndex, int length);

        /// <summary>
        /// Compute a checksum on a byte stream.
        /// </summary>
        /// <param name="data">The stream on which to compute the checksum.</param>
        /// <param name="length">The number of bytes on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        byte[] ComputeChecksum(Stream data, int length);
    }

    /// <summary>
    /// Interface for all types that know how to compute checksums.
    /// </summary>
    public interface IChecksumT<T>
    {
        /// <summary>
        /// Compute a checksum on an entire byte array.
        /// </summary>
        /// <param name="data">The data on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        T ComputeChecksum(byte[] data);

        /// <summary>
        /// Compute a checksum on a range of bytes within an byte array.
        /// </summary>
        /// <param name="data">The array containing the data on which to compute the checksum.</param>
        /// <param name="startIndex">Initial index within which to process data.</param>
        /// <param name="length">The number of bytes on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        T ComputeChecksum(byte[] data, int startIndex, int length);

        /// <summary>
        /// Compute a checksum on a byte stream.
        /// </summary>
        /// <param name="data">The stream on which to compute the checksum.</param>
        /// <param name="length">The number of bytes on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        T ComputeChecksum(Stream data, int length);
    }

    /// <summary>
    /// The initial value from which to start computing a 16-bit CCITT CRC.
    /// </summary>
    public enum InitialCrc16Value
    {
        /// <summary>The initial CRC value is zero.</summary>
        Zeros = 0,

        /// <summary>The initial CRC value is 0xFFFF.</summary>
        Nonzero1 = 0xFFFF,

        /// <summary>The initial CRC value is 0x1D0F.</summary>
        Nonzero2 = 0x1D0F
    }

    /// <summary>
    /// The initial value from which to start computing a 32-bit CCITT CRC.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "This is consistent with others")]
    [CLSCompliant(false)]
    public enum InitialCrc32Value
        : long
    {
        /// <summary>The initial CRC value is zero.</summary>
        Zeros = 0,

        /// <summary>The initial CRC value is 0xFFFFFFFF.</summary>
        Nonzero1 = 0xFFFFFFFF
    }

    /// <summary>
    /// Class that computes a 16-bit CCITT checksum.
    /// </summary>
    [CLSCompliant(false)]
    public class CcittCrc16 : CcittCrc<ushort>, IChecksum
    {
        /// <summary>
        /// Creates a new instance of the <see cref="CcittCrc16"/> class.
        /// </summary>
        public CcittCrc16()
            : base(new Crc16Ccitt(InitialCrc16Value.Nonzero1))
        {
        }

        /// <summary>
        /// Compute a checksum on an entire byte array.
        /// </summary>
        /// <param name="data">The data on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        public override byte[] ComputeChecksum(byte[] data)
        {
            var crc = CrcGenerator.ComputeChecksum(data);
            // BitConverter writes in the machine's byte order, which is little-endian on the usual
            // .NET Framework platforms; use BytePacker when a fixed order is needed.
            return BitConverter.GetBytes(crc);
        }

        /// <summary>
        /// Compute a checksum on a range of bytes within an byte array.
        /// </summary>
        /// <param name="data">The array containing the data on which to compute the checksum.</param>
        /// <param name="startIndex">Initial index within which to process data.</param>
        /// <param name="length">The number of bytes on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        public override byte[] ComputeChecksum(byte[] data, int startIndex, int length)
        {
            var crc = CrcGenerator.ComputeChecksum(data, startIndex, length);
            return BitConverter.GetBytes(crc);
        }

        /// <summary>
        /// Compute a checksum on a byte stream.
        /// </summary>
        /// <param name="data">The stream on which to compute the checksum.</param>
        /// <param name="length">The number of bytes on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        public override byte[] ComputeChecksum(Stream data, int length)
        {
            var crc = CrcGenerator.ComputeChecksum(data, length);
            return BitConverter.GetBytes(crc);
        }
    }

    /// <summary>
    /// Base class for CCITT checksums.
    /// </summary>
    /// <typeparam name="T">The type of checksum generated.</typeparam>
    public abstract class CcittCrc<T> : IChecksum
    {
        /// <summary>
        /// All computation is delegated to this generator, and the subclasses only convert its
        /// typed result to bytes.
        /// </summary>
        private readonly IChecksumT<T> crcGenerator;

        /// <summary>
        /// Creates a new instance of the <see cref="CcittCrc{T}"/> class.
        /// </summary>
        /// <param name="crcGenerator">The worker class that does the computation.</param>
        protected CcittCrc(IChecksumT<T> crcGenerator)
        {
            // The generator is stored without a null check, so a null argument only fails at the
            // first checksum call.
            this.crcGenerator = crcGenerator;
        }

        /// <summary>
        /// Gets the object that generated the checksum.
        /// </summary>
        protected IChecksumT<T> CrcGenerator
        {
            get { return crcGenerator; }
        }

        /// <summary>
        /// Compute a checksum on an entire byte array.
        /// </summary>
        /// <param name="data">The data on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        public abstract byte[] ComputeChecksum(byte[] data);

        /// <summary>
        /// Compute a checksum on a range of bytes within an byte array.
        /// </summary>
        /// <param name="data">The array containing the data on which to compute the checksum.</param>
        /// <param name="startIndex">Initial index within which to process data.</param>
        /// <param name="length">The number of bytes on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        public abstract byte[] ComputeChecksum(byte[] data, int startIndex, int length);

        /// <summary>
        /// Compute a checksum on a byte stream.
        /// </summary>
        /// <param name="data">The stream on which to compute the checksum.</param>
        /// <param name="length">The number of bytes on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        public abstract byte[] ComputeChecksum(Stream data, int length);
    }

    /// <summary>
    /// Class that computes a 32-bit CCITT checksum.
    /// </summary>
    [CLSCompliant(false)]
    public class CcittCrc32
        : CcittCrc<UInt32>, IChecksum
    {
        /// <summary>
        /// Creates a new instance of the <see cref="CcittCrc32"/> class.
        /// </summary>
        public CcittCrc32()
            : base(new Crc32Ccitt(InitialCrc32Value.Nonzero1))
        {
        }

        /// <summary>
        /// Compute a checksum on an entire byte array.
        /// </summary>
        /// <param name="data">The data on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        public override byte[] ComputeChecksum(byte[] data)
        {
            var crc = CrcGenerator.ComputeChecksum(data);
            // The four CRC bytes come out in the machine's byte order, as with the 16-bit version.
            return BitConverter.GetBytes(crc);
        }

        /// <summary>
        /// Compute a checksum on a range of bytes within an byte array.
        /// </summary>
        /// <param name="data">The array containing the data on which to compute the checksum.</param>
        /// <param name="startIndex">Initial index within which to process data.</param>
        /// <param name="length">The number of bytes on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        public override byte[] ComputeChecksum(byte[] data, int startIndex, int length)
        {
            var crc = CrcGenerator.ComputeChecksum(data, startIndex, length);
            return BitConverter.GetBytes(crc);
        }

        /// <summary>
        /// Compute a checksum on a byte stream.
        /// </summary>
        /// <param name="data">The stream on which to compute the checksum.</param>
        /// <param name="length">The number of bytes on which to compute the checksum.</param>
        /// <returns>The checksum.</returns>
        public override byte[] ComputeChecksum(Stream data, int length)
        {
            var crc = CrcGenerator.ComputeChecksum(data, length);
            return BitConverter.GetBytes(crc);
        }
    }
}
