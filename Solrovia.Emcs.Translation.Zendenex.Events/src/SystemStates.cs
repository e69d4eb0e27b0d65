using System;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// New for v1.3.3
    /// This is common to  mostly Zendenex v0/v1/v2 formats
    /// however; it's more flexible (can have more than 16 states)
    /// <para>SEE Solrovia.Translation.SolroviaEvents.ZendenexV3_EventType.AddZoneState(SystemStates systemState)</para>
    /// </summary>
    [Flags]
    public enum SystemStates
    {
        /// <summary>Used to indicate there are no exception states at all.
        /// For example, if encoding an "Station Fee Fault" event signalling that we're about to clear it </summary>
        None = 0,

        /// <summary>
        /// Each mask is one bit of the low byte, 0x01 to 0x80, so any combination of states fits in
        /// a single byte.
        /// </summary>
        NightModeMask = 0x01,
        SomePointsInAlarmMask = 0x02,
        SomePointsIsolatedMask = 0x04,
        PartialSealMask = 0x08,
        TestModeMask = 0x10,
        PowerAlarmMask = 0x20,
        LastEntryDuressMask = 0x40,
        /// <summary>
        /// Undefined (0xFF) equals all eight masks combined, so HasFlag reports every state as set
        /// for it; test for Undefined before single masks.
        /// </summary>
        NetworkAlarmMask = 0x80,

        /// <summary>Used to indicate that there are potentially more exception states not accounted for by this type.
        /// <para>i.e. the bithash is merely a generic type that can be exactly 8 discrete values at a time</para>
        /// </summary>
        Undefined = 0xFF,

        // Names the Zendenex translators (077) use.
        ActivityOccuring = 256,
        AlarmAcknowledged = 512,
        AlarmActive = 1024,
        AlarmMemory = 2048,
        AlarmUnacknowledged = 4096,
        NoStatus = 8192,
        NormalMonitoringConditions = 16384,
        SetOperated = 32768,
        SiteOnline = 65536,
        SiteYesToYes = 131072,
        SystemDisarmed = 262144,
        SystemOk = 524288,
        Unarmed = 1048576,
    }
}
