/*
 * Status conditions, with None (0) as the default. Normal to Expired take implicit values 1 to 8,
 * and the later members are numbered explicitly from 9 to 30.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0.
    /// </summary>
    public enum StatusCondition
    {
        None,
        Normal,
        Alarm,
        Activated,
        Deactivated,
        Soaked,
        Isolated,
        Suspicion,
        Expired,
        // Names the translation configuration (066) uses.
        Off = 9,
        OnNormal = 10,
        Active = 11,
        Alarmed = 12,
        SetOn = 13,
        High = 14,
        Low = 15,
        NonMask = 16,
        OpenCircuit = 17,
        ShortCircuit = 18,
        Inactive = 19,
        Triggered = 20,
        SetOff = 21,
        Start = 22,
        Stop = 23,
        /// <summary>
        /// SHORT_CIRCUIT (24) and OPEN_CIRCUIT (25) are separate values from ShortCircuit (18) and
        /// OpenCircuit (17), so a test must name the exact member.
        /// </summary>
        SHORT_CIRCUIT = 24,
        OPEN_CIRCUIT = 25,
        GLASS_ALARM = 26,
        PIR = 27,
        IDS_PLUS = 28,
        ACTIVE = 29,
        INACTIVE = 30,
    }
}
