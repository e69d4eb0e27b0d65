/*
 * Card data formats 0 to 2, with Unspecified as the unset value.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum ReaderFormat    
    {
        Unspecified = 0,
        Raw = 1,
        MultiCard = 2
    }
}
