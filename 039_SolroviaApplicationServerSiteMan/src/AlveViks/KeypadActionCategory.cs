namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0.
    /// </summary>
    public enum KeypadActionCategory
    {
        None,
        Lockout,
        Sonalert,
    }
}
