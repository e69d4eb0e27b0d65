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
        Bytes,
        // Names the translation configuration (066) uses.
        None = 4,
        Decimal = 5,
        BCD = 6,
        Hex = 7,

        // Names the protocol-service configuration (056) uses.
        Hexadecimal = Hex,
    }
}
