/*
 * Numbers the events a reader can report, from Accept upward, with zero meaning no event; every
 * member has an explicit value and no two share one, so a stored number maps back to exactly one
 * name.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum ReaderEventType
    {
        /// <summary>
        /// Zero is the default for an unset field of this type.
        /// </summary>
        None = 0,

        Accept = 1,
        Denied = 2,
        DoorAlarm = 3,
        Strike = 4,
        Lock = 5,
        Unlock = 6,
        Duress = 7,
        InvalidPin = 8,
        Interlock = 9,
        Egress = 10,
        ExtendedStrikeTime = 11,
        Blocked = 12,
        Expired = 13,
        Passback = 14,
        InOutError = 15,
        GuardTour = 16,
        Traced = 17,
        UnmaskedInput = 18,
        DualAccept = 19,
        TripleAccept = 20,
        SystemIdAccept = 21,
        DoorAjar = 22,
        DoorForced = 23,
        // Names the translation configuration (066) uses.
        EmergencyReleaseRequestReceived = 24,
        DurationEventOccurred = 25,
        FiredEventReceived = 26,
        LongFailedAreaReadWithDefinedReason = 27,
        ResetEventReceived = 28,
        LongFailedAreaReadWithUnidentifiedReason = 29,
        KeyingOnKeypadFollowedByReadsOnProximity = 30,
        KeyingOnKeypadFollowedByReadsOnIdentifierReader = 31,
        LongFailedValidReadAtAreaWithReadsElsewhere = 32,
        Forced = 33,
        Held = 34,
        Alarmed = 35,
        SuspectedTamper = 36,
        TamperRestored = 37,
        Sabotage = 38,
        SabotageRestored = 39,
        TagAccessDenied = 40,
        Dormant = 41,
        NotValidReadRequiredToRequestToExit = 42,
        ReaderCommunicationOffline = 43,
        ReaderCommunicationOnline = 44,
        Lockdown = 45,
        LockdownRemoved = 46,
    }
}
