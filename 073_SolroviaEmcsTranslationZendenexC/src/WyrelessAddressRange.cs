namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Each code covers 64 addresses, but the last band ends at 255, so it holds only 63.
    /// </summary>
    public enum WyrelessAddressRange
    {
        From1To64 = 0,
        From65To128,
        From129To192,
        From193To255
    }
}
