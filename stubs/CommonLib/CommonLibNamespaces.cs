// Stand-in for parts of the vendor's CommonLib: chip number display (CommonLib.Interop), and the namespaces
// CommonLib.Queue, CommonLib.TypeConverter and CommonLib.Extensions, which DataWriter imports but calls nothing of.
using System;
using System.Globalization;
using System.Linq;

namespace CommonLib.Interop
{
    public enum NumberVisualization { None, Decimal }
    public enum NumberRepresentation { MSB, LSB }

    public static class NumberDisplay
    {
        /// <summary>
        /// A hex chip number in the given byte order (LSB: bytes reversed) and form (Decimal: as a decimal number).
        /// </summary>
        public static string NumberDisplayProcess(string hexNumber, NumberVisualization visualization, NumberRepresentation representation)
        {
            if (string.IsNullOrEmpty(hexNumber)) return hexNumber;
            byte[] bytes = ByteArrayToString.HexStringToByteArray(hexNumber);
            if (representation == NumberRepresentation.LSB) bytes = bytes.Reverse().ToArray();
            if (visualization == NumberVisualization.Decimal)
                return bytes.Aggregate(System.Numerics.BigInteger.Zero, (n, b) => n * 256 + b).ToString(CultureInfo.InvariantCulture);
            return ByteArrayToString.ByteArrayToHexString(bytes);
        }
    }
}

namespace CommonLib.Queue
{
    public static class QueueNamespace { }
}

namespace CommonLib.TypeConverter
{
    public static class TypeConverterNamespace { }
}

namespace CommonLib.Extensions
{
    public static class ExtensionsNamespace { }
}
