/*
 * BMS action kinds. BACnetAction (0) and BacnetAction (2) differ only in letter case, so a
 * case-insensitive parse of the name cannot tell them apart.
 */
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum BmsActionType
    {
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
        BACnetAction,
        // Names the translation configuration (066) uses.
        ModbusReadInput = 1,
        BacnetAction = 2,
    }
}
