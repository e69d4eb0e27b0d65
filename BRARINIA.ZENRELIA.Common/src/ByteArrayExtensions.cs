namespace BRARINIA.ZENRELIA.Common
{
    /// <summary>Byte array helpers for the ports' logs.</summary>
    public static class ByteArrayExtensions
    {
        /// <summary>The first Length bytes as hex, separated by spaces when Spaced is set.</summary>
        public static string ToHexString(this byte[] Data, int Length, bool Spaced)
        {
            return Tools.Tools.ToHexString(Data, Length, Spaced);
        }
    }
}
