namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// These values correspond to the bit positions of the system status masks, defined by each alarm panel UI.  So external mapping tables in host code (i.e. the old allegion
    /// library in the OPC ConfigMgr) is not required.  That way, going forward any udpates for new bits in the masks are fully supported without updating any external applications
    /// recompiling.
    /// <para>
    /// Solrovia Infinity Series masks:
    /// <list type="bullet">
    /// <item>System Status Mask 1 system status bits 00 - 07</item>
    /// <item>System Status Mask 2 bits 08 - 15</item>
    /// <item>System Status Mask 3 bits 16 - 23</item>
    /// <item>System Status Mask 4 bits 24 - 31</item>
    /// </list>
    /// </para>
    /// </summary>
    [System.Flags]
    public enum SystemStatusMasks : int
    {
        /// <summary>
        /// No system status masks are defined or set.
        /// </summary>
        None = 0,

        /// <summary>
        /// System Status Mask1 - Bit 0: Night Mode.
        /// </summary>
        NightModeMask = 1,

        /// <summary>
        /// System Status Mask1 - Bit 1: Points in Alarm.
        /// </summary>
        SomePointsInAlarmMask = 2,

        /// <summary>
        /// SystemStatus Mask1 - Bit 2: Points Isolated.
        /// </summary>
        SomePointsIsolatedMask = 4,

        /// <summary>
        /// System Status Mask1 - Bit 3: Secure.
        /// </summary>
        PartialSealMask = 8,

        /// <summary>
        /// System Status Mask1 - Bit 4: Test Mode.
        /// </summary>
        TestModeMask = 16,

        /// <summary>
        /// System Status Mask1 - Bit 5: Power Alarm.
        /// </summary>
        PowerAlarmMask = 32,

        /// <summary>
        /// System Status Mask1 - Bit 6: Last Entry Duress.
        /// </summary>
        LastEntryDuressMask = 64,

        /// <summary>
        /// System Status Mask1 - Bit 7: Network Alarm.
        /// </summary>
        NetworkAlarmMask = 128,

        /// <summary>
        /// All masks are marked as undefined.  i.e. unknown.
        /// </summary>
        /// <remarks>
        /// Note that the value for Undefined is clearly 255.  So if we wanted to include this value in a combination of bitflags, we would still only want to include the
        /// flag itself - not include it alongside any others, because it already effectively includes all others specified in a combination (it <b>is</b> a combination of
        /// all the rest).
        /// </remarks>
        Undefined = 255,

        // Names the Zendenex translators (077) use.
        AlarmAcknowledgedMask = 256,
        CurrentAlarmMask = 512,
        CurrentlyOccurringActivityMask = 1024,
        OpenDateMask = 2048,
        PreviousAlarmMask = 4096,
        SiteOnlineMask = 8192,
        SystemDisarmedMask = 16384,
        UnAcknowledgedAlarmMask = 32768,

        // Names the status cache (048) uses.
        Alarm = 65536,
        DuressMode = 131072,
        Isolate = 262144,
        NetworkFail = 524288,
        NightMode = 1048576,
        Noraml = 2097152,
        PowerFail = 4194304,
        TestMode = 8388608,
        Uninitialized = 16777216,
    }
}
