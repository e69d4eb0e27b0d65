namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// NotConfigured (0) is the value of a zeroed field.
    /// </summary>
    public enum BacNetInputNotification
    {
        NotConfigured = 0x00,
        IntrinsicAlarm = 0x01,
        IntrinsicEvent = 0x02,
    }
}
