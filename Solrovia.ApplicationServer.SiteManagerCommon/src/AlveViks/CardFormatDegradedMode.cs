/*
 * Fallback modes for a card format. The explicit values are not in name order: Configuration1 is
 * 5, Configuration3 6, Configuration4 7, OriginalConfig 8 and Configuration2 9.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum CardFormatDegradedMode
    {
        None,
        FacilityCode,
        CardNumber,
        FacilityCodeAndCardNumber,
        All,
        // Names the translation configuration (066) uses.
        Configuration1 = 5,
        Configuration3 = 6,
        Configuration4 = 7,
        OriginalConfig = 8,
        Configuration2 = 9,
    }
}
