/*
 * Vault states, with None (0) as the default. DoorOpen to WaitingTime take implicit values 1 to 7
 * by position, and later members carry explicit numbers 8 to 21.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no fault.
    /// </summary>
    public enum VaultStatus
    {
        None,
        DoorOpen,
        SeismicAlarm,
        Unlocked,
        Tamper,
        Offline,
        DoorAlarm,
        /// <summary>
        /// A member appended after WaitingTime would take 8 and share that value with Open.
        /// </summary>
        WaitingTime,
        // Names the translation configuration (066) uses.
        Open = 8,
        ForcedOpen = 9,
        InvalidSecure = 10,
        Secure = 11,
        SecureOverdue = 12,
        OpenOverdue = 13,
        MemoryTampered = 14,
        AccessGranted = 15,
        Jammed = 16,
        PoliceLockout = 17,
        MotorRelayFault = 18,
        MechanicalFault = 19,
        Lockout = 20,
        AntiTailgateFault = 21,
    }
}
