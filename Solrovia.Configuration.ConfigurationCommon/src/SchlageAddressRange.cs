namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// One RTU can handle 4 sub-ranges of 64 Schlage readers each, making 256 readers in total.
    /// </summary>
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum SchlageAddressRange
    {
        Address1To64,
        Address65To128,
        Address129To192,
        Address193To256
    }
}
