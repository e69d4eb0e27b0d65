/*
 * Embarrassment buzzer behaviour; it adds PulseAndContinuous, value 3, to the choices in
 * BuzzerEnum.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum EmbarrassmentBuzzerEnum
    {
        NoBuzzer = 0,
        Continuous,
        Pulse,
        PulseAndContinuous
    }
}
