namespace Solrovia.Utilities
{
    using System;
    using System.Text;

    /// <summary>
    /// Formats bytes as hexadecimal text (two upper-case digits a byte, no separators).
    /// </summary>
    public static class HexBinFormatter
    {
        /// <summary>
        /// A negative count formats everything from offset to the end of the data.
        /// </summary>
        public static string ToHex(byte[] data, int offset, int count)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (count < 0) count = data.Length - offset;
            var text = new StringBuilder(count * 2);
            for (int i = offset; i < offset + count; i++)
                text.Append(data[i].ToString("X2"));
            return text.ToString();
        }

        public static string ToHexString(this byte[] data)
        {
            return ToHex(data, 0, -1);
        }
    }
}
