namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// RTU numbers on the wire as a group byte and an address within the group: 64 addresses a
    /// group, the address in the low six bits of its byte (bit 6 of that byte is the broadcast
    /// flag and is not part of the address).
    /// </summary>
    public static class RtuGroupConverter
    {
        public const int AddressesPerGroup = 64;
        private const int addressMask = AddressesPerGroup - 1;

        public static int ConvertRtuAddress(int group, int address)
        {
            return group * AddressesPerGroup + (address & addressMask);
        }

        public static int ConvertRtuNumberToGroup(int rtuNumber)
        {
            return rtuNumber / AddressesPerGroup;
        }

        public static int ConvertRtuNumberToAddress(int rtuNumber)
        {
            return rtuNumber % AddressesPerGroup;
        }
    }

    /// <summary>
    /// RTU numbers in the CCU (1047) layout: two bytes holding a 14-bit number (0 to 16383), the
    /// low eight bits first, then the high six.
    /// </summary>
    public static class RtuAddressConverterForCcu
    {
        private const int highMask = 0x3F;

        public static int ConvertRtuAddress(int low, int high)
        {
            return (low & 0xFF) | ((high & highMask) << 8);
        }

        /// <summary>The first (low) byte.</summary>
        public static byte ConvertRtuNumberToAddress1(int rtuNumber)
        {
            return (byte)(rtuNumber & 0xFF);
        }

        /// <summary>The second (high) byte.</summary>
        public static byte ConvertRtuNumberToAddress2(int rtuNumber)
        {
            return (byte)((rtuNumber >> 8) & highMask);
        }
    }
}
