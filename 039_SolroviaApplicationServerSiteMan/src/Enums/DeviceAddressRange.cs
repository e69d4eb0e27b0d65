namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
    /// <summary>
    /// The value is the block index, starting from 0 for the first block of addresses. The names
    /// give the address range each block covers.
    /// </summary>
    public enum DeviceAddressRange
    {
        From1To32 = 0,
        From33To64 = 1,
        From65To92 = 2,
        From93To128 = 3,
        From129To160 = 4,
        From161To192 = 5,
        From193To224 = 6,
        From225To256 = 7
    }
}
