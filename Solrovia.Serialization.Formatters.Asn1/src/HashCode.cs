namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// A string hash that is the same in every process and on every platform (32-bit FNV-1a over the
    /// UTF-16 code units), for tags that both ends compute from names.
    /// </summary>
    internal static class HashCode
    {
        public static int GetHashCode(string value)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in value)
                {
                    hash = (hash ^ (byte)c) * 16777619;
                    hash = (hash ^ (byte)(c >> 8)) * 16777619;
                }
                return (int)hash;
            }
        }
    }
}
