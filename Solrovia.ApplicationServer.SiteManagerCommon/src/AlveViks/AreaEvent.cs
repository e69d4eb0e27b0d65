/*
 * Events an area can report, marked Serializable. The first fourteen members take implicit values
 * 0 to 13, and the explicit block starts at 14 with Secure and runs without gaps to Transition at
 * 42.
 */
using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public enum AreaEvent
    {
        EntryDelay,

        ExitDelay,

        AntiFalse,

        ExitWarning,

        Lockout,

        Ambush,

        DeviceTampers,

        SystemReset,

        CommunicationsFail,

        FailToSet,

        AnyAlarms,

        Trouble,

        Warning,

        /// <summary>
        /// Last implicit member, value 13; a member inserted anywhere above pushes it to 14, where
        /// it would share a value with Secure.
        /// </summary>
        PrimaryEntryDelay,
        // Names the translation configuration (066) uses.
        Secure = 14,
        Alarm = 15,
        Access = 16,
        Tamper = 17,
        CertifiedSTD55131 = 18,
        OnCorrectOpenCloseTime = 19,
        CloudDay = 20,
        CloudGroupAlarm = 21,
        CloudGroupTamper = 22,
        Prealarmed = 23,
        EntryTimeStarted = 24,
        EntryTimeStopped = 25,
        ExitTimeStopped = 26,
        Set = 27,
        Unset = 28,
        DayManipulated = 29,
        ExitTimeStarted = 30,
        Alarmed = 31,
        SetUnsetMultipleTimeStarted = 32,
        Armed = 33,
        Idle = 34,
        AlarmActive = 35,
        CancelRequired = 36,
        DoorOpen = 37,
        DoorClosed = 38,
        ExitTimerActive = 39,
        DealarmUser = 40,
        Plugin = 41,
        Transition = 42,
    }
}
