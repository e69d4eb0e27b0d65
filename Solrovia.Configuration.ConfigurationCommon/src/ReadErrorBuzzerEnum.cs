/*
 * Buzzer behaviours 0 to 2; NoBuzzer at 0 is the unset value.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum ReadErrorBuzzerEnum
    {
        NoBuzzer,              // none
        BuzzerOnDuringError,   // buzzer
        BeepDuringError        // beep
    }
}
