namespace Solrovia.Utilities
{
    /// <summary>
    /// Searches byte arrays.
    /// </summary>
    public static class ByteArrayExtensions
    {
        /// <summary>
        /// Returns the index of the first occurrence of pattern in data, or -1.
        /// </summary>
        public static int Find(this byte[] data, byte[] pattern)
        {
            if (data == null || pattern == null || pattern.Length == 0)
                return -1;

            for (int i = 0; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }
}
