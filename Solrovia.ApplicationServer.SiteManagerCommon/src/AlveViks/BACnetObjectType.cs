/*
 * BACnet object kinds. AnalogueInput (0) and AnalogInput (7) are separate values, as are
 * AnalogueOutput (1) and AnalogOUtput (8), so code converting between the spellings has to map
 * them itself.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public enum BACnetObjectType
    {
        AnalogueInput,

        AnalogueOutput,

        AnalogueValue,

        BinaryInput,

        BinaryOutput,

        BinaryValue,

        EventEnrollment,
        // Names the translation configuration (066) uses.
        AnalogInput = 7,
        AnalogOUtput = 8,
        AnalogValue = 9,
        BinaryIntput = 10,
        MultiStateInput = 11,
    }
}
