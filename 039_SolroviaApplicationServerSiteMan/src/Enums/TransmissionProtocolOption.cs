namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
    /// <summary>
    /// Alarm reporting formats. Unused is 0, so a zero or default field reads as no protocol.
    /// </summary>
    public enum TransmissionProtocolOption
    {
        Unused,
        Solrovia,
        ContactId,
        SiaFormat,
        SmsFormat,
        CidListenIn
    }
}
