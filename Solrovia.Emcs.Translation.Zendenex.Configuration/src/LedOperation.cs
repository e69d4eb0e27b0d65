/*
 * LED behaviour codes; Pulse is 0x01 and On is 0x02, the reverse of BuzzerOperation.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum LedOperation
    {
        Off = 0x00,
        Pulse = 0x01,
        On = 0x02,
        PulseThenOn = 0x03,
    }
}
