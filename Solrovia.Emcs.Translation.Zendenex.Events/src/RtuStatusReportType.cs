/*
 * Report type codes run from 0 to 6 without gaps. CommunicationStatus (4) and CommunicationsStatus
 * (2) are distinct values despite their near-identical names.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    public enum RtuStatusReportType 
    {
        SystemStatusMessage = 0x00,
        SystemStatus = 0x01,
        CommunicationsStatus = 0x02,
        ConfigurationChangeReport = 0x03,

        // Names the Zendenex translators (077) use.
        CommunicationStatus = 4,
        ConfigurationStatus = 5,
        GraphicStatus = 6,
    }
}
