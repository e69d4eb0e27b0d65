namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>The application layer protocol byte of a port's communication parameters.</summary>
    public enum ApplicationProtocol
    {
        None,
        Zendenex,
    }
}
