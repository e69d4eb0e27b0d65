/*
 * What drives an event. ModeDriven (1) and ModeActivation (4) are different values, and so are the
 * condition and event pairs.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum EventActivationType
    {
        TimeDriven = 0x00,
        ModeDriven = 0x01,
        ConditionDriven = 0x02,
        EventDriven = 0x03,
        // Names the translation configuration (066) uses.
        ModeActivation = 4,
        ConditionActivation = 5,
        EventActivation = 6,
    }
}
