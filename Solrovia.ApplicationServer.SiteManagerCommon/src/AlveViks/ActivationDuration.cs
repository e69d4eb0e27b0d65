/*
 * Activation timing choices, numbered 0 to 2 implicitly and 3 to 5 explicitly.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum ActivationDuration
    {
        FollowInput,
        Latched,
        Time,
        // Names the translation configuration (066) uses.
        OFF = 3,
        ON = 4,
        TIMED = 5,
    }
}
