/*
 * Reader categories 0 to 3; ReaderCategoryDisplay reuses 0, 2 and 3 for the same names.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum ReaderCategory
    {
        Normal,     // normal
        Muster,     // muster
        DualEntry,   // dual-entry
        TripleEntry   // triple-entry
    }
}
