/*
 * LED and buzzer codes for limited operation; On is 0x00 here, and no name is Off.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum LimitedLedBuzzerOperation
    {
        On = 0x00,
        Pulse = 0x01,

        // Names the site manager (039) uses.
        PossiblyLit = 0x02,
        LowForReadDelay = 0x03,
        Sound = 0x04,
    }
}
