/*
 * Power supply models 1 to 3, with None at 0 as the unset value.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum PowerSupplyType
    {
        None,
        Solrovia8303,      // model-8303
        Solrovia8305,      // model-8305
        Solrovia8309       // model-8309
    }
}
