namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Implicit values from 0. Keep the order, because stored numbers map by position.
    /// </summary>
    public enum ActivationType
    {
        GeneralPurposeOutput,
        Trigger,
        Cctv
    }
}
