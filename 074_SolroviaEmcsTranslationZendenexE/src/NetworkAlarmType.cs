namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Each value is the one-byte network alarm code, running consecutively from 0x00 to 0x25.
    /// Casting any other byte yields an unnamed value rather than an error. BatteryLow,
    /// BatteryLow12V and BatteryLow9V are separate codes. UnknownAlarm is an ordinary code at 0x1D
    /// and is not a fallback for out-of-range input.
    /// </summary>
    public enum NetworkAlarmType
    {
        FepPortFailure = 0x00,
        CommunicationsLineFailure = 0x01,
        DataModemFailure = 0x02,
        DluPollHalted = 0x03,
        CommandedOffline = 0x04,
        TelephoneLineBusy = 0x05,
        TelephoneLineFaulty = 0x06,
        NetworkElementOffline = 0x07,
        NetworkElementLogOn = 0x08,
        NetworkElementTamper = 0x09,
        NetworkElementFailure = 0x0A,
        ReportingCutoff = 0x0B,
        SdlcLinkLevelLost = 0x0C,
        SdlcCommandedStop = 0x0D,
        X25PortFail = 0x0E,
        X25FrameLevelLost = 0x0F,
        PowerFailure = 0x10,
        PUSessionOrPacketLevelFail = 0x11,
        IcluSessionOrCallFail = 0x12,
        OgluSessionOrCallFail = 0x13,
        CardPollingHalted = 0x14,
        CpuInBackupMode = 0x15,
        GoneXoff = 0x16,
        LanAdapterFail = 0x17,
        LanDisconnect = 0x18,
        RouterFail = 0x19,
        BatteryLow = 0x1A,
        MiscellaneousTrouble = 0x1B,
        PrinterOffline = 0x1C,
        UnknownAlarm = 0x1D,
        AlarmDiallerInterfaceOffline = 0x1E,
        AlarmDiallerInterfaceXoff = 0x1F,
        LanAdapterOffline = 0x20,
        ReceiverLineCardOffline = 0x21,
        BatteryLow12V = 0x22,
        BatteryLow9V = 0x23,
        UpsPowerFail = 0x24,
        UpsBatteryLow = 0x25
    }
}
