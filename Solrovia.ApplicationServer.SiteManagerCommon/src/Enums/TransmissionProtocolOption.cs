/*
 * Reporting protocol choices; Unused is 0, so a default field reads as Unused, and the explicit
 * block continues from 6 to 11 after CidListenIn.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
    public enum TransmissionProtocolOption
    {
        Unused,
        Solrovia,
        ContactId,
        SiaFormat,
        SmsFormat,
        CidListenIn,
        // Names the translation configuration (066) uses.
        DtmfNoAck = 6,
        DtmfWithAck = 7,
        DigitalFsk = 8,
        DigitalWithAck = 9,
        DigitalVb = 10,
        NoCommunication = 11,
    }
}
