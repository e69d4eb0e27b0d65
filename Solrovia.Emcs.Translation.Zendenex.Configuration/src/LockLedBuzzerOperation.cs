namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Off 0, On 1, Pulse 2.
    /// </summary>
    public enum LockLedBuzzerOperation
    {
        Off = 0x00,
        On = 0x01,
        Pulse = 0x02,

        // Names the site manager (039) uses.
        Sound = 0x03,
    }
}
