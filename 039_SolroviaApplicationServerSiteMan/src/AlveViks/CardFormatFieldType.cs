namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Unused is 0, so a zeroed field is ignored.
    /// </summary>
    public enum CardFormatFieldType
    {
        Unused,
        Bits,
        Nibbles,
        Bytes
    }
}
