namespace BRARINIA.ZENRELIA.Common.Tools
{
    /// <summary>Byte array helpers for the messages' logs.</summary>
    public static class HexExtensions
    {
        /// <summary>All bytes as hex, separated by spaces.</summary>
        public static string ToHexString(this byte[] Data)
        {
            return Tools.ToHexString(Data);
        }
    }
}
