/*
 * Default is 0; PowerSupply8303 and PowerSupply8305 are 1 and 2, the same numbers they have in
 * StatusPinUse.
 */
namespace Solrovia.Configuration.ConfigurationCommon.Enums
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum StatusInputOperation
    {
        Default,
        PowerSupply8303, // status-pin-use AC-FAIL-DETECT-INPUT
        PowerSupply8305, // dc-fail-input-use BATERRY-LOW-OR-TAMPER-INPUT
    }
}
