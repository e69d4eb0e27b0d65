namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Ttc is the default 0, and TimeconServer follows implicitly as 1.
    /// </summary>
    public enum TimeconConnectionType
    {
        Ttc = 0,
        TimeconServer
    }
}
