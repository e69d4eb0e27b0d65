namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Only one member, Mcm, which is 0.
    /// </summary>
    public enum VelveroReceiverType
    {
        Mcm,
        // Names the translation configuration (066) uses.
        SystemI = 1,
        Velvero300A = 2,
    }
}
