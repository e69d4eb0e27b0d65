/*
 * Data formats for reporting, as sequential codes from 0 to 10 with None (0) as the default;
 * ContactId is 2 here but 6 in GeneralPurposeProtocol.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum DataCommunicationFormat
    {
        None = 0,
        Solrovia = 1,
        ContactId = 2,
        Sia = 3,
        Sms = 4,
        CidListenIn = 5,
        // Names the translation configuration (066) uses.
        DtmfNoAck = 6,
        DtmfWithAck = 7,
        DigitalFsk = 8,
        DigitalWithAck = 9,
        DigitalVb = 10,
    }
}
