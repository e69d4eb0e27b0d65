/*
 * Buzzer behaviour; Continuous and Pulse take implicit values 1 and 2.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum BuzzerEnum
    {
        NoBuzzer = 0,
        Continuous,
        Pulse,
    }
}
