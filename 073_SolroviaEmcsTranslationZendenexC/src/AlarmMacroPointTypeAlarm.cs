namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Point alarm state codes; the deprecated values 0x0A to 0x18 keep their numbers so the codes
    /// after them stay where they are.
    /// </summary>
    public enum AlarmMacroPointTypeAlarm
    {
        NormalAlarm = 0x00,
        Secure = 0x01,
        OpenCircuit = 0x02,
        CloseCircuit = 0x03,
        Trouble = 0x04,
        Suspicion = 0x05,
        Battery = 0x06,
        Tamper = 0x07,
        Isolated = 0x08,
        Soaked = 0x09,
        /// <summary>
        /// Kept only so older blocks still decode; the numbers must not be reused.
        /// </summary>
        VaultDoorOpen = 0x0A, // DEPRECATED
        VaultSeismicAlarm = 0x0B, // DEPRECATED
        VaultUnlocked = 0x0C, // DEPRECATED
        VaultTamper = 0x0D, // DEPRECATED
        VaultOffline = 0x0E, // DEPRECATED
        PowerSupplyFuseFailed = 0x0F, // DEPRECATED
        PowerSupplyACFailed = 0x10, // DEPRECATED
        PowerSupplyBattery = 0x11, // DEPRECATED
        PowerSupplyTemperatureFailed = 0x12, // DEPRECATED
        PowerSupplyNoBattery = 0x13, // DEPRECATED
        PowerSupplyTamper = 0x14, // DEPRECATED
        PowerSupplyOffline = 0x15, // DEPRECATED
        WirelessReceiverTamper = 0x16, // DEPRECATED
        WirelessReceiverOffline = 0x17, // DEPRECATED
        VaultDoorAlarm = 0x18, // DEPRECATED
        /// <summary>
        /// Codes resume at 0x19 after the deprecated run.
        /// </summary>
        FailToSet = 0x19,
        Night = 0x1A,
        Day = 0x1B,
        Restricted = 0x1C,
        Engineering = 0x1D,
        Test = 0x1E,
        Cleaner = 0x1F,
        Atm = 0x20,
        Guard = 0x21,
        Aux1 = 0x22,
        Aux2 = 0x23,
        AnyAlarms = 0x24,
        AnyTrouble = 0x25,
        Ambush = 0x26,
        EntryDelay = 0x27,
        ExitDelay = 0x28,
        Warning = 0x29,
        DayLock = 0x2A,
        AntiFalse = 0x2B,
        LateWork = 0x2C,
        PrimaryEntry = 0x2D,
        RingCount = 0x2E,
        VaultInWaitingTime = 0x2F,
        UnisonBasicSchedule = 0x30,
    }
}
