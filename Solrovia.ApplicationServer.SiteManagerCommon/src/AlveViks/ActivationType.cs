/*
 * Kinds of activation; explicit values 3 to 8 continue straight after the implicit 0 to 2, so no
 * two names share a number.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum ActivationType
    {
        GeneralPurposeOutput,
        Trigger,
        Cctv,
        // Names the translation configuration (066) uses.
        Hold = 3,
        Camera = 4,
        Output = 5,
        Pulse = 6,
        SetFalse = 7,
        SetTrue = 8,
    }
}
