/*
 * Transition kinds for a status condition. Enter, Exit and ActivatedDeactivated take 0 to 2, and
 * the explicit block runs 3 to 19 without gaps. On (14) and OffToOn (6) are all separate values,
 * as are Start (15) and Stop (17).
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum StatusConditionTransition
    {
        Enter,
        Exit,

        // Activated for a time, then deactivated.
        ActivatedDeactivated,
        // Names the translation configuration (066) uses.
        Activate = 3,
        Normalize = 4,
        OnToOff = 5,
        OffToOn = 6,
        NotOccurred = 7,
        RisingEdge = 8,
        UpTransitions = 9,
        DownTransitions = 10,
        Activation = 11,
        Deactivation = 12,
        Off = 13,
        On = 14,
        Start = 15,
        Ended = 16,
        Stop = 17,
        INACTIVE_TO_ACTIVE = 18,
        ACTIVE_TO_INACTIVE = 19,
    }
}
