namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// None (0) is the value of a zeroed field.
    /// </summary>
    public enum DataCommunicationFormat
    {
        None = 0,
        Solrovia = 1,
        ContactId = 2,
        Sia = 3,
        Sms = 4,
        CidListenIn = 5,
    }
}
