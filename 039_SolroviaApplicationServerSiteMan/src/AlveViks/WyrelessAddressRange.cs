namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Each member covers 64 addresses, except the last, which covers 63 (193 to 255). Value n
    /// starts at 64n+1, for example 2 starts at 129.
    /// </summary>
    public enum WyrelessAddressRange
    {
        From1To64,

        From65To128,

        From129To192,

        From193To255
    }
}
