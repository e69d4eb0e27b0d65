/*
 * Alarm input categories are stored as integer codes, and System.ComponentModel supplies the
 * Description attribute that gives Pir, PirPerimeter and FinalSet their display text.
 */
using System.ComponentModel;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// The Description text is used where set; the other members carry no Description attribute.
    /// </summary>
    public enum MainCategory
    {
        Normal = 0,
        Tamper = 1,
        
        [Description("PIR")]
        Pir = 2,

        [Description("PIR Perimeter")]
        PirPerimeter = 3,
                
        Perimeter = 4,
        Environmental = 5,
        
        [Description("Final Set")]
        FinalSet = 6,
        
        AlarmCancel = 7,
        Vault = 8,
        Vibration = 9,
        Shunt = 10,
        LockSetUnset = 11,
        Fire = 12,
        Raid = 13,
        DayPending = 14,
        AlarmConfirmation = 15, // Added in v7.1

        // Names the site manager (039) uses.
        None = 16,
        /// <summary>
        /// Members without an initializer count up from None, so ACC is 17, USR_2 is 51 and
        /// PriorityCopy continues at 52.
        /// </summary>
        ACC,
        ACCENTRY,
        Access,
        AccessWithOverride,
        Audit,
        BUR,
        BurglarInput,
        Burglary,
        ENTRY_EXIT,
        ENV,
        EXF,
        EXF_BYP,
        ExitRoute,
        /// <summary>
        /// FIRE (30) and Fire (12) are separate codes, as are HOLD (33) and Hold (35); the names
        /// differ only in case.
        /// </summary>
        FIRE,
        Fence,
        GateLoop,
        HOLD,
        HighSecurity,
        Hold,
        INT,
        Intrusion,
        IntrusionWithOverride,
        KEYSW,
        MonitoringInput,
        Override,
        PANIC,
        PanicExit,
        PanicExitCombined,
        RPDR,
        Restricted,
        Storage,
        SwingingDoor,
        TMPR,
        USR_1,
        USR_2,
        // Names the translation configuration (066) uses.
        PriorityCopy = 52,
        PerimeterPir = 53,
        InteriorPir = 54,
        LockKeyswitch = 55,
        AccessControl = 56,
        Emergency = 57,
        Technical = 58,
        /// <summary>
        /// EntryExit shares code 25 with ENTRY_EXIT, so converting 25 back to a name gives just one
        /// of the two, and code 59 has no member.
        /// </summary>
        EntryExit = ENTRY_EXIT,
        Auxiliary = 60,
        Other = 61,
        ALARM_TYPE_PRIORITY = 62,
        EXIT = 63,
        DOOR = 64,
        SUPPLY_FAILURE = 65,
        SUPPLY_TROUBLE = 66,
        BURGLARY_AREA = 67,
    }
}
