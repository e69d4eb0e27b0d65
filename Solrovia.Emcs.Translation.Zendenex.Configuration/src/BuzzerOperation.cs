/*
 * Buzzer behaviour codes; Pulse is 0x02 here but 0x01 in LedOperation.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum BuzzerOperation
    {
        Off = 0x00,
        On = 0x01,
        Pulse = 0x02,
        PulseThenOn = 0x03,
    }
}
