/*
 * BMS protocol families; None is 0, BACnet 1 and Modbus 2, while the explicit BAC and Binary take
 * 3 and 4.
 */
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum BmsType
    {
        None,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
        BACnet,

        Modbus,
        // Names the translation configuration (066) uses.
        BAC = 3,
        Binary = 4,
    }
}
