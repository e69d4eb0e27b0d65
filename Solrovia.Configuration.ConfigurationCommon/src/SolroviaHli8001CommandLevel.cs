/*
 * Command levels 0 to 3, with None as the unset value.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum SolroviaHli8001CommandLevel
    {
        None,
        Level1,
        Level2,
        Level3
    }
}
