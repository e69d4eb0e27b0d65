namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    /// <summary>
    /// The narrowing conversions the V11 writer calls as methods. They cut like the (ushort),
    /// (byte) and (uint) casts of the other writers: unchecked, keeping the low bits.
    /// </summary>
    internal static class NumberCasts
    {
        public static ushort ToUShort(this int value) { return (ushort)value; }

        public static ushort ToUShort(this uint value) { return (ushort)value; }

        public static byte ToByte(this uint value) { return (byte)value; }

        public static uint ToUsUint(this int value) { return (uint)value; }

        public static uint ToUsUint(this uint value) { return value; }
    }
}
