namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Each step covers 32 addresses, so address a maps to (a - 1) / 32; address 100 gives 3, which
    /// is Range97To128.
    /// </summary>
    public enum DeviceAddressRange
    {
        Range1To32 = 0x00,
        Range33To64 = 0x01,
        Range65To96 = 0x02,
        Range97To128 = 0x03,
        Range129To160 = 0x04,
        Range161To192 = 0x05,
        Range193To224 = 0x06,
        Range225To256 = 0x07,
    }
}
