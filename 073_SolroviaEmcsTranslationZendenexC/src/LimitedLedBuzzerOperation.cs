namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// On is 0 here, unlike the other LED and buzzer sets where 0 means Off.
    /// </summary>
    public enum LimitedLedBuzzerOperation
    {
        On = 0x00,
        Pulse = 0x01,
    }
}
