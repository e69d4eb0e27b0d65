namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
    /// <summary>
    /// Values of the asynchronous driver's encoding mode that are not line-state flags
    /// (EncodingTypeModes holds those).
    /// </summary>
    public static class EncodingMode
    {
        /// <summary>
        /// Eight-bit data passed through unchanged.
        /// </summary>
        public const int BinaryMode = 0x08;
    }
}
