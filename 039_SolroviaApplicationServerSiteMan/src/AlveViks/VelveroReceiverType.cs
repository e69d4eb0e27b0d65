namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Only one member, Mcm, which is 0.
    /// </summary>
    public enum VelveroReceiverType
    {
        Mcm
    }
}
