/*
 * BMS input kinds; None is 0. The three protocol members take 1 to 3, and the explicit block runs
 * 4 to 9. BacNet (7) is a separate value from BACnetInput (1).
 */
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum BmsInputType
    {
        None,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
        BACnetInput,

        ModbusDigitalInput,

        ModbusAnalogueInput,
        // Names the translation configuration (066) uses.
        IpCommunicationError = 4,
        IpCommunicationFail = 5,
        ModbusCommunicationError = 6,
        BacNet = 7,
        Digital = 8,
        Analogue = 9,
    }
}
