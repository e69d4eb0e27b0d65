/*
 * LED embarrassment setting; the members take implicit values 0 to 3.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum LEDEmbarrassmentEnum
    {
        DoNothing = 0,
        Flash,
        On,
        FlashingAndOn
    }
}
