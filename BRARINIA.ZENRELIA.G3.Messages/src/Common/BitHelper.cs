namespace BRARINIA.ZENRELIA.Common
{
    public static class BitHelper
    {
        /// <summary>True when bit Bit (0 = lowest) of Value is set.</summary>
        public static bool Get(uint Value, int Bit)
        {
            return ((Value >> Bit) & 1) == 1;
        }
    }
}
