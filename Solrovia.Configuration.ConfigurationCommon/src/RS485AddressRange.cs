/*
 * Member k covers addresses 32k+1 to 32k+32; for example, Address65To96 is 2 and covers 65 to 96.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum RS485AddressRange
    {
        Address1To32,
        Address33To64,
        Address65To96,
        Address97To128,
        Address129To160,
        Address161To192,
        Address193To224,
        Address225To256
    }
}
