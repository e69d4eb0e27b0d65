/*
 * Skips 1, so Normal at 0, DualEntry at 2 and TripleEntry at 3 equal ReaderCategory's numbers.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum ReaderCategoryDisplay
    {
        Normal,     // normal
        DualEntry = 2,   // dual-entry
        TripleEntry   // triple-entry
    }
}
